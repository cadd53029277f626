// Stand-in for the app's remote service: the account calls (create, login, detail, activation,
// forgotten password, update, contact form).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace Teldara.Server
{
    public sealed partial class StubServer
    {
        private const string PasswordCharacters = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnpqrstuvwxyz23456789";

        /// <summary>The digest the app's IHashCheck computes: SHA-256 of the UTF-8 text, lowercase hex.</summary>
        private static string Digest(string password)
        {
            return Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(password)));
        }

        private static string NewActivationCode()
        {
            return RandomNumberGenerator.GetInt32(10000).ToString("D4", CultureInfo.InvariantCulture);
        }

        private void SendActivationCode(string email, string phone, string code)
        {
            Send("MAIL", email, "Votre code d'activation : " + code);
            Send("SMS", phone, "Votre code d'activation : " + code);
        }

        /// <summary>Registers an account, not yet activated, and sends its activation code.</summary>
        private async Task CreateAccount(HttpContext context)
        {
            JsonObject body = await ReadBodyAsync(context);
            string nom = Field(body, "nom");
            string phone = Field(body, "phone");
            string email = Field(body, "email")?.Trim();
            string password = Field(body, "password");
            if (string.IsNullOrEmpty(nom) || string.IsNullOrEmpty(phone) || string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password))
            {
                await Reply(context, 400, "Veuillez renseigner le nom, le téléphone, l'adresse mail et le mot de passe");
                return;
            }
            string code = NewActivationCode();
            lock (gate)
            {
                if (accounts.Values.Any(account => string.Equals(account.Email, email, StringComparison.OrdinalIgnoreCase)))
                {
                    code = null;
                }
                else
                {
                    string now = ServiceSettings.Now();
                    lastAccountId++;
                    string id = lastAccountId.ToString(CultureInfo.InvariantCulture);
                    accounts[id] = new Account
                    {
                        Id = id,
                        Nom = nom,
                        Phone = phone,
                        Email = email,
                        PasswordDigest = Digest(password),
                        DateCreation = now,
                        DateModification = now,
                        CodeValidation = code,
                        StatutCodeValidation = "0",
                        ChangePassword = "0",
                        Solde = 0
                    };
                }
            }
            if (code == null)
            {
                await Reply(context, 409, "Cette adresse mail est déjà utilisée par un autre compte");
                return;
            }
            SendActivationCode(email, phone, code);
            await Reply(context, 201, "Compte créé avec succès");
        }

        /// <summary>Opens a session: a new token replaces the account's previous one.</summary>
        private async Task Login(HttpContext context)
        {
            JsonObject body = await ReadBodyAsync(context);
            string email = Field(body, "email")?.Trim();
            string password = Field(body, "password") ?? "";
            string digest = Digest(password);
            Dictionary<string, object> answer = null;
            lock (gate)
            {
                Account account = accounts.Values.FirstOrDefault(candidate =>
                    string.Equals(candidate.Email, email, StringComparison.OrdinalIgnoreCase) && candidate.PasswordDigest == digest);
                if (account != null)
                {
                    account.Token = Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(24));
                    account.LastLogin = ServiceSettings.Now();
                    answer = new Dictionary<string, object>
                    {
                        ["status"] = 200,
                        ["message"] = "Connexion réussie",
                        ["id"] = account.Id,
                        ["token"] = account.Token
                    };
                }
            }
            if (answer == null)
            {
                await Reply(context, 400, "Adresse mail ou mot de passe incorrect");
                return;
            }
            await Reply(context, 200, answer);
        }

        private async Task ClientDetail(HttpContext context)
        {
            Dictionary<string, string> detail = null;
            lock (gate)
            {
                Account account = AuthenticateOwner(context);
                if (account != null)
                {
                    detail = new Dictionary<string, string>
                    {
                        ["id"] = account.Id,
                        ["nom"] = account.Nom,
                        ["prenom"] = account.Prenom,
                        ["email"] = account.Email,
                        ["phone"] = account.Phone,
                        ["password"] = account.PasswordDigest,
                        ["datecreation"] = account.DateCreation,
                        ["datemodification"] = account.DateModification,
                        ["last_login"] = account.LastLogin,
                        ["statutcodevalidation"] = account.StatutCodeValidation,
                        ["changepassword"] = account.ChangePassword,
                        ["solde"] = account.Solde.ToString(CultureInfo.InvariantCulture)
                    };
                }
            }
            if (detail == null)
            {
                await Unauthorized(context);
                return;
            }
            await Reply(context, 200, detail);
        }

        /// <summary>Activates the account when the code is the one last sent.</summary>
        private async Task CheckValidationCode(HttpContext context)
        {
            JsonObject body = await ReadBodyAsync(context);
            string code = Field(body, "codevalidation")?.Trim();
            int status;
            lock (gate)
            {
                Account account = AuthenticateOwner(context);
                if (account == null)
                {
                    status = 401;
                }
                else if (string.IsNullOrEmpty(code) || code != account.CodeValidation)
                {
                    status = 400;
                }
                else
                {
                    account.StatutCodeValidation = "1";
                    account.CodeValidation = null;
                    account.DateModification = ServiceSettings.Now();
                    status = 200;
                }
            }
            await Reply(context, status, status == 200 ? "Votre compte est activé" : status == 401 ? "Session expirée" : "Code d'activation incorrect");
        }

        /// <summary>Sends a new activation code; the previous one no longer works.</summary>
        private async Task ResendCodeValidation(HttpContext context)
        {
            string code = NewActivationCode();
            string email = null;
            string phone = null;
            lock (gate)
            {
                Account account = AuthenticateOwner(context);
                if (account != null)
                {
                    account.CodeValidation = code;
                    email = account.Email;
                    phone = account.Phone;
                }
            }
            if (email == null)
            {
                await Unauthorized(context);
                return;
            }
            SendActivationCode(email, phone, code);
            await Reply(context, 200, "Un nouveau code d'activation a été envoyé");
        }

        /// <summary>
        /// Replaces the password with a temporary one sent by mail; the app then asks for a new
        /// password (changepassword "1"). Needs no session.
        /// </summary>
        private async Task ForgotPassword(HttpContext context)
        {
            JsonObject body = await ReadBodyAsync(context);
            string email = Field(body, "email")?.Trim();
            string temporaryPassword = RandomNumberGenerator.GetString(PasswordCharacters, 8);
            string recipient = null;
            lock (gate)
            {
                Account account = accounts.Values.FirstOrDefault(candidate => string.Equals(candidate.Email, email, StringComparison.OrdinalIgnoreCase));
                if (account != null)
                {
                    account.PasswordDigest = Digest(temporaryPassword);
                    account.ChangePassword = "1";
                    account.DateModification = ServiceSettings.Now();
                    recipient = account.Email;
                }
            }
            if (recipient == null)
            {
                await Reply(context, 404, "Aucun compte n'est lié à cette adresse mail");
                return;
            }
            Send("MAIL", recipient, "Votre mot de passe temporaire : " + temporaryPassword);
            await Reply(context, 200, "Un mot de passe temporaire a été envoyé par mail");
        }

        /// <summary>
        /// Changes the fields the app sent (the others come as null and are left as they are). A new
        /// password ends the temporary-password state.
        /// </summary>
        private async Task UpdateClient(HttpContext context)
        {
            JsonObject body = await ReadBodyAsync(context);
            string nom = Field(body, "nom");
            string prenom = Field(body, "prenom");
            string phone = Field(body, "phone");
            string email = Field(body, "email")?.Trim();
            string password = Field(body, "password");
            int status;
            lock (gate)
            {
                Account account = AuthenticateOwner(context);
                if (account == null)
                {
                    status = 401;
                }
                else if (!string.IsNullOrEmpty(email) && accounts.Values.Any(other =>
                    other != account && string.Equals(other.Email, email, StringComparison.OrdinalIgnoreCase)))
                {
                    status = 409;
                }
                else
                {
                    account.Nom = string.IsNullOrEmpty(nom) ? account.Nom : nom;
                    account.Prenom = string.IsNullOrEmpty(prenom) ? account.Prenom : prenom;
                    account.Phone = string.IsNullOrEmpty(phone) ? account.Phone : phone;
                    account.Email = string.IsNullOrEmpty(email) ? account.Email : email;
                    if (!string.IsNullOrEmpty(password))
                    {
                        account.PasswordDigest = Digest(password);
                        account.ChangePassword = "0";
                    }
                    account.DateModification = ServiceSettings.Now();
                    status = 200;
                }
            }
            await Reply(context, status, status == 200 ? "Vos informations ont été modifiées" : status == 401 ? "Session expirée" : "Cette adresse mail est déjà utilisée par un autre compte");
        }

        /// <summary>The contact form: the message goes to the company's mailbox.</summary>
        private async Task ContactUs(HttpContext context)
        {
            JsonObject body = await ReadBodyAsync(context);
            if (!await AdmitAsync(context))
                return;
            Send("MAIL", ServiceSettings.ContactEmail, "[" + Field(body, "title") + "] " + Field(body, "message") + " (de " + Field(body, "nom") + ")");
            await Reply(context, 200, "Votre message a bien été envoyé");
        }
    }
}
