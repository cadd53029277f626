// Stand-in for the app's remote service (the server BackEnd.cs talks to): it starts the web host on
// 127.0.0.1, routes the app's paths, checks sessions and keeps the mailbox (mail and SMS it sends).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Teldara.Server
{
    /// <summary>
    /// The remote service, run in memory. Start it with StartAsync; Address is where it listens,
    /// Outbox holds every mail and SMS it has sent, in order, as "MAIL to: text" or "SMS to: text".
    /// </summary>
    public sealed partial class StubServer
    {
        private static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions
        {
            PropertyNamingPolicy = null,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        private readonly WebApplication application;
        private readonly Catalogue catalogue = Catalogue.Load();
        private readonly CancellationTokenSource stopping = new CancellationTokenSource();

        /// <summary>Guards every record below and the outbox.</summary>
        private readonly object gate = new object();
        private readonly List<string> outbox = new List<string>();
        private readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        private readonly List<TransactionRecord> transactions = new List<TransactionRecord>();
        private readonly List<ComplaintRecord> complaints = new List<ComplaintRecord>();
        private int lastAccountId;
        private int lastTransactionId;
        private int lastComplaintId;

        private StubServer(WebApplication application)
        {
            this.application = application;
            string delay = Environment.GetEnvironmentVariable(ServiceSettings.OperatorDelayVariable);
            OperatorDelay = TimeSpan.FromMilliseconds(int.TryParse(delay, out int milliseconds)
                ? milliseconds
                : ServiceSettings.DefaultOperatorDelayMilliseconds);
        }

        /// <summary>"http://127.0.0.1:PORT", the address the server listens on.</summary>
        public string Address { get; private set; }

        /// <summary>
        /// Time the operator takes to carry out a transaction (statut "0" to "1"). It starts from the
        /// OPERATOR_DELAY_MS environment variable (milliseconds, 2000 when unset).
        /// </summary>
        public TimeSpan OperatorDelay { get; set; }

        /// <summary>Every mail and SMS sent so far, oldest first. The code or password ends the text.</summary>
        public IReadOnlyList<string> Outbox
        {
            get
            {
                lock (gate)
                {
                    return outbox.ToArray();
                }
            }
        }

        /// <summary>Starts the server on 127.0.0.1; port 0 takes any free port.</summary>
        public static async Task<StubServer> StartAsync(int port)
        {
            WebApplicationBuilder builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions
            {
                ApplicationName = typeof(StubServer).Assembly.GetName().Name,
                ContentRootPath = AppContext.BaseDirectory
            });
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.ConfigureKestrel(options => options.Listen(IPAddress.Loopback, port));
            StubServer server = new StubServer(builder.Build());
            server.MapRoutes();
            server.application.Lifetime.ApplicationStopping.Register(server.stopping.Cancel);
            await server.application.StartAsync();
            server.Address = server.application.Services.GetRequiredService<IServer>()
                .Features.Get<IServerAddressesFeature>().Addresses.First();
            return server;
        }

        /// <summary>Waits for Ctrl+C or SIGTERM, then stops the server.</summary>
        public Task WaitForShutdownAsync()
        {
            return application.WaitForShutdownAsync();
        }

        public async Task StopAsync()
        {
            await application.StopAsync();
            await application.DisposeAsync();
        }

        private void MapRoutes()
        {
            application.Use(StripApiPrefix);
            application.UseRouting();

            application.MapGet("/vanilla_v2", ConfigAddress);
            application.MapGet("/names.json", context => CountryList(context, country => country.Name));
            application.MapGet("/phone.json", context => CountryList(context, country => country.DialCode));

            application.MapPost("/client/create", CreateAccount);
            application.MapPost("/auth/login", Login);
            application.MapGet("/client/detail/{id}", ClientDetail);
            application.MapPost("/client/codevalidation/{id}", CheckValidationCode);
            application.MapPost("/client/resendcodevalidation/{id}", ResendCodeValidation);
            application.MapPost("/client/forgotpassword", ForgotPassword);
            application.MapPut("/client/update/{id}", UpdateClient);
            application.MapPost("/param/nouscontacter", ContactUs);

            application.MapGet("/obberia/obberiainfo", CompanyInfo);
            application.MapGet("/transaction/operations", OperationList);
            application.MapGet("/transaction/montantoperation/{id}", OffersOfOperation);
            application.MapPost("/client/recharge/{id}", Recharge);
            application.MapPost("/transaction/create", CreateTransaction);
            application.MapGet("/transaction/mestransactions/{id}", TransactionsOfClient);
            application.MapPost("/transaction/reclamation", FileComplaint);
            application.MapGet("/transaction/myreclamation/{id}", ComplaintsOfTransaction);

            application.MapFallback(context => Reply(context, 404, "Ressource introuvable"));
        }

        /// <summary>
        /// The app glues paths onto "http://127.0.0.1:PORT/api" with and without a leading "/", so
        /// both "/api/client/create" and "/apiclient/detail/5" arrive: "/api" and then one optional
        /// "/" are removed before routing.
        /// </summary>
        private static Task StripApiPrefix(HttpContext context, RequestDelegate next)
        {
            string path = context.Request.Path.Value ?? "";
            if (path.StartsWith("/api", StringComparison.Ordinal))
            {
                string rest = path.Substring("/api".Length);
                if (rest.StartsWith("/", StringComparison.Ordinal))
                {
                    rest = rest.Substring(1);
                }
                context.Request.Path = "/" + rest;
            }
            return next(context);
        }

        /// <summary>The config payload: the API base address, in the clear.</summary>
        private Task ConfigAddress(HttpContext context)
        {
            context.Response.ContentType = "text/plain; charset=utf-8";
            return context.Response.WriteAsync(Address + "/api");
        }

        private Task CountryList(HttpContext context, Func<Country, string> value)
        {
            Dictionary<string, string> list = new Dictionary<string, string>();
            foreach (Country country in catalogue.Countries)
            {
                list[country.Code] = value(country);
            }
            return Reply(context, 200, list);
        }

        /// <summary>
        /// The answer {"status":N,"message":...}. The HTTP status is N, except that 201 goes out as
        /// 200 "OK": the app compares the reason phrase with "OK" and reads 201 from the body.
        /// </summary>
        private static Task Reply(HttpContext context, int status, string message)
        {
            return Reply(context, status == 201 ? 200 : status, new Dictionary<string, object> { ["status"] = status, ["message"] = message });
        }

        private static Task Reply(HttpContext context, int httpStatus, object body)
        {
            context.Response.StatusCode = httpStatus;
            context.Response.ContentType = "application/json; charset=utf-8";
            return context.Response.WriteAsync(JsonSerializer.Serialize(body, JsonOptions));
        }

        private static Task Unauthorized(HttpContext context)
        {
            return Reply(context, 401, "Session expirée");
        }

        /// <summary>Whether the call's token and User-ID name a session; a refused call is answered 401.</summary>
        private async Task<bool> AdmitAsync(HttpContext context)
        {
            bool authenticated;
            lock (gate)
            {
                authenticated = Authenticate(context) != null;
            }
            if (!authenticated)
                await Unauthorized(context);
            return authenticated;
        }

        private static async Task<JsonObject> ReadBodyAsync(HttpContext context)
        {
            string text = await new StreamReader(context.Request.Body).ReadToEndAsync();
            try
            {
                return JsonNode.Parse(text, new JsonNodeOptions { PropertyNameCaseInsensitive = true }) as JsonObject;
            }
            catch (JsonException)
            {
                return null;
            }
        }

        /// <summary>A field of the request body as text; null when absent or null.</summary>
        private static string Field(JsonObject body, string name)
        {
            JsonNode node = body?[name];
            if (node is JsonValue value && value.TryGetValue(out string text))
            {
                return text;
            }
            return node?.ToJsonString();
        }

        private static string RouteId(HttpContext context)
        {
            return context.Request.RouteValues["id"] as string;
        }

        /// <summary>
        /// The account whose current token and id came in the "token" and "User-ID" headers, or
        /// null. Call it under the gate.
        /// </summary>
        private Account Authenticate(HttpContext context)
        {
            string userId = context.Request.Headers["User-ID"];
            string token = context.Request.Headers["token"];
            if (string.IsNullOrEmpty(userId) || string.IsNullOrEmpty(token)
                || !accounts.TryGetValue(userId, out Account account) || account.Token != token)
            {
                return null;
            }
            return account;
        }

        /// <summary>
        /// As Authenticate, and the id in the path must be that account's. Call it under the gate.
        /// </summary>
        private Account AuthenticateOwner(HttpContext context)
        {
            Account account = Authenticate(context);
            return account != null && account.Id == RouteId(context) ? account : null;
        }

        /// <summary>Sends a mail or an SMS: prints it, the console standing for the mailbox, and keeps it.</summary>
        private void Send(string channel, string recipient, string text)
        {
            string entry = channel + " " + recipient + ": " + text;
            lock (gate)
            {
                outbox.Add(entry);
            }
            Console.WriteLine(entry);
        }
    }
}
