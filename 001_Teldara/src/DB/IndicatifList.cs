/*
 * Defines a Realm-stored country dialing-code record keyed by an integer id, plus a plain copy of
 * its two text fields for display.
 */
using Realms;

namespace Teldara.DB
{
    public class IndicatifList : RealmObject
    {
        [PrimaryKey]
        public int id { get; set; }
        public string pays { get; set; }
        public string indicatif { get; set; }
    }

    public class IndicatifListAffichage
    {
        public string pays { get; set; }
        public string indicatif { get; set; }
    }
}
