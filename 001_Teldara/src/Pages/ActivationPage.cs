/*
 * Lets a user activate an account by typing a four-character code into four single-character
 * boxes, then sends the joined code with the client's email to the backend. If the backend answers
 * "OK", the session is marked connected and the app root is replaced by the main page. A tap on
 * the resend label asks the backend to send a new code, and a platform-specific toolbar item logs
 * the user out. All of this shares the client passed to the constructor and the persisted Settings
 * values, which logout and every "401" answer reset the same way before returning to the login
 * page.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;

using EntryCustomReturn.Forms.Plugin.Abstractions;
using Teldara.DB;
using Teldara.Helpers;
using Plugin.Connectivity;
using Plugin.GoogleAnalytics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Teldara.Pages
{
    public class ActivationPage : ContentPage
    {
        /// <summary>
        /// The labels and the balance button are built for the teal header frame only; no handler
        /// reads or changes them after construction.
        /// </summary>
        Label label_total, label_montant, label_historique;
        Button button_solde;
        Label infos;
        /// <summary>
        /// The four one-character code boxes, read in order entry1 to entry4 by Validation and
        /// cleared together after a failed check or a resent code.
        /// </summary>
        Entry entry1, entry2, entry3, entry4;
       
        string num_temp;
        /// <summary>
        /// Client handed in by the caller; its email identifies the account in both backend calls,
        /// its phone is shown after a resend, and changepassword is passed on to the main page.
        /// </summary>
        Teldara.DB.Client client_;
        public ActivationPage(Teldara.DB.Client client)
        {
            client_ = client;
            Title = "Activation de compte";
            // The logout entry differs by platform: iOS gets an icon that opens a bottom action
            // sheet, Android gets a text item in the secondary (overflow) menu. Other platforms
            // get no logout item at all.
            if (Device.RuntimePlatform == Device.iOS)
            {
                // Empty text plus an icon makes this an icon-only primary toolbar button; the
                // action sheet is built anew on every tap.
                ToolbarItem FirstMenu = new ToolbarItem("", "others2.png", () =>
                {
                    var action = new ActionSheetConfig().SetUseBottomSheet(true);

                    // The destructive action still asks for confirmation before anything is
                    // cleared, so a slip on the sheet does nothing.
                    action.SetDestructive("Déconnexion", async () =>
                    {

                        var answer = await DisplayAlert("Déconnexion", "Voulez-vous vraiment vous déconnecter ?", "Oui", "Non");
                        if (answer)
                        {
                            // This reset of seven Settings values is repeated in the Android item,
                            // the resend handler and Validation; a value added to one copy must be
                            // added to all, or a stale value survives logout on some paths.
                            Settings.Connexion = "non";
                            Settings.Email = "";
                            Settings.GeneralSettings = "";
                            Settings.Id = "";
                            Settings.Message = "";
                            Settings.Status = "";
                            Settings.Token = "";
                            // Replacing MainPage instead of pushing a page discards this page, so
                            // back navigation cannot return to the activation form.
                            Xamarin.Forms.Application.Current.MainPage = new ConnexionPage("");
                        }
                    });
                    action.SetCancel("Annuler");
                    UserDialogs.Instance.ActionSheet(action);

                }, ToolbarItemOrder.Primary, 1);
                FirstMenu.IsDestructive = false;
                ToolbarItems.Add(FirstMenu);
            }
            else if (Device.RuntimePlatform == Device.Android)
            {
                // Same confirmation and Settings reset as the iOS sheet, but reached directly from
                // the menu item without an action sheet.
                ToolbarItem FirstMenu = new ToolbarItem("Me déconnecter", "", async () =>
                {
                    var answer = await DisplayAlert("Déconnexion", "Voulez-vous vraiment vous déconnecter ?", "Oui", "Non");
                    if (answer)
                    {
                        Settings.Connexion = "non";
                        Settings.Email = "";
                        Settings.GeneralSettings = "";
                        Settings.Id = "";
                        Settings.Message = "";
                        Settings.Status = "";
                        Settings.Token = "";
                        Xamarin.Forms.Application.Current.MainPage = new ConnexionPage("");
                    }
                }, ToolbarItemOrder.Secondary, 3);

                FirstMenu.IsDestructive = false;
                ToolbarItems.Add(FirstMenu);
            }

            // Header texts are fixed; label_montant keeps its initial text because nothing on this
            // page assigns it.
            label_total = new Label
            {
                Text = "Dépenses Totales",
                TextColor = Color.White,
                FontSize = 16,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontFamily = "Lato-Regular",
                FontAttributes = FontAttributes.Bold
            };
            label_montant = new Label
            {
                Text = "-- FCFA",
                TextColor = Color.White,
                FontSize = 19,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontFamily = "Lato-Regular",
                FontAttributes = FontAttributes.Bold
            };
            label_historique = new Label
            {
                Text = "HISTORIQUE",
                TextColor = Color.Yellow,
                FontSize = 15,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontFamily = "Lato-Regular",
                FontAttributes = FontAttributes.Bold
            };
            // Horizontal row with the history label followed by a small arrow image, then stacked
            // under the totals with a thin white divider.
            Image p = new Image { Source = "vers.png", HeightRequest = 20 };
            StackLayout s = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.Transparent,
                Orientation = StackOrientation.Horizontal,
                Children =
                    {
                        label_historique,p

                    }
            };

            BoxView t = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 1,
                WidthRequest = 9,
                Color = Color.White
            };

            // Left column of the header: total label, amount, history row and divider, pushed to
            // the bottom of its cell.
            StackLayout sss = new StackLayout
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                BackgroundColor = Color.Transparent,
                Orientation = StackOrientation.Vertical,
                Children =
                     {
                           label_total,label_montant,s,t

                     }

            };
            // The balance button has no Clicked handler attached here, so tapping it has no effect
            // on this page.
            button_solde = new Button
            {
                Text = "MON SOLDE",
                BackgroundColor = Color.FromHex("#009688"),

                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 50,
                CornerRadius = 25,
                BorderWidth = 2,
                BorderColor = Color.White,
                WidthRequest = 200,
                TextColor = Color.White,
                FontSize = 14,
                FontFamily = "Lato-Regular",
                FontAttributes = FontAttributes.Bold
            };

            // Header grid with a single auto-height row; the text stack goes in column 0 and the
            // button in column 1.
            Grid gridSoldehistory = new Grid
            {
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(10, 10, 10, 10)
            };
            RowDefinition row = new RowDefinition { Height = GridLength.Auto };
            ColumnDefinition column = new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) };

            gridSoldehistory.RowDefinitions.Add(row);
            gridSoldehistory.ColumnDefinitions.Add(column);

            gridSoldehistory.Children.Add(sss, 0, 0);
            gridSoldehistory.Children.Add(button_solde, 1, 0);


            // The frame supplies the teal rounded background for the header grid, with its shadow
            // turned off.
            Frame frame_soldehistory = new Frame
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                BorderColor = Color.Transparent,
                CornerRadius = 8,
                Content = gridSoldehistory,
                Margin = new Thickness(10, 10, 10, 10),
                BackgroundColor = Color.FromHex("009688"),
                HeightRequest = 100,
                HasShadow=false

            };

            // The single-element stack wraps the info label so it can carry its own horizontal
            // margin.
            infos = new Label
            {
                Text = "Envoyez de l’argent vers le TOGO en toute simplicité🇹🇬",
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 12,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                FontFamily = "Lato-Regular",
                FontAttributes = FontAttributes.Bold
            };

            Image togo = new Image { 
                Source = "togo.png" ,
                HeightRequest=20,
                WidthRequest=20,
                HorizontalOptions=LayoutOptions.EndAndExpand,

            };
            // Only the label is placed in this stack; the flag image built just above is not added
            // to any layout.
            StackLayout s_infos = new StackLayout
            {
            VerticalOptions = LayoutOptions.CenterAndExpand,
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            BackgroundColor = Color.Transparent,
            Orientation = StackOrientation.Horizontal,
            Children =
                {
                    infos,
                },
    Margin=new Thickness(4,0,4,0)
        };

        // Page heading shown above the code boxes, repeating the page Title.
        Label title = new Label
        {
            Text = "Activation de compte",
            TextColor = Color.Black,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            FontSize = 20,
            VerticalTextAlignment = TextAlignment.Center,
            HorizontalTextAlignment = TextAlignment.Center,
            FontFamily = "Lato-Regular",
            FontAttributes = FontAttributes.Bold,
            Margin=new Thickness(0,15,0,7)
        };

            // Each box takes one character (MaxLength 1) and uses a keyboard with no flags, so
            // four boxes together hold a four-character code.
            entry1 = new Entry
            {
                WidthRequest=1,
                Keyboard= Keyboard.Create(KeyboardFlags.None),
                HorizontalTextAlignment=TextAlignment.Center,
                MaxLength=1
            };
            // Moves focus forward once a character is typed. entry2 is still null when this
            // handler is attached; it works because the handler reads the field only when text
            // changes, after the constructor has assigned entry2.
            entry1.TextChanged += (object sender, TextChangedEventArgs e) =>
            {
                if (!string.IsNullOrEmpty(entry1.Text))
                {
                    entry2.Focus();
                }
            };
            // The keyboard return key shows "Next" and moves to the following box, giving a second
            // way forward when the box was not just filled.
            CustomReturnEffect.SetReturnType(entry1, EntryCustomReturn.Forms.Plugin.Abstractions.ReturnType.Next);
            CustomReturnEffect.SetReturnCommand(entry1, new Command(() => {

                entry2.Focus();
               
            }));
            // entry2 repeats the pattern of entry1: one character, auto-advance to entry3 on
            // input, and return key to entry3.
            entry2 = new Entry
            {
                WidthRequest = 1,
                Keyboard = Keyboard.Create(KeyboardFlags.None),
                MaxLength = 1,
                HorizontalTextAlignment = TextAlignment.Center
            };

            entry2.TextChanged += (object sender, TextChangedEventArgs e) =>
            {
                if (!string.IsNullOrEmpty(entry2.Text))
                {
                    entry3.Focus();
                }
            };
            CustomReturnEffect.SetReturnType(entry2, EntryCustomReturn.Forms.Plugin.Abstractions.ReturnType.Next);
            CustomReturnEffect.SetReturnCommand(entry2, new Command(()=> {
                entry3.Focus();
            } ));

            // entry3 advances to entry4 both on input and on return; here the return command is
            // set before the TextChanged handler, which does not change behavior.
            entry3 = new Entry
            {
                WidthRequest = 1,
                Keyboard = Keyboard.Create(KeyboardFlags.None),
                MaxLength = 1,
                HorizontalTextAlignment = TextAlignment.Center
            };
            // entry4 is assigned only below, but the command reads the field when the key is
            // pressed, so the order is harmless.
            CustomReturnEffect.SetReturnType(entry3, EntryCustomReturn.Forms.Plugin.Abstractions.ReturnType.Next);
            CustomReturnEffect.SetReturnCommand(entry3, new Command(() => {

                entry4.Focus();
            }));
            entry3.TextChanged += (object sender, TextChangedEventArgs e) =>
            {
                if (!string.IsNullOrEmpty(entry3.Text))
                {
                    entry4.Focus();
                }
            };
            
            // The last box has no TextChanged handler, so typing its character does not submit;
            // submission waits for the Done key or the VALIDER button.
            entry4 = new Entry
            {
                WidthRequest = 1,
                Keyboard = Keyboard.Create(KeyboardFlags.None),
                MaxLength = 1,
                HorizontalTextAlignment = TextAlignment.Center
            };
            // Done on the last box runs the same Validation as the VALIDER button, so both
            // submission paths behave identically.
            CustomReturnEffect.SetReturnType(entry4, EntryCustomReturn.Forms.Plugin.Abstractions.ReturnType.Done);
            CustomReturnEffect.SetReturnCommand(entry4, new Command(async() => {

                await Validation();

            }));
            // Grid holding the four code boxes side by side with 3 units between columns.
            Grid grid_code = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing=3,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(40, 30, 40, 30)
            };
            

            RowDefinition row_code = new RowDefinition { Height = GridLength.Auto };
            ColumnDefinition column_code = new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) };

            grid_code.RowDefinitions.Add(row_code);
            grid_code.ColumnDefinitions.Add(column_code);
            // Boxes go into columns 0 to 3 of row 0 in reading order, matching the order in which
            // Validation joins their text.
            grid_code.Children.Add(entry1, 0, 0);
            grid_code.Children.Add(entry2, 1, 0);
            grid_code.Children.Add(entry3, 2, 0);
            grid_code.Children.Add(entry4, 3, 0);

            Button button_valider = new Button
            {
                Text = "VALIDER",
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 40,
                CornerRadius = 20,
                BorderWidth = 2,
                BorderColor = Color.FromHex("4EB6AC"),
                WidthRequest = 150,
                TextColor = Color.FromHex("4EB6AC"),
                FontSize = 14,
                FontFamily = "Lato-Regular",
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(0, 0, 0, 10)

            };
            // The click awaits Validation; rapid repeated clicks can start several checks, since
            // nothing here disables the button.
            button_valider.Clicked += async (sender, e) => {

                await Validation();

            };


            Label label_renvoyer_code = new Label
            {
                Text = "Renvoyer un code d'activation ?",
                TextColor = Color.FromHex("4EB6AC"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 15,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontFamily = "Lato-Regular",
                FontAttributes = FontAttributes.Bold
            };
            // The resend label acts as a link: a tap asks the backend for a new code for the
            // client's email.
            var tapGestureRecognizer_renvoyercode = new TapGestureRecognizer();
            tapGestureRecognizer_renvoyercode.Tapped += async (sender, e) =>
            {


                // The loading overlay must be hidden on every outcome; both branches below call
                // HideLoading before any alert so the alert is not hidden behind it.
                UserDialogs.Instance.ShowLoading("Envoie d'un nouveau code de validation ...");
                Teldara.DB.BackEnd backend = new DB.BackEnd();
                // The backend result is a string: "OK" means sent, "401" means the session
                // expired, and any other value is shown as a generic processing error.
                string result = await backend.ResendCodeValidation(client_.email);
                if (result != "OK")
                {
                    UserDialogs.Instance.HideLoading();
                    // A "401" logs the user out exactly like the toolbar logout, but without
                    // asking, after telling the user the session expired.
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
                        Xamarin.Forms.Application.Current.MainPage = new ConnexionPage("");
                    }
                    else
                    {
                        await DisplayAlert("", "Erreur dans le traitement", "OK");
                    }
                }
                else if (result == "OK")
                {
                    UserDialogs.Instance.HideLoading();
                    // The message names both the email and the phone of the client, since the new
                    // code goes to both.
                    await DisplayAlert("", "Un code de validation a été envoyé dans votre boîte mail : " + client_.email + "\n et au numéro : " + client_.phone, "OK");
                    // The old digits are cleared so the new code is typed from scratch; clearing
                    // fires TextChanged, but the empty-text check stops any focus jump.
                    entry1.Text = "";
                    entry2.Text = "";
                    entry3.Text = "";
                    entry4.Text = "";
                }
            };
            label_renvoyer_code.GestureRecognizers.Add(tapGestureRecognizer_renvoyercode);
            // Thin teal line separating the scrolling form from the footer.
            BoxView t_ = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 1,
                Color = Color.FromHex("009688")
            };
            Label b_f_s = new Label
            {
                Text = "Build the future together",
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 15,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontFamily = "Lato-Regular",
                FontAttributes = FontAttributes.Bold
            };
            Image telrora = new Image { 
                Source = "telrora.png",
                HeightRequest= 40,
                HorizontalOptions= LayoutOptions.CenterAndExpand
            };

            StackLayout s_telrora = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.Transparent,
                Orientation = StackOrientation.Horizontal,
                Children =
                        {
                            
                           telrora,
                            b_f_s
                            
                        },
                Margin = new Thickness(4,4,4, 4)

            };

            // Footer with the divider and logo row; it sits outside the ScrollView so it stays at
            // the bottom while the form scrolls.
            StackLayout ss = new StackLayout
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                Orientation = StackOrientation.Vertical,
                Children =
                        {
                            
                            t_,
                            s_telrora
                            
                        }
            };
            // Root layout: the scrollable form (header, info text, heading, code boxes, button,
            // resend link) followed by the fixed footer.
            Content = new StackLayout
            {
                Padding = new Thickness(0, 4, 0, 0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Children =
                {

                    new ScrollView{ Content=new StackLayout{ Children={frame_soldehistory,s_infos, title, grid_code, button_valider,
                            label_renvoyer_code } } },

                        ss
                 }
            };
        }
        /// <summary>
        /// Checks the typed code in three stages: connectivity, then that all four boxes hold a
        /// character, then the backend check. Each failure shows an alert and returns without
        /// touching Settings.
        /// </summary>
        private async Task Validation()
        {
            // The connectivity test comes first so no loading overlay or backend call is started
            // while offline.
            if (!CrossConnectivity.Current.IsConnected)
            {
                await DisplayAlert("", "Veuillez activer votre connexion internet 😅", "OK");
            }
            else if (string.IsNullOrEmpty(entry1.Text) || string.IsNullOrEmpty(entry2.Text) || string.IsNullOrEmpty(entry3.Text)
                || string.IsNullOrEmpty(entry4.Text))
            {
                // Any single empty box blocks submission, so the backend only ever receives a code
                // of exactly four characters.
                await DisplayAlert("", "Veuillez entrer votre code d'activation reçu par mail", "OK");
            }
            else if (!string.IsNullOrEmpty(entry1.Text) || !string.IsNullOrEmpty(entry2.Text) || !string.IsNullOrEmpty(entry3.Text)
                || !string.IsNullOrEmpty(entry4.Text))
            {

                // This branch is reached only when all four boxes are non-empty, because the
                // previous condition already caught any empty one.
                UserDialogs.Instance.ShowLoading("Activation en cours ...");
                Teldara.DB.BackEnd backend = new DB.BackEnd();

                // Joins the boxes left to right: boxes holding 1, 2, 3 and 4 give "1234".
                string codecomplet = entry1.Text + entry2.Text + entry3.Text + entry4.Text;
                // The check is tied to the client's email, so the same code typed for another
                // account would be judged by that account's code.
                string result = await backend.CheckValidationCode(codecomplet, client_.email);
                if (result != "OK")
                {
                    UserDialogs.Instance.HideLoading();
                    // As with the resend, "401" means the session expired and triggers the full
                    // logout; any other non-OK value is treated as a wrong code.
                    if (result == "401")
                    {
                        await DisplayAlert("", "Session expirée\nVeuillez-vous reconnectez", "OK");
                        // Same seven-value reset as the toolbar logout, so the login page starts
                        // with no stored identity or token.
                        Settings.Connexion = "non";
                        Settings.Email = "";
                        Settings.GeneralSettings = "";
                        Settings.Id = "";
                        Settings.Message = "";
                        Settings.Status = "";
                        Settings.Token = "";
                        Xamarin.Forms.Application.Current.MainPage = new ConnexionPage("");
                    }
                    else
                    {
                        // A wrong code clears all four boxes so the user retypes the whole code;
                        // the empty texts do not move focus.
                        await DisplayAlert("", "Code d'activation incorrect", "OK");
                        entry1.Text = "";
                        entry2.Text = "";
                        entry3.Text = "";
                        entry4.Text = "";
                    }

                }
                else if (result == "OK")
                {

                    UserDialogs.Instance.HideLoading();
                    // Marking the connection as "oui" is what distinguishes an activated session
                    // from the "non" written by every logout path.
                    Teldara.Helpers.Settings.Connexion = "oui";
                    // The main page becomes the new root inside a NavigationPage, so the
                    // activation page is dropped and cannot be reached by back navigation.
                    Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new MainPage(client_.changepassword));


                }

            }
        }
        /// <summary>
        /// Page views are reported each time the page appears, not only on first creation.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The view is reported under the page Title, "Activation de compte", set in the
            // constructor.
            GoogleAnalytics.Current.Tracker.SendView(Title);
        }
    }
}
