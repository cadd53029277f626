// Stand-in for the app's remote service: its settings, the records it keeps in memory and the
// catalogue (operations, offers, countries) read from the data files in Data/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Teldara.Server
{
    /// <summary>
    /// The company's settings, kept in one place: its receiving and contact numbers, its e-mail,
    /// the exchange rate and fees of card payments, and the Togolese numbering plan.
    /// </summary>
    internal static class ServiceSettings
    {
        public const int DefaultPort = 5080;
        public const int DefaultOperatorDelayMilliseconds = 2000;
        public const string OperatorDelayVariable = "OPERATOR_DELAY_MS";

        public const string ContactEmail = "service-client@teldara.example";
        public const string ContactNumber = "+22822000000";
        public const string FloozNumber = "99000001";
        public const string TmoneyNumber = "90000001";

        /// <summary>Fixed parity of the CFA franc: 655.957 FCFA for one Euro.</summary>
        public const decimal FcfaPerEuro = 655.957m;
        public const decimal FeeRate = 0.03m;
        public const decimal MinimumFeeEuros = 0.50m;

        public const string Moov = "MOOV";
        public const string Togocel = "TOGOCEL";
        public const string AnyNetwork = "*";

        private static readonly string[] TogocelPrefixes = { "70", "71", "72", "90", "91", "92", "93" };
        private static readonly string[] MoovPrefixes = { "79", "96", "97", "98", "99" };

        /// <summary>
        /// The network of a local 8-digit Togolese number, or null when it is not one.
        /// </summary>
        public static string NetworkOf(string numero)
        {
            if (numero == null || numero.Length != 8 || !numero.All(character => character >= '0' && character <= '9'))
            {
                return null;
            }
            string prefix = numero.Substring(0, 2);
            if (TogocelPrefixes.Contains(prefix))
            {
                return Togocel;
            }
            if (MoovPrefixes.Contains(prefix))
            {
                return Moov;
            }
            return null;
        }

        /// <summary>Euros with two decimals and a point, as the app shows them.</summary>
        public static string Euros(decimal amount)
        {
            return amount.ToString("0.00", CultureInfo.InvariantCulture);
        }

        public static decimal ToEuros(long fcfa)
        {
            return Math.Round(fcfa / FcfaPerEuro, 2, MidpointRounding.AwayFromZero);
        }

        public static decimal FeeOf(long fcfa)
        {
            return Math.Max(MinimumFeeEuros, Math.Round(ToEuros(fcfa) * FeeRate, 2, MidpointRounding.AwayFromZero));
        }

        public static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>An account. Only the SHA-256 digest of the password is kept.</summary>
    internal sealed class Account
    {
        public string Id { get; set; }
        public string Nom { get; set; }
        public string Prenom { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string PasswordDigest { get; set; }
        public string DateCreation { get; set; }
        public string DateModification { get; set; }
        public string LastLogin { get; set; }
        public string CodeValidation { get; set; }
        public string StatutCodeValidation { get; set; }
        public string ChangePassword { get; set; }
        public long Solde { get; set; }
        public string Token { get; set; }
    }

    /// <summary>A transaction as the app reads it (MesTransactions): every value is text.</summary>
    internal sealed class TransactionRecord
    {
        public string id { get; set; }
        public string logo { get; set; }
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

        /// <summary>A snapshot taken under the gate, so an answer is written outside it.</summary>
        public TransactionRecord Copy()
        {
            return (TransactionRecord)MemberwiseClone();
        }
    }

    /// <summary>A complaint as the app reads it (DetailsReclamation).</summary>
    internal sealed class ComplaintRecord
    {
        public string id { get; set; }
        public string datecreate { get; set; }
        public string statut { get; set; }
        public string idtransaction { get; set; }
        public string commentaire { get; set; }

        public ComplaintRecord Copy()
        {
            return (ComplaintRecord)MemberwiseClone();
        }
    }

    internal sealed class Operation
    {
        public string Id { get; set; }
        public string Libelle { get; set; }
        public string Network { get; set; }
    }

    internal sealed class Offer
    {
        public string Id { get; set; }
        public Operation Operation { get; set; }
        public string Network { get; set; }
        public long Montant { get; set; }
        public string Libelle { get; set; }

        /// <summary>
        /// Whether the offer can be sent to a number of this network: the operation and the offer
        /// must both allow it.
        /// </summary>
        public bool Serves(string network)
        {
            return network != null
                && (Operation.Network == ServiceSettings.AnyNetwork || Operation.Network == network)
                && (Network == ServiceSettings.AnyNetwork || Network == network);
        }
    }

    internal sealed class Country
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string DialCode { get; set; }
    }

    /// <summary>Operations, offers and countries, read once from the embedded data files.</summary>
    internal sealed class Catalogue
    {
        public List<Operation> Operations { get; } = new List<Operation>();
        public List<Offer> Offers { get; } = new List<Offer>();
        public List<Country> Countries { get; } = new List<Country>();

        public static Catalogue Load()
        {
            Catalogue catalogue = new Catalogue();
            foreach (string[] fields in Lines("offers.txt"))
            {
                if (fields[0] == "operation")
                {
                    catalogue.Operations.Add(new Operation { Id = fields[1], Libelle = fields[2], Network = fields[3] });
                }
                else if (fields[0] == "offer")
                {
                    catalogue.Offers.Add(new Offer
                    {
                        Id = fields[1],
                        Operation = catalogue.Operations.Single(operation => operation.Id == fields[2]),
                        Network = fields[3],
                        Montant = long.Parse(fields[4], CultureInfo.InvariantCulture),
                        Libelle = fields[5]
                    });
                }
            }
            foreach (string[] fields in Lines("countries.txt"))
            {
                catalogue.Countries.Add(new Country { Code = fields[0], Name = fields[1], DialCode = fields[2] });
            }
            return catalogue;
        }

        public string OperationId(string libelle)
        {
            return Operations.FirstOrDefault(operation => operation.Libelle == libelle)?.Id;
        }

        private static IEnumerable<string[]> Lines(string resourceName)
        {
            using Stream stream = typeof(Catalogue).Assembly.GetManifestResourceStream(resourceName);
            using StreamReader reader = new StreamReader(stream);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length > 0 && !line.StartsWith("#", StringComparison.Ordinal))
                {
                    yield return line.Split('|');
                }
            }
        }
    }
}
