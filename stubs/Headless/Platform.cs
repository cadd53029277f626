// Stand-in for the phone's Xamarin.Forms platform (the renderer's side of Xamarin.Forms): the
// platform services, the system resources and the animation ticker, all on the main thread of
// MainThread. The phone is an Android phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Headless
{
    sealed class Platform : IPlatformServices
    {
        readonly MainThread main;
        readonly Action<string> print;

        public Platform(MainThread main, Action<string> print)
        {
            this.main = main;
            this.print = print;
        }

        public bool IsInvokeRequired => !main.IsCurrent;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Always light here; on a phone the theme follows the system setting the person chose.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action)
        {
            main.Post(action);
        }

        public Ticker CreateTicker()
        {
            return new TimerTicker(main);
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            return GetMD5Hash(input);
        }

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", "").ToLowerInvariant();
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 12;
                case NamedSize.Medium: return 16;
                case NamedSize.Large: return 20;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Caption: return 12;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            var response = await new HttpClient().GetAsync(uri, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStreamAsync();
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            // Throws in this stub, where the Android platform gives the app its isolated storage.
            throw new NotSupportedException("The phone's isolated storage is not used by this app.");
        }

        public void OpenUriAction(Uri uri)
        {
            print("OPEN " + uri);
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => main.Post(() =>
            {
                if (!callback())
                    timer.Dispose();
            }), null, interval, interval);
        }

        public void QuitApplication()
        {
        }

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            // Every view measures zero by zero here, unlike a renderer, which measures the native
            // control.
            return new SizeRequest(new Size(0, 0));
        }
    }

    /// <summary>The animation clock: ticks every 16 ms on the main thread while animations run.</summary>
    sealed class TimerTicker : Ticker
    {
        readonly MainThread main;
        Timer timer;

        public TimerTicker(MainThread main)
        {
            this.main = main;
        }

        protected override void EnableTimer()
        {
            timer = new Timer(_ => main.Post(() => SendSignals()), null, 16, 16);
        }

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }

    sealed class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary();
        }
    }
}
