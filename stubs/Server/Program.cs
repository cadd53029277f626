// Stand-in for the app's remote service: starts it on 127.0.0.1 and runs until Ctrl+C.
// Port: --port N, else the PORT environment variable, else 5080.
using System;
using System.Threading.Tasks;

namespace Teldara.Server
{
    public static class Program
    {
        public static async Task Main(string[] args)
        {
            int port = ServiceSettings.DefaultPort;
            int index = Array.IndexOf(args, "--port");
            string portText = index >= 0 && index + 1 < args.Length ? args[index + 1] : Environment.GetEnvironmentVariable("PORT");
            if (!string.IsNullOrEmpty(portText) && !int.TryParse(portText, out port))
            {
                Console.Error.WriteLine("Port incorrect : " + portText);
                Environment.Exit(2);
            }

            StubServer server = await StubServer.StartAsync(port);
            Console.WriteLine("Listening on " + server.Address);
            Console.WriteLine("Point the app at it with CONFIG_LINK=" + server.Address + "/vanilla_v2 COUNTRY_LINK=" + server.Address);
            Console.WriteLine("Mail and SMS sent by the server are printed below. Ctrl+C stops it.");
            await server.WaitForShutdownAsync();
        }
    }
}
