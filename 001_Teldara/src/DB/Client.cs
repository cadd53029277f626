/*
 * Holds one client record as settable properties. Every value, amounts and dates included, is
 * typed as string, so any parsing happens wherever the values are read. The one exception is
 * pieceidentite, which is typed as object and so can hold any value.
 */
namespace Teldara.DB
{
    public class Client
    {
        public string id { get; set; }
        public string nom { get; set; }
        public string prenom { get; set; }
        public string email { get; set; }
        public string phone { get; set; }
        public string password { get; set; }
        public string lastconnexion { get; set; }
        public object pieceidentite { get; set; }
        public string statutidentite { get; set; }
        public string datecreation { get; set; }
        public string datemodification { get; set; }
        public string last_login { get; set; }
        public string codevalidation { get; set; }
        public string statutcodevalidation { get; set; }
        public string changepassword { get; set; }
        public string solde { get; set; }
        public string amount { get; set; }
        public string type { get; set; }
        public string commentaire { get; set; }
    }
}
