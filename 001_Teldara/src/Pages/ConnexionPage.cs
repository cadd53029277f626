/*
 * Builds the login screen in code and runs the sign-in flow behind it. The constructor lays out a
 * title, logo, email and password entries with icons, a forgot-password link and two buttons. It
 * also wires the keyboard return keys: Next on the email field moves to the password, and Go on
 * the password field starts the same login as the connect button. button_connecte checks
 * connectivity, the fields and the email format, then calls BackEnd.Login. On "OK" it fetches
 * client details to choose between MainPage and ActivationPage and saves session values in
 * Settings. Leaving this page replaces Application.Current.MainPage rather than pushing, and only
 * the forgot-password popup is pushed over it.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using EntryCustomReturn.Forms.Plugin.Abstractions;
using Rg.Plugins.Popup.Extensions;
using Acr.UserDialogs;
using Teldara.Helpers;
using Teldara.DB;

using Plugin.Connectivity;

namespace Teldara.Pages
{
    public class ConnexionPage : ContentPage
    {
        Label label_obberia_2;

        Image logo_obberia;

        /// <summary>
        /// Custom entries that draw an icon beside the text. Both are read at login time by
        /// button_connecte and by the forgot-password tap handler, so they must stay fields rather
        /// than constructor locals.
        /// </summary>
        Utils.ImageEntry myentry_email, myentry_password;

        Label password_forget;

        Button se_connecter, s_inscrire;

        string email_inscription_;
        /// <summary>
        /// email_inscription pre-fills the email entry, for example after sign-up. The 401 branch
        /// passes an empty string so the page is rebuilt with a blank field.
        /// </summary>
        public ConnexionPage(string email_inscription)
        {
            email_inscription_ = email_inscription;

            #region post et masque
            label_obberia_2 = new Label
            {
                Text = "NamCrédit",
                TextColor = Color.White,
                FontSize = 34,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0, 0, 0, 3),
                FontFamily = "Lato-Regular"
            };
            logo_obberia = new Image()
            {
                Source = "icon_labo_2.png",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 0, 0, 10),
                HeightRequest = 60,
                WidthRequest = 60,
            };

            // Text is seeded from the constructor argument. A null or empty value simply leaves
            // the placeholder visible.
            myentry_email = new Utils.ImageEntry()
            {
                Placeholder = "Adresse mail",
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.Black,
                Keyboard = Keyboard.Email,
                HeightRequest = 43,
                FontSize = 13,
                WidthRequest = 270,
                Image="email",
                ImageHeight=20,
                ImageWidth=20,
                FontFamily = "Lato-Regular",
                Text= email_inscription,
                IsSpellCheckEnabled = true,
            };
            CustomReturnEffect.SetReturnType(myentry_email, ReturnType.Next);
            // The command reads myentry_password when the key is pressed, not when the lambda is
            // created. The field is assigned a few lines below, which is before any key press can
            // happen, so the reference is already set.
            CustomReturnEffect.SetReturnCommand(myentry_email, new Command(() => { myentry_password.Focus(); }));

            myentry_password = new Utils.ImageEntry()
            {
                Placeholder = "Mot de passe",
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.Black,

                IsPassword = true,
                Keyboard = Keyboard.Create(KeyboardFlags.None),
                HeightRequest = 43,
                FontSize = 13,
                WidthRequest = 270,
                Image = "password",
                ImageHeight = 20,
                ImageWidth = 20,
                FontFamily = "Lato-Regular",
            };
            CustomReturnEffect.SetReturnType(myentry_password, ReturnType.Go);
            // Pressing Go on the keyboard runs the same validation and login path as tapping
            // se_connecter. The two entry points cannot drift apart.
            CustomReturnEffect.SetReturnCommand(myentry_password, new Command(async () => { await button_connecte(); }));


            // Each entry sits in its own horizontal stack whose bottom padding of 10 spaces the
            // two fields apart.
            var stack_email = new StackLayout
            {
                Children = { myentry_email },

                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0, 0, 0, 10)
            };

            var stack_password = new StackLayout
            {
                Children = { myentry_password },

                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0, 0, 0, 10)
            };


            password_forget = new Label
            {
                Text = "Mot de passe oublié ?",
                TextColor = Color.White,
                FontSize = 17,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontFamily = "Lato-Regular",
                FontAttributes = FontAttributes.Bold,
            };
            var password_forget_TapRecognizer = new TapGestureRecognizer();
            // The email text is read at tap time. Whatever the user has typed so far is handed to
            // the popup, or null if the field was never filled.
            password_forget_TapRecognizer.Tapped += async (object sender, EventArgs e) =>
            {
                // PushPopupAsync overlays the popup on this page instead of replacing MainPage, so
                // closing it returns here with the typed values intact.
                await Navigation.PushPopupAsync(new ForgetMyPasswordPage(myentry_email.Text), true);
            };
            password_forget.GestureRecognizers.Add(password_forget_TapRecognizer);

            // A 1-unit-high BoxView placed under the forgot-password label inside stack_forgot,
            // drawn as a line beneath the text.
            var vieww = new BoxView
            {

                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 1,
                Color = Color.Red,
            };
            // EndAndExpand pushes the link group toward the bottom of the scrolling content, below
            // the two fields.
            var stack_forgot = new StackLayout
            {
                Padding = new Thickness(0, 2, 0, 0),
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.Transparent,
                Orientation = StackOrientation.Vertical,

                Children = {
                    password_forget,
                    vieww
                }
            };

            #endregion

            se_connecter = new Button()
            {
                Text = "Me connecter",
                BackgroundColor = Color.FromHex("#4EB6AC"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 46,
                CornerRadius = 23,
                BorderWidth = 2,
                BorderColor = Color.Transparent,
                WidthRequest = 184,
                TextColor = Color.White,
                FontSize = 16,
                Margin = new Thickness(0,20,0,0),
                FontFamily = "Lato-Regular",
                FontAttributes = FontAttributes.Bold
            };
            // The handler awaits the shared login routine. Exceptions inside it are caught there,
            // so they do not escape the event handler.
            se_connecter.Clicked += async (object sender, EventArgs e) =>
            {
                await button_connecte();
            };


            #region signup button
            s_inscrire = new Button()
            {
                Text = "M'inscrire",
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 46,
                CornerRadius = 23,
                BorderWidth = 2,
                BorderColor = Color.Transparent,
                WidthRequest = 184,
                TextColor = Color.FromHex("4EB6AC"),
                FontSize = 16,
                Margin = new Thickness(0, 10, 0, 0),
                FontFamily = "Lato-Regular",
                FontAttributes = FontAttributes.Bold
            };
            s_inscrire.Clicked += (object sender, EventArgs e) =>
            {
                // Replaces the whole root page rather than pushing. The sign-up screen has no back
                // navigation to this page unless it sets MainPage itself.
                Application.Current.MainPage = new InscriptionPage();
            };
            #endregion


            // Only the header, logo, fields and forgot-password link are inside the ScrollView.
            // The two buttons are siblings after it in the outer stack, so they are laid out below
            // the scrolling area rather than scrolling with it.
            var stack_parent = new StackLayout
            {
                Padding = new Thickness(0, 20, 0, 30),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Children =
                {
                    new ScrollView
                    {
                        Content = new StackLayout
                        {
                            Children = {
                                label_obberia_2,
                                logo_obberia,
                                stack_email,
                                stack_password,
                                stack_forgot
                            }
                        }
                    },
                    se_connecter,
                    s_inscrire
                }
            };

            Content = stack_parent;
            this.BackgroundColor = Color.FromHex("#009688");
        }

        /// <summary>
        /// Runs the checks in a fixed order, each stopping at the first failure with an alert:
        /// connectivity, non-empty email, non-empty password, email format. Only then does it
        /// contact the server, and every branch ends either in an alert or in a replacement of
        /// Application.Current.MainPage.
        /// </summary>
        private async Task button_connecte()
        {
            try
            {
                // Checked first, so no server call or field validation happens while the device
                // reports no connection.
                if (!CrossConnectivity.Current.IsConnected)
                {

                    await DisplayAlert("", "Veuillez activer votre connexion internet 😅", "OK");
                }
                else
                {

                    // DisplayAlert is awaited, so Focus runs only after the user dismisses the
                    // alert, returning the cursor to the missing field.
                    if (String.IsNullOrEmpty(myentry_email.Text))
                    {
                        await DisplayAlert("", "Veuillez renseigner votre adresse mail","OK");
                        myentry_email.Focus();
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(myentry_password.Text))
                        {
                            await DisplayAlert("", "Veuillez entrer votre mot de passe","OK");
                            myentry_password.Focus();
                        }
                        else
                        {
                            if (!String.IsNullOrEmpty(myentry_email.Text) && !String.IsNullOrEmpty(myentry_password.Text))
                            {

                                if (!Regex.Match(myentry_email.Text, @"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,})+)$").Success)
                                {
                                    await DisplayAlert("", "Adresse mail incorrecte", "OK");
                                    myentry_email.Focus();
                                }
                                else
                                {

                                    // The loading overlay covers the Login call and is hidden as
                                    // soon as it returns, before the result is examined.
                                    UserDialogs.Instance.ShowLoading("Connexion à votre compte en cours ...");
                                    BackEnd manager = new BackEnd();
                                    var result = await manager.Login(myentry_email.Text, myentry_password.Text);
                                    UserDialogs.Instance.HideLoading();
                                    // Login reports success by returning the string "OK". Any
                                    // other string is treated as a failure code or a message to
                                    // show.
                                    if(result== "OK")
                                    {

                                        UserDialogs.Instance.ShowLoading("Vérification de votre profil ...");
                                        // A second server call made with the same BackEnd
                                        // instance, under its own loading overlay, to decide where
                                        // to send the user.
                                        Client client = await manager.GetClientDetails();
                                        UserDialogs.Instance.HideLoading();
                                        // An empty or null statutcodevalidation is handled like
                                        // "1": the session is marked connected and MainPage opens
                                        // with the client's changepassword value.
                                        if (String.IsNullOrEmpty(client.statutcodevalidation))
                                        {

                                            // Settings are written before MainPage is replaced, so
                                            // the new page can read the connected state and email
                                            // when it is built.
                                            Settings.Connexion = "oui";
                                            Settings.PasswordChange = client.changepassword;
                                            Settings.Email = myentry_email.Text;

                                            Application.Current.MainPage = new NavigationPage(new MainPage(client.changepassword));
                                        }
                                        else
                                        {
                                            // Any non-empty value other than "1" opens
                                            // ActivationPage. Only Email is saved here, and
                                            // Connexion is not set to "oui".
                                            if(client.statutcodevalidation != "1")
                                            {

                                                Settings.Email = myentry_email.Text;
                                                Application.Current.MainPage = new NavigationPage(new ActivationPage(client));
                                            }
                                            else
                                            {
                                                Settings.Connexion = "oui";
                                                Settings.PasswordChange = client.changepassword;
                                                Settings.Email = myentry_email.Text;
                                                Application.Current.MainPage = new NavigationPage(new MainPage(client.changepassword));
                                            }

                                        }

                                    }
                                    else
                                    {
                                        if (result != "OK")
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            // "401" is handled as an expired session: the stored
                                            // session values are cleared and the login page is
                                            // rebuilt with an empty email.
                                            if (result == "401")
                                            {
                                                await DisplayAlert("", "Session expirée\nVeuillez-vous reconnectez", "OK");
                                                Settings.Connexion = "non";
                                                Settings.Email = "";

                                                Settings.GeneralSettings = "";
                                                Settings.Id = "";

                                                Settings.Message = "";
                                                Settings.Status = "";
                                                Settings.Token = "";


                                                Application.Current.MainPage = new ConnexionPage("");

                                            }
                                            else
                                            {
                                                // Any other failure string from Login is shown to
                                                // the user as returned.
                                                await DisplayAlert("", result, "OK");
                                            }
                                        }

                                    }
                                }



                            }


                        }
                    }

                }
            }
            catch(Exception ex)
            {
                // Hides any loading dialog that was open when the exception was thrown, before the
                // alert. Without this, the spinner would stay on screen and block the page.
                UserDialogs.Instance.HideLoading();

                // Every exception from the connectivity check, login or profile call ends here
                // with one generic message, so the user never sees exception details.
                await DisplayAlert("", "Erreur dans le traitement", "OK");

                // The exception is also sent to Google Analytics so failures are recorded without
                // being shown on screen.
                Plugin.GoogleAnalytics.GoogleAnalytics.Current.Tracker.SendException(ex, true);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Reports a view hit through Google Analytics, using the page's Title, each time the
            // page appears.
            Plugin.GoogleAnalytics.GoogleAnalytics.Current.Tracker.SendView(Title);
        }
    }
}
