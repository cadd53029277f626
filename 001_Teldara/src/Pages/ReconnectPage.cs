/*
 * Popup that asks an already known user for their password again and logs them back in. The email
 * field is filled from Helpers.Settings.Email and disabled, so only the password is typed. The
 * Done key of the password field and the connect button both run SeConnecterClicked. That method
 * checks connectivity and input, calls BackEnd Login and then GetClientDetails, and replaces
 * Application.Current.MainPage with MainPage or ActivationPage depending on the validation status.
 * A 401 from Login clears the stored session settings and sends the user to ConnexionPage, while
 * cancel and a tap on the background close every open popup.
 */
using System;
using System.Threading.Tasks;
using Plugin.Connectivity;
using Realms;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;

namespace Teldara.Pages
{
    /// <summary>
    /// Popup page from Rg.Plugins.Popup; closing goes through PopAllPopupAsync, which removes every
    /// popup on the stack, not just this one.
    /// </summary>
    public class ReconnectPage : Rg.Plugins.Popup.Pages.PopupPage
    {
        Utils.ImageEntry myentry_email;
        Utils.ImageEntry myentry_password;
        public ReconnectPage()
        {
            var titlelabel = new Label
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
                Text = "Veuillez saisir votre mot de passe",
                Margin = new Thickness(0, 0, 0, 10)
            };

            // Disabled and prefilled, so Login always receives the stored email.
            myentry_email = new Utils.ImageEntry
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = Color.Black,
                Keyboard = Keyboard.Create(KeyboardFlags.None),
                HeightRequest = 43,
                FontSize = 13,
                Image = "email",
                ImageHeight = 20,
                ImageWidth = 20,
                WidthRequest = 270,
                FontFamily = "Lato-Regular",
                IsEnabled = false,
                Text = Helpers.Settings.Email
            };

            myentry_password = new Utils.ImageEntry
            {
                Placeholder = "Mot de passe",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = Color.Black,
                IsPassword = true,
                Keyboard = Keyboard.Create(KeyboardFlags.None),
                HeightRequest = 43,
                FontSize = 13,
                Image = "password",
                ImageHeight = 20,
                ImageWidth = 20,
                WidthRequest = 270,
                FontFamily = "Lato-Regular",
            };

            // Sets the keyboard return key to Done and makes it submit the same way the connect
            // button does.
            EntryCustomReturn.Forms.Plugin.Abstractions.CustomReturnEffect.SetReturnType(myentry_password, EntryCustomReturn.Forms.Plugin.Abstractions.ReturnType.Done);
            EntryCustomReturn.Forms.Plugin.Abstractions.CustomReturnEffect.SetReturnCommand(myentry_password, new Command(async () =>
            {
                await SeConnecterClicked();
            }));

            var btConnecter = new Button
            {
                Text = "ME CONNECTER",
                BackgroundColor = Color.FromHex("#4EB6AC"),
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 35,
                TextColor = Color.White,
                FontSize = 10,
                WidthRequest = 150,
                Margin = new Thickness(0, 20, 0, 0),
                FontFamily = "Lato-Regular"
            };

            btConnecter.Clicked += async (s, e) =>
            {
                await SeConnecterClicked();
            };

            var btAnnuler = new Button
            {
                Text = "ANNULER",
                BackgroundColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 35,
                WidthRequest = 150,
                TextColor = Color.FromHex("4EB6AC"),
                FontSize = 12,
                Margin = new Thickness(0, 20, 0, 0),
                FontFamily = "Lato-Regular"
            };


            btAnnuler.Clicked += (s, e) =>
            {
                CloseAllPopup();
            };

            var gridbutton = new Grid
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                RowSpacing = 0,
                Margin = new Thickness(0, 0, 0, 10)
            };

            // One auto-height row; ANNULER goes to column 0 and ME CONNECTER to column 1, so
            // cancel sits on the left.
            gridbutton.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gridbutton.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            gridbutton.Children.Add(btConnecter, 1, 0);
            gridbutton.Children.Add(btAnnuler, 0, 0);

            var st = new StackLayout
            {
                WidthRequest = 240,
                HeightRequest = 230,
                Padding = new Thickness(5, 2),
                Spacing = 3,
                Children = { titlelabel ,myentry_email, myentry_password, gridbutton}
            };

            var frame = new Frame
            {
                BackgroundColor = Color.FromHex("009688"),
                Content = st,
                CornerRadius = 6,
                BorderColor = Color.FromHex("009688")
            };

            var scrollview = new ScrollView
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Content = frame
            };

            Content = scrollview;
        }
        /// <summary>
        /// Closes all popups itself and returns false, so the popup library does not dismiss this
        /// page a second time.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            CloseAllPopup();
            return false;
        }

        /// <summary>
        /// Declared async void, so callers cannot await it; the MainPage swap that follows it in
        /// SeConnecterClicked runs without waiting for the popups to finish closing.
        /// </summary>
        private async void CloseAllPopup()
        {
            await this.Navigation.PopAllPopupAsync(true);
        }

        /// <summary>
        /// Checks run in order: connectivity, then a non-empty password, then the network calls.
        /// Each early failure shows an alert and returns without touching any setting.
        /// </summary>
        private async Task SeConnecterClicked()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected == false)
                {
                    await DisplayAlert("", "Veuillez activer votre connexion internet 😅", "OK");
                    return;
                }

                if (string.IsNullOrEmpty(myentry_password.Text))
                {
                    await DisplayAlert("", "Veuillez entrer votre mot de passe", "OK");
                    // Focus goes back to the empty password field so the user can type at once.
                    this.myentry_password.Focus();
                    return;
                }
                
                // Always true here, since the empty case has already returned above.
                if (!string.IsNullOrEmpty(myentry_password.Text))
                {
                    Acr.UserDialogs.UserDialogs.Instance.ShowLoading("Connexion à votre compte en cours ...");
                    DB.BackEnd Manager = new DB.BackEnd();
                    var result = await Manager.Login(myentry_email.Text, myentry_password.Text);
                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                    // Login reports success with the exact string "OK"; any other string is either
                    // "401" or a message that is shown to the user as it is.
                    if (result == "OK")
                    {
                        // A second loading dialog covers the profile check that follows a
                        // successful login.
                        Acr.UserDialogs.UserDialogs.Instance.ShowLoading("Vérification de votre profil ...");
                        var resultget = await Manager.GetClientDetails();
                        Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                        // statutcodevalidation decides the target: empty or "1" opens MainPage as
                        // a connected user, and any other value opens ActivationPage with the
                        // client details.
                        if (!string.IsNullOrEmpty(resultget.statutcodevalidation))
                        {
                            if (resultget.statutcodevalidation == "1")
                            {
                                // Connexion "oui", PasswordChange and Email are saved before
                                // MainPage is built, and MainPage receives the same changepassword
                                // value.
                                Helpers.Settings.Connexion = "oui";
                                Helpers.Settings.PasswordChange = resultget.changepassword;
                                Helpers.Settings.Email = myentry_email.Text;
                                CloseAllPopup();
                                Application.Current.MainPage = new NavigationPage(new MainPage(resultget.changepassword));
                            }
                            else
                            {
                                // On this path Connexion is not set to "oui"; only the email is
                                // kept for the activation step.
                                Helpers.Settings.Email = myentry_email.Text;
                                CloseAllPopup();
                                Application.Current.MainPage = new NavigationPage(new ActivationPage(resultget));
                            }

                        }
                        else
                        {
                            Helpers.Settings.Connexion = "oui";
                            Helpers.Settings.PasswordChange = resultget.changepassword;
                            Helpers.Settings.Email = myentry_email.Text;
                            CloseAllPopup();
                            Application.Current.MainPage = new NavigationPage(new MainPage(resultget.changepassword));
                        }

                    }
                    else
                    {
                        // Always true in this branch.
                        if (result != "OK")
                        {
                            Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                            // A 401 clears every stored session setting and restarts the app at
                            // ConnexionPage, which is set without a NavigationPage wrapper.
                            if (result == "401")
                            {
                                await DisplayAlert("", "Session expirée\nVeuillez-vous reconnectez", "OK");
                                Helpers.Settings.Connexion = "non";
                                Helpers.Settings.Email = "";
                                Helpers.Settings.GeneralSettings = "";
                                Helpers.Settings.Id = "";
                                Helpers.Settings.Message = "";
                                Helpers.Settings.Status = "";
                                Helpers.Settings.Token = "";
                                CloseAllPopup();
                                Application.Current.MainPage = new ConnexionPage("");
                            }
                            else
                            {
                                // Other Login failures show the returned text directly.
                                await DisplayAlert("", result, "OK");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Hides whichever loading dialog was open when Login or GetClientDetails threw.
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                await DisplayAlert("", "Erreur dans le traitement", "OK");
                Plugin.GoogleAnalytics.GoogleAnalytics.Current.Tracker.SendException(ex, true);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            Plugin.GoogleAnalytics.GoogleAnalytics.Current.Tracker.SendView(this.Title);
        }
    }
}
