/*
 * Shows the user's JalriTro balance and starts a top-up from it. Each time the page appears and
 * the device is online, it first sends any top-ups stored in the local DataBase to the BackEnd,
 * then asks the BackEnd for client details and writes the balance into info and solde_. The top-up
 * button fetches the operator numbers and opens the RechargeCompte popup with solde_ and those
 * numbers. It does so only once info no longer shows the waiting text, which is how the button
 * knows a balance has loaded.
 */
using System;
using System.Linq;
using Acr.UserDialogs;
using Lottie.Forms;
using Plugin.Connectivity;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;

namespace Teldara.Pages
{
    public class MonSoldePage : ContentPage
    {
        AnimationView animationView;
        Label info;
        Button recharger_compte;
        DB.DataBase dataBase;
        bool web_Select_;
        /// <summary>
        /// Balance text handed to RechargeCompte; it is empty until OnAppearing succeeds and
        /// becomes "0" when the BackEnd returns no balance.
        /// </summary>
        string solde_ = "";
        /// <summary>
        /// Operator numbers from the last GetNums call, fetched again on every button press.
        /// </summary>
        DB.BackEnd.ObberiaInfo nums;
        public MonSoldePage(bool web_select)
        {
            web_Select_ = web_select;

            Title = "Mon Solde JalriTro";

            info = new Label
            {
                Text = "Veuillez patientez ...",
                TextColor = Color.Black.MultiplyAlpha(0.4),
                FontSize = 18,
                FontAttributes = FontAttributes.Bold,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontFamily = "Lato-Regular",
                Margin = new Thickness(0, 30, 0, 0)
            };

            recharger_compte = new Button
            {
                Text = "Recharger mon compte",
                BackgroundColor = Color.FromHex("#009688"),
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.White,
                HeightRequest = 46,
                CornerRadius = 23,
                BorderWidth = 2.0,
                BorderColor = Color.Transparent,
                WidthRequest = 184,
                FontSize = 16,
                Margin = new Thickness(0, 10, 0, 3),
                FontFamily = "Lato-Regular"
            };

            // The numbers are fetched before the loaded-balance check, so a press while the
            // balance is still pending still makes one GetNums call.
            recharger_compte.Clicked += async (s, e) =>
            {
                if (Device.RuntimePlatform == "iOS")
                {
                    await DisplayAlert("", "Cette fonctionnalité n'est disponible que sur Android 😔", "OK");
                }
                else
                {
                    try
                    {
                        UserDialogs.Instance.ShowLoading("Veuillez patientez ...");
                        var manager = new DB.BackEnd();
                        nums = await manager.GetNums();
                        UserDialogs.Instance.HideLoading();

                        // info keeps its first text until OnAppearing sets a balance, so this
                        // stays true when the device was offline or the balance request threw.
                        if (info.Text == "Veuillez patientez ...")
                        {
                            await DisplayAlert("", "Veuillez attendre la récupération de votre solde", "OK");
                        }
                        else
                        {
                            // Both numbers must be non-empty; RechargeCompte receives them
                            // together with the current solde_.
                            if (!string.IsNullOrEmpty(nums.NUMERO_FLOZ_OBBERIA) && !string.IsNullOrEmpty(nums.NUMERO_TMONEY_OBBERIA))
                            {
                                await this.Navigation.PushPopupAsync(new RechargeCompte(false, this.solde_, nums), true);
                            }
                            else
                            {
                                await DisplayAlert("", "Erreur dans le traitement\nVeuillez contacter le service client", "OK");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Hides the loading dialog in case GetNums threw while it was showing.
                        Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                        await DisplayAlert("", "Erreur dans le traitement\nVeuillez réessayer.", "OK");
                        Plugin.GoogleAnalytics.GoogleAnalytics.Current.Tracker.SendException(ex.ToString(), true);
                    }
                }
            };

            animationView = new AnimationView
            {
                Animation = "money.json",
                AutoPlay = true,
                Loop = true,
                HeightRequest = 150,
                WidthRequest = 150
            };

            var mainstack = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(4, 20, 4, 0),
                Children =
                {
                    new ScrollView
                    {
                        Content = new StackLayout
                        {
                            VerticalOptions=LayoutOptions.CenterAndExpand,
                            Padding = new Thickness(0, 16, 0, 0),
                            Children =
                            {
                                animationView,
                                info
                            }
                        }
                    }
                }
            };

            mainstack.Children.Add(recharger_compte);

            Content = mainstack;
        }

        /// <summary>
        /// Declared async void, so base.OnAppearing runs only after the network work has finished
        /// or failed.
        /// </summary>
        protected override async void OnAppearing()
        {
            Plugin.GoogleAnalytics.GoogleAnalytics.Current.Tracker.SendView(this.Title);
            try
            {
                // When offline nothing is sent, and info keeps the waiting text, which also keeps
                // the top-up button blocked.
                if (CrossConnectivity.Current.IsConnected == true)
                {
                    var resultbackend = new DB.BackEnd();
                    dataBase = new DB.DataBase();
                    // Stored top-ups are sent before the balance is read, so the balance fetched
                    // below already includes those that were credited.
                    if (dataBase.Count("Recharge") >= 1)
                    {
                        var result = dataBase.GetRecharge();
                        UserDialogs.Instance.ShowLoading("Traitement des données ...");
                        foreach (var item in result)
                        {
                            // Stored top-ups are sent one at a time; any reply other than the
                            // exact success text counts as a failure and shows one alert per
                            // failed item.
                            var resullt = await resultbackend.Recharge(item.montant, item.commentaires);
                            if (resullt != "Compte crédité avec succès")
                            {
                                await DisplayAlert("", "Erreur dans le traitement\nVeuillez contactez le service client. Merci", "OK");
                            }
                            else if (resullt == "Compte crédité avec succès")
                            {
                                // Only the top-up just credited is deleted; a failed one stays
                                // stored and is sent again at the next visit.
                                dataBase.DeleteRecharge(item);
                            }
                        }
                        // Not reached if a Recharge call throws; the catch below hides the dialog
                        // instead, and the items not yet processed stay stored.
                        UserDialogs.Instance.HideLoading();
                    }
                    var clientresult = await resultbackend.GetClientDetails();
                    // An empty balance is shown and kept as zero: a null solde gives the text "0
                    // FCFA" and solde_ "0".
                    if (string.IsNullOrEmpty(clientresult.solde))
                    {
                        info.Text = "Votre solde est de \n 0 FCFA";
                        this.solde_ = "0";
                    }
                    else
                    {
                        info.Text = "Votre solde est de \n" + clientresult.solde + " FCFA";
                        this.solde_ = clientresult.solde;
                    }
                    // The font grows from 18 to 35 only once a balance is shown.
                    info.FontSize = 35;
                }
            }
            catch (Exception e)
            {
                UserDialogs.Instance.HideLoading();
                Plugin.GoogleAnalytics.GoogleAnalytics.Current.Tracker.SendException(e, true);
                await DisplayAlert("", "Erreur dans le traitement", "OK");
            }
            base.OnAppearing();
        }
    }
}
