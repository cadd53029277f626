/*
 * Keeps one Realm instance per DataBase object and uses it to store, read and delete
 * MesTransactions, Recharge and IndicatifList records. Reads as well as writes run inside Realm
 * write transactions, and list results are copied with ToList before they are returned. Stored
 * transactions go through GetTransactionsParJour or GetTransactionsParType, which turn them into
 * MesTransactionsAffichage rows grouped by long date. Each row gets a logo from GetLogo, a colour
 * from GetColor, a button label from GetStatut and a formatted amount. GetIndicatif does the same
 * kind of grouping for dialling codes, keyed on the first letter of the country name.
 */
using Teldara.Helpers;
using Realms;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Teldara.DB
{
    public class DataBase
    {
        Realm _realm;
        public DataBase()
        {
            // The schema version is written to the shared default configuration before GetInstance
            // opens the Realm with it, so it also applies to any default instance opened later in
            // the process.
            RealmConfiguration.DefaultConfiguration.SchemaVersion = 8;
            _realm = Realm.GetInstance();
        }


        /// <summary>
        /// Removes every stored MesTransactions in one committed write, while Recharge and
        /// IndicatifList rows stay.
        /// </summary>
        public void DeleteAllTransaction()
        {
            using (var trans = _realm.BeginWrite())
            {
                _realm.RemoveAll<MesTransactions>();
                trans.Commit();
            }
        }

        /// <summary>
        /// Counts objects of the class whose name is passed in, through Realm's dynamic
        /// All(string). For example, Count("Recharge") gives the number of stored Recharge rows.
        /// </summary>
        public int Count(string ro)
        {
            using (var trans = _realm.BeginWrite())
            {
                int r = _realm.All(ro).Count();

                trans.Commit();

                return r;
            }
        }

        /// <summary>
        /// Returns all stored transactions as a List with no sorting applied.
        /// </summary>
        public IEnumerable<MesTransactions> GetTransactions()
        {
            using (var trans = _realm.BeginWrite())
            {
                var result = _realm.All<MesTransactions>();
                trans.Commit();
                return result.ToList();
            }
        }

        /// <summary>
        /// Adds up montantapayer over every stored transaction, parsing each with decimal.Parse
        /// under the current culture. A value that does not parse throws, and then no total is
        /// returned.
        /// </summary>
        public decimal Depenses()
        {
            decimal montant = 0;// le montant de montant total

            using (var trans = _realm.BeginWrite())
            {
                foreach (MesTransactions item in _realm.All<MesTransactions>())
                {
                    montant += decimal.Parse(item.montantapayer);
                }
                trans.Commit();

                return montant;
            }
        }

        public decimal MoisAnnee()
        {
            decimal montant = 0;// le montant de montant total

            using (var trans = _realm.BeginWrite())
            {
                var result = _realm.All<MesTransactions>().OrderByDescending(d => d.datetransaction).Take(1);

                trans.Commit();

                return montant;
            }
        }


        /// <summary>
        /// Maps a status code to the label of a row's action button. "2" gives "Voir la
        /// réclamation", "3" gives "Voir le motif", "4" and "5" give "N/D", and any other value,
        /// null included, gives "Réclamer".
        /// </summary>
        public string GetStatut(string statut)
        {

            if (statut == "2")
                return "Voir la réclamation";
            else if (statut == "3")
                return "Voir le motif";
            else if (statut == "4")
                return "N/D";
            else if (statut == "5")
                return "N/D";
            else
                return "Réclamer";

        }

        /// <summary>
        /// Copies each transaction into a display row, then sorts the rows and groups them by day
        /// for a grouped list.
        /// </summary>
        public IEnumerable<ObservableGroupCollection<string, MesTransactionsAffichage>> GetTransactionsParJour(List<MesTransactions> mes_transac)
        {

            List<MesTransactionsAffichage> mes_transac2 = new List<MesTransactionsAffichage>();

            foreach (var item in mes_transac)
            {


                // date and heure come from parsing datecreation, so a null or unparsable
                // datecreation throws before any group is built. montanttransaction is reformatted
                // with invariant group separators and no decimals: a value of 1234567.8 becomes
                // "1,234,568", and 0 becomes an empty string because of the # pattern.
                // nom_num_beneficiaire shows only the number when there is no name, otherwise the
                // name followed by the number in brackets, such as "A(123)".
                mes_transac2.Add(new MesTransactionsAffichage()
                {
                    commentaire = item.commentaire,
                    datecreation = item.datecreation,
                    datemodification = item.datemodification,
                    datetransaction = item.datetransaction,
                    nombeneficiare = item.nombeneficiaire,
                    devise = item.devise,
                    id = item.id,
                    idclient = item.idclient,
                    idmontantoperation = item.idmontantoperation,
                    logo = GetLogo(item.libelle),
                    date = DateTime.Parse(item.datecreation).ToString("D"),
                    heure = DateTime.Parse(item.datecreation).ToString("T"),
                    datefin = item.datefin,
                    frais = item.frais,
                    idoperation = item.idoperation,
                    libelle = item.libelle,
                    montantapayer = item.montantapayer,
                    montanttransaction = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:#,#}", double.Parse(item.montanttransaction)),
                    numerobeneficiare = item.numerobeneficiare,
                    numerofacture = item.numerofacture,
                    statut = item.statut,
                    typepaiement = item.typepaiement,
                    color = GetColor(item.statut),
                    nom_button = GetStatut(item.statut),
                    nom_num_beneficiaire = string.IsNullOrEmpty(item.nombeneficiaire) ? item.numerobeneficiare : item.nombeneficiaire + "(" + item.numerobeneficiare + ")"
                });
            }

            // The ordering compares datecreation as text, not as a parsed date, so it matches time
            // order only when the stored text sorts that way.
            var sorted = from p in mes_transac2
                         orderby p.datecreation
                         descending select p;

            // GroupBy keeps groups in the order their first row appears, so the day holding the
            // first sorted row comes first, and rows inside each day keep the descending order.
            var results = from p in sorted
                          group p by p.date into g
                          select new ObservableGroupCollection<string, MesTransactionsAffichage>(g);

            return results.ToList();
        }

        /// <summary>
        /// Same as GetTransactionsParJour but keeps only rows whose libelle contains the given
        /// text, case-sensitive.
        /// </summary>
        public IEnumerable<ObservableGroupCollection<string, MesTransactionsAffichage>> GetTransactionsParType(List<MesTransactions> mes_transac, string type)
        {

            List<MesTransactionsAffichage> mes_transac2 = new List<MesTransactionsAffichage>();

            foreach (var item in mes_transac)
            {
                // A null libelle throws here, while an empty type keeps every row.
                if (item.libelle.Contains(type))
                {
                    mes_transac2.Add(new MesTransactionsAffichage()
                    {
                        commentaire = item.commentaire,
                        datecreation = item.datecreation,
                        datemodification = item.datemodification,
                        datetransaction = item.datetransaction,
                        nombeneficiare = item.nombeneficiaire,
                        devise = item.devise,
                        id = item.id,
                        idclient = item.idclient,
                        idmontantoperation = item.idmontantoperation,
                        logo = GetLogo(item.libelle),
                        date = DateTime.Parse(item.datecreation).ToString("D"),
                        heure = DateTime.Parse(item.datecreation).ToString("T"),
                        datefin = item.datefin,
                        frais = item.frais,
                        idoperation = item.idoperation,
                        libelle = item.libelle,
                        montantapayer = item.montantapayer,
                        montanttransaction = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:#,#}", double.Parse(item.montanttransaction)),
                        numerobeneficiare = item.numerobeneficiare,
                        numerofacture = item.numerofacture,
                        statut = item.statut,
                        typepaiement = item.typepaiement,
                        color = GetColor(item.statut),
                        nom_button = GetStatut(item.statut),
                        nom_num_beneficiaire = string.IsNullOrEmpty(item.nombeneficiaire) ? item.numerobeneficiare : item.nombeneficiaire + "(" + item.numerobeneficiare + ")"
                    });

                }

            }

            var sorted = from p in mes_transac2
                         orderby p.datecreation
                         descending select p;

            var results = from p in sorted
                          group p by p.date into g
                          select new ObservableGroupCollection<string, MesTransactionsAffichage>(g);

            return results.ToList();
        }

        /// <summary>
        /// Picks an image name from the upper-cased libelle, testing FORFAIT, then CREDIT, then
        /// TMONEY, then FLOOZ, and the first match wins. So "Credit forfait" gets the forfait
        /// image, text with none of these words gets an empty string, and a null libelle throws.
        /// </summary>
        public string GetLogo(string result)
        {
            result = result.ToUpper();
            if (result.Contains("FORFAIT"))
            {
                return "group_forfait.png";

            }
            else if (result.Contains("CREDIT"))
            {
                return "group_credit.png";

            }
            else if (result.Contains("TMONEY"))
            {
                return "group_tmoney.png";

            }
            else if (result.Contains("FLOOZ"))
            {
                return "group_flooz.png";
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Colours a row by status: "0" is orange, "1" and "2" are green, "3" is red, and anything
        /// else, such as "4", is black. Upper-casing leaves these digit codes unchanged, and a null
        /// status throws at ToUpper.
        /// </summary>
        public Color GetColor(string result)
        {
            result = result.ToUpper();
            if (result == "0")
            {
                return Color.Orange;

            }
            else if (result == "1")
            {
                return Color.Green;
            }
            else if (result == "2")
            {
                return Color.Green;

            }
            else if (result == "3")
            {
                return Color.Red;
            }
            else
            {
                return Color.Black;
            }
        }

        /// <summary>
        /// The id2 values count on from the current row count plus one, so every row added by one
        /// call gets an id2 of its own.
        /// </summary>
        public void SaveTransactions(List<MesTransactions> mes_transac)
        {

            // The count is read in a write transaction that is disposed without Commit, which ends
            // it with nothing written, before the write below opens its own transaction.
            int count_id = 0;
            using (var _trans = _realm.BeginWrite())
            {
                var result2 = _realm.All<MesTransactions>();
                count_id = result2.ToList().Count;

            }

            count_id += 1;

            // All items are added inside one Realm.Write, which commits them together.
            _realm.Write(() =>
            {
                foreach (MesTransactions item in mes_transac)
                {
                    // Example: with 5 rows stored and 3 passed in, id2 takes 6, 7 and 8. date and
                    // heure record when the row is saved rather than datecreation, and logo is
                    // computed here rather than copied from the item.
                    _realm.Add(new MesTransactions()
                    {
                        datecreation = item.datecreation,
                        datemodification = item.datemodification,
                        datetransaction = item.datetransaction,
                        devise = item.devise,
                        id = item.id,
                        id2 = count_id++,
                        idclient = item.idclient,
                        idmontantoperation = item.idmontantoperation,
                        logo = GetLogo(item.libelle),
                        date = DateTime.Now.ToString("D"),
                        heure = DateTime.Now.ToString("T"),
                        datefin = item.datefin,
                        frais = item.frais,
                        idoperation = item.idoperation,
                        libelle = item.libelle,
                        montantapayer = item.montantapayer,
                        montanttransaction = item.montanttransaction,
                        numerobeneficiare = item.numerobeneficiare,
                        nombeneficiaire = item.nombeneficiaire,
                        numerofacture = item.numerofacture,
                        statut = item.statut,
                        typepaiement = item.typepaiement,
                        commentaire = item.commentaire
                    });
                }
            });

        }

        /// <summary>
        /// The new id is the highest stored id plus one, so it repeats none still stored after
        /// rows are deleted.
        /// </summary>
        public void SaveRecharge(string montant, string commentaires)
        {

            int count_id = 0;
            using (var _trans = _realm.BeginWrite())
            {
                var result2 = _realm.All<Recharge>();
                // DefaultIfEmpty(0) makes an empty table give 0, so the first recharge gets id 1.
                // With ids 1 and 4 stored, the next id is 5.
                count_id = result2.ToList().Select(r => r.id).DefaultIfEmpty(0).Max();

            }

            count_id += 1;

            _realm.Write(() =>
            {

                _realm.Add(new Recharge()
                {
                    id = count_id,
                    commentaires = commentaires,
                    montant = montant,
                    date_recharge = DateTimeOffset.Now
                });
            });
            // Reached only after the record has been added; if the write throws, MontantNom keeps
            // its value.
            Settings.MontantNom = "";

        }

        /// <summary>
        /// The List is built inside the transaction scope, and its items are still Realm-managed
        /// objects.
        /// </summary>
        public IEnumerable<Recharge> GetRecharge()
        {
            using (var trans = _realm.BeginWrite())
            {
                var result = _realm.All<Recharge>();
                trans.Commit();
                return result.ToList();
            }
        }

        /// <summary>
        /// Expects a recharge read from this Realm, such as an item of GetRecharge, since Realm
        /// removes only objects it manages.
        /// </summary>
        public void DeleteRecharge(Recharge recharge)
        {
            using (var trans = _realm.BeginWrite())
            {
                _realm.Remove(recharge);
                trans.Commit();
            }
        }

        public void DeleteAllRecharge()
        {
            using (var trans = _realm.BeginWrite())
            {
                _realm.RemoveAll<Recharge>();
                trans.Commit();
            }
        }

        public void SaveIndicatif(string pays, string indicatif)
        {

            int count_id = 0;
            using (var _trans = _realm.BeginWrite())
            {
                var result2 = _realm.All<IndicatifList>();
                // The new id is the row count plus one, so with 3 rows stored the next id is 4.
                count_id = result2.ToList().Count;

            }

            count_id += 1;

            _realm.Write(() =>
            {

                _realm.Add(new IndicatifList()
                {
                    id = count_id,
                    indicatif = indicatif,
                    pays = pays
                });
            });

        }

        /// <summary>
        /// Copies country and code into display rows, sorts them by country name and groups them by
        /// its first character. For example, "Benin" and "Burkina Faso" share the "B" group, and
        /// sorting first keeps the groups in alphabetical order. A null or empty pays throws in
        /// Substring.
        /// </summary>
        public IEnumerable<ObservableGroupCollection<string, IndicatifListAffichage>> GetIndicatif(List<IndicatifList> indicatifs)
        {

            List<IndicatifListAffichage> indicatif2 = new List<IndicatifListAffichage>();

            foreach (var item in indicatifs)
            {


                indicatif2.Add(new IndicatifListAffichage()
                {
                    pays = item.pays,
                    indicatif = item.indicatif
                });
            }

            var sorted = from p in indicatif2
                         orderby p.pays
                         select p;

            var results = from p in sorted
                          group p by p.pays.Substring(0, 1) into g
                          select new ObservableGroupCollection<string, IndicatifListAffichage>(g);

            return results.ToList();
        }
    }
}
