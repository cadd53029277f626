using Teldara.DB;
using Teldara.Helpers;
using Xunit;

namespace Teldara.Tests
{
    public class AccountTests
    {
        [Fact]
        public void Logging_in_to_an_activated_account_opens_the_main_page()
        {
            var email = TheApp.NewEmail();
            TheApp.SignedIn(email);
            var phone = TheApp.Start("non");

            phone.Act("fill Adresse mail = " + email);
            phone.Act("fill Mot de passe = secret12");
            Assert.StartsWith("== NamCrédit ==", phone.Act("tap Me connecter"));
            Assert.Equal("oui", Settings.Connexion);
        }
    }
}
