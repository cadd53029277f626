using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace Teldara.Helpers {
    /// <summary>
    /// String-only key/value store kept on the device. Every getter returns string.Empty for a key
    /// that has never been written, so callers cannot tell "unset" apart from "set to empty". Each
    /// key literal must stay the same in both its getter and its setter, or reads will miss what
    /// was written.
    /// </summary>
    public static class Settings {
        /// <summary>
        /// Resolved again on every access. No instance is cached in this class.
        /// </summary>
        private static ISettings AppSettings {
            get {
                return CrossSettings.Current;
            }
        }

        public static string GeneralSettings {
            get {
                // Values survive app restarts because they are stored in the platform settings
                // store.
                return AppSettings.GetValueOrDefault("GeneralSettings", string.Empty);
            }
            set {
                // Replaces any earlier value under the same key.
                AppSettings.AddOrUpdateValue("GeneralSettings", value);
            }
        }

        public static string Connexion {
            get {
                // Stored as a string, so any flag kept here has to be parsed by the caller.
                return AppSettings.GetValueOrDefault("Connexion", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("Connexion", value);
            }
        }

        public static string Status {
            get {
                // Empty until the first write, so compare against string.Empty when checking for
                // "not yet set".
                return AppSettings.GetValueOrDefault("Status", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("Status", value);
            }
        }

        public static string Message {
            get {
                return AppSettings.GetValueOrDefault("Message", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("Message", value);
            }
        }

        public static string Id {
            get {
                // Kept as text even when the value is numeric.
                return AppSettings.GetValueOrDefault("Id", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("Id", value);
            }
        }

        public static string Token {
            get {
                // Kept in the same settings store as every other value here.
                return AppSettings.GetValueOrDefault("Token", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("Token", value);
            }
        }

        public static string Email {
            get {
                return AppSettings.GetValueOrDefault("Email", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("Email", value);
            }
        }

        public static string PasswordChange {
            get {
                // Flag-like values are text. Callers must agree on the exact spelling of the
                // values they compare against.
                return AppSettings.GetValueOrDefault("PasswordChange", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("PasswordChange", value);
            }
        }

        public static string MontantNom {
            get {
                return AppSettings.GetValueOrDefault("MontantNom", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("MontantNom", value);
            }
        }

        public static string Montant {
            get {
                // The amount is kept as text, so parse it with a fixed culture before doing any
                // arithmetic.
                return AppSettings.GetValueOrDefault("Montant", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("Montant", value);
            }
        }

        public static string CheckReboot {
            get {
                // An empty string is the only built-in "not set" state.
                return AppSettings.GetValueOrDefault("CheckReboot", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("CheckReboot", value);
            }
        }

        public static string RunUssd {
            get {
                // Read by whatever starts a dial-code operation. Empty means it has never been
                // set.
                return AppSettings.GetValueOrDefault("RunUssd", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("RunUssd", value);
            }
        }

        public static string SimState {
            get {
                return AppSettings.GetValueOrDefault("SimState", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("SimState", value);
            }
        }

        public static string SimOperator {
            get {
                return AppSettings.GetValueOrDefault("SimOperator", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("SimOperator", value);
            }
        }

        public static string SimNumber {
            // SimNumber and SimNumber2 use separate keys, so each one must be cleared on its own.
            get {
                return AppSettings.GetValueOrDefault("SimNumber", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("SimNumber", value);
            }
        }
        public static string SimNumber2 {
            get {
                return AppSettings.GetValueOrDefault("SimNumber2", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("SimNumber2", value);
            }
        }

        public static string CheckSimInApp {
            get {
                return AppSettings.GetValueOrDefault("CheckSimInApp", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("CheckSimInApp", value);
            }
        }

        public static string CheckSim {
            get {
                return AppSettings.GetValueOrDefault("CheckSim", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("CheckSim", value);
            }
        }

        public static string SubscriberID {
            get {
                return AppSettings.GetValueOrDefault("SubscriberID", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("SubscriberID", value);
            }
        }

        public static string Tuto_Temp {
            // The underscore is part of the key string. Changing it would drop values already
            // stored.
            get {
                return AppSettings.GetValueOrDefault("Tuto_Temp", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("Tuto_Temp", value);
            }
        }
        public static string TypeOperation {
            get {
                return AppSettings.GetValueOrDefault("TypeOperation", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("TypeOperation", value);
            }
        }

        public static string Languagee {
            get {
                // The double "e" is part of the stored key. Renaming the key loses saved choices.
                return AppSettings.GetValueOrDefault("Languagee", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("Languagee", value);
            }
        }

        public static string SMSContent {
            get {
                return AppSettings.GetValueOrDefault("SMSContent", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("SMSContent", value);
            }
        }

        public static string Contacts {
            get {
                // A single string value, so several contacts must be packed into it by the caller.
                return AppSettings.GetValueOrDefault("Contacts", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("Contacts", value);
            }
        }


        public static string Temp {
            get {
                // Temp and Temp2 are general-purpose slots shared by every caller. Whichever write
                // comes last replaces the earlier value.
                return AppSettings.GetValueOrDefault("Temp", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("Temp", value);
            }
        }

        public static string Temp2 {
            get {
                return AppSettings.GetValueOrDefault("Temp2", string.Empty);
            }
            set {
                AppSettings.AddOrUpdateValue("Temp2", value);
            }
        }

        public static string ConfigLink {
            get {
                // The address whose payload names the service; the phone's start may point it
                // elsewhere.
                return AppSettings.GetValueOrDefault("ConfigLink", "https://www.config-host.example/vanilla_v2");
            }
            set {
                AppSettings.AddOrUpdateValue("ConfigLink", value);
            }
        }

        public static string CountryLink {
            get {
                // The host serving names.json and phone.json, the country lists.
                return AppSettings.GetValueOrDefault("CountryLink", "http://country.io");
            }
            set {
                AppSettings.AddOrUpdateValue("CountryLink", value);
            }
        }
    }
}
