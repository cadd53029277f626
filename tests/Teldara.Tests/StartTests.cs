using Xunit;

namespace Teldara.Tests
{
    public class StartTests
    {
        [Fact]
        public void A_first_start_shows_the_welcome_slides_then_the_login_page()
        {
            var phone = TheApp.Start();
            Assert.StartsWith("== WelcomePage (slide 1 of 2) ==", phone.Show());

            Assert.StartsWith("== WelcomePage (slide 2 of 2) ==", phone.Act("tap next.png"));
            Assert.StartsWith("== ConnexionPage ==", phone.Act("tap COMMENCER L'AVENTURE"));
            // The address field is still empty here, so login is refused with an alert.
            Assert.Contains("ALERT : Veuillez renseigner votre adresse mail [OK]", phone.Act("tap Me connecter"));
        }

        [Fact]
        public void The_connection_state_chooses_the_first_page()
        {
            // "non" opens the login page and "oui" the signed-in page, both without the welcome
            // slides.
            Assert.StartsWith("== ConnexionPage ==", TheApp.Start("non").Show());
            Assert.StartsWith("== NamCrédit ==", TheApp.Start("oui").Show());
        }
    }
}
