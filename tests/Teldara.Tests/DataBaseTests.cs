using System;
using System.Collections.Generic;
using System.Linq;
using Teldara.DB;
using Teldara.Helpers;
using Xamarin.Forms;
using Xunit;

namespace Teldara.Tests
{
    public class DataBaseTests
    {
        /// <summary>
        /// The transaction date is always the creation date; the default status "1" and name "Ama"
        /// suit most rows.
        /// </summary>
        static MesTransactions Row(string id, string libelle, string datecreation, string montant, string statut = "1",
            string nom = "Ama")
        {
            return new MesTransactions
            {
                id = id, libelle = libelle, datecreation = datecreation, datetransaction = datecreation,
                montanttransaction = montant, statut = statut, numerobeneficiare = "90112233", nombeneficiaire = nom
            };
        }

        /// <summary>
        /// Two rows fall on the 12th and one on the 10th; row "2" has an empty beneficiary name.
        /// </summary>
        static readonly List<MesTransactions> Rows = new List<MesTransactions>
        {
            Row("1", "FLOOZ", "2026-12-10 09:00:00", "1500"),
            Row("2", "CREDIT", "2026-12-12 08:00:00", "150000", "0", ""),
            Row("3", "FORFAIT INTERNET", "2026-12-12 18:30:00", "500", "3"),
        };

        [Fact]
        public void History_is_grouped_by_day_newest_day_first_with_its_date_as_header()
        {
            var groups = new DataBase().GetTransactionsParJour(Rows).ToList();

            Assert.Equal(new[] { new DateTime(2026, 12, 12).ToString("D"), new DateTime(2026, 12, 10).ToString("D") },
                groups.Select(g => g.Key));
            // Within a day the later time comes first: 18:30 before 08:00.
            Assert.Equal(new[] { "3", "2" }, groups[0].Select(t => t.id));
            var credit = groups[0][1];
            // Amounts are reformatted with a thousands separator, so 150000 becomes "150,000".
            Assert.Equal("150,000", credit.montanttransaction);
            // An empty name leaves the number alone; otherwise it reads "Name(number)".
            Assert.Equal("90112233", credit.nom_num_beneficiaire);
            Assert.Equal("Ama(90112233)", groups[1][0].nom_num_beneficiaire);
            // The logo follows libelle "CREDIT" and the colour follows status "0".
            Assert.Equal("group_credit.png", credit.logo);
            Assert.Equal(Color.Orange, credit.color);
        }

        [Fact]
        public void Filtered_history_keeps_the_rows_of_one_type_grouped_by_day()
        {
            var groups = new DataBase().GetTransactionsParType(Rows, "FORFAIT").ToList();

            var only = Assert.Single(groups);
            Assert.Equal(new DateTime(2026, 12, 12).ToString("D"), only.Key);
            Assert.Equal("3", Assert.Single(only).id);
            // The type match is case-sensitive: "Flooz" finds nothing, while "FORFAIT" finds
            // "FORFAIT INTERNET".
            Assert.Empty(new DataBase().GetTransactionsParType(Rows, "Flooz"));
            var flooz = Assert.Single(Assert.Single(new DataBase().GetTransactionsParType(Rows, "FLOOZ")));
            Assert.Equal(("Ama", "1,500"), (flooz.nombeneficiare, flooz.montanttransaction));
        }

        [Fact]
        public void Status_gives_the_button_caption_the_colour_and_libelle_the_logo()
        {
            var db = new DataBase();

            // Statuses 4 and 5 give "N/D"; an unknown one such as 9 falls back to "Réclamer".
            Assert.Equal(new[] { "Réclamer", "Réclamer", "Voir la réclamation", "Voir le motif", "N/D", "N/D", "Réclamer" },
                new[] { "0", "1", "2", "3", "4", "5", "9" }.Select(db.GetStatut));
            Assert.Equal(new[] { Color.Orange, Color.Green, Color.Green, Color.Red, Color.Black },
                new[] { "0", "1", "2", "3", "4" }.Select(db.GetColor));
            // Logo matching ignores case, a libelle naming both forfait and credit gets the
            // forfait logo, and an unknown libelle gets none.
            Assert.Equal(new[] { "group_forfait.png", "group_credit.png", "group_tmoney.png", "group_flooz.png", "" },
                new[] { "Forfait internet credit", "CREDIT", "tmoney", "FLOOZ", "AUTRE" }.Select(db.GetLogo));
        }

        [Fact]
        public void Saved_transactions_keep_the_beneficiarys_name_and_the_comment()
        {
            var refused = Row("4", "TMONEY", "2026-12-11 10:00:00", "1000", "3", "Kossi");
            refused.commentaire = "Numéro injoignable";
            var db = new DataBase();
            // The database is shared by the whole run, so it is cleared before and after.
            db.DeleteAllTransaction();

            db.SaveTransactions(new List<MesTransactions> { Rows[0], refused });

            // A second instance reads the rows back, so the data went through storage.
            var saved = new DataBase().GetTransactions().Single(t => t.id == "4");
            Assert.Equal(("Kossi", "Numéro injoignable"), (saved.nombeneficiaire, saved.commentaire));
            db.DeleteAllTransaction();
        }

        [Fact]
        public void A_pending_top_up_is_kept_until_it_is_deleted()
        {
            // Set beforehand so the assertion below shows that saving a top-up clears it.
            Settings.MontantNom = "5000";
            new DataBase().DeleteAllRecharge();

            new DataBase().SaveRecharge("5000", "TMoney");

            var later = new DataBase();
            Assert.Equal(1, later.Count("Recharge"));
            var pending = Assert.Single(later.GetRecharge());
            Assert.Equal(("5000", "TMoney"), (pending.montant, pending.commentaires));
            Assert.Equal("", Settings.MontantNom);

            later.DeleteAllRecharge();
            Assert.Equal(0, new DataBase().Count("Recharge"));
        }
    }
}
