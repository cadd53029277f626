/*
 * Builds a transaction history page that lists the user's transactions grouped under headers drawn
 * by HeaderCellDate, with an empty-state animation and a button that brings back the full list.
 * Data comes from BackEnd: MesTransaction loads every transaction, and MesTransactionParType loads
 * one provider or category picked from an action sheet. Every loader follows the same sequence. It
 * shows a loading overlay, awaits the call and hides the overlay, then switches the list, the
 * empty-state stack and the reload button according to whether the result is empty. The full list
 * is fetched each time the page appears and can be fetched again from the toolbar or the button.
 * Failures are sent to Google Analytics and shown as a generic alert.
 */
using System;

using Xamarin.Forms;
using Lottie.Forms;
using Splat;
using Acr.UserDialogs;
using Plugin.Connectivity;
using Plugin.GoogleAnalytics;

using System.Collections.Generic;
using System.Linq;							   

using Teldara.Helpers;
using Teldara.ViewCells;
using Teldara.DB;

namespace Teldara.Pages
{
	/// <summary>
	/// The page is built entirely in code. The constructor creates the toolbar and the views, and
	/// OnAppearing fills the list.
	/// </summary>
	public class MesTransactionsPage : ContentPage
	{
        /// <summary>
        /// The grouped list. Each loader replaces its ItemsSource with a new result rather than
        /// updating it in place, so a filter result simply takes the place of the previous
        /// contents.
        /// </summary>
        ListView refreshList;
        DataBase database = new DataBase();

        /// <summary>
        /// The empty-state views. stack_lottie holds the looping animation and the "Aucune
        /// transaction" label, and it appears whenever a load returns nothing.
        /// </summary>
        AnimationView animation;
        StackLayout stack_lottie;
        /// <summary>
        /// Button that loads the full list again. Only an empty filter result makes it visible, and
        /// any load that returns data hides it again.
        /// </summary>
        Button reload;

        public IBitmap Renvoyer { get; set; }
        public IBitmap Reclamer { get; set; }

        /// <summary>
        /// The last unfiltered result, written by OnAppearing, the reload button and both refresh
        /// actions. Filter results are never stored here, so it keeps the last full list even while
        /// a filter is on screen.
        /// </summary>
        IEnumerable<ObservableGroupCollection<string, MesTransactionsAffichage>> result_new;

		public MesTransactionsPage()
		{
            this.Title = "Historique";
            // iOS gets a single primary toolbar icon that opens a menu holding both filtering and
            // refreshing. Other platforms get two separate secondary items, built in the else
            // branch.
            if(Device.RuntimePlatform == Device.iOS)
            {
                ToolbarItem action = new ToolbarItem("", "others2.png", async () => {

                    // Connectivity is checked once, when the menu is opened. The actions chosen
                    // from it later run without checking again, so a connection lost in between
                    // ends in their catch blocks.
                    if (CrossConnectivity.Current.IsConnected)
                    { 
                        // Outer menu with two entries. "Trier" opens a second sheet of filters,
                        // and "Actualiser" loads the full list again.
                        ActionSheetConfig action_s = new ActionSheetConfig().SetUseBottomSheet(true);

                        action_s.Add("Trier", () =>{

                            // les Tri
                            ActionSheetConfig action_tri = new ActionSheetConfig();

                            // Inside this iOS-only block the iOS branch is the one taken, so the
                            // filter sheet opens as a bottom sheet.
                            if (Device.RuntimePlatform == Device.Android)
                                action_tri.SetUseBottomSheet(false);
                            else if (Device.RuntimePlatform == Device.iOS)
                                action_tri.SetUseBottomSheet(true);

                            action_tri.SetTitle("Trier les transactions par");

                            // Each filter entry sends a fixed provider or category code to
                            // MesTransactionParType. An empty result shows the animation together
                            // with the reload button, so the user can return to the full list. A
                            // non-empty result hides both.
                            action_tri.Add("Flooz", async () => {
                                // The catch also hides the overlay, because an exception thrown by
                                // MesTransactionParType skips the HideLoading call that follows
                                // the await.
                                try
                                {
                                    UserDialogs.Instance.ShowLoading("Trie ...");
                                    BackEnd back = new BackEnd();
                                    var result = await back.MesTransactionParType("FLOOZ");
                                    UserDialogs.Instance.HideLoading();
                                    // ToList builds a new list only to count it; the original
                                    // result object is what gets bound as ItemsSource. Example: a
                                    // "FLOOZ" query returning no groups hides the list and shows
                                    // both the animation and the reload button.
                                    if (result.ToList().Count == 0)
                                    {
                                        refreshList.IsVisible = false;
                                        stack_lottie.IsVisible = true;
                                        reload.IsVisible = true;
                                    }
                                    else
                                    {
                                        refreshList.IsVisible = true;
                                        stack_lottie.IsVisible = false;
                                        reload.IsVisible = false;
                                        // On the empty path the previous ItemsSource is left in
                                        // place, but the list is hidden, so its old rows are not
                                        // seen.
                                        refreshList.ItemsSource = result;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    GoogleAnalytics.Current.Tracker.SendException(ex, true);
                                    await DisplayAlert("", "Erreur dans le traitement", "OK");
                                }
                            }, null);
                            // Apart from the code "TMONEY", this is the Flooz handler again. A
                            // change to the empty or non-empty handling has to be copied into all
                            // four entries here and the four in the non-iOS branch.
                            action_tri.Add("TMoney", async () => {

                                try
                                {
                                    UserDialogs.Instance.ShowLoading("Trie ...");
                                    BackEnd back = new BackEnd();
                                    var result = await back.MesTransactionParType("TMONEY");
                                
                                    UserDialogs.Instance.HideLoading();
                                    if (result.ToList().Count == 0)
                                    {
                                        refreshList.IsVisible = false;
                                        stack_lottie.IsVisible = true;
                                        reload.IsVisible = true;
                                    }
                                    else
                                    {
                                        refreshList.IsVisible = true;
                                        stack_lottie.IsVisible = false;
                                        reload.IsVisible = false;
                                        refreshList.ItemsSource = result;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    GoogleAnalytics.Current.Tracker.SendException(ex, true);
                                    await DisplayAlert("", "Erreur dans le traitement", "OK");
                                }
                            }, null);
                            // Same flow as the entries above, with the category code "CREDIT".
                            action_tri.Add("Achat de Crédit", async () => {

                                try
                                {
                                    UserDialogs.Instance.ShowLoading("Trie ...");
                                    BackEnd back = new BackEnd();
                                    var result = await back.MesTransactionParType("CREDIT");
                                    UserDialogs.Instance.HideLoading();
                                    if (result.ToList().Count == 0)
                                    {
                                        refreshList.IsVisible = false;
                                        stack_lottie.IsVisible = true;
                                        reload.IsVisible = true;
                                    }
                                    else
                                    {
                                        refreshList.IsVisible = true;
                                        stack_lottie.IsVisible = false;
                                        reload.IsVisible = false;
                                        refreshList.ItemsSource = result;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    GoogleAnalytics.Current.Tracker.SendException(ex, true);
                                    await DisplayAlert("", "Erreur dans le traitement", "OK");
                                }
                            }, null);
                            // Same flow again, with the category code "FORFAIT".
                            action_tri.Add("Achat de Forfait Internet", async () => {

                                try
                                {
                                    UserDialogs.Instance.ShowLoading("Trie ...");
                                    BackEnd back = new BackEnd();
                                    var result = await back.MesTransactionParType("FORFAIT");
                                
                                    UserDialogs.Instance.HideLoading();
                                    if (result.ToList().Count == 0)
                                    {
                                        refreshList.IsVisible = false;
                                        stack_lottie.IsVisible = true;
                                        reload.IsVisible = true;
                                    }
                                    else
                                    {
                                        refreshList.IsVisible = true;
                                        stack_lottie.IsVisible = false;
                                        reload.IsVisible = false;
                                        refreshList.ItemsSource = result;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    GoogleAnalytics.Current.Tracker.SendException(ex, true);
                                    await DisplayAlert("", "Erreur dans le traitement", "OK");
                                }
                            }, null);

                            // Android would add "Annuler" as a destructive button and iOS as a
                            // cancel button; in this iOS-only block the cancel form is used.
                            if (Device.RuntimePlatform == Device.Android)
                                action_tri.SetDestructive("Annuler");
                            else if (Device.RuntimePlatform == Device.iOS)
                                action_tri.SetCancel("Annuler");

                            // Picking "Trier" only builds and opens this second sheet. A filter
                            // runs later, when one of its entries is tapped.
                            UserDialogs.Instance.ActionSheet(action_tri);
                        }, null);
                        // Loads the full list again. Unlike the filter entries, an empty result
                        // here does not touch reload.IsVisible, so the button keeps whatever
                        // visibility an earlier filter gave it.
                        action_s.Add("Actualiser", async() => {

                            try
                            {
                                UserDialogs.Instance.ShowLoading("Chargement des données ...");
                                BackEnd back = new BackEnd();
                                // The full result is stored in result_new before the emptiness
                                // check, and that same object then becomes ItemsSource.
                                result_new = await back.MesTransaction();

                                UserDialogs.Instance.HideLoading();

                                if (result_new.ToList().Count == 0)
                                {
                                    refreshList.IsVisible = false;
                                    stack_lottie.IsVisible = true;
                                }
                                else
                                {
                                    refreshList.IsVisible = true;
                                    stack_lottie.IsVisible = false;
                                    reload.IsVisible = false;
                                    // Actual Data Source
                                    refreshList.ItemsSource = result_new;
                                }
                            }
                            catch (Exception ex)
                            {
                                UserDialogs.Instance.HideLoading();
                                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                                await DisplayAlert("", "Erreur dans le traitement", "OK");
                            }
                        }, null);

                        // The outer menu is only built on iOS, so it always uses the cancel form
                        // for "Annuler".
                        action_s.SetCancel("Annuler");
                        UserDialogs.Instance.ActionSheet(action_s);
                    }
                    else
                    {
                        // When offline, neither sheet opens and only this alert is shown.
                        await DisplayAlert("", "Veuillez activer votre connexion internet 😅", "OK");
                    }

                }, ToolbarItemOrder.Primary, 1);
                action.IsDestructive = false;


                this.ToolbarItems.Add(action);
            }
            else
            {
                // Non-iOS filter item. It repeats the iOS filter sheet but is reached straight
                // from the toolbar, with connectivity checked each time the item is tapped.
                ToolbarItem trier = new ToolbarItem("Trier", "filtre.png", async () => {

                    if (CrossConnectivity.Current.IsConnected)
                    {
                        // Trier
                        ActionSheetConfig action_tri = new ActionSheetConfig();

                        // On Android the filter sheet is a regular dialog rather than a bottom
                        // sheet. Other non-iOS platforms get neither setting.
                        if (Device.RuntimePlatform == Device.Android)
                            action_tri.SetUseBottomSheet(false);
                        else if (Device.RuntimePlatform == Device.iOS)
                            action_tri.SetUseBottomSheet(true);

                        action_tri.SetTitle("Trier les transactions par");

                        action_tri.Add("Flooz", async () => {
                            try
                            {
                                UserDialogs.Instance.ShowLoading("Trie ...");
                                BackEnd back = new BackEnd();
                                var result = await back.MesTransactionParType("FLOOZ");

                                UserDialogs.Instance.HideLoading();
                                // Empty filter result: the list is hidden, and the empty-state
                                // stack and the reload button both appear so the user can get back
                                // to the full list.
                                if (result.ToList().Count == 0)
                                {
                                    refreshList.IsVisible = false;
                                    stack_lottie.IsVisible = true;
                                    reload.IsVisible = true;
                                }
                                else
                                {
                                    refreshList.IsVisible = true;
                                    stack_lottie.IsVisible = false;
                                    reload.IsVisible = false;
                                    refreshList.ItemsSource = result;
                                }
                            }
                            catch (Exception ex)
                            {
                                UserDialogs.Instance.HideLoading();
                                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                                await DisplayAlert("", "Erreur dans le traitement", "OK");
                            }
                        }, null);
                        // Same flow as the Flooz entry, with the code "TMONEY".
                        action_tri.Add("TMoney", async () => {

                            try
                            {
                                UserDialogs.Instance.ShowLoading("Trie ...");
                                BackEnd back = new BackEnd();
                                var result = await back.MesTransactionParType("TMONEY");

                                UserDialogs.Instance.HideLoading();
                                if (result.ToList().Count == 0)
                                {
                                    refreshList.IsVisible = false;
                                    stack_lottie.IsVisible = true;
                                    reload.IsVisible = true;
                                }
                                else
                                {
                                    refreshList.IsVisible = true;
                                    stack_lottie.IsVisible = false;
                                    reload.IsVisible = false;
                                    refreshList.ItemsSource = result;
                                }
                            }
                            catch (Exception ex)
                            {
                                UserDialogs.Instance.HideLoading();
                                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                                await DisplayAlert("", "Erreur dans le traitement", "OK");
                            }
                        }, null);
                        // Same flow, with the code "CREDIT".
                        action_tri.Add("Achat de Crédit", async () => {

                            try
                            {
                                UserDialogs.Instance.ShowLoading("Trie ...");
                                BackEnd back = new BackEnd();
                                var result = await back.MesTransactionParType("CREDIT");
                                UserDialogs.Instance.HideLoading();
                                if (result.ToList().Count == 0)
                                {
                                    refreshList.IsVisible = false;
                                    stack_lottie.IsVisible = true;
                                    reload.IsVisible = true;
                                }
                                else
                                {
                                    refreshList.IsVisible = true;
                                    stack_lottie.IsVisible = false;
                                    reload.IsVisible = false;
                                    refreshList.ItemsSource = result;
                                }
                            }
                            catch (Exception ex)
                            {
                                UserDialogs.Instance.HideLoading();
                                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                                await DisplayAlert("", "Erreur dans le traitement", "OK");
                            }
                        }, null);
                        // Same flow, with the code "FORFAIT".
                        action_tri.Add("Achat de Forfait Internet", async () => {

                            try
                            {
                                UserDialogs.Instance.ShowLoading("Trie ...");
                                BackEnd back = new BackEnd();
                                var result = await back.MesTransactionParType("FORFAIT");

                                UserDialogs.Instance.HideLoading();
                                if (result.ToList().Count == 0)
                                {
                                    refreshList.IsVisible = false;
                                    stack_lottie.IsVisible = true;
                                    reload.IsVisible = true;
                                }
                                else
                                {
                                    refreshList.IsVisible = true;
                                    stack_lottie.IsVisible = false;
                                    reload.IsVisible = false;
                                    refreshList.ItemsSource = result;
                                }
                            }
                            catch (Exception ex)
                            {
                                UserDialogs.Instance.HideLoading();
                                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                                await DisplayAlert("", "Erreur dans le traitement", "OK");
                            }
                        }, null);

                        // In this non-iOS branch only Android gets an "Annuler" entry, added as a
                        // destructive button; other platforms get no cancel entry.
                        if (Device.RuntimePlatform == Device.Android)
                            action_tri.SetDestructive("Annuler");
                        else if (Device.RuntimePlatform == Device.iOS)
                            action_tri.SetCancel("Annuler");

                        UserDialogs.Instance.ActionSheet(action_tri);
                    }
                    else
                    {
                        
                        await DisplayAlert("", "Veuillez activer votre connexion internet 😅", "OK");
                    }
                }, ToolbarItemOrder.Secondary, 1);
                trier.IsDestructive = false;

                // Non-iOS refresh item. Its connectivity check sits inside the try, so an
                // exception from the check is caught as well. When offline, no overlay is shown
                // and only the connection alert appears.
                ToolbarItem reload_item = new ToolbarItem("Actualiser", "reload.png", async () => {

                    try
                    {
                        if (CrossConnectivity.Current.IsConnected)
                        {
                            UserDialogs.Instance.ShowLoading("Chargement des données ...");
                            BackEnd back = new BackEnd();

                            result_new = await back.MesTransaction();

                            UserDialogs.Instance.HideLoading();

                            // As with the iOS "Actualiser" entry, an empty full list shows the
                            // animation but leaves the reload button's visibility as it was.
                            if (result_new.ToList().Count == 0)
                            {
                                refreshList.IsVisible = false;
                                stack_lottie.IsVisible = true;
                            }
                            else
                            {
                                refreshList.IsVisible = true;
                                stack_lottie.IsVisible = false;
                                reload.IsVisible = false;
                                // Actual Data Source
                                refreshList.ItemsSource = result_new;
                            }
                        }
                        else
                        {
                            await DisplayAlert("", "Veuillez activer votre connexion internet 😅", "OK");
                        }
                    }
                    catch (Exception ex)
                    {
                        // HideLoading also runs when the overlay was never shown, for example when
                        // the failure happened before ShowLoading.
                        UserDialogs.Instance.HideLoading();
                        GoogleAnalytics.Current.Tracker.SendException(ex, true);
                        await DisplayAlert("", "Erreur dans le traitement", "OK");
                    }
                }, ToolbarItemOrder.Secondary, 2);
                reload_item.IsDestructive = false;

                // reload_item is added before trier.
                this.ToolbarItems.Add(reload_item);
                this.ToolbarItems.Add(trier);

            }
           
            


            // The handlers created above only read refreshList, stack_lottie and reload when they
            // run, which is after the constructor has finished. That is why these views can be
            // created after the toolbar.
            refreshList = new ListView();
            // Each transaction row is drawn by ViewCellTransactions.
            refreshList.ItemTemplate = new DataTemplate(typeof(ViewCellTransactions));
            refreshList.SeparatorVisibility = SeparatorVisibility.Default;
            refreshList.BackgroundColor = Color.White;
            // Pull-to-refresh is off, so refreshing goes through the toolbar or the reload button.
            refreshList.IsPullToRefreshEnabled = false;
            // Uneven rows let each cell take its own height.
            refreshList.HasUnevenRows = true;
            // Grouping expects each source element to be an ObservableGroupCollection. Its Key is
            // used as the group display text and is shown by HeaderCellDate.
            refreshList.IsGroupingEnabled = true;
            refreshList.GroupDisplayBinding = new Binding("Key");
            refreshList.GroupHeaderTemplate = new DataTemplate(typeof(Teldara.ViewCells.HeaderCellDate));
            // Tapping or selecting a row clears the selection so that no row stays highlighted.
            refreshList.ItemTapped += (object sender, ItemTappedEventArgs e) => {

                refreshList.SelectedItem = null;
            };
            // Clearing the selection raises ItemSelected again with a null item. This handler then
            // sets null once more, which changes nothing and stops there.
            refreshList.ItemSelected += (object sender, SelectedItemChangedEventArgs e) => {

                refreshList.SelectedItem = null;

            };
            // Lottie animation from the asset "empty_list.json". It plays in a loop while
            // stack_lottie is visible.
            animation = new AnimationView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Animation = "empty_list.json",
                AutoPlay = true,
                Loop = true,
                HeightRequest = 100,
                WidthRequest = 100
            };
            // Caption shown under the animation when a load returns no transactions.
            Label empty_list = new Label
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.FromHex("009688"),
                FontAttributes = FontAttributes.Bold,
                FontSize = 18,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontFamily="Lato-Regular",
                Text = "Aucune transaction"
            };

            // Hidden at start. A load that returns nothing makes it visible in place of the list.
            stack_lottie = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Children = {
                    animation,
                    empty_list
                },
                IsVisible = false
            };
            // CornerRadius 23 is half of HeightRequest 46, which fully rounds both ends.
            // EndAndExpand pushes the button to the bottom of the page stack.
            reload = new Button
            {
                Text = "Voir toutes mes transactions",
                BackgroundColor = Color.FromHex("#009688"),
                FontAttributes=FontAttributes.Bold,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.White,
                HeightRequest = 46,
                CornerRadius = 23,
                BorderWidth = 2,
                BorderColor = Color.Transparent,
                WidthRequest = 184,
                FontSize = 16,
                Margin=new Thickness(0,10,0,3),
                FontFamily="Lato-Regular",
                IsVisible = false
            };
            // Loads the full list without a connectivity check. If the call fails offline, the
            // catch shows the generic error alert.
            reload.Clicked += async (object sender, EventArgs e) => {

                try
                {
                    UserDialogs.Instance.ShowLoading("Chargement des données ...");
                    BackEnd back = new BackEnd();

                    var result = await back.MesTransaction();

                    // Stored in result_new so the field holds the latest unfiltered list.
                    result_new = result;

                    // Loading is hidden before the count check so the overlay is dismissed on both the
                    // empty and the filled path. If MesTransaction throws, the catch below hides it.
                    UserDialogs.Instance.HideLoading();

                    // On an empty result the button stays visible, because this path never hides
                    // it, so the user can press it again.
                    if (result.ToList().Count == 0)
                    {
                        refreshList.IsVisible = false;
                        stack_lottie.IsVisible = true;
                    }
                    else
                    {
                        refreshList.IsVisible = true;
                        stack_lottie.IsVisible = false;
                        reload.IsVisible = false;
                        // Actual Data Source
                        refreshList.ItemsSource = result;
                    }
                }
                catch (Exception ex)
                {
                    // The overlay is hidden here too, because an exception from MesTransaction
                    // skips the HideLoading call above.
                    UserDialogs.Instance.HideLoading();
                    GoogleAnalytics.Current.Tracker.SendException(ex, true);
                    await DisplayAlert("", "Erreur dans le traitement", "OK");
                }
            };


            // Stacked top to bottom: the list, the empty-state stack and the reload button. Their
            // IsVisible flags decide which of them take up space.
            this.Content = new StackLayout
            {
                Children = {
                	refreshList,
                    stack_lottie,
                    reload
                }
            };

            this.BackgroundColor = Color.White;

		}



		/// <summary>
		/// Runs on every appearance, so coming back to the page fetches the full list again and
		/// replaces any filter on screen. Being async void, its caller does not wait for the load,
		/// and exceptions are handled inside.
		/// </summary>
		protected async override void OnAppearing()
        {
            base.OnAppearing();
        	// The page view is reported under the title "Historique" before loading starts.
        	GoogleAnalytics.Current.Tracker.SendView(this.Title);

            try
            {
                UserDialogs.Instance.ShowLoading("Chargement des données ...");
				
                BackEnd back = new BackEnd();

                // There is no connectivity check here. If the call fails, the catch shows the
                // generic error alert.
                var result = await back.MesTransaction();

                result_new = result;

                UserDialogs.Instance.HideLoading();


                // Empty: the list gives way to the empty-state stack, and the reload button keeps
                // its current visibility.
                if (result.ToList().Count == 0)
                {
                    refreshList.IsVisible = false;
                    stack_lottie.IsVisible = true;
                }
                else
                {
                    // As in the other loaders, data hides the reload button that an empty filter
                    // showed.
                    refreshList.IsVisible = true;
                    stack_lottie.IsVisible = false;
                    reload.IsVisible = false;
                    // Actual Data Source
                    refreshList.ItemsSource = result;
                }


            }
            catch (Exception e)
            {
                // The overlay is hidden first so the alert is not covered, then the exception is
                // sent to analytics and the alert is shown.
                UserDialogs.Instance.HideLoading();
                GoogleAnalytics.Current.Tracker.SendException(e, true);
                await DisplayAlert("", "Erreur dans le traitement", "OK");
            }
		}

    }
}
