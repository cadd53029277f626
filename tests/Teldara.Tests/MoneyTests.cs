using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Headless;
using Teldara.DB;
using Teldara.Helpers;
using Teldara.Pages;
using Xamarin.Forms;
using Xunit;

namespace Teldara.Tests
{
    public class MoneyTests
    {
        /// <summary>Credits the signed-in account through the app's own top-up call.</summary>
        static async Task Funded(string amount)
        {
            Assert.Equal("Compte crédité avec succès", await new BackEnd().Recharge(amount, "test"));
        }

        /// <summary>Sends an offer of the operation to the number through the app's own calls, as PAYER does.</summary>
        static async Task Sent(string operation, string numero, string montant, string nom = "")
        {
            var back = new BackEnd();
            var nums = await back.GetNums();
            // Anything but FLOOZ or TMONEY is sent with the credit id; Single fails unless exactly
            // one offer has the amount.
            var id = operation == "FLOOZ" ? nums.ID_FLOOZ : operation == "TMONEY" ? nums.ID_TMONEY : nums.ID_CREDIT;
            var offer = (await back.GetMontantByOperations(id, numero)).Single(o => o.montant == montant);
            Assert.Equal("OK", await back.CreateTransaction(montant, numero, offer.idmonanttransaction, nom, "2", ""));
        }

        static async Task<string> Solde()
        {
            return (await new BackEnd().GetClientDetails()).solde;
        }

        static string[] Rows(string screen)
        {
            // History rows start with "- "; day headers start with "# " and are left out.
            return screen.Split('\n').Where(line => line.StartsWith("- ")).ToArray();
        }

        /// <summary>Opens a transfer tile, types the number, chooses the offer and taps PAYER with the balance.</summary>
        static string Pay(Phone phone, string tile, string numero, string offer)
        {
            phone.Act("tap " + tile);
            phone.Act("fill Saisir ici = " + numero);
            // The data tile asks for a bundle, the others for an amount.
            phone.Act("tap " + (tile == "group_forfait.png" ? "Choisir le data" : "Choisir le montant à envoyer"));
            phone.Act("answer " + offer);
            phone.Act("tap Compte NamCrédit");
            return phone.Act("tap PAYER");
        }

        [Fact]
        public void A_top_up_by_either_operator_is_dialled_kept_and_credited_when_the_balance_shows()
        {
            var phone = TheApp.SignedIn(TheApp.NewEmail());
            // With the service off, the top-up warns first but still goes on after OK.
            phone.AccessibilityServiceEnabled = false;
            Assert.Contains("0 FCFA", phone.Act("tap MON SOLDE"));

            Assert.Contains("Veuillez activer le service 'NamCrédit' dans Accessibilité", phone.Act("tap Recharger mon compte"));
            phone.Act("answer OK");
            phone.Act("fill Montant = 5000");
            phone.Act("tap TMoney");
            Assert.Contains("Veuillez vous rassurer que vous opérez avec la carte SIM correspondante", phone.Act("tap RECHARGER"));
            Assert.StartsWith("== Mon Solde JalriTro ==", phone.Act("answer CONTINUER"));
            // The top-up is kept locally, with the dialled code in its comment, until the balance
            // is read.
            var pending = Assert.Single(new DataBase().GetRecharge());
            Assert.Equal("5000", pending.montant);
            Assert.Contains("*145*1*1*5000*90000001#", pending.commentaires);

            phone.Act("back");
            // Reading the balance credits the kept top-up and removes it from the local database.
            Assert.Contains("5000 FCFA", phone.Act("tap MON SOLDE"));
            Assert.Empty(new DataBase().GetRecharge());

            phone.Act("tap Recharger mon compte");
            phone.Act("fill Montant = 3000");
            phone.Act("tap Flooz");
            phone.Act("tap RECHARGER");
            phone.Act("answer CONTINUER");
            Assert.Contains("*155*1*1*99000001*3000#", Assert.Single(new DataBase().GetRecharge()).commentaires);
            phone.Act("back");
            // 5000 from the first top-up plus 3000 from the second.
            Assert.Contains("8000 FCFA", phone.Act("tap MON SOLDE"));
        }

        [Fact]
        public void A_kept_top_up_that_the_service_refuses_stays_kept_while_the_others_are_credited()
        {
            var phone = TheApp.SignedIn(TheApp.NewEmail());
            try
            {
                // Two kept top-ups: the service refuses the one of amount "0" and credits the
                // 5000.
                new DataBase().SaveRecharge("5000", "Votre demande *145*1*1*5000*90000001# a été traitée.");
                new DataBase().SaveRecharge("0", "Votre demande *145*1*1*0*90000001# a été traitée.");

                // The refusal is shown first; after OK the balance already holds the 5000.
                Assert.Contains("Erreur dans le traitement\n  Veuillez contactez le service client", phone.Act("tap MON SOLDE"));
                Assert.Contains("5000 FCFA", phone.Act("answer OK"));
                // Only the refused row stays kept, and new top-ups are added beside it.
                Assert.Equal("0", Assert.Single(new DataBase().GetRecharge()).montant);
                new DataBase().SaveRecharge("3000", "Votre demande *145*1*1*3000*90000001# a été traitée.");
                Assert.Equal(2, new DataBase().Count("Recharge"));
            }
            finally
            {
                // Kept rows live in the run's shared database, so they are cleared even on failure
                // and another test's balance check never picks them up.
                new DataBase().DeleteAllRecharge();
            }
        }

        [Fact]
        public void A_top_up_below_the_minimum_or_from_the_other_operators_SIM_is_refused()
        {
            var phone = TheApp.SignedIn(TheApp.NewEmail());
            // With the service on, no warning comes first, so RECHARGER reaches the minimum and
            // SIM checks.
            phone.AccessibilityServiceEnabled = true;
            var sim = phone.Sim;
            try
            {
                phone.Act("tap MON SOLDE");
                phone.Act("tap Recharger mon compte");
                phone.Act("fill Montant = 500");
                phone.Act("tap TMoney");
                Assert.Contains("Vous avez actuellement 0 FCFA. Vous devez recharger au minimum 2000 FCFA", phone.Act("tap RECHARGER"));
                phone.Act("answer OK");

                // The SIM is swapped for the Flooz check and restored whatever happens.
                phone.Sim = "tg|61501|1";
                phone.Act("fill Montant = 5000");
                phone.Act("tap Flooz");
                Assert.Contains("Votre carte SIM actuelle n'est pas une carte SIM MOOV.", phone.Act("tap RECHARGER"));
                phone.Act("answer Retour");
                // Neither refused top-up is kept.
                Assert.Empty(new DataBase().GetRecharge());
            }
            finally
            {
                phone.Sim = sim;
            }
        }

        [Fact]
        public async Task A_flooz_transfer_to_a_typed_number_is_paid_from_the_balance_and_counted_in_the_months_spending()
        {
            var phone = TheApp.SignedIn(TheApp.NewEmail());
            await Funded("10000");

            Assert.Contains("Numéro ou Nom bénéficiaire", phone.Act("tap group_flooz.png"));
            phone.Act("fill Saisir ici = 99887766");
            Assert.Contains("SHEET Montant à envoyer [1 000 FCFA] [2 000 FCFA]", phone.Act("tap Choisir le montant à envoyer"));
            phone.Act("answer 2 000 FCFA");
            phone.Act("tap Compte NamCrédit");
            // Fees are 0 here, so the total equals the amount.
            Assert.Contains("Montant à envoyer : 2 000 FCFA\n  Frais : 0 FCFA\n  Total à payer : 2 000 FCFA [Passer au paiement] [Revenir]",
                phone.Act("tap PAYER"));
            Assert.Contains("Transaction effectuée avec succès", phone.Act("answer Passer au paiement"));
            phone.Act("answer OK");
            // 10000 funded minus 2000 sent.
            Assert.Equal("8000", await Solde());

            // The sheet writes "2 000 FCFA" but the history writes "2,000 FCFA"; a fresh transfer
            // reads "En cours".
            Assert.Contains("99887766  2,000 FCFA  En cours", Assert.Single(Rows(phone.Act("tap HISTORIQUE"))));
            var main = phone.Act("back");
            // The spending header shows month and year unpadded, as int to string prints them.
            Assert.Contains("<Dépenses - " + DateTime.Now.Month + "/" + DateTime.Now.Year + ">\n<2,000 FCFA>", main);
        }

        [Fact]
        public void The_months_spending_counts_this_year_only_and_reads_decimals_on_a_phone_with_a_decimal_point()
        {
            var now = DateTime.Now;
            var culture = CultureInfo.DefaultThreadCurrentCulture;
            // Dates are written in the invariant form so they read the same whatever the app's
            // culture.
            using (var service = new HistoryService(
                new MesTransactions { montanttransaction = "1500.75", datetransaction = now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) },
                new MesTransactions { montanttransaction = "5000", datetransaction = now.AddYears(-1).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) }))
            {
                try
                {
                    // DefaultThreadCurrentCulture is process-wide, so it is restored in the
                    // finally below.
                    CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;

                    // Only this year's row counts: 1500.75 is read with its decimal point and
                    // shown whole as 1,501, while last year's 5000 is left out.
                    Assert.Contains("<Dépenses - " + now.Month + "/" + now.Year + ">\n<1,501 FCFA>", TheApp.Start("oui", service.Address).Show());
                }
                finally
                {
                    CultureInfo.DefaultThreadCurrentCulture = culture;
                }
            }
        }

        [Fact]
        public async Task A_tmoney_transfer_goes_to_a_contact_picked_from_the_address_book()
        {
            var phone = TheApp.SignedIn(TheApp.NewEmail());
            await Funded("5000");
            // The transfer reads the address book as it opens.
            phone.Contacts.Add(("Yawo Dossou", "+228 90 22 81 45"));
            try
            {
                phone.Act("tap group_tmoney.png");
            }
            finally
            {
                // Removed once the tile has opened, so the contact stays out of later address-book
                // reads.
                phone.Contacts.RemoveAt(phone.Contacts.Count - 1);
            }
            phone.Act("fill Saisir ici = Ya");
            // Picking the contact fills the field with the number minus its +228 prefix and
            // spaces: "+228 90 22 81 45" gives 90228145.
            Assert.Contains("Yawo Dossou\n+228\n[Saisir ici] 90228145", phone.Act("pick Yawo Dossou"));
            // The x button empties the field.
            Assert.Contains("[Saisir ici] \n", phone.Act("tap x"));

            // This contact was not added by the test; it is already in the phone's address book.
            Assert.Contains("~ Kossi Amegah", phone.Act("fill Saisir ici = Ko"));
            var popup = phone.Act("pick Kossi Amegah");
            Assert.Contains("Kossi Amegah\n+228\n[Saisir ici] 90112233", popup);
            phone.Act("tap Choisir le montant à envoyer");
            phone.Act("answer 1 000 FCFA");
            phone.Act("tap Compte NamCrédit");
            phone.Act("tap PAYER");
            phone.Act("answer Passer au paiement");
            phone.Act("answer OK");

            Assert.Contains("Kossi Amegah(90112233)  1,000 FCFA", Assert.Single(Rows(phone.Act("tap HISTORIQUE"))));
            // 5000 funded minus 1000 sent.
            Assert.Equal("4000", await Solde());
        }

        [Fact]
        public async Task Airtime_and_a_data_bundle_are_bought_for_numbers_of_either_network()
        {
            var phone = TheApp.SignedIn(TheApp.NewEmail());
            await Funded("5000");

            Assert.Contains("Total à payer : 1 000 FCFA", Pay(phone, "group_credit.png", "96554433", "1 000 FCFA"));
            phone.Act("answer Passer au paiement");
            phone.Act("answer OK");
            phone.Act("tap group_forfait.png");
            phone.Act("fill Saisir ici = 90112233");
            Assert.Contains("SHEET Data à envoyer [Pass Jour 150 Mo (24h)] [Pass 600 Mo (3 jours)]", phone.Act("tap Choisir le data"));
            phone.Act("answer Pass 600 Mo (3 jours)");
            phone.Act("tap Compte NamCrédit");
            Assert.Contains("Data à envoyer : Pass 600 Mo (3 jours) (500 FCFA)\n  Frais : 0 FCFA\n  Total à payer : 500 FCFA",
                phone.Act("tap PAYER"));
            phone.Act("answer Passer au paiement");
            phone.Act("answer OK");

            // 5000 funded minus 1000 of airtime and 500 of data.
            Assert.Equal("3500", await Solde());
            // The service lists the newest transaction first.
            Assert.Equal(new[] { "FORFAIT INTERNET", "CREDIT" }, (await new BackEnd().MesTransactionListe()).Select(t => t.libelle));
        }

        [Fact]
        public async Task Transfer_mistakes_are_caught_before_any_payment()
        {
            var phone = TheApp.SignedIn(TheApp.NewEmail());

            phone.Act("tap group_flooz.png");
            phone.Act("fill Saisir ici = 90112233");
            // The Moov check runs when the offers are asked for, before any amount is chosen.
            Assert.Contains("ALERT Infos: 90112233 n'est pas un numéro Moov correct [Ressaisir]", phone.Act("tap Choisir le montant à envoyer"));
            phone.Act("answer Ressaisir");
            phone.Act("tap ANNULER");

            phone.Act("tap group_forfait.png");
            phone.Act("fill Saisir ici = 99887766");
            phone.Act("tap Compte NamCrédit");
            Assert.Contains("ALERT : Veuillez sélectionner le data [OK]", phone.Act("tap PAYER"));
            phone.Act("answer OK");
            phone.Act("tap ANNULER");

            Pay(phone, "group_credit.png", "99887766", "1 000 FCFA");
            // The account was never funded, so it is refused at the payment step and no
            // transaction is recorded.
            Assert.Contains("Votre solde est insuffisant pour réaliser cette opération", phone.Act("answer Passer au paiement"));
            phone.Act("answer OK");
            Assert.Empty(await new BackEnd().MesTransactionListe());
        }

        [Fact]
        public async Task A_transfer_whose_service_calls_fail_is_told_and_its_form_comes_back()
        {
            var phone = TheApp.SignedIn(TheApp.NewEmail());
            await Funded("5000");
            phone.Act("tap group_flooz.png");
            phone.Act("fill Saisir ici = 99887766");

            TheApp.Unreachable();
            Assert.Contains("ALERT : Erreur dans le traitement [OK]", phone.Act("tap Choisir le montant à envoyer"));
            // After the error the form keeps the typed number and its amount button.
            var form = phone.Act("answer OK");
            Assert.Contains("[Saisir ici] 99887766", form);
            Assert.Contains("<Choisir le montant à envoyer>", form);

            TheApp.Reach();
            phone.Act("tap Choisir le montant à envoyer");
            phone.Act("answer 1 000 FCFA");
            phone.Act("tap Compte NamCrédit");
            phone.Act("tap PAYER");
            // Cut only after the confirm sheet, so the failure hits the payment call itself.
            TheApp.Unreachable();
            var paying = phone.Act("answer Passer au paiement");
            Assert.Contains("ALERT : Erreur dans le traitement\n  Veuillez réessayer [OK]", paying);
            // The loading overlay must be gone once the error shows.
            Assert.DoesNotContain("LOADING", paying);
        }

        [Fact]
        public async Task The_history_groups_by_day_filters_by_type_and_refreshes()
        {
            var phone = TheApp.SignedIn(TheApp.NewEmail());
            await Funded("10000");
            await Sent("FLOOZ", "99887766", "1000");
            await Sent("CREDIT", "90112233", "500");

            var history = phone.Act("tap HISTORIQUE");
            // Transactions sent today come under "Aujourd'hui" rather than a date.
            Assert.Contains("# Aujourd'hui\n- ", history);
            Assert.Equal(2, Rows(history).Length);
            phone.Act("tap Trier");
            Assert.Contains("90112233  500 FCFA", Assert.Single(Rows(phone.Act("answer Achat de Crédit"))));
            phone.Act("tap Trier");
            var none = phone.Act("answer Achat de Forfait Internet");
            // An empty filter shows a message with a link back to the full list.
            Assert.Contains("Aucune transaction\n(Voir toutes mes transactions)", none);
            Assert.Equal(2, Rows(phone.Act("tap Voir toutes mes transactions")).Length);

            await Sent("TMONEY", "90112233", "2000");
            // Actualiser fetches again, picking up the transfer sent while the page was open.
            Assert.Equal(3, Rows(phone.Act("tap Actualiser")).Length);
        }

        [Fact]
        public async Task History_loads_that_fail_are_told_and_the_list_comes_back_once_the_service_answers()
        {
            var phone = TheApp.SignedIn(TheApp.NewEmail());
            await Funded("5000");
            await Sent("CREDIT", "90112233", "500");
            phone.Act("tap HISTORIQUE");
            phone.Act("tap Trier");
            // The Flooz filter leaves no rows, so the link back to all transactions is on screen.
            phone.Act("answer Flooz");

            TheApp.Unreachable();
            var reload = phone.Act("tap Voir toutes mes transactions");
            Assert.Contains("ALERT : Erreur dans le traitement [OK]", reload);
            Assert.DoesNotContain("LOADING", reload);
            phone.Act("answer OK");
            phone.Act("tap Trier");
            Assert.Contains("ALERT : Erreur dans le traitement [OK]", phone.Act("answer TMoney"));
            phone.Act("answer OK");
            Assert.Contains("ALERT : Erreur dans le traitement [OK]", phone.Act("tap Actualiser"));
            phone.Act("answer OK");

            TheApp.Reach();
            // Once the service is reachable again, the full list returns with its one row.
            Assert.Single(Rows(phone.Act("tap Voir toutes mes transactions")));
        }

        [Fact]
        public async Task A_row_of_the_filtered_history_is_resent_to_the_same_beneficiary()
        {
            var phone = TheApp.SignedIn(TheApp.NewEmail());
            await Funded("5000");
            await Sent("TMONEY", "90112233", "1000", "Kossi Amegah");
            phone.Act("tap HISTORIQUE");
            phone.Act("tap Trier");
            Assert.Contains("Kossi Amegah(90112233)  1,000 FCFA", Assert.Single(Rows(phone.Act("answer TMoney"))));

            var popup = phone.Act("tap Renvoyer");
            // Renvoyer refills the number, name and amount from the row; the amount here is
            // unformatted.
            Assert.Contains("Kossi Amegah\n+228\n[Saisir ici] 90112233\n  (x)\n<1000 FCFA>", popup);
            phone.Act("tap Compte NamCrédit");
            Assert.Contains("Numéro du bénéficiaire : 90112233\n  Montant à envoyer : 1000 FCFA", phone.Act("tap PAYER"));
            phone.Act("answer Passer au paiement");
            phone.Act("answer OK");

            // 5000 funded minus two transfers of 1000.
            Assert.Equal("3000", await Solde());
            // The resent transaction keeps the beneficiary's name too.
            Assert.All(await new BackEnd().MesTransactionListe(), t => Assert.Equal("Kossi Amegah", t.nombeneficiaire));
        }

        [Fact]
        public async Task A_complaint_is_filed_on_a_sent_transaction_only_with_a_motif_and_shown_afterwards()
        {
            var phone = TheApp.SignedIn(TheApp.NewEmail());
            var delay = TheApp.Server.OperatorDelay;
            await Funded("5000");
            try
            {
                // The delay keeps the credit in progress, so a complaint on it is refused; the
                // server is shared, so the delay is restored below.
                TheApp.Server.OperatorDelay = TimeSpan.FromMinutes(10);
                await Sent("CREDIT", "90112233", "500");
                phone.Act("tap HISTORIQUE");
                Assert.Contains("Cette transaction est en cours de traitement", phone.Act("tap Réclamer"));
                phone.Act("answer OK");

                TheApp.Server.OperatorDelay = TimeSpan.Zero;
                await Sent("FLOOZ", "99887766", "1000");
                // Row [0] is the newest, the flooz sent with no delay and already "Envoyé".
                Assert.Contains("99887766  1,000 FCFA  Envoyé", Rows(phone.Act("tap Actualiser"))[0]);
            }
            finally
            {
                TheApp.Server.OperatorDelay = delay;
            }

            // The complaint form opens on row [0], showing its libelle and a reference starting
            // "FAC-".
            Assert.Contains("FLOOZ\n  FAC-", phone.Act("tap Réclamer"));
            // Sending without a motif is refused.
            Assert.Contains("ALERT : Veuillez entrer le motif de la réclamation [OK]", phone.Act("tap Envoyer"));
            phone.Act("answer OK");
            phone.Act("fill #1 = Le bénéficiaire n'a rien reçu");
            Assert.Contains("Votre demande sera traitée dans les meilleurs délais.", phone.Act("tap Envoyer"));
            // A filed complaint changes the row's status to "Reclamé" and its button to "Voir la
            // réclamation".
            Assert.Contains("99887766  1,000 FCFA  Reclamé", Rows(phone.Act("answer OK"))[0]);

            Assert.Contains("Motif de la reclamation : Le bénéficiaire n'a rien reçu", phone.Act("tap Voir la réclamation"));
            phone.Act("answer OK");
        }

        /// <summary>Nothing in the app opens the country page: it is pushed here as the app pushes its pages.</summary>
        [Fact]
        public void The_country_page_lists_the_servers_countries_by_initial()
        {
            var phone = TheApp.Start("oui");
            // The push runs on the main thread, and the screen is read only after Settle.
            phone.Main.Invoke(() => Application.Current.MainPage.Navigation.PushAsync(new IndicatifPage()));
            phone.Settle();

            var countries = phone.Show();
            Assert.StartsWith("== Choisir un pays ==", countries);
            Assert.Contains("# T\n", countries);
            Assert.Contains("- Togo  228", countries);
            // Fermer pops back to the main page.
            Assert.StartsWith("== NamCrédit ==", phone.Act("tap Fermer"));
        }
    }
}
