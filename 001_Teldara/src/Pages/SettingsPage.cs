/*
 * Builds a settings screen as a table with three sections: permissions, policy links, and
 * application actions such as share, rate and version. The contacts switch mirrors the contacts
 * permission. The status field caches the last result, and Contacts() refreshes it. Both
 * OnAppearing and the switch handler set the switch from a fresh check. Each such assignment fires
 * the handler again, so the handler first returns when the switch already matches the cached
 * status. On iOS only, a notifications cell opens the app settings and relabels itself from a
 * platform check.
 */
using System;
using System.Threading.Tasks;
using Teldara.Interfaces;
using EntryCustomReturn.Forms.Plugin.Abstractions;
using Xamarin.Forms;
using Teldara.Utils;
using Teldara.Helpers;
using Plugin.GoogleAnalytics;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Plugin.Share;
using Plugin.Share.Abstractions;

namespace Teldara.Pages
{
    public class SettingsPage : ContentPage
    {
        ColoredTableView tableview_others;
        private ImageCell entry_site, entry_version, entry_share, entry_noter, entry_cgu, entry_cgv;
        private SwitchCell cell_contacts, cell_notif;
        private TextCell push;
        /// <summary>
        /// Last contacts permission result, written by Contacts() and by the request paths in the
        /// switch handler; the handler compares it with the switch to tell whether the user changed
        /// it.
        /// </summary>
        private PermissionStatus status;

        /// <summary>
        /// Chooses the notifications cell label: true shows 'Activer', false 'Désactiver'; it is
        /// only refreshed when that cell is tapped.
        /// </summary>
        bool etat;

        public SettingsPage()
        {
            Title = "Paramètres";

            cell_contacts = new SwitchCell
            {
                Text = "Contacts"
            };


            // Setting cell_contacts.On from inside this handler or from OnAppearing raises
            // OnChanged again; a switch that already shows the permission status asks nothing.
            cell_contacts.OnChanged += async (object sender, ToggledEventArgs e) =>
            {
                if (cell_contacts.On == (status == PermissionStatus.Granted))
                    return;

                // Past the guard, the switch disagrees with the status. Here it was switched off
                // while access is still granted. Nothing in this code revokes the permission; on
                // yes, the user is sent to the system settings, where it can be changed.
                if (cell_contacts.On == false && status == PermissionStatus.Granted)
                {
                    var answer = await DisplayAlert("ℹ️ Permission contacts", "Nous accédons à vos contacts, en vous proposant un autocomplete.\nCeci vous permet d'avoir une meilleure expérience avec notre nouvelle application.\nVous voulez désactiver ?", "Oui", "Non");

                    if (answer)
                    {
                        if (Device.RuntimePlatform == "iOS")
                        {
                            CrossPermissions.Current.OpenAppSettings();
                        }
                        else if (Device.RuntimePlatform == "Android")
                        {
                            DependencyService.Get<IOpenPermission>().Open();

                        }
                        Settings.Temp = "oui";
                        // The re-check runs right after the settings call. Example: switched off
                        // while granted, answer yes, the check returns Granted, On = true fires
                        // the handler again, and the guard returns because On now matches the
                        // status.
                        if (await Contacts() == PermissionStatus.Granted)
                        {
                            cell_contacts.On = true;
                        }
                        else
                        {
                            cell_contacts.On = false;
                        }
                        return;
                    }
                    else
                    {
                        // On no, a fresh check sets the switch back, so it shows the permission as
                        // it currently stands.
                        if (await Contacts() == PermissionStatus.Granted)
                        {
                            cell_contacts.On = true;
                        }
                        else
                        {
                            cell_contacts.On = false;
                        }
                        return;
                    }
                }

                // The only case left is the switch turned on while the status is not Granted.
                // After a denial, iOS does not show the request dialog again, so the user is sent
                // to the app settings; on Android the request is made again.
                if (status == PermissionStatus.Denied)
                {
                    if (Device.RuntimePlatform == "iOS")
                    {
                        // On iOS you may want to send your user to the settings screen.
                        CrossPermissions.Current.OpenAppSettings();
                    }
                    else if (Device.RuntimePlatform == "Android")
                    {
                        await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Contacts);

                        var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Contacts);

                        // The status is taken from the result only when the dictionary has a
                        // Contacts entry; otherwise the cached value stays until the final check
                        // below.
                        if (results.ContainsKey(Permission.Contacts))
                        {
                            status = results[Permission.Contacts];
                        }
                    }
                }
                else if (status != PermissionStatus.Granted)
                {
                    await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Contacts);

                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Contacts);

                    if (results.ContainsKey(Permission.Contacts))
                    {
                        status = results[Permission.Contacts];
                    }
                }

                // Whatever path ran, the switch ends on a fresh check. If the user refused, it
                // drops back to off, and that assignment re-enters the handler only to stop at the
                // guard.
                if (await Contacts() == PermissionStatus.Granted)
                {
                    cell_contacts.On = true;
                }
                else
                {
                    cell_contacts.On = false;
                }
            };

            push = new TextCell();
            // etat is still false here, so the cell starts as 'Désactiver les notifications' until
            // it is tapped.
            push.Text = etat ? "Activer les Notifications" : "Désactiver les notifications";

            push.Tapped += (sender, args) =>
            {
                // Opens the app settings, then relabels the cell from
                // ICheckPermissions.Checking(), which is read right after the settings call.
                CrossPermissions.Current.OpenAppSettings();
                etat = DependencyService.Get<ICheckPermissions>().Checking();
                push.Text = etat ? "Activer les Notifications" : "Désactiver les notifications";
            };

            entry_site = new ImageCell
            {
                Text = "Visitez notre site",
                TextColor = Color.FromHex("2F2F2F"),
                Height = 20
            };

            entry_site.Tapped += (object sender, EventArgs e) =>
            {
                Device.OpenUri(new Uri("https://www.obberia.example"));
            };

            entry_cgu = new ImageCell
            {
                Text = "Conditions générales d'utilisation",
                TextColor = Color.FromHex("2F2F2F"),
                Height = 20
            };

            entry_cgu.Tapped += (object sender, EventArgs e) =>
            {
                Device.OpenUri(new Uri("https://www.obberia.example/cgu.php"));
            };

            entry_cgv = new ImageCell
            {
                Text = "Conditions générales de ventes",
                TextColor = Color.FromHex("2F2F2F"),
                Height = 20
            };

            entry_cgv.Tapped += (object sender, EventArgs e) =>
            {
                Device.OpenUri(new Uri("https://www.obberia.example/cgv.php"));
            };

            // The version text is read once from the IScreen service when the page is built and is
            // not updated later.
            entry_version = new ImageCell
            {
                Text = "Version : " + DependencyService.Get<IScreen>().Version,
                TextColor = Color.Black
            };

            entry_share = new ImageCell
            {
                Text = "Partagez notre application",
                TextColor = Color.FromHex("2F2F2F")
            };

            // Logs a share event to analytics, then hands a fixed text with store and site links
            // to the platform share sheet.
            entry_share.Tapped += async (object sender, EventArgs e) =>
            {
                GoogleAnalytics.Current.Tracker.SendEvent("Partager", "Share");
                var ShareMessage = new ShareMessage();
                ShareMessage.Text = "Obberia\n\nTransfert d'argent et de crédit de communication de partout dans le monde vers le Togo 🇹🇬 \nTransformez vos TMoney en Flooz & vos Flooz en TMoney - SANS FRAIS.\n\nAndroid : https://store.example/android \niOS : https://store.example/ios\n\nSite Web : https://www.obberia.example";
                ShareMessage.Title = "Obberia";

                await CrossShare.Current.Share(ShareMessage);
            };


            entry_noter = new ImageCell
            {
                Text = "Notez notre application",
                TextColor = Color.Black
            };

            // Opens the store page for the current platform; on any platform other than iOS or
            // Android, the tap does nothing.
            entry_noter.Tapped += (object sender, EventArgs e) =>
            {
                if (Device.RuntimePlatform == "iOS")
                {
                    Device.OpenUri(new Uri("https://store.example/ios"));
                }
                else if (Device.RuntimePlatform == "Android")
                {
                    Device.OpenUri(new Uri("https://store.example/android"));
                }
            };

            // The permissions section depends on the platform: iOS gets the contacts switch and
            // the notifications cell, and every other platform only the contacts switch.
            tableview_others = new ColoredTableView
            {
                Intent = TableIntent.Menu,
                Root = new TableRoot
                {
                    !(Device.RuntimePlatform == "iOS") ? new TableSection("Autorisations")
                    {
                        cell_contacts

                    } : new TableSection("Autorisations")
                    {
                        cell_contacts,
                        push




                    },

                    new TableSection("Politique de confidentialité")
                    {
                        entry_cgu,
                        entry_cgv
                    },

                    new TableSection("Application")
                    {
                        entry_version,
                        entry_share,
                        entry_noter,
                        entry_site
                    }

                }
            };




            BackgroundColor = Color.White;
            Content = new StackLayout
            {
                Children =
            {
                tableview_others

            }
            };
        }

        /// <summary>
        /// Besides returning the result, stores it in status, so every call also updates the value
        /// that the switch handler's guard compares against.
        /// </summary>
        public async Task<PermissionStatus> Contacts()
        {

            status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Contacts);
            return status;
        }

        /// <summary>
        /// Each time the page appears, the switch is set from a fresh check. The resulting On
        /// assignment fires the handler, which returns through the guard because the switch now
        /// matches the status.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();


            if (await Contacts() == PermissionStatus.Granted)
            {
                cell_contacts.On = true;
            }
            else
            {
                cell_contacts.On = false;
            }

        }
    }
}
