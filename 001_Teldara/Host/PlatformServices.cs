using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Headless;
using Teldara.DB;
using Teldara.Interfaces;

namespace Teldara.Host
{
    /// <summary>The payload of the config address holds the service's address as text.</summary>
    public class Crypt : ICrypt
    {
        /// <summary>
        /// Reads the whole stream as text (UTF-8 unless a byte-order mark says otherwise) and trims
        /// surrounding whitespace, so a trailing newline in the payload does not end up in the
        /// address. Disposing the reader also closes the stream passed in.
        /// </summary>
        public string Contains_Decrypt(Stream lien)
        {
            using (var reader = new StreamReader(lien))
                return reader.ReadToEnd().Trim();
        }
    }

    /// <summary>The password's SHA-256 digest in lower-case hex, the form the service keeps.</summary>
    public class HashCheck : IHashCheck
    {
        public string Checking(string pass)
        {
            // A null password is hashed as empty input rather than throwing. Each byte becomes two
            // hex digits, so the result is always 64 characters.
            using (var sha = SHA256.Create())
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(pass ?? "")).Select(b => b.ToString("x2")));
        }
    }

    public class CheckReseau : ICheckReseau
    {
        readonly Phone phone;

        public CheckReseau(Phone phone)
        {
            this.phone = phone;
        }

        public string Num_R()
        {
            return phone.Sim;
        }
    }

    public class GetContacts : IGetContacts
    {
        readonly Phone phone;

        public GetContacts(Phone phone)
        {
            this.phone = phone;
        }

        public List<Contacts> GetC()
        {
            return phone.Contacts.Select(c => new Contacts { name = c.Name, number = c.Number }).ToList();
        }
    }

    public class AppScreen : IScreen
    {
        public string Version => typeof(App).Assembly.GetName().Version.ToString(3);
    }

    /// <summary>Notifications are allowed on the phone.</summary>
    public class CheckPermissions : ICheckPermissions
    {
        public bool Checking()
        {
            return true;
        }
    }

    public class OpenPermission : IOpenPermission
    {
        readonly Phone phone;

        public OpenPermission(Phone phone)
        {
            this.phone = phone;
        }

        public void Open()
        {
            phone.OpenSettings("app permissions");
        }
    }

    public class GetAccessibility : IGetAccessibility
    {
        readonly Phone phone;

        public GetAccessibility(Phone phone)
        {
            this.phone = phone;
        }

        public bool result => phone.AccessibilityServiceEnabled;
    }

    /// <summary>Opens the accessibility settings, where the person switches the app's service on.</summary>
    public class EnableAccessibility : IEnableAccessibility
    {
        readonly Phone phone;

        public EnableAccessibility(Phone phone)
        {
            this.phone = phone;
        }

        public void Enable_Service()
        {
            phone.OpenSettings("accessibility");
            phone.AccessibilityServiceEnabled = true;
        }
    }
}
