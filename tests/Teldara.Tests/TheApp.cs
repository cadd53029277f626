using System;
using System.Linq;
using Headless;
using Teldara.DB;
using Teldara.Helpers;
using Teldara.Server;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Teldara.Tests
{
    /// <summary>The app as a person starts it on the phone, pointed at the service of this test run.</summary>
    static class TheApp
    {
        static StubServer server;

        public static StubServer Server => server ?? (server = StubServer.StartAsync(0).GetAwaiter().GetResult());

        /// <summary>Starts the app with the given connection state, as the Host does, pointed at this run's service unless another is named.</summary>
        public static Phone Start(string connexion = "", string service = null)
        {
            Settings.Connexion = connexion;
            Reach(service);
            Settings.CountryLink = Server.Address;
            return Host.Program.Start();
        }

        /// <summary>A new e-mail address for an account of its own, on a domain whose names are longer than three letters.</summary>
        public static string NewEmail()
        {
            return "client" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@mail.example.info";
        }

        /// <summary>Points the app at a service's config address: this run's, unless another is named.</summary>
        public static void Reach(string service = null)
        {
            Settings.ConfigLink = (service ?? Server.Address) + "/vanilla_v2";
        }

        /// <summary>Points the app at a config address the service doesn't serve, so that every service call fails.</summary>
        public static void Unreachable()
        {
            Settings.ConfigLink = Server.Address + "/absent";
        }

        /// <summary>
        /// Opens an account through the app's own service calls (register, log in, activate with
        /// the mailed code), then starts the app signed in, as it is after a login.
        /// </summary>
        public static Phone SignedIn(string email, string password = "secret12")
        {
            Start("non");
            var back = new BackEnd();
            Assert.Equal("OK", back.CreateAccount("Ama Koffi", "+22890000001", email, password).Result);
            Assert.Equal("OK", back.Login(email, password).Result);
            Assert.Equal("OK", back.CheckValidationCode(Mailed(email), email).Result);
            Settings.Email = email;
            Settings.PasswordChange = "";
            return Start("oui");
        }

        /// <summary>Runs a person's command, which must be one the screen takes, and returns the screen after it.</summary>
        public static string Act(this Phone phone, string command)
        {
            Assert.Null(phone.Do(command));
            return phone.Show();
        }

        /// <summary>The last code or password the service mailed to the address.</summary>
        public static string Mailed(string email)
        {
            var mail = Server.Outbox.Last(m => m.StartsWith("MAIL " + email + ":"));
            return mail.Substring(mail.LastIndexOf(": ") + 2);
        }
    }
}
