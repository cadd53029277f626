/*
 * Shows a popup where the user changes their password, starting either from a temporary password
 * (type "temp") or from the current one. Three password fields are chained by the keyboard's
 * return key. The last field's Done key and the submit button both run the same validation and
 * submit routine. That routine checks the connection and the fields, hashes the entered old
 * password through a platform service and compares it with the password in the client details from
 * BackEnd, then asks BackEnd to change it. The string it gets back decides whether to reload the
 * main page, send the user back to login after a session expiry, or show the text as an error.
 */
using Acr.UserDialogs;
using EntryCustomReturn.Forms.Plugin.Abstractions;
using Teldara.DB;
using Teldara.Helpers;
using Teldara.Interfaces;
using Teldara.Utils;
using Plugin.Connectivity;
using Plugin.GoogleAnalytics;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Teldara.Pages
{
    public class ChangePassword : PopupPage
    {
        /// <summary>
        /// Built in the constructor and read by ChangePasswordClicked when the form is submitted.
        /// </summary>
        private ImageEntry myentry_old_password, myentry_password, myentry_confirm_password;
        /// <summary>
        /// Kept after construction so the wrong-password alert can use the same wording as the
        /// placeholder; only the exact value "temp" selects the temporary-password text.
        /// </summary>
        private string type_;
        public ChangePassword(string type)
        {
            type_ = type;
            Label myTitle = new Label
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                FontSize = 18,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontFamily = "Lato-Regular",
                Text = "Changer votre mot de passe",
                Margin = new Thickness(0, 0, 0, 10)
            };

            myentry_old_password = new ImageEntry
            {
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.Black,
                IsPassword = true,
                Keyboard = Keyboard.Plain,
                HeightRequest = 43,
                FontSize = 13,
                Image = "password",
                ImageHeight = 20,
                ImageWidth = 20,
                WidthRequest = 270,
                FontFamily = "Lato-Regular",
            };
            CustomReturnEffect.SetReturnType(myentry_old_password, ReturnType.Next);
            // The command reads the field when the return key is pressed, not now, so it works
            // even though myentry_password is only assigned further down.
            CustomReturnEffect.SetReturnCommand(myentry_old_password, new Command(() =>
            {
                myentry_password.Focus();
            }));
            // Any type other than "temp", including null, gets the old-password placeholder.
            if (type == "temp")
            {
                myentry_old_password.Placeholder = "Mot de passe temporaire";
            } else
            {
                myentry_old_password.Placeholder = "Ancien mot de passe";
            }

            myentry_password = new ImageEntry
            {
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.Black,
                IsPassword = true,
                Keyboard = Keyboard.Plain,
                HeightRequest = 43,
                FontSize = 13,
                Image = "password",
                ImageHeight = 20,
                ImageWidth = 20,
                Placeholder = "Nouveau mot de passe",
                WidthRequest = 270,
                FontFamily = "Lato-Regular",
            };
            CustomReturnEffect.SetReturnType(myentry_password, ReturnType.Next);
            CustomReturnEffect.SetReturnCommand(myentry_password, new Command(() =>
            {
                myentry_confirm_password.Focus();
            }));

            myentry_confirm_password = new ImageEntry
            {
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.Black,
                IsPassword = true,
                Keyboard = Keyboard.Plain,
                HeightRequest = 43,
                FontSize = 13,
                Image = "password",
                ImageHeight = 20,
                ImageWidth = 20,
                Placeholder = "Confimer le mot de passe",
                WidthRequest = 270,
                FontFamily = "Lato-Regular",
            };
            CustomReturnEffect.SetReturnType(myentry_confirm_password, ReturnType.Done);
            // Pressing Done on the last field submits the form exactly as the CHANGER button does.
            CustomReturnEffect.SetReturnCommand(myentry_confirm_password, new Command(async () =>
            {
                await ChangePasswordClicked();
            }));

            Button btn_submit = new Button()
            {
                Text = "CHANGER",
                BackgroundColor = Xamarin.Forms.Color.FromHex("#4EB6AC"),
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 35,
                TextColor = Color.White,
                FontSize = 12,
                WidthRequest = 150,
                Margin = new Thickness(0, 20, 0, 0),
                FontFamily = "Lato-Regular",
            };
            btn_submit.Clicked += async (object sender, EventArgs e) =>
            {
                await ChangePasswordClicked();
            };

            Button cancel = new Button()
            {
                Text = "ANNULER",
                BackgroundColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 35,
                WidthRequest = 150,
                TextColor = Xamarin.Forms.Color.FromHex("4EB6AC"),
                FontSize = 12,
                Margin = new Thickness(0, 20, 0, 0),
                FontFamily = "Lato-Regular",
            };
            // Cancel closes every open popup, not only this one.
            cancel.Clicked += (object sender, EventArgs e) => {
                CloseAllPopup();
            };

            // Only the first column is declared; submit is placed in column 1 and cancel in column
            // 0, so cancel appears to the left of submit.
            var grid_button = new Grid
            {
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                RowDefinitions = {
                    new RowDefinition { Height = GridLength.Auto }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                },
                Children = {
                {btn_submit,1,0},
                {cancel,0,0},
                },
                Margin = new Thickness(0, 0, 0, 10)
            };

            StackLayout main_layout = new StackLayout
            {
                WidthRequest = 240,
                HeightRequest = 230,
                Padding = new Thickness(5, 2),
                Spacing = 3,
                Children =
                {
                    myTitle,
                    myentry_old_password,
                    myentry_password,
                    myentry_confirm_password,
                    grid_button
                },
            };

            Frame main_view = new Frame
            {
                BackgroundColor = Xamarin.Forms.Color.FromHex("009688"),
                Content = main_layout,
                CornerRadius = 6,
                BorderColor = Xamarin.Forms.Color.FromHex("009688")
            };

            ScrollView scroller1 = new ScrollView
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Content = main_view,
            };

            Content = scroller1;
        }
        /// <summary>
        /// Returning false stops the plugin from closing the page by itself; CloseAllPopup does the
        /// closing instead, clearing the whole popup stack.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            CloseAllPopup();
            return false;
        }
        /// <summary>
        /// This is async void, so callers cannot await it and carry on before the popups are
        /// actually removed.
        /// </summary>
        private async void CloseAllPopup()
        {
            await Navigation.PopAllPopupAsync();
        }

        /// <summary>
        /// The checks run in order and stop at the first failure, which shows an alert and, for
        /// field errors, focuses the offending entry. Only input that passes every check reaches
        /// the backend.
        /// </summary>
        private async Task ChangePasswordClicked()
        {
            // Connectivity is checked first, so an offline user is never told to fill in fields.
            if (!CrossConnectivity.Current.IsConnected)
            {
                await DisplayAlert("", "Veuillez activer votre connexion internet 😅", "OK");
            }else if (string.IsNullOrEmpty(myentry_old_password.Text))
            {
                await DisplayAlert("", "Veuillez entrer votre ancien mot de passe", "OK");
                myentry_old_password.Focus();
            }
            else if (string.IsNullOrEmpty(myentry_password.Text))
            {
                await DisplayAlert("", "Veuillez créer un mot de passe", "OK");
                myentry_password.Focus();
            }
            else if (string.IsNullOrEmpty(myentry_confirm_password.Text))
            {
                await DisplayAlert("", "Veuillez confirmer votre mot de passe", "OK");
                myentry_confirm_password.Focus();
            }
            else if (!string.IsNullOrEmpty(myentry_old_password.Text) && !string.IsNullOrEmpty(myentry_password.Text) && !string.IsNullOrEmpty(myentry_confirm_password.Text))
            {
                // On a mismatch both new-password fields are emptied, so the user has to type the
                // pair again. The old password is left as entered.
                if (myentry_password.Text != myentry_confirm_password.Text)
                {
                    await DisplayAlert("", "Veuillez saisir des mots de passe identiques", "OK");
                    myentry_password.Text = "";
                    myentry_confirm_password.Text = "";
                    myentry_password.Focus();
                }
                else
                {
                    try
                    {
                        // The loading overlay must be hidden on every path below before an alert
                        // is shown, including the catch block.
                        UserDialogs.Instance.ShowLoading("Modification de votre mot de passe en cours ...");
                        // The old password is checked on the device. It is passed through the
                        // IHashCheck service and the result is compared with the password stored
                        // in the client details. For the two to match, the stored value must be in
                        // the same form this service produces.
                        string password = DependencyService.Get<IHashCheck>(DependencyFetchTarget.GlobalInstance).Checking(myentry_old_password.Text);
                        BackEnd back = new BackEnd();
                        // The same BackEnd instance is used again below for the change request.
                        Client api = await back.GetClientDetails();
                        if (api.password != password)
                        {
                            UserDialogs.Instance.HideLoading();
                            // The message follows the mode the popup was opened in, matching the
                            // first field's placeholder.
                            if (type_ == "temp") {
                                await DisplayAlert("", "Mot de passe temporaire incorrect", "OK");
                            } else {
                                await DisplayAlert("", "Ancien mot de passe incorrect", "OK");
                            }
                            myentry_old_password.Focus();
                        }
                        else
                        {
                            // The new password is sent as typed. The result is "OK" on success,
                            // "401" when the session has expired, or some other text that is shown
                            // to the user unchanged.
                            string result = await back.ChangePassword(myentry_password.Text);
                            UserDialogs.Instance.HideLoading();
                            if (result == "OK")
                            {
                                await DisplayAlert("", "Votre mot de passe a été modifié avec succès", "OK");
                                // The flag is cleared before MainPage is built, so MainPage always
                                // receives an empty string here.
                                Settings.PasswordChange = "";
                                CloseAllPopup();
                                // Replacing MainPage discards the whole navigation stack, so the
                                // user cannot go back to this form.
                                Application.Current.MainPage = new NavigationPage(new MainPage(Settings.PasswordChange));
                            }
                            else if (result != "OK")
                            {
                                UserDialogs.Instance.HideLoading();
                                // A "401" is treated as an expired session rather than a failed
                                // change.
                                if (result == "401")
                                {
                                    await DisplayAlert("", "Session expirée\nVeuillez-vous reconnectez", "OK");
                                    // Connexion becomes "non" and the other stored session values
                                    // are emptied, so the app behaves as logged out.
                                    Settings.Connexion = "non";
                                    Settings.Email = "";
                                    Settings.GeneralSettings = "";
                                    Settings.Id = "";
                                    Settings.Message = "";
                                    Settings.Status = "";
                                    Settings.Token = "";
                                    // The login page becomes the root page, with no navigation
                                    // stack around it.
                                    Application.Current.MainPage = new ConnexionPage("");
                                }
                                else
                                {
                                    // Any result other than "OK" or "401" is treated as a readable
                                    // message from the backend.
                                    await DisplayAlert("", result, "OK");
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The overlay is hidden first so the error alert is not covered by it.
                        UserDialogs.Instance.HideLoading();
                        // The exception is reported to Google Analytics before the user sees a
                        // generic error.
                        GoogleAnalytics.Current.Tracker.SendException(ex, true);
                        await DisplayAlert("", "Erreur dans le traitement", "OK");
                    }
                }
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // A screen view is sent under the page's Title each time the popup appears.
            GoogleAnalytics.Current.Tracker.SendView(Title);
        }
    }
}
