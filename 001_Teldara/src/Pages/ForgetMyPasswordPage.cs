/*
 * Shows a popup where the user enters an email address and asks the backend to reset that
 * account's password. The return key of the entry and the commit button both run
 * ChangePasswordClicked. That method checks connectivity, emptiness and format, then calls
 * BackEnd.ForgotPassword and branches on the string it returns. The cancel button and a tap on the
 * background both go through CloseAllPopup, which empties the whole popup stack rather than only
 * this page. A '401' answer blanks the stored Settings values and replaces the application's root
 * page.
 */
using System;
using Acr.UserDialogs;
using EntryCustomReturn.Forms.Plugin.Abstractions;
using Plugin.Connectivity;
using Teldara.DB;
using Teldara.Helpers;
using Teldara.Utils;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Plugin.GoogleAnalytics;

namespace Teldara.Pages
{
    public class ForgetMyPasswordPage : PopupPage
    {
        /// <summary>
        /// Kept as a field because ChangePasswordClicked reads its Text and moves focus back to it
        /// when a check fails.
        /// </summary>
        ImageEntry myentry_email;

        /// <summary>
        /// The email argument only prefills the entry; the user can edit it, and validation runs on
        /// whatever text is there when sending.
        /// </summary>
        public ForgetMyPasswordPage(string email)
        {
            Label mylabel_title = new Label()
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
                Text = "Réinitialisation du mot de passe",
                Margin = new Thickness(0, 0, 0, 10)
            };

            myentry_email = new ImageEntry
            {
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.Black,
                IsPassword = false,
                Keyboard = Keyboard.Email,
                HeightRequest = 43,
                FontSize = 13,
                Image = "email",
                ImageHeight = 20,
                ImageWidth = 20,
                WidthRequest = 270,
                FontFamily = "Lato-Regular",
                Placeholder = "Entrez votre adresse email",
                Text = email
            };

            // Makes the keyboard's return key show Send and run the same check-and-send path as
            // the commit button, so both entry points share every validation step.
            CustomReturnEffect.SetReturnType(myentry_email, ReturnType.Send);
            CustomReturnEffect.SetReturnCommand(myentry_email, new Command(async () =>
            {
                await ChangePasswordClicked();
            }));


             var mybutton_commit = new Button
            {
                Text = "REINITIALISER",
                BackgroundColor = Color.FromHex("#4EB6AC"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,
                HeightRequest = 35,
                TextColor = Color.White,
                FontSize = 12,
                WidthRequest = 150,
                Margin = new Thickness(0, 20, 0, 00),
                FontFamily = "Lato-Regular"
            };
            mybutton_commit.Clicked += async (sender, e) =>
            {
                await ChangePasswordClicked();
            };

             var mybutton_cancel = new Button
            {
                Text = "ANNULER",
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,
                HeightRequest = 35,
                WidthRequest = 150,
                TextColor = Color.FromHex("4EB6AC"),
                FontSize = 12,
                Margin = new Thickness(0, 20, 0, 00),
                FontFamily = "Lato-Regular"
            };
            mybutton_cancel.Clicked += (sender, e) =>
            {
                CloseAllPopup();
            };

            var myboutons_layout = new Grid
            {
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 0, 0, 10)
            };
            myboutons_layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            myboutons_layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // Commit goes in column 1 and cancel in column 0, so cancel is laid out to the left of
            // commit.
            myboutons_layout.Children.Add(mybutton_commit, 1, 0);
            myboutons_layout.Children.Add(mybutton_cancel, 0, 0);


            var mypopup_layout = new StackLayout
            {
                WidthRequest = 240,
                HeightRequest = 180,
                Padding = new Thickness(5, 2),
                Spacing = 3,
                Children = 
                {
                    mylabel_title,
                    myentry_email,
                    myboutons_layout
                }
            };

            Frame myframe = new Frame()
            {
                BackgroundColor = Color.FromHex("009688"),
                Content = mypopup_layout,
                CornerRadius = 6,
                BorderColor = Color.FromHex("009688")
            };

            var scrollView = new ScrollView
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Content = myframe,
            };

            Content = scrollView;
        }

        /// <summary>
        /// Returning false keeps the popup library from removing this page on its own;
        /// CloseAllPopup has already started popping every popup on the stack.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            CloseAllPopup();
            return false;
        }

        /// <summary>
        /// Being async void, it cannot be awaited, so callers carry on while the popups are still
        /// being removed.
        /// </summary>
        async void CloseAllPopup()
        {
            await Navigation.PopAllPopupAsync();
        }

        /// <summary>
        /// Stops at the first failing check and shows one alert for it, so the backend is only
        /// called when the device reports a connection and the text passed the pattern. The loading
        /// indicator is hidden in every branch, including the catch, before any alert appears.
        /// </summary>
        async System.Threading.Tasks.Task ChangePasswordClicked()
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                await DisplayAlert("", "Veuillez activer votre connexion internet 😅", "OK");
                return;
            }
            // Null and empty text are both caught here, before the regex runs; focusing the entry
            // lets the user type again straight away.
            if (string.IsNullOrEmpty(myentry_email.Text))
            {
                await DisplayAlert("", "Veuillez entrer votre l'adresse mail", "OK");
                myentry_email.Focus();
                return;
            }
            System.Text.RegularExpressions.Match ma = System.Text.RegularExpressions.Regex.Match(myentry_email.Text, "^([\\w\\.\\-]+)@([\\w\\-]+)((\\.(\\w){2,})+)$");
            if (!ma.Success)
            {
                await DisplayAlert("", "Adresse mail incorrecte", "OK");
                myentry_email.Focus();
                return;
            }
            try
            {
                UserDialogs.Instance.ShowLoading("Réinitialisation du mot de passe ...");

                BackEnd custumerData = new BackEnd();
                // The answer is compared as a string: '401' and 'OK' get their own branches, and
                // any other value falls to the generic error.
                string result = await custumerData.ForgotPassword(myentry_email.Text);
                // On '401' every stored session value is blanked and Connexion set to 'non', then
                // the root page becomes a new ConnexionPage; CloseAllPopup is not called on this
                // path.
                if (result == "401")
                {
                    UserDialogs.Instance.HideLoading();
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
                else if (result == "OK")
                {
                    UserDialogs.Instance.HideLoading();
                    await DisplayAlert("Réinitialisation réussie", "Veuillez consulter votre boîte mail, pour suivre les instructions", "OK");
                    // The popups close only after the user dismisses the success alert, because
                    // that alert is awaited first.
                    CloseAllPopup();
                }
                else
                {
                    // Any other answer leaves the popup open with the typed address, so the user
                    // can send again.
                    UserDialogs.Instance.HideLoading();
                    await DisplayAlert("", "Erreur dans le traitement", "OK");
                }
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                // Any exception from the backend call ends here; it is sent to the analytics
                // tracker, then the same message as the else branch is shown.
                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                await DisplayAlert("", "Erreur dans le traitement", "OK");
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Reports this page's Title to the analytics tracker each time the popup appears.
            GoogleAnalytics.Current.Tracker.SendView(this.Title);
        }
    }
}
