/*
 * Builds a complaint screen for one transaction. The screen shows the transaction's type, invoice
 * number, beneficiary and amount beside their captions, plus its status and an editor for the
 * complaint reason. Tapping the send button checks that the editor has text and that the device is
 * online, then passes the transaction id and the text to BackEnd.Reclamer and branches on the
 * string it returns. "OK" closes the page, "401" wipes the stored session settings and swaps the
 * app's root page for ConnexionPage, and any other result shows an error. Each time the page
 * appears it reports a view named after its title to Google Analytics.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


using Plugin.GoogleAnalytics;
using Plugin.Connectivity;
using Plugin.Share;
using Plugin.Share.Abstractions;

using Teldara.Utils;
using Teldara.DB;

using Acr.UserDialogs;



namespace Teldara.Pages
{
    public class ReclamationPage : ContentPage
    {
        Label info;
        Label les_infos;
        Label les_infos_2;

        /// <summary>
        /// Declared as Editor but assigned a RoundedEditor later in the constructor. The click
        /// handler reads this field only when tapped, so attaching the handler before the field is
        /// assigned still works.
        /// </summary>
        Editor entry_message;
        Button save;
        Label status;

        /// <summary>
        /// Every value shown on the page, the statut that picks the status colour, and the id sent
        /// with the complaint all come from transaction, which the click handler captures.
        /// </summary>
        public ReclamationPage(MesTransactionsAffichage transaction)
        {
            Title = "Réclamations";

            info = new Label
            {
                Text = "Effectuer une réclamation",
                FontAttributes = FontAttributes.Bold,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black.MultiplyAlpha(0.4),
                FontSize = 18,
                FontFamily = "Lato-Regular"
            };

            save = new Button
            {
                Text = "Envoyer",
                BackgroundColor = Color.FromHex("#009688"),
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor=Color.White,
                HeightRequest = 46,
                CornerRadius = 23,
                BorderWidth = 2,
                BorderColor = Color.Transparent,
                WidthRequest = 184,
                FontSize = 16,
                Margin = new Thickness(0, 10, 0, 3),
                FontFamily = "Lato-Regular"
            };

            save.Clicked += async (object sender, EventArgs e) =>
            {
                // A message of only spaces is not empty, so it passes this check and is sent as
                // typed.
                if (string.IsNullOrEmpty(entry_message.Text))
                {
                    await DisplayAlert("", "Veuillez entrer le motif de la réclamation", "OK");
                    entry_message.Focus();
                }
                else if (!string.IsNullOrEmpty(entry_message.Text))
                {
                    // Only the device's connectivity flag is checked here; when offline, no
                    // request is made and the typed message stays in the editor.
                    if (CrossConnectivity.Current.IsConnected == true)
                    {
                        UserDialogs.Instance.ShowLoading("Envoie de votre réclamation ...");
                        BackEnd backend = new BackEnd();
                        string result = await backend.Reclamer(transaction.id, entry_message.Text);
                        UserDialogs.Instance.HideLoading();

                        // The result is matched against the exact strings "OK" and "401". Any
                        // other value, including null, falls through to the generic error alert.
                        if (result == "OK")
                        {
                            await DisplayAlert("", "Votre demande sera traitée dans les meilleurs délais.\nMerci", "OK");
                            // Pops this page and returns to the page that pushed it.
                            await Navigation.PopAsync();
                        }
                        else if (result == "401")
                        {
                            await DisplayAlert("", "Session expirée\nVeuillez-vous reconnectez", "OK");

                            // Resets every stored session value so the login screen starts with no
                            // session. Connexion is set to "non" rather than emptied, unlike the
                            // other values.
                            Helpers.Settings.Connexion = "non";
                            Helpers.Settings.Email = "";
                            Helpers.Settings.GeneralSettings = "";
                            Helpers.Settings.Id = "";
                            Helpers.Settings.Message = "";
                            Helpers.Settings.Status = "";
                            Helpers.Settings.Token = "";
                            // Replacing MainPage discards the current navigation stack, so the
                            // back button cannot return to pages that need a session.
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

            string m = "";
            // These four captions line up row by row with the four values built into data below.
            // Both strings must keep the same order and line count, or captions will sit beside
            // the wrong values.
            string infos = "Type de transaction  \nNuméro de la facture  \nBénéficiaire  \nMontant de la transaction  \n";
            les_infos = new Label
            {
                Text = infos,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Black,
                HorizontalTextAlignment = TextAlignment.Start,
                FontFamily = "Lato-Regular",
            };

            // The amount gets a currency suffix; for example, montanttransaction 5000 shows as
            // "5000 FCFA", with one value per line matching the captions.
            string data = transaction.libelle + "\n" + transaction.numerofacture + "\n" + transaction.numerobeneficiare + "\n" + transaction.montanttransaction + " FCFA \n";

            les_infos_2 = new Label
            {
                Text = data,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Black,
                FontFamily = "Lato-Regular",
                VerticalTextAlignment = TextAlignment.End,
                HorizontalTextAlignment = TextAlignment.End,
            };

            // Captions sit start-aligned on the left and values end-aligned on the right, forming
            // a two-column table.
            StackLayout stack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { les_infos, les_infos_2 },
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };

            status = new Label
            {
                Text = "",
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Black,
                HorizontalTextAlignment = TextAlignment.Start,
                FontFamily = "Lato-Regular"
            };

            // Only the exact string "1" shows as sent, in green. Any other value, including null,
            // shows "En cours" in orange.
            if (transaction.statut == "1")
            {
                m = "Envoyé";
                status.Text = "Statut : " + m;
                status.TextColor = Color.Green;
            }
            else
            {
                m = "En cours";
                status.Text = "Statut : " + m;
                status.TextColor = Color.Orange;
            }

            Label motif = new Label
            {
                Text = "Motif de la réclamation",
                FontAttributes = FontAttributes.Bold,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = Color.Black.MultiplyAlpha(0.3),
                FontSize = 18,
                Margin = new Thickness(0, 14, 0, 0),
                FontFamily = "Lato-Regular"
            };

            entry_message = new RoundedEditor
            {
                Keyboard = Keyboard.Text,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Black,
                HeightRequest = 100,
                Opacity = 2,
                Text = "",
                Margin = new Thickness(0, 15, 0, 3),
                FontFamily = "Lato-Regular"
            };

            StackLayout sts = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Children = { motif, entry_message },
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };

            BoxView line = new BoxView()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 1,
                Color = Color.FromHex("009688")
            };

            // The title label stays at the top. Details and the editor scroll in the middle, and
            // the send button sits outside the ScrollView with EndAndExpand, so it stays pinned at
            // the bottom.
            StackLayout stack_principal = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(4, 20, 4, 0),
                Children =
                {
                    this.info,

					new ScrollView
                    {
                        Content = new StackLayout
                        {
                            Padding=new Thickness(0,20,0,0),
                            Children =
                            {
                                stack,this.status,line,motif,this.entry_message
                            }
                        }
                    },
                    save
                }
            };

            Content = stack_principal;
            BackgroundColor = Color.White;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Sends the page title, "Réclamations", as the view name each time the page becomes
            // visible.
            GoogleAnalytics.Current.Tracker.SendView(Title);
        }
    }
}
