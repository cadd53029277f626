using System;

using Xamarin.Forms;


using Acr.UserDialogs;
using Newtonsoft.Json;
using System.Net.Http;
using Plugin.Connectivity;
using Plugin.GoogleAnalytics;
using Teldara.Helpers;
using Teldara.DB;

namespace Teldara.Pages
{
    /// <summary>
    /// Country picker page: downloads country names and dialling codes and shows them grouped, with
    /// a header per group key.
    /// </summary>
    public class IndicatifPage : ContentPage
    {
        ListView refreshList;
        public IndicatifPage()
        {
            Title = "Choisir un pays";



            // On iOS the close item goes in the primary toolbar slot; on other platforms it is a
            // secondary item, so it may sit in an overflow menu.
            if (Device.RuntimePlatform == Device.iOS)
            {
                var ret = new ToolbarItem("Fermer", "", async () =>
                {

                    await Navigation.PopAsync();
                }, ToolbarItemOrder.Primary, 1);

                ret.IsDestructive = false;

                ToolbarItems.Add(ret);
            }
            else
            {
                var ret2 = new ToolbarItem("Fermer", "", async () =>
                {

                    await Navigation.PopAsync();

                }, ToolbarItemOrder.Secondary, 1);

                ret2.IsDestructive = false;

                ToolbarItems.Add(ret2);
            }




            refreshList = new ListView();
            this.refreshList.ItemTemplate = new DataTemplate(typeof(Teldara.ViewCells.ViewCellContacts));

            refreshList.SeparatorVisibility = SeparatorVisibility.Default;
            refreshList.BackgroundColor = Color.White;
            refreshList.IsPullToRefreshEnabled = false;
            refreshList.HasUnevenRows = true;
            // Grouping requires ItemsSource to be a collection of groups, each exposing a Key
            // property bound by GroupDisplayBinding.
            refreshList.IsGroupingEnabled = true;
            refreshList.GroupDisplayBinding = new Binding("Key");
            refreshList.GroupHeaderTemplate = new DataTemplate(typeof(Teldara.ViewCells.HeaderCell));

            // Clearing the selection re-raises ItemSelected with a null item, which the null check
            // below ignores.
            refreshList.ItemSelected += (sender, e) => {
                try
                {
                    if (e.SelectedItem == null)
                    {
                        return;     // ignore if none selected
                    }

                    // Back to none selected
                    ((ListView)sender).SelectedItem = null;
                }
                catch (Exception)
                {
                }
            };



            var stackFilter = new StackLayout();
            stackFilter.Margin = new Thickness(0, 10, 0, 0);
            stackFilter.Children.Add(refreshList);
            Content = stackFilter;
            BackgroundColor = Color.White;


        }

        /// <summary>
        /// async void: exceptions escaping this method cannot be observed by the caller, so every
        /// failure is caught here.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            GoogleAnalytics.Current.Tracker.SendView(Title);

            try
            {
                // The loading dialog must be hidden on both paths, or it stays over the page.
                UserDialogs.Instance.ShowLoading("Chargement des données ...");
                var backend = new BackEnd();
                // Both the names and the phone-code sources are fetched and combined into the
                // grouped list that ItemsSource expects.
                var retVal = await backend.DownloadIndicatifsAsync(Settings.CountryLink + "/names.json", Settings.CountryLink + "/phone.json");

                refreshList.ItemsSource = retVal;

                UserDialogs.Instance.HideLoading();
            }
            catch (Exception ex)
            {


                // Hide the loader before the alert so the alert is not drawn under it.
                UserDialogs.Instance.HideLoading();
                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                await DisplayAlert("", "Erreur dans le traitement", "OK");
                // On failure the page closes itself and returns to the previous page rather than
                // showing an empty list.
                await Navigation.PopAsync();
            }
        }


    }
}
