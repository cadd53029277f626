/*
 * Builds a contact form page with a subject entry, a message editor and a send button, all created
 * in Init from the constructor. Tapping send checks that both fields are non-empty and that the
 * device is online, then shows a loading dialog while BackEnd.ContacterNous receives the message
 * and subject. The returned string picks the outcome: "OK" confirms and pops the page, "401" wipes
 * the stored session settings and swaps the app root to a ConnexionPage, and any other value shows
 * a generic error. Done_Clicked repeats the same validate-and-send flow with an event-handler
 * signature.
 */
using System;
using Acr.UserDialogs;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Teldara.DB;
using Teldara.Utils;
using Plugin.Connectivity;
using Plugin.Share;
using Plugin.Share.Abstractions;
using Teldara.Helpers;
using Plugin.GoogleAnalytics;
using EntryCustomReturn.Forms.Plugin.Abstractions;

namespace Teldara.Pages
{
    /// <summary>
    /// Contact page whose form views live in fields so that the send handler, the return-key
    /// command and the focus helper can all reach them after Init has run.
    /// </summary>
    public class ContacterPage : ContentPage
    {
        /// <summary>
        /// Subject input; its return key is set to move focus to the message editor.
        /// </summary>
        private MyEntry entry_sujet;
        /// <summary>
        /// Typed as Editor but holds a RoundedEditor, so code here only uses members that Editor
        /// exposes.
        /// </summary>
        private Editor entry_message;
        private Picker picker;
        private Button save;
        private Label info;

        public ContacterPage()
        {
            Title = "Nous contacter";
            // Every view and handler is created here, so the fields are set before the page can
            // appear or be tapped.
            Init();
        }

        private void Init()
        {
            info = new Label
            {
                Text = "Laissez nous un message",
                TextColor = Color.Black.MultiplyAlpha(0.4),
                FontAttributes = FontAttributes.Italic,
                FontSize = 18,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontFamily = "Lato-Regular"
            };

            save = new Button
            {
                Text = "Envoyer le message",
                BackgroundColor = Color.FromHex("#009688"),
                FontAttributes = FontAttributes.Italic,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.White,
                HeightRequest = 46,
                CornerRadius = 23,
                BorderWidth = 2,
                BorderColor = Color.Transparent,
                WidthRequest = 184,
                FontSize = 16,
                Margin = new Thickness(0, 10, 0, 3),
                FontFamily = "Lato-Regular"
            };
            // The lambda uses entry_sujet and entry_message, which are only assigned further down
            // in Init. This works because the handler runs after Init has finished; reading those
            // fields in Init before they are assigned would throw a NullReferenceException.
            save.Clicked += async (sender, e) =>
            {
                // IsNullOrEmpty lets whitespace through, so a subject of "   " passes this check
                // and is sent.
                if (string.IsNullOrEmpty(entry_sujet.Text))
                {
                    await DisplayAlert("", "Veuillez entrer le sujet", "OK");
                    entry_sujet.Focus();
                    return;
                }
                else if (string.IsNullOrEmpty(entry_message.Text))
                {
                    await DisplayAlert("", "Veuillez entrer le message à nous envoyer", "OK");
                    entry_message.Focus();
                    return;
                }
                else if (!string.IsNullOrEmpty(entry_sujet.Text) && !string.IsNullOrEmpty(entry_message.Text))
                {
                    // Connectivity is checked before the spinner appears, so offline users only
                    // see the alert and no loading dialog.
                    if (CrossConnectivity.Current.IsConnected == true)
                    {
                        UserDialogs.Instance.ShowLoading("Sending ....");

                        BackEnd backend = new BackEnd();
                        // The message text is passed first and the subject second.
                        String result = await backend.ContacterNous(entry_message.Text, entry_sujet.Text);

                        UserDialogs.Instance.HideLoading();

                        // This is an exact string match; any other value, including null, falls
                        // through to the generic error branch.
                        if (result == "OK")
                        {
                            await DisplayAlert("", "Votre message a bien été envoyé", "OK");
                            await Navigation.PopAsync();
                        }

                        else if (result == "401")
                        {
                            // A "401" result is treated as an expired session and the user is
                            // logged out locally.
                            await DisplayAlert("", "Session expirée\nVeuillez-vous reconnectez", "OK");
                            // Connexion is set to "non" and every other stored setting is blanked,
                            // so nothing from the old session survives.
                            Helpers.Settings.Connexion = "non";
                            Helpers.Settings.Email = "";
                            Helpers.Settings.GeneralSettings = "";
                            Helpers.Settings.Id = "";
                            Helpers.Settings.Message = "";
                            Helpers.Settings.Status = "";
                            Helpers.Settings.Token = "";
                            // Replacing MainPage drops the whole navigation stack, so no PopAsync
                            // is needed on this path.
                            Application.Current.MainPage = new ConnexionPage("");
                        }

                        else
                        {
                            await DisplayAlert("", "Erreur dans le traitement", "OK");
                        }

                    }

                    else
                    {
                        await DisplayAlert("", "Veuillez activer votre connexion internet 😅", "OK");
                    }
                }
            };

            entry_sujet = new MyEntry
            {
                Placeholder = "Sujet",
                Keyboard = Keyboard.Text,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Black,
                HorizontalTextAlignment = TextAlignment.Start,
                FontFamily = "Lato-Regular"
            };
            // ReturnType.Next changes the keyboard's return key, and the command below moves focus
            // to the message editor when that key is pressed.
            CustomReturnEffect.SetReturnType(entry_sujet, ReturnType.Next);
            CustomReturnEffect.SetReturnCommand(entry_sujet, new Command(() =>
            {
                entry_message.Focus();
            }));

            var l = new Label
            {
                Text = "Veuillez écrire votre message ici",
                TextColor = Color.Black.MultiplyAlpha(0.4),
                FontAttributes = FontAttributes.Italic,
                FontSize = 18,
                Margin = new Thickness(0,14,0,0),
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                FontFamily = "Lato-Regular"
            };

            // Fixed at 100 units high, with its own caption label placed above it in the layout.
            entry_message = new RoundedEditor
            {
                Keyboard = Keyboard.Text,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Black,
                HeightRequest = 100,
                Opacity = 2,
                Margin = new Thickness(0,14,0,3),
                FontFamily = "Lato-Regular"
            };

            var msg = new StackLayout()
            {
                Orientation = StackOrientation.Vertical,
                Children = { l, entry_message},
                HorizontalOptions=LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand

            };


            var separator = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 1,
                Color = Color.FromHex("009688")
            };

            // The teal line under the subject is shown only on platforms other than Android.
            if (Device.RuntimePlatform == Device.Android)
            {
                separator.IsVisible = false;
            }
            
            // From top to bottom: the info label, a scrollable area with the subject, separator,
            // caption and editor, and then the send button, which EndAndExpand pushes to the
            // bottom.
            Content = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(4, 20, 4, 0),
                Children =
                {
                    info,

                    new ScrollView
                    {
                        Content = new StackLayout
                        {
                            Padding=new Thickness(0,16,0,0),
                            Children =
                            {
                                entry_sujet,
                                separator,
                                l,
                                entry_message
                            }
                        }
                    },

                    save
                }
            };

            // The page background is set last, after Content has been assigned.
            BackgroundColor = Color.White;
        }


        protected override void OnAppearing()
        {
            base.OnAppearing();
            // A page view named after Title ("Nous contacter") is sent to Google Analytics every
            // time the page appears, including when the user returns to it.
            GoogleAnalytics.Current.Tracker.SendView(Title);
        }


        /// <summary>
        /// Same validation, send and result handling as the save button's lambda. A change to
        /// either one has to be copied to the other to keep the two paths alike.
        /// </summary>
        async void Done_Clicked(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(entry_sujet.Text))
            {
                await DisplayAlert("", "Veuillez entrer le sujet", "OK");
                entry_sujet.Focus();
                return;
            }
            else if (string.IsNullOrEmpty(entry_message.Text))
            {
                await DisplayAlert("", "Veuillez entrer le message à nous envoyer", "OK");
                entry_message.Focus();
                return;
            }

            else if (!string.IsNullOrEmpty(entry_sujet.Text) && !string.IsNullOrEmpty(entry_message.Text))
            {
                if (CrossConnectivity.Current.IsConnected == true)
                {
                    UserDialogs.Instance.ShowLoading("Sending ....");

                    BackEnd backend = new BackEnd();
                    // The argument order matches the button handler: message first, then subject.
                    String result = await backend.ContacterNous(entry_message.Text, entry_sujet.Text);

                    UserDialogs.Instance.HideLoading();

                    if (result == "OK")
                    {
                        await DisplayAlert("", "Votre message a bien été envoyé", "OK");
                        await Navigation.PopAsync();
                    }

                    else if (result == "401")
                    {
                        await DisplayAlert("", "Session expirée\nVeuillez-vous reconnectez", "OK");
                        Helpers.Settings.Connexion = "non";
                        Helpers.Settings.Email = "";
                        Helpers.Settings.GeneralSettings = "";
                        Helpers.Settings.Id = "";
                        Helpers.Settings.Message = "";
                        Helpers.Settings.Status = "";
                        Helpers.Settings.Token = "";
                        // As in the button path, the login page becomes the new root, and an empty
                        // string is passed to its constructor.
                        Application.Current.MainPage = new ConnexionPage("");
                    }

                    else
                    {
                        await DisplayAlert("", "Erreur dans le traitement", "OK");
                    }

                }

                else
                {
                    await DisplayAlert("", "Veuillez activer votre connexion internet 😅", "OK");
                }
            }
        }

        /// <summary>
        /// Moves keyboard focus to the message editor, the same action the subject's return command
        /// performs.
        /// </summary>
        void ToEntryConseil()
        {
            entry_message.Focus();
        }
    }
}
