/*
 * Shows a popup where the user enters an amount and picks one of two mobile-money options, then
 * checks the request and hands a USSD transfer string to other code through MessagingCenter. The
 * only record of which option is chosen is the Source file name of the two radio images: the tap
 * handlers set it and the RECHARGER handler reads it back. The click handler checks, in order,
 * connectivity, amount, option, a 2000 FCFA minimum against the balance passed in, and the
 * device's country, operator code and SIM count. It stops at the first failing check with an
 * alert. OnAppearing checks an accessibility service and subscribes to the messages that store the
 * SIM number and close the popup.
 */
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
namespace Teldara.Pages
{
    /// <summary>
    /// Shown as an Rg.Plugins popup. Every close path here goes through CloseAllPopup, which
    /// removes all open popups, not only this one.
    /// </summary>
    public class RechargeCompte : PopupPage
    {
        Label payer_par;
        StackLayout stack_all_radio;
        Grid grid;
        /// <summary>
        /// image_radio_1 and image_radio_2 are the radio indicators. Their Source file name,
        /// circle_empty.png or circle_filled.png, is the only selection state the click handler
        /// reads.
        /// </summary>
        Image image_radio_2, image_radio_1, image_flooz, image_tmoney;
        Label label_1, label_2, info;
        Entry montant_entry;
        /// <summary>
        /// Copy of the constructor's web_select flag, read and possibly set to true in OnAppearing.
        /// </summary>
        bool web_Select_;
        /// <summary>
        /// solde_ is the current balance as text, and null or empty is treated as no balance. nums
        /// supplies the receiving numbers that go into the USSD strings.
        /// </summary>
        public RechargeCompte(bool web_select, string solde_, DB.BackEnd.ObberiaInfo nums)
        {
            web_Select_ = web_select;
            // Holds the USSD prefixes that the click handler extends with the amount and the
            // receiving number.
            Utils.CodesUssd cu = new Utils.CodesUssd();
            var label_solde = new Label
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.FromHex("009688"),
                FontAttributes = FontAttributes.Bold,
                FontSize = 18,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontFamily="Lato-Regular",
                Text = "Recharger mon compte via Mobile Money"
            };

            // The numeric keyboard only shapes on-screen input. The text is still read with
            // int.Parse, so a value that is not a whole number, or is too large for an int, throws
            // and ends in the handler's catch.
            montant_entry = new Entry
            {
                Placeholder = "Montant",
                Keyboard = Keyboard.Numeric,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Black,
                PlaceholderColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                FontFamily="Lato-Regular"
            };

            var label_fcfa = new Label
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                FontSize = 18,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontFamily="Lato-Regular",
                Text = "FCFA"
            };
            var stack_montant = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children = {montant_entry,label_fcfa}
            };

            payer_par = new Label
            {
                HorizontalTextAlignment= TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.FromHex("009688"),
                FontSize = 15,
                FontFamily = "Lato-Regular",
                Text="Recharger via : ",
                Margin = new Thickness(0, 10, 0, 2)
            };

            // Both radios start empty, so the user must tap one before RECHARGER gets past the
            // option check.
            image_radio_1 = new Image
            {
                Source = "circle_empty.png",
                HeightRequest = 20,
                WidthRequest = 20
            };
            image_tmoney = new Image
            {
                Source = "group_tmoney.png",
                HeightRequest = 30,
                WidthRequest = 30
            };

            label_1 = new Label
            {
                Text = "TMoney",
                FontFamily = "Lato-Regular",
                TextColor = Color.Black,
                VerticalTextAlignment = TextAlignment.Center
            };

            var stack_tmoney = new StackLayout
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0, 4, 0, 0),
                Children = { image_radio_1, image_tmoney, label_1 }
            };

            var tap_tmoney = new TapGestureRecognizer();
            // TMoney and Flooz act as a pair of radio buttons. Selecting one always empties the
            // other. image_radio_2 is assigned later in the constructor, but that is before
            // any tap can run.
            tap_tmoney.Tapped += (object sender, EventArgs e) =>
            {
                image_radio_1.Source = "circle_filled.png";
                image_radio_2.Source = "circle_empty.png";
            };

            // The recognizer is attached to the whole row, so tapping the logo or the label
            // selects the option as well as tapping the circle.
            stack_tmoney.GestureRecognizers.Add(tap_tmoney);

            image_radio_2 = new Image
            {
                Source = "circle_empty.png",
                HeightRequest = 20,
                WidthRequest = 20
            };
            image_flooz = new Image
            {
                Source = "group_flooz.png",
                HeightRequest = 30,
                WidthRequest = 30
            };

            label_2 = new Label
            {
                Text = "Flooz",
                FontFamily = "Lato-Regular",
                TextColor = Color.Black,
                VerticalTextAlignment = TextAlignment.Center
            };

            var stack_flooz = new StackLayout
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0, 4, 0, 0),
                Children = { image_radio_2, image_flooz, label_2 }
            };

            var tap_flooz = new TapGestureRecognizer();
            tap_flooz.Tapped += (object sender, EventArgs e) =>
            {
                image_radio_2.Source = "circle_filled.png";
                image_radio_1.Source = "circle_empty.png";
            };

            // Same arrangement as the first row; this handler fills the second circle and empties
            // the first.
            stack_flooz.GestureRecognizers.Add(tap_flooz);

            stack_all_radio = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Children = { stack_tmoney, stack_flooz }
            };

            info = new Label
            {

                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Red,
                FontAttributes = FontAttributes.Italic,
                FontSize = 10,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontFamily="Lato-Regular",
                Text = "Un transfert sera envoyé à un de nos numéros NamCrédit",
                Margin = new Thickness(0, 4, 0, 0)
            };
            var button_recharger = new Button
            {
                Text = "RECHARGER",
                FontAttributes = FontAttributes.Bold,
                BackgroundColor = Color.FromHex("#4EB6AC"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 50,
                TextColor = Color.White,
                FontSize = 16,
                WidthRequest = 150,
                Margin = new Thickness(0, 20, 0, 10),
                FontFamily = "Lato-Regular"
            };

            var button_cancel = new Button
            {
                Text = "ANNULER",
                FontAttributes = FontAttributes.Bold,
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 50,
                WidthRequest = 150,
                TextColor = Color.FromHex("4EB6AC"),
                FontSize = 16,
                Margin = new Thickness(0, 20, 0, 10),
                FontFamily = "Lato-Regular",
                BorderColor= Color.FromHex("4EB6AC"),
                BorderWidth=2
            };
            // Cancelling closes every open popup rather than only this page.
            button_cancel.Clicked += (sender, e) =>
            {

                CloseAllPopup();
            };

            // Each failing check shows an alert and returns, so a tap produces at most one
            // message. Nothing is sent unless every check before the send passes.
            button_recharger.Clicked += async (sender, e) =>
            {
                try {
                    // Connectivity is checked before any input is read, so an offline user never
                    // sees the amount or option alerts.
                    if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                    {
                        await DisplayAlert("", "Veuillez activer votre connexion internet 😅", "OK");
                        return;
                    }

                    // Assigning a plain file name to Source creates a FileImageSource, so these
                    // casts hold and File is the name the tap handlers last set.
                    FileImageSource radio_1 = (FileImageSource)image_radio_1.Source;
                    FileImageSource radio_2 = (FileImageSource)image_radio_2.Source;


                    // An empty amount is reported before a missing option, and focus moves to the
                    // entry so the user can type at once.
                    if (string.IsNullOrEmpty(montant_entry.Text))
                    {
                        await DisplayAlert("", "Veuillez entrer un montant", "OK");
                        montant_entry.Focus();
                        return;
                    }

                    if (radio_1.File == "circle_empty.png" && radio_2.File == "circle_empty.png")
                    {
                        await DisplayAlert("", "Veuillez choisir un mode de recharge", "OK");
                        return;
                    }

                    if (!string.IsNullOrEmpty(montant_entry.Text))
                    {
                        // Requires exactly one filled option. The tap handlers always fill one
                        // circle and empty the other, so after any tap this holds.
                        if ((radio_1.File != "circle_empty.png" && radio_2.File == "circle_empty.png") || (radio_1.File == "circle_empty.png" && radio_2.File != "circle_empty.png"))
                        {
                            // Without a known balance the amount alone must reach 2000. Example:
                            // an empty balance with amount 1500 stops here, while 2500 passes on.
                            if (string.IsNullOrEmpty(solde_) && int.Parse(montant_entry.Text) < 2000)
                            {
                                await DisplayAlert("", "Afin d'efectuer des transactions sur NamCrédit, vous devrez recharger au moins 2000 FCFA.", "OK");
                                return;
                            }

                            // No known balance counts as 0 FCFA for the checks below.
                            if (string.IsNullOrEmpty(solde_))
                                solde_ = "0";

                            // Example: balance 1500 and amount 400 give 1900, below 2000, so
                            // new_solde is 2000 - 1500 = 500 and the alert asks for at least 500
                            // FCFA. solde_ is the captured constructor parameter, so a "0" set
                            // above stays for later taps.
                            if (int.Parse(solde_) + int.Parse(montant_entry.Text) < 2000)
                            {
                                int new_solde = 2000 - int.Parse(solde_);
                                await DisplayAlert("", "Vous avez actuellement " + solde_ + " FCFA. Vous devez recharger au minimum " + new_solde.ToString() + " FCFA, pour effectuer la transaction minimale sur NamCrédit.", "OK");
                                return;
                            }

                            if (!string.IsNullOrEmpty(solde_))
                            {
                                if (int.Parse(solde_) + int.Parse(montant_entry.Text) >= 2000)
                                {

                                    // Num_R returns a '|'-separated string read by index. Part 0
                                    // is compared with "tg", part 1 with the operator code each
                                    // option expects, and part 2 is parsed as a count that picks
                                    // the strict or the lenient path.
                                    string nummm = DependencyService.Get<Interfaces.ICheckReseau>().Num_R();

                                    string[] result = nummm.Split('|');

                                    // Any country value other than "tg" ends the tap here, before
                                    // the count or operator code is read.
                                    if (result[0] != "tg")
                                    {
                                        await DisplayAlert("", "Cette fonctionnalité n'est disponible qu'au Togo  🇹🇬 pour le moment.", "OK");
                                        return;
                                    }

                                    if (result[0] == "tg")
                                    {
                                        // With a count of exactly 1, the chosen option must match
                                        // the operator code in result[1]. Each option has its own
                                        // expected code and its own mismatch alert.
                                        if (int.Parse(result[2]) == 1)
                                        {
                                            if (radio_1.File == "circle_filled.png" && result[1] != "61501")
                                            {
                                                await DisplayAlert("", "Votre carte SIM actuelle n'est pas une carte SIM TOGOCEL.", "Retour");
                                                return;
                                            }

                                            if (radio_1.File == "circle_filled.png" && result[1] == "61501")
                                            {
                                                // The amount comes before the receiving number in
                                                // this format. Example with amount 2500: the prefix,
                                                // then "2500*", then the receiving number.
                                                string result_ussd_ = cu.transfert_argent_compte + montant_entry.Text + "*" + nums.NUMERO_TMONEY_OBBERIA;

                                                // Both settings are written before the message is
                                                // sent, so they already hold the run flag and the
                                                // amount when the string goes out.
                                                Helpers.Settings.RunUssd = "run";
                                                Helpers.Settings.MontantNom = montant_entry.Text;
                                                // The page only publishes the built string under
                                                // this message name. It does not run the USSD code
                                                // itself.
                                                MessagingCenter.Send(this, "transfert_argent_compte", result_ussd_);
                                                // Removes any subscription this page holds under the
                                                // same message name right after sending.
                                                MessagingCenter.Unsubscribe<RechargeCompte>(this, "transfert_argent_compte");
                                                return;
                                            }

                                            if (radio_2.File == "circle_filled.png" && result[1] != "61503")
                                            {
                                                await DisplayAlert("", "Votre carte SIM actuelle n'est pas une carte SIM MOOV.", "Retour");
                                                return;
                                            }

                                            if (radio_2.File == "circle_filled.png" && result[1] == "61503")
                                            {
                                                // Here the receiving number comes first and the
                                                // amount last, the reverse of the first option's
                                                // format.
                                                string result_ussd_ = cu.transfert_argent_compte_moov + nums.NUMERO_FLOZ_OBBERIA + "*" + montant_entry.Text;

                                                Helpers.Settings.RunUssd = "run";
                                                Helpers.Settings.MontantNom = montant_entry.Text;
                                                MessagingCenter.Send(this, "transfert_argent_compte_moov", result_ussd_);
                                                MessagingCenter.Unsubscribe<RechargeCompte>(this, "transfert_argent_compte_moov");
                                                return;
                                            }
                                        }
                                        else if (int.Parse(result[2]) > 1)
                                        {
                                            // The alert is awaited, so sending waits until the
                                            // user dismisses it.
                                            await DisplayAlert("ℹ\uFE0F Info", "Veuillez vous rassurer que vous opérez avec la carte SIM correspondante au mode de recharge.", "CONTINUER");
                                            if (radio_1.File == "circle_filled.png")
                                            {

                                                string result_ussd_ = cu.transfert_argent_compte + montant_entry.Text + "*" + nums.NUMERO_TMONEY_OBBERIA;

                                                Helpers.Settings.RunUssd = "run";
                                                Helpers.Settings.MontantNom = montant_entry.Text;
                                                MessagingCenter.Send(this, "transfert_argent_compte", result_ussd_);
                                                MessagingCenter.Unsubscribe<RechargeCompte>(this, "transfert_argent_compte");
                                                return;
                                            }

                                            if (radio_2.File == "circle_filled.png")
                                            {

                                                string result_ussd_ = cu.transfert_argent_compte_moov + nums.NUMERO_FLOZ_OBBERIA + "*" + montant_entry.Text;

                                                Helpers.Settings.RunUssd = "run";
                                                Helpers.Settings.MontantNom = montant_entry.Text;
                                                MessagingCenter.Send(this, "transfert_argent_compte_moov", result_ussd_);
                                                MessagingCenter.Unsubscribe<RechargeCompte>(this, "transfert_argent_compte_moov");
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the chain ends here, such as int.Parse on the amount, the
                    // balance or the count, or a Num_R result with too few parts. The user sees a
                    // generic alert, and the full exception text goes to analytics.
                    await DisplayAlert("", "Erreur dans le traitement\nVeuillez réessayer", "OK");
                    Plugin.GoogleAnalytics.GoogleAnalytics.Current.Tracker.SendException(ex.ToString(), true);
                }
            };


            // One auto-height row holds the two buttons. ANNULER is placed in column 0 and
            // RECHARGER in column 1, so cancel sits on the left.
            grid = new Grid
            {
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions= LayoutOptions.CenterAndExpand
            };

            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            grid.Children.Add(button_recharger, 1, 0);
            grid.Children.Add(button_cancel, 0, 0);

            // The card has a fixed 275 by 330 request. The ScrollView around the frame keeps the
            // content reachable when the screen is smaller.
            var stack = new StackLayout
            {
                WidthRequest=275,
                HeightRequest=330,
                Padding = new Thickness(5, 3),
                Spacing = 2,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = { label_solde,stack_montant, payer_par,stack_all_radio ,info, grid }
            };

            var frame = new Frame
            {
                BackgroundColor = Color.White,
                Content = stack,
                CornerRadius = 6,
            };


            var scroll = new ScrollView
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Content = (frame)
            };
            Content = scroll;
        }


        /// <summary>
        /// Closes every popup itself, then passes false back to the popup library.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            CloseAllPopup();
            return false;
        }

        /// <summary>
        /// Returning true tells Xamarin.Forms the back press is handled, so the default back
        /// navigation does not also run after CloseAllPopup.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            base.OnBackButtonPressed();
            CloseAllPopup();
            return true;
        }

        /// <summary>
        /// As async void, callers do not wait for the popups to finish closing, and an exception
        /// here is not passed back to them.
        /// </summary>
        private async void CloseAllPopup()
        {
            await Navigation.PopAllPopupAsync(true);
        }
        protected override async void OnAppearing()
        {
            // Sends a screen view named after the page Title to analytics each time the popup
            // appears.
            Plugin.GoogleAnalytics.GoogleAnalytics.Current.Tracker.SendView(Title);

            // If the accessibility service is off, the user is asked to turn it on. Agreeing
            // starts Enable_Service, and declining closes all popups.
            if (!DependencyService.Get<Interfaces.IGetAccessibility>().result)
            {
                var service_accessibility = await DisplayAlert("", "Veuillez activer le service 'NamCrédit' dans Accessibilité\nCliquez sur 'OK' pour l'activer", "OK", "Annuler");

                if (service_accessibility)
                {
                    // Tuto_Temp marks that the user was sent to turn the service on, so a later
                    // check that finds it on can clear the marker.
                    Helpers.Settings.Tuto_Temp = "Tuto";
                    DependencyService.Get<Interfaces.IEnableAccessibility>().Enable_Service();
                }
                else
                {
                    CloseAllPopup();
                }


                // The service state is read again right after the prompt. Only if it now reports
                // true are the marker cleared and RunUssd set.
                if (DependencyService.Get<Interfaces.IGetAccessibility>().result)
                {
                    if (Helpers.Settings.Tuto_Temp == "Tuto")
                    {
                        Helpers.Settings.Tuto_Temp = "";
                        if (!web_Select_)
                        {
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                });
                        }
                    }

                    try
                    {
                        Helpers.Settings.RunUssd = "run";
                    }
                    catch (Exception)
                    {

                    }

                }
            }
            else if (DependencyService.Get<Interfaces.IGetAccessibility>().result)
            {
                // The service is already on here. A marker left by an earlier request is cleared,
                // and when web_Select_ was false it is set to true on the main thread.
                if (Helpers.Settings.Tuto_Temp == "Tuto")
                {
                    Helpers.Settings.Tuto_Temp = "";
                    if (!web_Select_)
                    {
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                try
                                {
                                    web_Select_ = true;
                                }
                                catch (Exception)
                                {

                                }
                            });
                        }
                    }

                try
                {
                    // RunUssd is set to "run" whenever the service is on at this point, even if no
                    // transfer has been started yet.
                    Helpers.Settings.RunUssd = "run";
                }
                catch (Exception)
                {

                }

            }

            // The SIM number arrives as a message and is written to the settings on the main
            // thread. The subscriptions of an earlier appearance are removed first, so each
            // message is handled once.
            MessagingCenter.Unsubscribe<RechargeCompte, string>(this, "sim__number");
            MessagingCenter.Unsubscribe<RechargeCompte>(this, "fin_transac");
            // The generic type limits the handler to messages whose sender is a RechargeCompte;
            // the text argument is stored as the SIM number.
            MessagingCenter.Subscribe<RechargeCompte, string>(this, "sim__number", (sender, arg) =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    Helpers.Settings.SimNumber = arg;
                });
            });

            // A fin_transac message from any RechargeCompte sender closes all popups, ending this
            // page after a transfer.
            MessagingCenter.Subscribe<RechargeCompte>(this, "fin_transac", (sender) =>
            {
                CloseAllPopup();
            });
            // base.OnAppearing runs last, after any awaited prompt has returned and the
            // subscriptions are in place.
            base.OnAppearing();
        }
    }
}
