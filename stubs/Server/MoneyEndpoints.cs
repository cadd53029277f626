// Stand-in for the app's remote service: the money calls (company info, operations and offers,
// balance top-up, transactions paid from the balance, complaints) and the operator's stand-in that
// carries transactions out.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace Teldara.Server
{
    public sealed partial class StubServer
    {
        private const string PaymentFromBalance = "2";

        private async Task CompanyInfo(HttpContext context)
        {
            if (!await AdmitAsync(context))
                return;
            await Reply(context, 200, new Dictionary<string, string>
            {
                ["contact_email"] = ServiceSettings.ContactEmail,
                ["ID_FLOOZ"] = catalogue.OperationId("FLOOZ"),
                ["ID_CREDIT"] = catalogue.OperationId("CREDIT"),
                ["ID_TMONEY"] = catalogue.OperationId("TMONEY"),
                ["ID_FORFAIT_INTERNET"] = catalogue.OperationId("FORFAIT INTERNET"),
                ["NUMERO_FLOZ_OBBERIA"] = ServiceSettings.FloozNumber,
                ["NUMERO_TMONEY_OBBERIA"] = ServiceSettings.TmoneyNumber,
                ["NUMERO_CONTACT_OBBERIA"] = ServiceSettings.ContactNumber,
                ["EMAIL_CONTACT_OBBERIA"] = ServiceSettings.ContactEmail
            });
        }

        private async Task OperationList(HttpContext context)
        {
            if (!await AdmitAsync(context))
                return;
            await Reply(context, 200, catalogue.Operations
                .Select(operation => new Dictionary<string, string> { ["id"] = operation.Id, ["libelle"] = operation.Libelle })
                .ToList());
        }

        /// <summary>
        /// The offers of an operation that can go to the number in ?numero=, with their card-payment
        /// fee and total in Euros; [] when the number is not on a network the operation serves.
        /// </summary>
        private async Task OffersOfOperation(HttpContext context)
        {
            if (!await AdmitAsync(context))
                return;
            string operationId = RouteId(context);
            string network = ServiceSettings.NetworkOf(context.Request.Query["numero"]);
            await Reply(context, 200, catalogue.Offers
                .Where(offer => offer.Operation.Id == operationId && offer.Serves(network))
                .Select(offer => new Dictionary<string, string>
                {
                    ["idmonanttransaction"] = offer.Id,
                    ["montantapayer"] = ServiceSettings.Euros(ServiceSettings.ToEuros(offer.Montant) + ServiceSettings.FeeOf(offer.Montant)),
                    ["devise"] = "Euro",
                    ["frais"] = ServiceSettings.Euros(ServiceSettings.FeeOf(offer.Montant)),
                    ["libelle"] = offer.Libelle,
                    ["montant"] = offer.Montant.ToString(CultureInfo.InvariantCulture),
                    ["idoperation"] = offer.Operation.Id,
                    ["operation"] = offer.Operation.Libelle
                })
                .ToList());
        }

        /// <summary>
        /// Credits the balance with a top-up the app saw go through. The app counts it as done only
        /// on this exact message, with a status other than 201.
        /// </summary>
        private async Task Recharge(HttpContext context)
        {
            JsonObject body = await ReadBodyAsync(context);
            bool valid = long.TryParse(Field(body, "amount"), NumberStyles.None, CultureInfo.InvariantCulture, out long amount) && amount > 0;
            string line = null;
            int status;
            lock (gate)
            {
                Account account = AuthenticateOwner(context);
                if (account == null)
                {
                    status = 401;
                }
                else if (!valid)
                {
                    status = 400;
                }
                else
                {
                    account.Solde += amount;
                    account.DateModification = ServiceSettings.Now();
                    line = "RECHARGE client " + account.Id + ": +" + amount + " FCFA (" + Field(body, "commentaire") + "), solde " + account.Solde + " FCFA";
                    status = 200;
                }
            }
            if (line != null)
            {
                Console.WriteLine(line);
            }
            await Reply(context, status, status == 200 ? "Compte crédité avec succès" : status == 401 ? "Session expirée" : "Montant incorrect");
        }

        /// <summary>
        /// Records a transaction paid from the balance: the offer must exist, serve the
        /// beneficiary's network and cost the amount sent; the balance is debited and the operator's
        /// stand-in carries the transaction out later.
        /// </summary>
        private async Task CreateTransaction(HttpContext context)
        {
            JsonObject body = await ReadBodyAsync(context);
            string numero = Field(body, "numerobeneficiare");
            string offerId = Field(body, "idmontantoperation");
            string typePaiement = Field(body, "typepaiement");
            long.TryParse(Field(body, "montanttransaction"), NumberStyles.None, CultureInfo.InvariantCulture, out long montant);
            Offer offer = catalogue.Offers.FirstOrDefault(candidate => candidate.Id == offerId);
            TransactionRecord transaction = null;
            int status;
            string message;
            lock (gate)
            {
                Account account = Authenticate(context);
                string idClient = Field(body, "idclient");
                if (account == null || (!string.IsNullOrEmpty(idClient) && idClient != account.Id))
                {
                    status = 401;
                    message = "Session expirée";
                }
                else if (offer == null)
                {
                    status = 404;
                    message = "Offre introuvable";
                }
                else if (!offer.Serves(ServiceSettings.NetworkOf(numero)))
                {
                    status = 400;
                    message = numero + " n'est pas un numéro correct pour " + offer.Operation.Libelle;
                }
                else if (montant != offer.Montant)
                {
                    status = 400;
                    message = "Le montant ne correspond pas à l'offre choisie";
                }
                else if (typePaiement != PaymentFromBalance)
                {
                    status = 400;
                    message = "Mode de paiement non pris en charge";
                }
                else if (account.Solde < montant)
                {
                    status = 402;
                    message = "Votre solde est insuffisant pour réaliser cette opération";
                }
                else
                {
                    account.Solde -= montant;
                    lastTransactionId++;
                    string now = ServiceSettings.Now();
                    transaction = new TransactionRecord
                    {
                        id = lastTransactionId.ToString(CultureInfo.InvariantCulture),
                        logo = "",
                        montanttransaction = montant.ToString(CultureInfo.InvariantCulture),
                        devise = Field(body, "devise") ?? "",
                        datetransaction = now,
                        numerobeneficiare = numero,
                        nombeneficiaire = Field(body, "nombeneficiaire") ?? "",
                        statut = "0",
                        typepaiement = typePaiement,
                        numerofacture = "FAC-" + now.Substring(0, 10).Replace("-", "") + "-" + lastTransactionId.ToString("D6", CultureInfo.InvariantCulture),
                        datecreation = now,
                        datemodification = now,
                        idmontantoperation = offer.Id,
                        idclient = account.Id,
                        montantapayer = ServiceSettings.Euros(ServiceSettings.ToEuros(montant)),
                        frais = "0",
                        datefin = "",
                        idoperation = offer.Operation.Id,
                        libelle = offer.Operation.Libelle.ToUpperInvariant(),
                        date = now.Substring(0, 10),
                        heure = now.Substring(11),
                        commentaire = ""
                    };
                    transactions.Add(transaction);
                    status = 200;
                    message = "Transaction enregistrée";
                }
            }
            if (transaction != null)
            {
                _ = CarryOutAsync(transaction);
            }
            await Reply(context, status, message);
        }

        /// <summary>
        /// The operator's stand-in: after OperatorDelay it delivers the transaction (statut "0" to
        /// "1"). Stopping the server drops what is still waiting.
        /// </summary>
        private async Task CarryOutAsync(TransactionRecord transaction)
        {
            try
            {
                await Task.Delay(OperatorDelay, stopping.Token);
            }
            catch (OperationCanceledException)
            {
                return;
            }
            string line = null;
            lock (gate)
            {
                if (transaction.statut == "0")
                {
                    string now = ServiceSettings.Now();
                    transaction.statut = "1";
                    transaction.datemodification = now;
                    transaction.datefin = now;
                    line = "OPERATEUR: " + transaction.libelle + " de " + transaction.montanttransaction + " FCFA envoyé au "
                        + transaction.numerobeneficiare + " (facture " + transaction.numerofacture + ")";
                }
            }
            if (line != null)
            {
                Console.WriteLine(line);
            }
        }

        private async Task TransactionsOfClient(HttpContext context)
        {
            List<TransactionRecord> list = null;
            lock (gate)
            {
                Account account = AuthenticateOwner(context);
                if (account != null)
                {
                    list = transactions.Where(transaction => transaction.idclient == account.Id)
                        .Reverse()
                        .Select(transaction => transaction.Copy())
                        .ToList();
                }
            }
            if (list == null)
            {
                await Unauthorized(context);
                return;
            }
            await Reply(context, 200, list);
        }

        /// <summary>
        /// A complaint about a delivered transaction (statut "1") of the client: the transaction
        /// becomes "2" and the motif is kept as the complaint's commentaire.
        /// </summary>
        private async Task FileComplaint(HttpContext context)
        {
            JsonObject body = await ReadBodyAsync(context);
            string transactionId = Field(body, "idtransaction");
            string motif = Field(body, "motif");
            int status;
            string message;
            lock (gate)
            {
                Account account = Authenticate(context);
                TransactionRecord transaction = transactions.FirstOrDefault(candidate => candidate.id == transactionId && candidate.idclient == account?.Id);
                if (account == null)
                {
                    status = 401;
                    message = "Session expirée";
                }
                else if (transaction == null)
                {
                    status = 404;
                    message = "Transaction introuvable";
                }
                else if (transaction.statut != "1")
                {
                    status = 400;
                    message = "Cette transaction ne peut pas faire l'objet d'une réclamation";
                }
                else if (string.IsNullOrWhiteSpace(motif))
                {
                    status = 400;
                    message = "Veuillez entrer le motif de la réclamation";
                }
                else
                {
                    string now = ServiceSettings.Now();
                    transaction.statut = "2";
                    transaction.datemodification = now;
                    lastComplaintId++;
                    complaints.Add(new ComplaintRecord
                    {
                        id = lastComplaintId.ToString(CultureInfo.InvariantCulture),
                        datecreate = now,
                        statut = "0",
                        idtransaction = transaction.id,
                        commentaire = motif
                    });
                    status = 200;
                    message = "Réclamation enregistrée";
                }
            }
            await Reply(context, status, message);
        }

        private async Task ComplaintsOfTransaction(HttpContext context)
        {
            string transactionId = RouteId(context);
            List<ComplaintRecord> list = null;
            int status;
            lock (gate)
            {
                Account account = Authenticate(context);
                if (account == null)
                {
                    status = 401;
                }
                else if (!transactions.Any(transaction => transaction.id == transactionId && transaction.idclient == account.Id))
                {
                    status = 404;
                }
                else
                {
                    list = complaints.Where(complaint => complaint.idtransaction == transactionId)
                        .Select(complaint => complaint.Copy())
                        .ToList();
                    status = 200;
                }
            }
            if (list == null)
            {
                await Reply(context, status, status == 401 ? "Session expirée" : "Transaction introuvable");
                return;
            }
            await Reply(context, 200, list);
        }
    }
}
