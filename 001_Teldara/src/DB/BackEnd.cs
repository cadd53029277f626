/*
 * Wraps the app's remote REST service for sign-up, sign-in, profile, claims, payments and
 * transaction history. Each request method first awaits GetLink for the base address, builds a
 * JSON body or query, and sends it with fixed Auth-key and Client-Service headers. It then maps
 * the reply to a string, object or list for the UI. Login fills Settings.Token, Settings.Id and
 * related values, and most later calls send these back as token and User-ID headers or put the Id
 * in the path, so they rely on a successful Login first. Replies are usually read as MessageError
 * for the body's status field, and again as the expected type when that status or the HTTP reason
 * phrase marks success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using Plugin.GoogleAnalytics;
using Teldara.Interfaces;
using Xamarin.Forms;
using Teldara.Helpers;
using Plugin.FirebasePushNotification;
using System.IO;

namespace Teldara.DB
{
    /// <summary>
    /// Client for the remote service. Each public call fetches the server address again, builds its
    /// own HttpClient and turns failures into a return value instead of throwing, except
    /// DownloadDataAsync and DownloadIndicatifsAsync.
    /// </summary>
    public class BackEnd
    {
        /// <summary>
        /// Holds the address from the latest GetLink call. Every request method overwrites it on
        /// entry and appends its own path right after, so a value set from outside is replaced
        /// before use. Paths are appended exactly as written, some with a leading "/" and some
        /// without; no separator is inserted.
        /// </summary>
        public string url_base = "";

        /// <summary>
        /// Reads the service address fresh on every call. It downloads the resource at
        /// Settings.ConfigLink as a stream and passes it to the ICrypt service resolved through
        /// DependencyService; the Contains_Decrypt result becomes the base URL. Callers await it
        /// before their own try block, so a network or decoding failure here surfaces as an
        /// exception from the calling method rather than as its usual error string.
        /// </summary>
        public async Task<string> GetLink()
        {
            HttpClient httpClient = new HttpClient();
            Stream stream = await httpClient.GetStreamAsync(Settings.ConfigLink);
            return DependencyService.Get<ICrypt>().Contains_Decrypt(stream);
        }

        /// <summary>
        /// Registers a new client. Success is judged by the status field in the JSON body, not the
        /// HTTP code: 201 returns the HTTP reason phrase, 401 returns the text "401", and any other
        /// status returns the server's message. A body without a status field reads as 0 and so
        /// takes the message branch. Any exception inside the try, including a body that is not a
        /// JSON object, yields "Erreur dans le traitement".
        /// </summary>
        public async Task<string> CreateAccount(string nom_, string telephone_, string email_, string password_)
        {
            url_base = await GetLink();
            HttpClient httpClient = new HttpClient();
            Uri uri = new Uri(url_base + "/client/create");
            var body = JsonConvert.SerializeObject(new Client
            {
                nom = nom_,
                phone = telephone_,
                email = email_,
                password = password_
            });
            try
            {
                StringContent content = new StringContent(body, System.Text.Encoding.UTF8, "application/json");
                // Headers are added on a new HttpClient in every method, so nothing carries over
                // between calls; authenticated methods add token and User-ID after these two.
                httpClient.DefaultRequestHeaders.Add("Auth-key", "YOUR_AUTH_KEY");
                httpClient.DefaultRequestHeaders.Add("Client-Service", "YOUR_CLIENT_SERVICE");
                // ConfigureAwait(false) lets the rest of the method resume off the UI thread.
                // Nothing after it touches UI elements, and callers awaiting the returned task
                // resume on their own context.
                HttpResponseMessage response = await httpClient.PostAsync(uri, content).ConfigureAwait(continueOnCapturedContext: false);

                var json = await response.Content.ReadAsStringAsync();

                //Check errors

                MessageError messageError = JsonConvert.DeserializeObject<MessageError>(json);

                if (messageError.status != 201)
                {
                    //Unauthorized
                    if (messageError.status == 401)
                    {
                        return messageError.status.ToString();
                    }
                    else
                    {
                        return messageError.message;
                    }
                }
                else
                {
                    // On success the caller gets the HTTP reason phrase, typically "Created" for
                    // an HTTP 201 reply, so callers compare against that text rather than against
                    // a number.
                    return response.ReasonPhrase;
                }
            }
            catch (Exception ex)
            {
                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                // Every string-returning method uses this same French text after reporting the
                // exception to Google Analytics, so a caller cannot tell which step failed from
                // the return value alone.
                return "Erreur dans le traitement";
            }
        }

        /// <summary>
        /// Signs in with email and password. When the body status is 200, the reply's token,
        /// status, message and id are stored in Settings; every later authenticated call sends
        /// those stored values, so this must succeed before them. It returns the reason phrase on
        /// 200, "401" on 401, and the server's message for any other status.
        /// </summary>
        public async Task<string> Login(string email_, string password_)
        {
            url_base = await GetLink();
            HttpClient httpClient = new HttpClient();
            Uri uri = new Uri(url_base + "/auth/login");
            var body = JsonConvert.SerializeObject(new Client
            {
                email = email_,
                password = password_
            });
            try
            {
                StringContent content = new StringContent(body, System.Text.Encoding.UTF8, "application/json");
                httpClient.DefaultRequestHeaders.Add("Auth-key", "YOUR_AUTH_KEY");
                httpClient.DefaultRequestHeaders.Add("Client-Service", "YOUR_CLIENT_SERVICE");
                HttpResponseMessage response = await httpClient.PostAsync(uri, content).ConfigureAwait(continueOnCapturedContext: false);

                var json = await response.Content.ReadAsStringAsync();

                //Check errors

                MessageError messageError = JsonConvert.DeserializeObject<MessageError>(json);

                if (messageError.status != 200)
                {
                    //Unauthorized
                    if (messageError.status == 401)
                    {
                        return messageError.status.ToString();
                    }
                    else
                    {
                        return messageError.message;
                    }
                }
                else
                {
                    if (messageError.status == 200)
                    {

                        // The same json is parsed a second time because MessageError maps only
                        // status and message, while the session values live in other fields of the
                        // reply.
                        var tokenRecup = JsonConvert.DeserializeObject<TokenRecupContains>(json);

                        Settings.Token = tokenRecup.token;
                        // The status is stored as text, so a 200 reply leaves Settings.Status
                        // holding "200".
                        Settings.Status = tokenRecup.status.ToString();
                        Settings.Message = tokenRecup.message;
                        Settings.Id = tokenRecup.id;
                        return response.ReasonPhrase;
                    }
                    else
                    {
                        return messageError.status.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                return "Erreur dans le traitement";
            }
        }

        /// <summary>
        /// Fetches the signed-in client's profile with Settings.Id in the path. If the reason
        /// phrase is not "OK", or on any exception, it returns a new Client with default fields
        /// rather than null, so callers cannot detect failure by a null check.
        /// </summary>
        public async Task<Client> GetClientDetails()
        {
            url_base = await GetLink();
            Client client = new Client();
            HttpClient httpClient = new HttpClient();
            Uri uri = new Uri(url_base + "client/detail/" + Settings.Id);
            try
            {
                httpClient.DefaultRequestHeaders.Add("Auth-key", "YOUR_AUTH_KEY");
                httpClient.DefaultRequestHeaders.Add("Client-Service", "YOUR_CLIENT_SERVICE");
                httpClient.DefaultRequestHeaders.Add("token", Settings.Token);
                httpClient.DefaultRequestHeaders.Add("User-ID", Settings.Id);
                HttpResponseMessage response = await httpClient.GetAsync(uri).ConfigureAwait(continueOnCapturedContext: false);

                var json = await response.Content.ReadAsStringAsync();

                // The test compares the HTTP reason phrase text, not the status code, so only a
                // reply whose phrase is exactly "OK" is deserialized as a Client.
                if (response.ReasonPhrase != "OK")
                {
                    MessageError messageError = JsonConvert.DeserializeObject<MessageError>(json);

                    return client;
                }
                else
                {
                    return JsonConvert.DeserializeObject<Client>(json);
                }
            }
            catch (Exception ex)
            {
                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                return client;
            }
        }

        //CodeValidation
        public async Task<string> CheckValidationCode(string code_, string email_)
        {
            url_base = await GetLink();
            HttpClient httpClient = new HttpClient();
            var body = JsonConvert.SerializeObject(new Client
            {
                codevalidation = code_,
                email = email_
            });
            Uri uri = new Uri(url_base + "client/codevalidation/" + Settings.Id);
            try
            {
                httpClient.DefaultRequestHeaders.Add("Auth-key", "YOUR_AUTH_KEY");
                httpClient.DefaultRequestHeaders.Add("Client-Service", "YOUR_CLIENT_SERVICE");
                httpClient.DefaultRequestHeaders.Add("token", Settings.Token);
                httpClient.DefaultRequestHeaders.Add("User-ID", Settings.Id);
                StringContent content = new StringContent(body, System.Text.Encoding.UTF8, "application/json");
                HttpResponseMessage response = await httpClient.PostAsync(uri, content).ConfigureAwait(continueOnCapturedContext: false);

                var json = await response.Content.ReadAsStringAsync();

                //Check errors

                MessageError messageError = JsonConvert.DeserializeObject<MessageError>(json);

                if (messageError.status != 200)
                {
                    //Unauthorized
                    if (messageError.status == 401)
                    {
                        return messageError.status.ToString();
                    }
                    else
                    {
                        return messageError.message;
                    }
                }
                else
                {
                    if (messageError.status == 200)
                    {
                        return response.ReasonPhrase;
                    }
                    else
                    {
                        return messageError.status.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                return "Erreur dans le traitement";
            }
        }

        /// <summary>
        /// Asks the server to send the validation code again. Unlike CheckValidationCode, any
        /// status other than 200 returns just the number as text, for example "404", never the
        /// server's message.
        /// </summary>
        public async Task<string> ResendCodeValidation(string email_)
        {
            url_base = await GetLink();
            HttpClient httpClient = new HttpClient();
            var body = JsonConvert.SerializeObject(new Client
            {
                email = email_,
            });
            Uri uri = new Uri(url_base + "client/resendcodevalidation/" + Settings.Id);
            try
            {
                httpClient.DefaultRequestHeaders.Add("Auth-key", "YOUR_AUTH_KEY");
                httpClient.DefaultRequestHeaders.Add("Client-Service", "YOUR_CLIENT_SERVICE");
                httpClient.DefaultRequestHeaders.Add("token", Settings.Token);
                httpClient.DefaultRequestHeaders.Add("User-ID", Settings.Id);
                StringContent content = new StringContent(body, System.Text.Encoding.UTF8, "application/json");
                HttpResponseMessage response = await httpClient.PostAsync(uri, content).ConfigureAwait(continueOnCapturedContext: false);

                var json = await response.Content.ReadAsStringAsync();

                //Check errors

                MessageError messageError = JsonConvert.DeserializeObject<MessageError>(json);

                if (messageError.status != 200)
                {
                    return messageError.status.ToString();
                }
                else
                {
                    return response.ReasonPhrase;
                }
            }
            catch (Exception ex)
            {
                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                return "Erreur dans le traitement";
            }
        }

        //ForgotPassword
        public async Task<string> ForgotPassword(string email_)
        {
            url_base = await GetLink();
            HttpClient httpClient = new HttpClient();
            var body = JsonConvert.SerializeObject(new Client
            {
                email = email_,
            });
            Uri uri = new Uri(url_base + "client/forgotpassword");
            try
            {
                httpClient.DefaultRequestHeaders.Add("Auth-key", "YOUR_AUTH_KEY");
                httpClient.DefaultRequestHeaders.Add("Client-Service", "YOUR_CLIENT_SERVICE");
                httpClient.DefaultRequestHeaders.Add("token", Settings.Token);
                httpClient.DefaultRequestHeaders.Add("User-ID", Settings.Id);
                StringContent content = new StringContent(body, System.Text.Encoding.UTF8, "application/json");
                HttpResponseMessage response = await httpClient.PostAsync(uri, content).ConfigureAwait(continueOnCapturedContext: false);

                var json = await response.Content.ReadAsStringAsync();

                //Check errors

                MessageError messageError = JsonConvert.DeserializeObject<MessageError>(json);

                if (messageError.status != 200)
                {
                    return messageError.status.ToString();
                }
                else
                {
                    return response.ReasonPhrase;
                }
            }
            catch (Exception ex)
            {
                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                return "Erreur dans le traitement";
            }
        }

        //ChangePassword
        public async Task<string> ChangePassword(string new_password)
        {
            url_base = await GetLink();
            HttpClient httpClient = new HttpClient();
            var body = JsonConvert.SerializeObject(new Client
            {
                password = new_password,
            });
            Uri uri = new Uri(url_base + "client/update/" + Settings.Id);
            try
            {
                httpClient.DefaultRequestHeaders.Add("Auth-key", "YOUR_AUTH_KEY");
                httpClient.DefaultRequestHeaders.Add("Client-Service", "YOUR_CLIENT_SERVICE");
                httpClient.DefaultRequestHeaders.Add("token", Settings.Token);
                httpClient.DefaultRequestHeaders.Add("User-ID", Settings.Id);
                StringContent content = new StringContent(body, System.Text.Encoding.UTF8, "application/json");
                HttpResponseMessage response = await httpClient.PutAsync(uri, content).ConfigureAwait(continueOnCapturedContext: false);

                var json = await response.Content.ReadAsStringAsync();

                //Check errors

                MessageError messageError = JsonConvert.DeserializeObject<MessageError>(json);

                if (messageError.status != 200)
                {
                    return messageError.status.ToString();
                }
                else
                {
                    return response.ReasonPhrase;
                }
            }
            catch (Exception ex)
            {
                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                return "Erreur dans le traitement";
            }
        }

        //ChangeInformations
        public async Task<string> ChangeInfos(string phone, string name)
        {
            url_base = await GetLink();
            HttpClient httpClient = new HttpClient();
            var body = JsonConvert.SerializeObject(new Client
            {
                phone = phone,
                nom = name
            });
            Uri uri = new Uri(url_base + "client/update/" + Settings.Id);
            try
            {
                httpClient.DefaultRequestHeaders.Add("Auth-key", "YOUR_AUTH_KEY");
                httpClient.DefaultRequestHeaders.Add("Client-Service", "YOUR_CLIENT_SERVICE");
                httpClient.DefaultRequestHeaders.Add("token", Settings.Token);
                httpClient.DefaultRequestHeaders.Add("User-ID", Settings.Id);
                StringContent content = new StringContent(body, System.Text.Encoding.UTF8, "application/json");
                HttpResponseMessage response = await httpClient.PutAsync(uri, content).ConfigureAwait(continueOnCapturedContext: false);

                var json = await response.Content.ReadAsStringAsync();

                //Check errors

                MessageError messageError = JsonConvert.DeserializeObject<MessageError>(json);

                if (messageError.status != 200)
                {
                    return messageError.status.ToString();
                }
                else
                {
                    return response.ReasonPhrase;
                }
            }
            catch (Exception ex)
            {
                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                return "Erreur dans le traitement";
            }
        }

        /// <summary>
        /// JSON body for ContacterNous; the property names are sent as the JSON keys exactly as
        /// written.
        /// </summary>
        public class Contacter
        {
            public string nom { get; set; }
            public string title { get; set; }
            public string message { get; set; }
        }

        /// <summary>
        /// Sends a contact message. The nom key is filled from Settings.Email, so the server
        /// receives the stored email under that key. The reason phrase is returned on body status
        /// 200, otherwise the status number as text.
        /// </summary>
        public async Task<string> ContacterNous(string message, string title)
        {
            url_base = await GetLink();
            HttpClient httpClient = new HttpClient();
            var body = JsonConvert.SerializeObject(new Contacter
            {
                nom = Settings.Email,
                title = title,
                message = message
            });
            Uri uri = new Uri(url_base + "param/nouscontacter");
            try
            {
                httpClient.DefaultRequestHeaders.Add("Auth-key", "YOUR_AUTH_KEY");
                httpClient.DefaultRequestHeaders.Add("Client-Service", "YOUR_CLIENT_SERVICE");
                httpClient.DefaultRequestHeaders.Add("token", Settings.Token);
                httpClient.DefaultRequestHeaders.Add("User-ID", Settings.Id);
                StringContent content = new StringContent(body, System.Text.Encoding.UTF8, "application/json");
                HttpResponseMessage response = await httpClient.PostAsync(uri, content).ConfigureAwait(continueOnCapturedContext: false);

                var json = await response.Content.ReadAsStringAsync();

                //Check errors

                MessageError messageError = JsonConvert.DeserializeObject<MessageError>(json);

                if (messageError.status != 200)
                {
                    return messageError.status.ToString();
                }
                else
                {
                    return response.ReasonPhrase;
                }
            }
            catch (Exception ex)
            {
                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                return "Erreur dans le traitement";
            }
        }

        /// <summary>
        /// Request body for Reclamer, pairing a transaction id with the text of the claim.
        /// </summary>
        public class Reclamation
        {
            public string idtransaction { get; set; }
            public string motif { get; set; }
        }

        /// <summary>
        /// Files a claim against a transaction. The reason phrase is returned on body status 200,
        /// the status number as text for anything else, and the generic error text on exception.
        /// </summary>
        public async Task<string> Reclamer(string idtransaction, string motif)
        {
            url_base = await GetLink();
            HttpClient httpClient = new HttpClient();
            var body = JsonConvert.SerializeObject(new Reclamation
            {
                idtransaction = idtransaction,
                motif = motif
            });
            Uri uri = new Uri(url_base + "/transaction/reclamation");
            try
            {
                httpClient.DefaultRequestHeaders.Add("Auth-key", "YOUR_AUTH_KEY");
                httpClient.DefaultRequestHeaders.Add("Client-Service", "YOUR_CLIENT_SERVICE");
                httpClient.DefaultRequestHeaders.Add("token", Settings.Token);
                httpClient.DefaultRequestHeaders.Add("User-ID", Settings.Id);
                StringContent content = new StringContent(body, System.Text.Encoding.UTF8, "application/json");
                HttpResponseMessage response = await httpClient.PostAsync(uri, content).ConfigureAwait(continueOnCapturedContext: false);

                var json = await response.Content.ReadAsStringAsync();

                //Check errors

                MessageError messageError = JsonConvert.DeserializeObject<MessageError>(json);

                if (messageError.status != 200)
                {
                    return messageError.status.ToString();
                }
                else
                {
                    return response.ReasonPhrase;
                }
            }
            catch (Exception ex)
            {
                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                return "Erreur dans le traitement";
            }
        }

        /// <summary>
        /// One claim as returned by the server. Every field, including datecreate, stays a string,
        /// so no date parsing happens here.
        /// </summary>
        public class DetailsReclamation
        {
            public string id { get; set; }
            public string datecreate { get; set; }
            public string statut { get; set; }
            public string idtransaction { get; set; }
            public string commentaire { get; set; }
        }

        /// <summary>
        /// Returns the claims for one transaction, with idtransaction appended to the path as is. A
        /// reason phrase other than "OK", or any exception, yields an empty list, so an empty
        /// result can mean either no claims or a failed request.
        /// </summary>
        public async Task<List<DetailsReclamation>> GetReclamationDetails(string idtransaction)
        {
            url_base = await GetLink();
            List<DetailsReclamation> detailsReclamation = new List<DetailsReclamation>();
            HttpClient httpClient = new HttpClient();
            Uri uri = new Uri(url_base + "transaction/myreclamation/" + idtransaction);
            try
            {
                httpClient.DefaultRequestHeaders.Add("Auth-key", "YOUR_AUTH_KEY");
                httpClient.DefaultRequestHeaders.Add("Client-Service", "YOUR_CLIENT_SERVICE");
                httpClient.DefaultRequestHeaders.Add("token", Settings.Token);
                httpClient.DefaultRequestHeaders.Add("User-ID", Settings.Id);
                HttpResponseMessage response = await httpClient.GetAsync(uri).ConfigureAwait(continueOnCapturedContext: false);

                var json = await response.Content.ReadAsStringAsync();

                //Check errors

                if (response.ReasonPhrase != "OK")
                {
                    MessageError messageError = JsonConvert.DeserializeObject<MessageError>(json);

                    return detailsReclamation;
                }
                else
                {
                    return JsonConvert.DeserializeObject<List<DetailsReclamation>>(json);
                }
            }
            catch (Exception ex)
            {
                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                return detailsReclamation;
            }
        }

        /// <summary>
        /// An operation as listed by the server; GetOperations matches on libelle and returns id.
        /// </summary>
        public class Operations
        {
            public string id { get; set; }
            public string libelle { get; set; }
        }

        /// <summary>
        /// Resolves an operation id from a loose type string. The string is first turned into a
        /// server label by substring checks, then the server's list is searched for an exact label
        /// match. For example, "forfait internet" contains "internet" and becomes "FORFAIT
        /// INTERNET", and the id of the operation with that libelle is returned. No match returns
        /// "", a non-OK reply returns the body status as text, and an exception returns the generic
        /// error text.
        /// </summary>
        public async Task<string> GetOperations(string type)
        {
            // The checks are case-sensitive and not exclusive: each later match overwrites an
            // earlier one, so "credit internet" ends as "CREDIT". A string matching none, such as
            // "Flooz", passes through unchanged and is upper-cased only when compared, so it still
            // matches "FLOOZ". A null type throws here, before the try.
            if (type.Contains("internet"))
            {
                type = "FORFAIT INTERNET";
            }
            if (type.Contains("credit"))
            {
                type = "CREDIT";
            }
            if (type.Contains("tmoney"))
            {
                type = "TMONEY";
            }
            if (type.Contains("flooz"))
            {
                type = "FLOOZ";
            }


            Operations emptyOperation = new Operations();
            url_base = await GetLink();
            HttpClient httpClient = new HttpClient();
            Uri uri = new Uri(url_base + "/transaction/operations");
            try
            {
                httpClient.DefaultRequestHeaders.Add("Auth-key", "YOUR_AUTH_KEY");
                httpClient.DefaultRequestHeaders.Add("Client-Service", "YOUR_CLIENT_SERVICE");
                httpClient.DefaultRequestHeaders.Add("token", Settings.Token);
                httpClient.DefaultRequestHeaders.Add("User-ID", Settings.Id);
                HttpResponseMessage response = await httpClient.GetAsync(uri).ConfigureAwait(continueOnCapturedContext: false);

                var json = await response.Content.ReadAsStringAsync();

                //Check errors

                if (response.ReasonPhrase != "OK")
                {
                    MessageError messageError = JsonConvert.DeserializeObject<MessageError>(json);
                    return messageError.status.ToString();
                }
                else
                {
                    List<Operations> operations = JsonConvert.DeserializeObject<List<Operations>>(json);
                    operations.Add(emptyOperation);
                    List<Operations> FilteredList = operations.FindAll(delegate (Operations bk)
                    {
                        // The comparison is exact and case-sensitive against the upper-cased type,
                        // so a label that differs only by spacing or accents does not match.
                        return bk.libelle == type.ToUpper();
                    });
                    string id = "";
                    // If several operations share the label, the loop leaves the id of the last
                    // one in list order.
                    foreach (var operation in FilteredList)
                    {
                        id = operation.id;
                    }
                    return id;
                }
            }
            catch (Exception ex)
            {
                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                return "Erreur dans le traitement";
            }
        }

        /// <summary>
        /// Requests a top-up for the signed-in client, taking the email from Settings. It treats
        /// body status 201 as success like CreateAccount: the reason phrase on 201, "401" on 401,
        /// and the server's message otherwise.
        /// </summary>
        public async Task<string> Recharge(string amount, string commentaire)
        {
            url_base = await GetLink();
            HttpClient httpClient = new HttpClient();
            Uri uri = new Uri(url_base + "client/recharge/" + Settings.Id);
            var body = JsonConvert.SerializeObject(new Client
            {
                email = Settings.Email,
                amount = amount,
                commentaire = commentaire
            });
            try
            {
                httpClient.DefaultRequestHeaders.Add("Auth-key", "YOUR_AUTH_KEY");
                httpClient.DefaultRequestHeaders.Add("Client-Service", "YOUR_CLIENT_SERVICE");
                httpClient.DefaultRequestHeaders.Add("token", Settings.Token);
                httpClient.DefaultRequestHeaders.Add("User-ID", Settings.Id);
                StringContent content = new StringContent(body, System.Text.Encoding.UTF8, "application/json");
                HttpResponseMessage response = await httpClient.PostAsync(uri, content).ConfigureAwait(continueOnCapturedContext: false);

                var json = await response.Content.ReadAsStringAsync();

                //Check errors

                MessageError messageError = JsonConvert.DeserializeObject<MessageError>(json);

                if (messageError.status != 201)
                {
                    //Unauthorized
                    if (messageError.status == 401)
                    {
                        return messageError.status.ToString();
                    }
                    else
                    {
                        return messageError.message;
                    }
                }
                else
                {
                    return response.ReasonPhrase;
                }
            }
            catch (Exception ex)
            {
                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                return "Erreur dans le traitement";
            }
        }

        /// <summary>
        /// Posts a payment to transaction/payer/{Id} with type fixed at "2". The reply is handled
        /// exactly as in Recharge, with 201 as the success status.
        /// </summary>
        public async Task<string> Payer(string amount)
        {
            url_base = await GetLink();
            HttpClient httpClient = new HttpClient();
            Uri uri = new Uri(url_base + "transaction/payer/" + Settings.Id);
            var body = JsonConvert.SerializeObject(new Client
            {
                email = Settings.Email,
                amount = amount,
                type = "2"
            });
            try
            {
                httpClient.DefaultRequestHeaders.Add("Auth-key", "YOUR_AUTH_KEY");
                httpClient.DefaultRequestHeaders.Add("Client-Service", "YOUR_CLIENT_SERVICE");
                httpClient.DefaultRequestHeaders.Add("token", Settings.Token);
                httpClient.DefaultRequestHeaders.Add("User-ID", Settings.Id);
                StringContent content = new StringContent(body, System.Text.Encoding.UTF8, "application/json");
                HttpResponseMessage response = await httpClient.PostAsync(uri, content).ConfigureAwait(continueOnCapturedContext: false);

                var json = await response.Content.ReadAsStringAsync();

                //Check errors

                MessageError messageError = JsonConvert.DeserializeObject<MessageError>(json);

                if (messageError.status != 201)
                {
                    //Unauthorized
                    if (messageError.status == 401)
                    {
                        return messageError.status.ToString();
                    }
                    else
                    {
                        return messageError.message;
                    }
                }
                else
                {
                    return response.ReasonPhrase;
                }
            }
            catch (Exception ex)
            {
                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                return "Erreur dans le traitement";
            }
        }

        /// <summary>
        /// One priced option for an operation. Amounts, fees and currency are all strings as sent
        /// by the server, so callers must parse them before any arithmetic.
        /// </summary>
        public class MontantByOpe
        {
            public string idmonanttransaction { get; set; }
            public string montantapayer { get; set; }
            public string devise { get; set; }
            public string frais { get; set; }
            public string libelle { get; set; }
            public string montant { get; set; }
            public string idoperation { get; set; }
            public string operation { get; set; }
        }

        /// <summary>
        /// Lists the amounts offered for an operation id and a beneficiary number. There is no
        /// status check, so an error body either deserializes into an odd list or throws and yields
        /// an empty list. The number is escaped in the query, so characters such as "+" or "&amp;"
        /// reach the server as typed.
        /// </summary>
        public async Task<List<MontantByOpe>> GetMontantByOperations(string id, string numero)
        {
            url_base = await GetLink();
            List<MontantByOpe> montants = new List<MontantByOpe>();
            HttpClient httpClient = new HttpClient();
            // Only numero is escaped; id goes into the path as given. For example, numero "+1 2"
            // is sent as "%2B1%202".
            Uri uri = new Uri(url_base + "/transaction/montantoperation/" + id + "?numero=" + Uri.EscapeDataString(numero));
            try
            {
                httpClient.DefaultRequestHeaders.Add("Auth-key", "YOUR_AUTH_KEY");
                httpClient.DefaultRequestHeaders.Add("Client-Service", "YOUR_CLIENT_SERVICE");
                httpClient.DefaultRequestHeaders.Add("token", Settings.Token);
                httpClient.DefaultRequestHeaders.Add("User-ID", Settings.Id);
                HttpResponseMessage response = await httpClient.GetAsync(uri).ConfigureAwait(continueOnCapturedContext: false);

                var json = await response.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<List<MontantByOpe>>(json);
            }
            catch (Exception ex)
            {
                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                return montants;
            }
        }

        /// <summary>
        /// Request body for both transaction-creation methods. datecreation is a DateTime, so
        /// Newtonsoft writes it as an ISO 8601 date string; the other fields are plain strings.
        /// </summary>
        public class Transaction
        {
            public string montanttransaction { get; set; }
            public string devise { get; set; }
            public string numerobeneficiare { get; set; }
            public string nombeneficiaire { get; set; }
            public string typepaiement { get; set; }
            public string idclient { get; set; }
            public string idmontantoperation { get; set; }
            public string email { get; set; }
            public string paiementtoken { get; set; }
            public DateTime datecreation { get; set; }
        }

        /// <summary>
        /// Creates a paid transaction with currency fixed to "Euro" and the client id and email
        /// taken from Settings. On body status 200 it subscribes the device to a push topic named
        /// by Settings.Id and returns the reason phrase; any other status returns the number as
        /// text.
        /// </summary>
        public async Task<string> CreateTransaction(string montant_, string num_bene, string id, string nom_beneficiaire, string type_paiement, string paiementtoken_)
        {
            url_base = await GetLink();
            HttpClient httpClient = new HttpClient();
            Uri uri = new Uri(url_base + "/transaction/create");
            var body = JsonConvert.SerializeObject(new Transaction
            {
                devise = "Euro",
                idclient = Settings.Id,
                montanttransaction = montant_,
                numerobeneficiare = num_bene,
                nombeneficiaire = nom_beneficiaire,
                typepaiement = type_paiement,
                idmontantoperation = id,
                email = Settings.Email,
                paiementtoken = paiementtoken_,
                datecreation = DateTime.Now.ToLocalTime()
        });
            try
            {
                StringContent content = new StringContent(body, System.Text.Encoding.UTF8, "application/json");
                httpClient.DefaultRequestHeaders.Add("Auth-key", "YOUR_AUTH_KEY");
                httpClient.DefaultRequestHeaders.Add("Client-Service", "YOUR_CLIENT_SERVICE");
                httpClient.DefaultRequestHeaders.Add("token", Settings.Token);
                httpClient.DefaultRequestHeaders.Add("User-ID", Settings.Id);
                HttpResponseMessage response = await httpClient.PostAsync(uri, content).ConfigureAwait(continueOnCapturedContext: false);

                var json = await response.Content.ReadAsStringAsync();

                //Check errors

                MessageError messageError = JsonConvert.DeserializeObject<MessageError>(json);

                if (messageError.status != 200)
                {
                    return messageError.status.ToString();
                }
                else
                {
                    // The subscription runs only after the server reports status 200, so a failed
                    // creation does not subscribe the device.
                    CrossFirebasePushNotification.Current.Subscribe(Settings.Id);
                    return response.ReasonPhrase;
                }
            }
            catch (Exception ex)
            {
                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                return "Erreur dans le traitement";
            }
        }

        /// <summary>
        /// Posts to the same endpoint as CreateTransaction but omits paiementtoken and datecreation
        /// and sends no token or User-ID headers. With default serializer settings the omitted
        /// fields still go out, as null and as 0001-01-01T00:00:00. On status 200 the push topic is
        /// Email and Id joined by "_": Email "x" and Id "12" give "x_12", which differs from
        /// CreateTransaction's topic.
        /// </summary>
        public async Task<string> CreateTransactionCompte(string montant_, string num_bene, string id, string nom_beneficiaire, string type_paiement)
        {
            url_base = await GetLink();
            HttpClient httpClient = new HttpClient();
            Uri uri = new Uri(url_base + "/transaction/create");
            var body = JsonConvert.SerializeObject(new Transaction
            {
                devise = "Euro",
                idclient = Settings.Id,
                montanttransaction = montant_,
                numerobeneficiare = num_bene,
                nombeneficiaire = nom_beneficiaire,
                typepaiement = type_paiement,
                idmontantoperation = id,
                email = Settings.Email
            });
            try
            {
                StringContent content = new StringContent(body, System.Text.Encoding.UTF8, "application/json");
                httpClient.DefaultRequestHeaders.Add("Auth-key", "YOUR_AUTH_KEY");
                httpClient.DefaultRequestHeaders.Add("Client-Service", "YOUR_CLIENT_SERVICE");
                HttpResponseMessage response = await httpClient.PostAsync(uri, content).ConfigureAwait(continueOnCapturedContext: false);

                var json = await response.Content.ReadAsStringAsync();

                //Check errors

                MessageError messageError = JsonConvert.DeserializeObject<MessageError>(json);

                if (messageError.status != 200)
                {
                    return messageError.status.ToString();
                }
                else
                {
                    CrossFirebasePushNotification.Current.Subscribe(Settings.Email + "_" + Settings.Id);
                    return response.ReasonPhrase;
                }
            }
            catch (Exception ex)
            {
                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                return "Erreur dans le traitement";
            }
        }

        /// <summary>
        /// Fetches the client's transactions and groups them through
        /// DataBase.GetTransactionsParJour. It returns null on failure, not an empty sequence, so
        /// callers must check for null before binding.
        /// </summary>
        public async Task<IEnumerable<ObservableGroupCollection<string, MesTransactionsAffichage>>> MesTransaction()
        {
            url_base = await GetLink();
            HttpClient httpClient = new HttpClient();
            Uri uri = new Uri(url_base + "/transaction/mestransactions/" + Settings.Id);
            try
            {
                httpClient.DefaultRequestHeaders.Add("Auth-key", "YOUR_AUTH_KEY");
                httpClient.DefaultRequestHeaders.Add("Client-Service", "YOUR_CLIENT_SERVICE");
                httpClient.DefaultRequestHeaders.Add("token", Settings.Token);
                httpClient.DefaultRequestHeaders.Add("User-ID", Settings.Id);
                HttpResponseMessage response = await httpClient.GetAsync(uri).ConfigureAwait(continueOnCapturedContext: false);

                var json = await response.Content.ReadAsStringAsync();

                //Check errors

                if (response.ReasonPhrase != "OK")
                {
                    MessageError messageError = JsonConvert.DeserializeObject<MessageError>(json);

                    return null;
                }
                else
                {
                    // The reply is parsed into MesTransactions records and given to a new
                    // DataBase, whose GetTransactionsParJour builds the day groups returned to the
                    // caller.
                    List<MesTransactions> mesTransactions2 = JsonConvert.DeserializeObject<List<MesTransactions>>(json);

                    DataBase dataBase = new DataBase();

                    return dataBase.GetTransactionsParJour(mesTransactions2);
                }
            }
            catch (Exception ex)
            {
                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                return null;
            }
        }

        /// <summary>
        /// Same request as MesTransaction, but grouping is done by DataBase.GetTransactionsParType
        /// with the given type. It returns null on failure.
        /// </summary>
        public async Task<IEnumerable<ObservableGroupCollection<string, MesTransactionsAffichage>>> MesTransactionParType(string type)
        {
            url_base = await GetLink();
            HttpClient httpClient = new HttpClient();
            Uri uri = new Uri(url_base + "/transaction/mestransactions/" + Settings.Id);
            try
            {
                httpClient.DefaultRequestHeaders.Add("Auth-key", "YOUR_AUTH_KEY");
                httpClient.DefaultRequestHeaders.Add("Client-Service", "YOUR_CLIENT_SERVICE");
                httpClient.DefaultRequestHeaders.Add("token", Settings.Token);
                httpClient.DefaultRequestHeaders.Add("User-ID", Settings.Id);
                HttpResponseMessage response = await httpClient.GetAsync(uri).ConfigureAwait(continueOnCapturedContext: false);

                var json = await response.Content.ReadAsStringAsync();

                //Check errors

                if (response.ReasonPhrase != "OK")
                {
                    MessageError messageError = JsonConvert.DeserializeObject<MessageError>(json);

                    return null;
                }
                else
                {
                    List<MesTransactions> mesTransactions2 = JsonConvert.DeserializeObject<List<MesTransactions>>(json);

                    DataBase dataBase = new DataBase();

                    // The type argument is passed on unchanged; the grouping by type is done
                    // entirely by GetTransactionsParType.
                    return dataBase.GetTransactionsParType(mesTransactions2, type);
                }
            }
            catch (Exception ex)
            {
                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                return null;
            }
        }

        /// <summary>
        /// Uses the same endpoint as MesTransaction but returns the ungrouped list. It returns
        /// null, not an empty list, on a non-OK reply or an exception, so callers must check for
        /// null.
        /// </summary>
        public async Task<List<MesTransactions>> MesTransactionListe()
        {
            url_base = await GetLink();
            HttpClient httpClient = new HttpClient();
            Uri uri = new Uri(url_base + "/transaction/mestransactions/" + Settings.Id);
            try
            {
                httpClient.DefaultRequestHeaders.Add("Auth-key", "YOUR_AUTH_KEY");
                httpClient.DefaultRequestHeaders.Add("Client-Service", "YOUR_CLIENT_SERVICE");
                httpClient.DefaultRequestHeaders.Add("token", Settings.Token);
                httpClient.DefaultRequestHeaders.Add("User-ID", Settings.Id);
                HttpResponseMessage response = await httpClient.GetAsync(uri).ConfigureAwait(continueOnCapturedContext: false);

                var json = await response.Content.ReadAsStringAsync();

                //Check errors

                if (response.ReasonPhrase != "OK")
                {
                    MessageError messageError = JsonConvert.DeserializeObject<MessageError>(json);

                    return null;
                }
                else
                {
                    return JsonConvert.DeserializeObject<List<MesTransactions>>(json);
                }
            }
            catch (Exception ex)
            {
                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                return null;
            }
        }

        /// <summary>
        /// Fetches the service settings: operation ids, service phone numbers and contact details.
        /// It returns an empty ObberiaInfo, not null, on failure.
        /// </summary>
        public async Task<ObberiaInfo> GetNums()
        {
            url_base = await GetLink();
            ObberiaInfo infos = new ObberiaInfo();
            HttpClient httpClient = new HttpClient();
            Uri uri = new Uri(url_base + "obberia/obberiainfo");
            try
            {
                httpClient.DefaultRequestHeaders.Add("Auth-key", "YOUR_AUTH_KEY");
                httpClient.DefaultRequestHeaders.Add("Client-Service", "YOUR_CLIENT_SERVICE");
                httpClient.DefaultRequestHeaders.Add("token", Settings.Token);
                httpClient.DefaultRequestHeaders.Add("User-ID", Settings.Id);
                HttpResponseMessage response = await httpClient.GetAsync(uri).ConfigureAwait(continueOnCapturedContext: false);

                var json = await response.Content.ReadAsStringAsync();

                //Check errors

                if (response.ReasonPhrase != "OK")
                {
                    MessageError messageError = JsonConvert.DeserializeObject<MessageError>(json);

                    return infos;
                }
                else
                {
                    return JsonConvert.DeserializeObject<ObberiaInfo>(json);
                }
            }
            catch (Exception ex)
            {
                GoogleAnalytics.Current.Tracker.SendException(ex, true);

                return infos;
            }
        }

        /// <summary>
        /// Newtonsoft binds JSON keys to these names, trying an exact match and then a
        /// case-insensitive one, so a key the server renames leaves its property null without any
        /// error.
        /// </summary>
        public class ObberiaInfo
        {
            public string contact_email { get; set; }
            public string ID_FLOOZ { get; set; }
            public string ID_CREDIT { get; set; }
            public string ID_TMONEY { get; set; }
            public string ID_FORFAIT_INTERNET { get; set; }
            public string ID_CREDIT_MOOV { get; set; }
            public string ID_CREDIT_TOGOCEL { get; set; }
            public string ID_FORFAIT_INTERNET_TOGOCEL { get; set; }
            public string ID_FORFAIT_INTERNET_MOOV { get; set; }
            public string NUMERO_FLOZ_OBBERIA { get; set; }
            public string NUMERO_TMONEY_OBBERIA { get; set; }
            public string NUMERO_CONTACT_OBBERIA { get; set; }
            public string EMAIL_CONTACT_OBBERIA { get; set; }
        }

        /// <summary>
        /// Downloads a JSON object from url and turns each top-level property value, in document
        /// order, into an IndicatifList with only pays set; keys are discarded. For example,
        /// {"A":"X","B":"Y"} gives two items with pays "X" and "Y". It still awaits GetLink first,
        /// so the config link must be reachable. Content that is not a JSON object makes
        /// JObject.Parse throw.
        /// </summary>
        public async Task<List<IndicatifList>> DownloadDataAsync(string url)
        {
            url_base = await GetLink();
            var content = await new System.Net.Http.HttpClient().GetStringAsync(url);
            var indicatifCode = JsonConvert.DeserializeObject<IndicatifCode>(content);
            var result = new List<IndicatifList>();

            // Values() on a JObject yields each property's value; a nested object or array would
            // become its JSON text through ToString.
            foreach (var item in JObject.Parse(content).Values())
            {
                result.Add(new IndicatifList() { pays = item.ToString() });
            }

            return result;
        }

        /// <summary>
        /// Builds pairs of country names and dialing codes from two JSON objects: names from url1
        /// through DownloadDataAsync and codes from the property values of url2.
        /// DataBase.GetIndicatif then groups the pairs. For example, url1 {"A":"X"} and url2
        /// {"A":"+1"} give one item with pays "X" and indicatif "+1".
        /// </summary>
        public async Task<IEnumerable<ObservableGroupCollection<string, IndicatifListAffichage>>> DownloadIndicatifsAsync(
            string url1, string url2)
        {
            url_base = await GetLink();
            var content1 = await DownloadDataAsync(url1);
            var content = await new System.Net.Http.HttpClient().GetStringAsync(url2);

            var indicatifCode = JsonConvert.DeserializeObject<IndicatifCode>(content);

            var result = new List<IndicatifList>();
            var values = JObject.Parse(content).Values();

            int j = 0;
            // Pairing goes by index j, not by key, so both objects must list the same entries in
            // the same order. If url2 has more values than url1, content1[j] throws
            // ArgumentOutOfRangeException; extra entries in url1 are simply dropped.
            foreach (var item in values)
            {
                result.Add(new IndicatifList() { pays = content1[j].pays, indicatif = item.ToString() });
                j++;
            }

            DataBase dataBase = new DataBase();

            return dataBase.GetIndicatif(result);
        }

        /// <summary>
        /// The full login reply. status is an int, so a status that cannot convert to a number
        /// makes deserialization throw, and Login then returns the generic error text.
        /// </summary>
        public class TokenRecupContains
        {
            public int status { get; set; }
            public string message { get; set; }
            public string id { get; set; }
            public string token { get; set; }
        }

        /// <summary>
        /// The minimal view of a reply used to read its status and message. A reply without status
        /// leaves it at 0, which every status check here treats as failure. A reply that is a JSON
        /// array rather than an object makes deserialization throw, which the catch blocks turn
        /// into the generic error text.
        /// </summary>
        public class MessageError
        {
            public int status { get; set; }
            public string message { get; set; }
        }
    }
}
