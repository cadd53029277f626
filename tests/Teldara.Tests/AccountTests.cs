using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Teldara.DB;
using Teldara.Helpers;
using Xunit;

namespace Teldara.Tests
{
    public class AccountTests
    {
        /// <summary>
        /// Collects what the action writes to the console. The previous writer is restored even if
        /// the action throws.
        /// </summary>
        static string Printed(Action action)
        {
            var before = Console.Out;
            var printed = new StringWriter();
            Console.SetOut(printed);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(before);
            }
            return printed.ToString();
        }

        /// <summary>
        /// The first tap opens the form and the last one submits it. Returns the screen shown after
        /// submitting.
        /// </summary>
        static string Register(Headless.Phone phone, string email, string phoneNumber, string password, string confirmation)
        {
            phone.Act("tap M'inscrire");
            phone.Act("fill Nom & Prénoms = Kofi Mensah");
            phone.Act("fill Téléphone (avec indicatif) = " + phoneNumber);
            phone.Act("fill Adresse mail = " + email);
            phone.Act("fill Mot de passe = " + password);
            phone.Act("fill Confirmer le mot de passe = " + confirmation);
            phone.Act("tap unmark.png");
            return phone.Act("tap M'inscrire");
        }

        [Fact]
        public void Registering_mails_a_code_and_returns_to_the_login_page()
        {
            var email = TheApp.NewEmail();
            // The argument takes the values that Settings.Connexion holds: "non" when signed out,
            // "oui" when signed in.
            var phone = TheApp.Start("non");

            Assert.Contains("ALERT Résumé:", Register(phone, email, "+22890112233", "secret12", "secret12"));
            Assert.Contains("ALERT : Un code de validation a été envoyé dans votre boîte mail : " + email, phone.Act("answer CONFIRMER"));
            var login = phone.Act("answer OK");

            Assert.StartsWith("== ConnexionPage ==", login);
            Assert.Contains("[Adresse mail] " + email, login);
            // The mailed activation code is four digits.
            Assert.Matches("^[0-9]{4}$", TheApp.Mailed(email));
        }

        [Fact]
        public void Registration_refuses_a_number_without_its_country_code_and_passwords_that_differ()
        {
            var phone = TheApp.Start("non");

            // A number without "+" and a country code is refused first. Once it is fixed, the
            // differing confirmation is refused, and the password field is cleared.
            Assert.Contains("Format de numéro de téléphone incorrect", Register(phone, TheApp.NewEmail(), "90123456", "secret12", "secret12"));
            phone.Act("answer OK");
            phone.Act("fill Téléphone (avec indicatif) = +22890123456");
            phone.Act("fill Confirmer le mot de passe = secret13");
            var differ = phone.Act("tap M'inscrire");

            Assert.Contains("ALERT : Veuillez saisir des mots de passe identiques.", differ);
            Assert.Contains("[Mot de passe] \n", phone.Act("answer OK"));
        }

        [Fact]
        public async Task An_account_not_yet_activated_is_activated_with_the_code_mailed_again()
        {
            var email = TheApp.NewEmail();
            TheApp.Start("non");
            // The account is created straight through BackEnd and so stays unactivated. Logging in
            // then opens the activation page.
            Assert.Equal("OK", await new BackEnd().CreateAccount("Ama Koffi", "+22890000002", email, "secret12"));
            var phone = TheApp.Start("non");
            phone.Act("fill Adresse mail = " + email);
            phone.Act("fill Mot de passe = secret12");
            Assert.StartsWith("== Activation de compte ==", phone.Act("tap Me connecter"));
            var first = TheApp.Mailed(email);

            // Asking again mails a new code. The first code no longer activates the account.
            Assert.Contains("et au numéro : +22890000002", phone.Act("tap Renvoyer un code d'activation ?"));
            phone.Act("answer OK");
            var code = TheApp.Mailed(email);
            Assert.NotEqual(first, code);
            // The code is typed one digit per box, from #1 to #4.
            for (var box = 1; box <= 4; box++)
                phone.Act($"fill #{box} = {first[box - 1]}");
            Assert.Contains("ALERT : Code d'activation incorrect", phone.Act("tap VALIDER"));
            // A wrong code empties the boxes.
            Assert.Contains("[#1] \n", phone.Act("answer OK"));
            for (var box = 1; box <= 4; box++)
                phone.Act($"fill #{box} = {code[box - 1]}");

            Assert.StartsWith("== NamCrédit ==", phone.Act("tap VALIDER"));
            Assert.Equal("oui", Settings.Connexion);
        }

        [Fact]
        public void Logging_in_opens_the_main_page_and_a_wrong_password_is_told()
        {
            var email = TheApp.NewEmail();
            TheApp.SignedIn(email);
            var phone = TheApp.Start("non");
            phone.Act("fill Adresse mail = " + email);
            phone.Act("fill Mot de passe = secret13");

            Assert.Contains("ALERT : Adresse mail ou mot de passe incorrect [OK]", phone.Act("tap Me connecter"));
            phone.Act("answer OK");
            phone.Act("fill Mot de passe = secret12");
            // Pressing enter in the password field submits the form, as the button does.
            Assert.StartsWith("== NamCrédit ==", phone.Act("enter Mot de passe"));
            Assert.Equal("oui", Settings.Connexion);
        }

        [Fact]
        public async Task A_forgotten_password_is_replaced_by_a_mailed_one_then_changed_from_the_banner()
        {
            var email = TheApp.NewEmail();
            TheApp.SignedIn(email);
            var phone = TheApp.Start("non");
            phone.Act("tap Mot de passe oublié ?");
            phone.Act("fill Entrez votre adresse email = " + email);
            Assert.Contains("ALERT Réinitialisation réussie:", phone.Act("tap REINITIALISER"));
            phone.Act("answer OK");
            // The replacement password comes by mail. Logging in with it shows a banner for
            // changing it.
            var temporary = TheApp.Mailed(email);

            phone.Act("fill Adresse mail = " + email);
            phone.Act("fill Mot de passe = " + temporary);
            Assert.Contains("<Cliquez ici pour modifier votre mot de passe>", phone.Act("tap Me connecter"));
            phone.Act("tap Cliquez ici pour modifier votre mot de passe");
            // secret12 is the old password, not the temporary one, so the change is refused.
            phone.Act("fill Mot de passe temporaire = secret12");
            phone.Act("fill Nouveau mot de passe = nouveau1");
            phone.Act("fill Confimer le mot de passe = nouveau1");
            Assert.Contains("ALERT : Mot de passe temporaire incorrect", phone.Act("tap CHANGER"));
            phone.Act("answer OK");
            phone.Act("fill Mot de passe temporaire = " + temporary);
            Assert.Contains("ALERT : Votre mot de passe a été modifié avec succès", phone.Act("tap CHANGER"));

            Assert.DoesNotContain("Cliquez ici pour modifier", phone.Act("answer OK"));
            Assert.Equal("OK", await new BackEnd().Login(email, "nouveau1"));
        }

        [Fact]
        public async Task The_profile_shows_the_account_saves_its_changes_and_changes_the_password()
        {
            var email = TheApp.NewEmail();
            var phone = TheApp.SignedIn(email);

            var profile = phone.Act("tap user.png");
            // The name shows as disabled until editing is asked for.
            Assert.Contains("[Nom & Prénoms] Ama Koffi (disabled)", profile);
            Assert.Contains(email, profile);
            phone.Act("tap Modifier mes informations");
            phone.Act("fill Nom & Prénoms = Ama K. Koffi");
            Assert.Contains("ALERT Résumé:", phone.Act("tap Sauvegarder les modifications"));
            Assert.Contains("Vos informations ont été modifiées avec succès", phone.Act("answer CONFIRMER"));
            phone.Act("answer OK");
            Assert.Equal("Ama K. Koffi", (await new BackEnd().GetClientDetails()).nom);

            phone.Act("tap user.png");
            phone.Act("tap Modifier mon mot de passe");
            phone.Act("fill Ancien mot de passe = secret12");
            phone.Act("fill Nouveau mot de passe = nouveau2");
            phone.Act("fill Confimer le mot de passe = nouveau2");
            Assert.Contains("Votre mot de passe a été modifié avec succès", phone.Act("tap CHANGER"));
            Assert.Equal("OK", await new BackEnd().Login(email, "nouveau2"));
        }

        [Fact]
        public void A_service_that_fails_is_told_on_the_login_and_password_forms_over_no_loading_dialog()
        {
            var phone = TheApp.SignedIn(TheApp.NewEmail());
            phone.Act("tap user.png");
            phone.Act("tap Modifier mon mot de passe");
            phone.Act("fill Ancien mot de passe = secret12");
            phone.Act("fill Nouveau mot de passe = nouveau3");
            phone.Act("fill Confimer le mot de passe = nouveau3");
            // The service is cut only after the form is filled, so the failure hits the submit
            // alone. The error is shown with no loading dialog left on the screen.
            TheApp.Unreachable();
            var changing = phone.Act("tap CHANGER");
            Assert.Contains("ALERT : Erreur dans le traitement [OK]", changing);
            Assert.DoesNotContain("LOADING", changing);

            phone = TheApp.Start("non");
            // The service is cut again after the new start, before the login and
            // forgotten-password forms submit.
            TheApp.Unreachable();
            phone.Act("fill Adresse mail = " + TheApp.NewEmail());
            phone.Act("fill Mot de passe = secret12");
            var login = phone.Act("tap Me connecter");
            Assert.Contains("ALERT : Erreur dans le traitement [OK]", login);
            Assert.DoesNotContain("LOADING", login);
            phone.Act("answer OK");
            phone.Act("tap Mot de passe oublié ?");
            var reset = phone.Act("tap REINITIALISER");
            Assert.Contains("ALERT : Erreur dans le traitement [OK]", reset);
            Assert.DoesNotContain("LOADING", reset);
        }

        [Fact]
        public void A_message_sent_from_contact_us_reaches_the_service()
        {
            var email = TheApp.NewEmail();
            var phone = TheApp.SignedIn(email);
            phone.Act("tap Nous contacter");
            phone.Act("fill Sujet = Question");

            Assert.Contains("Veuillez entrer le message à nous envoyer", phone.Act("tap Envoyer le message"));
            phone.Act("answer OK");
            // The message field has no label, so it is addressed as #2. The first send was refused
            // because it was empty.
            phone.Act("fill #2 = Bonjour");
            Assert.Contains("ALERT : Votre message a bien été envoyé", phone.Act("tap Envoyer le message"));
            Assert.StartsWith("== NamCrédit ==", phone.Act("answer OK"));
            // The outbox holds what the service sent on. The message must carry the subject, the
            // body and the sender's address.
            Assert.Contains(TheApp.Server.Outbox, m => m.Contains("Question") && m.Contains("Bonjour") && m.Contains(email));
        }

        [Fact]
        public void Logging_out_forgets_the_session()
        {
            var phone = TheApp.SignedIn(TheApp.NewEmail());
            phone.Act("tap Me déconnecter");

            Assert.StartsWith("== ConnexionPage ==", phone.Act("answer Oui"));
            // Logging out clears the connection flag, the token and the id.
            Assert.Equal(("non", "", ""), (Settings.Connexion, Settings.Token, Settings.Id));
        }

        [Fact]
        public async Task An_ended_session_is_told_and_renewed_from_the_banner_or_the_login_page()
        {
            var email = TheApp.NewEmail();
            TheApp.SignedIn(email);
            // A second login issues a new token. Putting the old one back leaves the app holding
            // an ended session.
            var token = Settings.Token;
            Assert.Equal("OK", await new BackEnd().Login(email, "secret12"));
            Settings.Token = token;
            var phone = TheApp.Start("oui");

            phone.Act("tap Session expirée. Cliquez ici pour vous reconnecter");
            phone.Act("fill Mot de passe = secret12");
            var renewed = phone.Act("tap ME CONNECTER");
            Assert.StartsWith("== NamCrédit ==", renewed);
            Assert.DoesNotContain("Session expirée", renewed);

            // The token is ended again, this time to reach the error from a form. The app then
            // returns to the login page and clears the token.
            Assert.Equal("OK", await new BackEnd().Login(email, "secret12"));
            Settings.Token = token;
            phone.Act("tap Nous contacter");
            phone.Act("fill Sujet = Question");
            phone.Act("fill #2 = Bonjour");
            Assert.Contains("ALERT : Session expirée\n  Veuillez-vous reconnectez", phone.Act("tap Envoyer le message"));
            Assert.StartsWith("== ConnexionPage ==", phone.Act("answer OK"));
            Assert.Equal(("non", ""), (Settings.Connexion, Settings.Token));
        }

        [Fact]
        public void The_settings_page_asks_for_the_contacts_and_opens_shares_and_tells_the_version()
        {
            var phone = TheApp.SignedIn(TheApp.NewEmail());
            var settings = phone.Act("tap Paramètres");
            Assert.Contains("- Version : 1.0.0", settings);

            // The contacts are asked for when the switch goes on, unless a transfer asked before.
            if (settings.Contains("Contacts: off"))
                Assert.Contains("Contacts: on", phone.Act("tap Contacts"));
            Assert.Contains("OPEN https://www.obberia.example/", Printed(() => phone.Act("tap Visitez notre site")));
            Assert.Contains("SHARE Obberia", Printed(() => phone.Act("tap Partagez notre application")));
            phone.Act("tap Contacts");
            // Answering Oui opens the app permission settings and sets Settings.Temp to "oui".
            Assert.Contains("OPEN settings: app permissions", Printed(() => phone.Act("answer Oui")));
            Assert.Equal("oui", Settings.Temp);
        }
    }
}
