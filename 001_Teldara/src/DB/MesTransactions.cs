/*
 * Holds transaction history in two shapes. MesTransactions is a Realm-stored row, while
 * MesTransactionsAffichage is a plain object that carries the same text fields plus view-only
 * values such as a Xamarin.Forms color and a button label. Stored rows are keyed by the integer
 * id2 rather than the string id, so the same id text may appear in several rows. Display objects
 * are not linked to the database, so changes to them are only saved if they are copied back into a
 * stored row.
 */
using Realms;
using Xamarin.Forms;

namespace Teldara.DB
{
    public class MesTransactions : RealmObject
    {
        /// <summary>
        /// Realm does not generate this key, so callers must assign a unique value; adding an
        /// object whose key already exists fails unless an update is requested.
        /// </summary>
        [PrimaryKey]
        public int id2 { get; set; }
        public string logo { get; set; }
        public string id { get; set; }
        /// <summary>
        /// Amounts, fees and dates are all kept as text, so any numeric sorting or arithmetic needs
        /// parsing where the values are used.
        /// </summary>
        public string montanttransaction { get; set; }
        public string devise { get; set; }
        public string datetransaction { get; set; }
        public string numerobeneficiare { get; set; }
        public string nombeneficiaire { get; set; }
        public string statut { get; set; }
        public string typepaiement { get; set; }
        public string numerofacture { get; set; }
        public string datecreation { get; set; }
        public string datemodification { get; set; }
        public string idmontantoperation { get; set; }
        public string idclient { get; set; }
        public string montantapayer { get; set; }
        public string frais { get; set; }
        public string datefin { get; set; }
        public string idoperation { get; set; }
        public string libelle { get; set; }
        public string date { get; set; }
        public string heure { get; set; }
        public string commentaire { get; set; }
    }

    public class MesTransactionsAffichage
    {
        public string logo { get; set; }
        public string id { get; set; }
        public string montanttransaction { get; set; }
        public string devise { get; set; }
        public string datetransaction { get; set; }
        public string numerobeneficiare { get; set; }
        /// <summary>
        /// This is spelled differently from nombeneficiaire on the stored class, so copying between
        /// the two types by matching property names skips this value.
        /// </summary>
        public string nombeneficiare { get; set; }
        public string statut { get; set; }
        public string typepaiement { get; set; }
        public string numerofacture { get; set; }
        public string datecreation { get; set; }
        public string datemodification { get; set; }
        public string idmontantoperation { get; set; }
        public string idclient { get; set; }
        public string montantapayer { get; set; }
        public string frais { get; set; }
        public string datefin { get; set; }
        public string idoperation { get; set; }
        public string libelle { get; set; }
        public string date { get; set; }
        public string heure { get; set; }
        /// <summary>
        /// The stored class has no counterpart for this or the next three fields, so they must be
        /// filled in apart from the stored row data.
        /// </summary>
        public Xamarin.Forms.Color color { get; set; }
        public string nom_button { get; set; }
        public string nom_num_beneficiaire { get; set; }
        public string motif { get; set; }
        public string commentaire { get; set; }
    }
}
