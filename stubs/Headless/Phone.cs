// Stand-in for the phone: it joins the Xamarin.Forms platform, the main thread and the screen,
// and stands in for the device's parts the app reaches through its platform code: the SIM, the
// address book (phone.json beside the program), the dialler for USSD codes, the app-permission and
// accessibility settings. What the phone would do outside the app is printed on the screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Headless
{
    public sealed class Phone
    {
        static Phone current;
        readonly object printing = new object();

        public MainThread Main { get; }
        public Screen Screen { get; }

        /// <summary>The SIM cards: "country|operator code|number of SIMs".</summary>
        public string Sim { get; set; }

        /// <summary>The address book: (name, number) pairs.</summary>
        public List<(string Name, string Number)> Contacts { get; } = new List<(string, string)>();

        /// <summary>Whether the person has switched on the app's accessibility service in the settings.</summary>
        public bool AccessibilityServiceEnabled { get; set; }

        Phone()
        {
            Main = new MainThread();
            Device.PlatformServices = new Platform(Main, Print);
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            Screen = new Screen();
            Main.AfterWork += Screen.Sync;
            var profile = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "phone.json")));
            Sim = (string)profile["sim"];
            foreach (var contact in profile["contacts"])
                Contacts.Add(((string)contact["name"], (string)contact["number"]));
        }

        /// <summary>The phone of this process, switched on at the first call.</summary>
        public static Phone Start()
        {
            return current ?? (current = new Phone());
        }

        /// <summary>Creates the app on the main thread, starts it, and waits until it has settled.</summary>
        public void Launch(Func<Application> createApp)
        {
            Main.Invoke(() =>
            {
                // A new start of the app has no popups or alerts open.
                Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAllAsync();
                Screen.CloseDialogs();
                Main.Renew();
                Application.Current = createApp();
                Application.Current.SendStart();
            });
            Settle();
        }

        public void Print(string text)
        {
            lock (printing)
                Console.Out.WriteLine(text);
        }

        /// <summary>What the screen shows now.</summary>
        public string Show()
        {
            string shown = null;
            Main.Invoke(() => shown = Screen.Render());
            return shown;
        }

        /// <summary>Runs one command of a person, waits until the app has settled, and returns what went wrong, or null.</summary>
        public string Do(string command)
        {
            string problem = null;
            Main.Invoke(() => problem = Screen.Execute(command));
            Settle();
            return problem;
        }

        /// <summary>
        /// Waits until no work is queued and each handler in flight waits for the person (an alert
        /// is open) or is done, or until the time is up.
        /// </summary>
        public void Settle(int timeoutMs = 20000)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            var quiet = 0;
            while (quiet < 3 && DateTime.UtcNow < deadline)
            {
                Thread.Sleep(20);
                var settled = Main.IsIdle && (Main.PendingOperations == 0 || Screen.HasDialog);
                quiet = settled ? quiet + 1 : 0;
            }
        }

        /// <summary>The person at the phone: reads commands line by line and prints the screen after each.</summary>
        public void Run(TextReader input)
        {
            Print(Show());
            string line;
            while ((line = input.ReadLine()) != null && line.Trim() != "quit")
            {
                if (line.Trim().Length == 0)
                    continue;
                Print("> " + line.Trim());
                var problem = Do(line);
                if (problem != null)
                    Print("? " + problem);
                Print(Show());
            }
        }

        /// <summary>The dialler: sends a USSD request to the mobile network and returns the network's answer.</summary>
        public string Dial(string code)
        {
            Print("DIAL " + code);
            return "Votre demande " + code + " a été traitée.";
        }

        /// <summary>Opens one of the phone's settings screens, where the person changes what the app asks.</summary>
        public void OpenSettings(string screen)
        {
            Print("OPEN settings: " + screen);
        }
    }
}
