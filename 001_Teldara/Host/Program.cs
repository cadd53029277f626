using System;
using Headless;
using Teldara.Helpers;
using Teldara.Interfaces;
using Xamarin.Forms;

namespace Teldara.Host
{
    /// <summary>
    /// The app's start on this machine: the phone's stand-in, the app's platform services, then
    /// the app itself, used by a person through the screen on standard input and output.
    /// </summary>
    public static class Program
    {
        /// <summary>Switches the phone on, registers the platform services and starts the app.</summary>
        public static Phone Start()
        {
            var phone = Phone.Start();
            // The addresses of the app's service and of the country lists: this machine's, when given.
            var configLink = Environment.GetEnvironmentVariable("CONFIG_LINK");
            if (!string.IsNullOrEmpty(configLink))
                Settings.ConfigLink = configLink;
            var countryLink = Environment.GetEnvironmentVariable("COUNTRY_LINK");
            if (!string.IsNullOrEmpty(countryLink))
                Settings.CountryLink = countryLink;
            DependencyService.RegisterSingleton<ICrypt>(new Crypt());
            DependencyService.RegisterSingleton<IHashCheck>(new HashCheck());
            DependencyService.RegisterSingleton<ICheckReseau>(new CheckReseau(phone));
            DependencyService.RegisterSingleton<IGetContacts>(new GetContacts(phone));
            DependencyService.RegisterSingleton<IScreen>(new AppScreen());
            DependencyService.RegisterSingleton<ICheckPermissions>(new CheckPermissions());
            DependencyService.RegisterSingleton<IOpenPermission>(new OpenPermission(phone));
            DependencyService.RegisterSingleton<IGetAccessibility>(new GetAccessibility(phone));
            DependencyService.RegisterSingleton<IEnableAccessibility>(new EnableAccessibility(phone));
            UssdTopUp.Register(phone);
            phone.Launch(() => new App());
            return phone;
        }

        public static void Main()
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            Start().Run(Console.In);
        }
    }
}
