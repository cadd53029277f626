/*
 * Pairs a name with a number as two string properties.
 */
namespace Teldara.DB
{
    public class Contacts
    {
        public string name { get; set; }
        public string number { get; set; }
    }
}
