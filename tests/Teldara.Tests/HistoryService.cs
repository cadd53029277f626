using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Teldara.DB;

namespace Teldara.Tests
{
    /// <summary>
    /// A service whose history holds the given transactions, older ones among them, which the test
    /// run's service (it dates each transaction when it is made) can't hold. It answers the config
    /// address and the history; every other call fails.
    /// </summary>
    sealed class HistoryService : IDisposable
    {
        readonly HttpListener listener = new HttpListener();

        public HistoryService(params MesTransactions[] history)
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Address = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            listener.Prefixes.Add(Address + "/");
            listener.Start();
            var rows = JsonConvert.SerializeObject(history);
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    var context = await listener.GetContextAsync();
                    var path = context.Request.Url.AbsolutePath;
                    var body = path == "/vanilla_v2" ? Address + "/api"
                        : path.StartsWith("/api/transaction/mestransactions/") ? rows : null;
                    context.Response.StatusCode = body == null ? 404 : 200;
                    var bytes = Encoding.UTF8.GetBytes(body ?? "");
                    await context.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            });
        }

        public string Address { get; }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
