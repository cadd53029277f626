/*
 * Builds a sign-up screen in code: a title, a logo, five text entries in a scroll view, an image
 * that acts as a terms checkbox, a submit button and a tappable label that leads back to the login
 * page. The keyboard return key on each entry moves focus to the next entry, and on the last entry
 * it submits, just like the button. Submission runs button_inscription, which checks connectivity
 * and then each field in a fixed order. It stops at the first problem with an alert and, in most
 * cases, puts focus back on the field at fault. Once everything passes, it asks the user to
 * confirm a summary, calls BackEnd.CreateAccount, and uses the returned string to decide between
 * replacing the main page with ConnexionPage and showing an alert.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Acr.UserDialogs;
using EntryCustomReturn.Forms.Plugin.Abstractions;
using Teldara.DB;
using Teldara.Helpers;
using Teldara.Utils;
using Plugin.Connectivity;
using Plugin.GoogleAnalytics;
using Xamarin.Forms;

namespace Teldara.Pages
{
    /// <summary>
    /// No XAML is involved: the constructor creates, styles and wires every control. The fields
    /// keep the controls that handlers and button_inscription read after the constructor has
    /// finished.
    /// </summary>
    public class InscriptionPage : ContentPage
    {
        private Label label_obberia_2;
        private Image logo_obberia;
        /// <summary>
        /// The five entries are read directly by button_inscription. Their Text stays null until
        /// the user types, which is why the checks use string.IsNullOrEmpty.
        /// </summary>
        private ImageEntry myentry_email;
        private ImageEntry myentry_password;
        private ImageEntry myentry_phone;
        private ImageEntry myentry_prenom;
        private ImageEntry myentry_nom;
        private ImageEntry myentry_confirm_password;
        /// <summary>
        /// This image is the only record of whether the terms were accepted. Its Source file name
        /// is "mark.png" when checked and "unmark.png" when not; there is no separate bool.
        /// </summary>
        private Image image_check_cgu;
        private Label compte_deja;
        private Button s_inscrire;
        /// <summary>
        /// Controls are created in display order. The return-key lambdas can still refer to entries
        /// that are assigned further down, because they read the fields only when a key is pressed.
        /// </summary>
        public InscriptionPage()
        {
            label_obberia_2 = new Label
            {
                Text = "JalriTro",
                TextColor = Color.White,
                FontSize = 34,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0,0,0,3),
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


            myentry_nom = new ImageEntry()
            {
                Placeholder = "Nom & Prénoms",
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.Black,
                Keyboard = Keyboard.Text,
                HeightRequest = 43,
                Image = "person",
                ImageHeight = 20,
                ImageWidth = 20,
                WidthRequest = 270,
                FontFamily="Lato-Regular",
                FontSize = 13
            };

            CustomReturnEffect.SetReturnType(myentry_nom, ReturnType.Next);
            // myentry_phone is still null at this point. The lambda reads the field only when the
            // return key is pressed, after the constructor has assigned it.
            CustomReturnEffect.SetReturnCommand(myentry_nom, new Command(() =>
            {
                myentry_phone.Focus();
            }));


            myentry_phone = new ImageEntry()
                {
                    Placeholder = "Téléphone (avec indicatif)",
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    TextColor = Color.Black,
                    Keyboard = Keyboard.Telephone,
                    HeightRequest = 43,
                    FontSize = 13,
                    Image = "phone",
                    ImageHeight = 20,
                    ImageWidth = 20,
                    WidthRequest = 270,
                    FontFamily = "Lato-Regular"
                };

            

            CustomReturnEffect.SetReturnType(myentry_phone, ReturnType.Next);
            // The return command and the Completed handler below both move focus to the email
            // entry. Whichever fires, the result is the same focus change.
            CustomReturnEffect.SetReturnCommand(myentry_phone, new Command<string>(obj =>
            {
                myentry_email.Focus();
            }));
            myentry_phone.Completed += (sender, e) =>
            {
                myentry_email.Focus();
            };


            myentry_email = new ImageEntry()
            {
                Placeholder = "Adresse mail",
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.Black,
                Keyboard = Keyboard.Email,
                HeightRequest = 43,
                FontSize = 13,
                Image = "email",
                ImageHeight = 20,
                ImageWidth = 20,
                WidthRequest = 270,
                FontFamily = "Lato-Regular"
            };

            CustomReturnEffect.SetReturnType(myentry_email, ReturnType.Next);
            CustomReturnEffect.SetReturnCommand(myentry_email, new Command(() =>
            {
                myentry_password.Focus();
            }));

            myentry_password = new ImageEntry()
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
                Image = "password",
                ImageHeight = 20,
                ImageWidth = 20,
                WidthRequest = 270,
                FontFamily = "Lato-Regular"
            };

            CustomReturnEffect.SetReturnType(myentry_password, ReturnType.Next);
            CustomReturnEffect.SetReturnCommand(myentry_password, new Command(() =>
            {
                myentry_confirm_password.Focus();
            }));

            myentry_confirm_password = new ImageEntry()
            {
                Placeholder = "Confirmer le mot de passe",
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.Black,
                IsPassword = true,
                Keyboard = Keyboard.Create(KeyboardFlags.None),
                HeightRequest = 43,
                FontSize = 13,
                Image = "password",
                ImageHeight = 20,
                ImageWidth = 20,
                WidthRequest = 270,
                FontFamily = "Lato-Regular"
            };

            // Done is set only on the last entry. Its command awaits the same submission method as
            // the button, so pressing return here submits the form.
            CustomReturnEffect.SetReturnType(myentry_confirm_password, ReturnType.Done);
            CustomReturnEffect.SetReturnCommand(myentry_confirm_password, new Command(async () =>
            {
                await button_inscription();
            }));

            compte_deja = new Label
            {
                Text = "J'ai déjà un compte",
                TextColor = Color.White,
                FontSize = 18,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontFamily = "Lato-Regular",
                FontAttributes = FontAttributes.Bold
            };
            BoxView line = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 1,
                Color = Color.FromHex("4EB6AC")
            };

            // The label and the one-pixel BoxView under it are stacked to look like an underlined
            // link. The tap recognizer is attached to the label only, so the line itself does not
            // respond to taps.
            StackLayout s = new StackLayout
            {
                Padding = new Thickness(0,5,0,0),
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.Transparent,
                Orientation = StackOrientation.Vertical,
                Children =
                {
                    compte_deja,
                    line
                }  
            };

            s_inscrire = new Button()
            {
                Text = "M'inscrire",
                BackgroundColor = Color.FromHex("#4EB6AC"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 46,
                CornerRadius = 23,
                FontAttributes = FontAttributes.Bold,
                BorderWidth = 2,
                BorderColor = Color.Transparent,
                WidthRequest = 184,
                TextColor = Color.White,
                FontSize = 16,
                Margin = new Thickness(0, 30, 0, 10),
                FontFamily = "Lato-Regular"
            };

            // The handler awaits the submission, but nothing disables the button meanwhile.
            s_inscrire.Clicked += async (sender, e) =>
            {
                await button_inscription();
            };
            

            TapGestureRecognizer tap_connexion = new TapGestureRecognizer();
            tap_connexion.Tapped += (sender, e) =>
            {
                // MainPage is replaced rather than pushed, so this page is discarded and there is
                // no back navigation to it. The empty string is the same argument used after a 401
                // response.
                Application.Current.MainPage = new ConnexionPage("");
                };

            compte_deja.GestureRecognizers.Add(tap_connexion);

            // The checkbox starts unchecked, so the terms prompt in button_inscription appears
            // unless the user taps this image first.
            image_check_cgu = new Image()
            {
                Source = "unmark.png",
                HeightRequest = 20,
                WidthRequest = 20

            };

            UnderlineLabel cgu = new UnderlineLabel()
            {
                Text = "J'accepte les CGU & CGV de JalriTro",
                FontFamily = "Lato-Regular",
                TextColor = Color.Black,
                VerticalTextAlignment = TextAlignment.Center
            };

            StackLayout ss1 = new StackLayout
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0, 10,0, 0),
                Children =
                {
                    image_check_cgu,
                    cgu
                }
            };


            // This recognizer is the toggle for the checkbox image and is attached to it further
            // down. The recognizer created next opens the terms page when the underlined label is
            // tapped.
            TapGestureRecognizer tap_check_cgu = new TapGestureRecognizer();


            TapGestureRecognizer tgcgu = new TapGestureRecognizer();
            tgcgu.Tapped += (sender, e) =>
            {
                // Device.OpenUri hands the address to the platform, which opens it outside the
                // app.
                Device.OpenUri(new Uri("https://lender.example/cgu.php"));

            };



            cgu.GestureRecognizers.Add(tgcgu);



            tap_check_cgu.Tapped += (sender, e) =>
            {
                // A string assigned to Source that is not an absolute URI becomes a
                // FileImageSource. The cast back to string yields its file name, so the comparison
                // checks the file name, not the picture.
                if ((string)(FileImageSource)image_check_cgu.Source == "mark.png")
                {
                    image_check_cgu.Source = "unmark.png";
                }
                else
                {
                    image_check_cgu.Source = "mark.png";
                }
            };


            image_check_cgu.GestureRecognizers.Add(tap_check_cgu);

            // Only the five entries sit inside the ScrollView. The title, logo, checkbox row,
            // button and link stay outside it, in a layout that does not scroll.
            StackLayout ss = new StackLayout
            {
                Padding = new Thickness(0, 20, 0, 30),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Children =
                {
                    label_obberia_2,
                    logo_obberia,
                    new ScrollView
                    {
                        Content = new StackLayout
                        {
                            Children =
                            {
                                myentry_nom,
                                myentry_phone,
                                myentry_email,
                                myentry_password,
                                myentry_confirm_password
                            }
                        }

                    },
                    ss1,
                    s_inscrire,
                    s
                }
            };

            Content = ss;

            BackgroundColor = Color.FromHex("#009688");
        }

        /// <summary>
        /// The checks are nested if/else blocks. Each failure shows an alert and the method ends
        /// without checking anything further. Order matters: emptiness of every field comes first,
        /// then terms acceptance, then password match, then email format, then phone format.
        /// </summary>
        private async Task button_inscription()
        {
            try
            {
                // Connectivity is checked before any field, so with no network the user sees only
                // this alert, whatever the form contains.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    await DisplayAlert("", "Veuillez activer votre connexion internet 😅", "OK");

                }
                else
                {
                    // IsNullOrEmpty does not trim, so a name of only spaces, such as "   ", passes
                    // this check and later checks as well.
                    if (string.IsNullOrEmpty(myentry_nom.Text))
                    {
                        await DisplayAlert("", "Veuillez renseigner votre identité", "OK");
                        myentry_nom.Focus();
                    }
                    else
                    {


                        if (string.IsNullOrEmpty(myentry_phone.Text))
                        {
                            await DisplayAlert("", "Veuillez renseigner votre numéro de téléphone", "OK");
                            myentry_phone.Focus();
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(myentry_email.Text))
                            {
                                await DisplayAlert("", "Veuillez renseigner votre adresse mail", "OK");
                                myentry_email.Focus();
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(myentry_password.Text))
                                {
                                    await DisplayAlert("", "Veuillez créer un mot de passe", "OK");
                                    myentry_password.Focus();
                                }
                                else
                                {
                                    if (string.IsNullOrEmpty(myentry_confirm_password.Text))
                                    {
                                        await DisplayAlert("", "Veuillez confirmer votre mot de passe", "OK");
                                        myentry_confirm_password.Focus();
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(myentry_nom.Text) && !string.IsNullOrEmpty(myentry_phone.Text) && !string.IsNullOrEmpty(myentry_email.Text) && !string.IsNullOrEmpty(myentry_password.Text) && !string.IsNullOrEmpty(myentry_confirm_password.Text))
                                        {
                                            // If the user chooses the accept button, the checkbox
                                            // is marked and the whole method runs again from the
                                            // connectivity check. The return stops this call
                                            // either way, so its remaining steps never run twice.
                                            if ((string)(FileImageSource)image_check_cgu.Source != "mark.png")
                                            {
                                                if (await DisplayAlert("", "Veuillez accepter les CGU & CGV pour continuer.", "J'accepte", "Retour"))
                                                {
                                                    image_check_cgu.Source = "mark.png";
                                                    await button_inscription();
                                                }
                                                return;
                                            }


                                            // The comparison is exact and case-sensitive, so
                                            // "Abc1" and "abc1" do not match. On a mismatch both
                                            // entries are cleared, so the user has to type both
                                            // again.
                                            if (myentry_password.Text != myentry_confirm_password.Text)
                                            {
                                                await DisplayAlert("", "Veuillez saisir des mots de passe identiques.", "OK");
                                                myentry_password.Text = "";
                                                myentry_confirm_password.Text = "";
                                                myentry_password.Focus();

                                            }
                                            else
                                            {
                                                if (!Regex.Match(myentry_email.Text, @"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,})+)$").Success)
                                                {
                                                    await DisplayAlert("", "Veuillez entrer une adresse mail correcte.", "OK");
                                                    myentry_email.Focus();

                                                }
                                                else
                                                {
                                                    // The number must be a plus sign, one digit from 1
                                                    // to 9, then 3 to 14 more digits: 4 to 15 digits in
                                                    // all. Example: "+33612345678" passes. "0612345678"
                                                    // fails without the plus, "+0612" fails on the
                                                    // leading zero, and any space fails.
                                                    if (!Regex.Match(myentry_phone.Text, @"^\+[1-9]{1}[0-9]{3,14}$").Success)
                                                    {
                                                        await DisplayAlert("", "Format de numéro de téléphone incorrect\nVeuillez rentrer le numéro avec l'indicatif de votre pays.\nExemple : + xxxxxxxx", "OK");
                                                        myentry_phone.Focus();

                                                    }
                                                    else
                                                    {
                                                        // The confirmation summary lists the name, phone and
                                                        // email only; the password is not shown.
                                                        string a =
                                                            "Nom & Prénoms : " + myentry_nom.Text +
                                                            "\nNuméro de téléphone : " + myentry_phone.Text +
                                                            "\nE-mail : " + myentry_email.Text;
                                                        if (await DisplayAlert("Résumé", a, "CONFIRMER",
                                                                "ANNULER"))
                                                        {
                                                            // The loading overlay stays up while CreateAccount
                                                            // is awaited. If the call throws, the catch block
                                                            // hides it.
                                                            UserDialogs.Instance.ShowLoading(
                                                                "Création de votre compte en cours ...");
                                                            var bb = new BackEnd();

                                                            // CreateAccount returns a string that selects the
                                                            // outcome: "OK" means success, "401" triggers the
                                                            // session reset, and any other value is shown to the
                                                            // user as it is.
                                                            var s = await bb.CreateAccount(myentry_nom.Text,
                                                                myentry_phone.Text, myentry_email.Text,
                                                                myentry_password.Text);


                                                            UserDialogs.Instance.HideLoading();

                                                            switch (s)
                                                            {
                                                                case "OK":
                                                                    // On success the alert names the email address and
                                                                    // phone number that were entered. ConnexionPage then
                                                                    // receives the email, where other callers in this
                                                                    // file pass an empty string.
                                                                    await DisplayAlert("",
                                                                        "Un code de validation a été envoyé dans votre boîte mail : " +
                                                                        myentry_email.Text + "\n et au numéro : " +
                                                                        myentry_phone.Text, "OK");
                                                                    Application.Current.MainPage =
                                                                        new ConnexionPage(myentry_email.Text);
                                                                    break;
                                                                default:
                                                                    UserDialogs.Instance.HideLoading();
                                                                    // A "401" result clears every stored Settings value
                                                                    // listed below, sets Connexion to "non" and replaces
                                                                    // the main page with ConnexionPage, just like the
                                                                    // link on this page.
                                                                    if (s == "401")
                                                                    {
                                                                        await DisplayAlert("",
                                                                            "Session expirée\nVeuillez-vous reconnectez",
                                                                            "OK");

                                                                        Settings.Connexion = "non";
                                                                        Settings.Email = "";
                                                                        Settings.GeneralSettings = "";
                                                                        Settings.Id = "";
                                                                        Settings.Message = "";
                                                                        Settings.Status = "";
                                                                        Settings.Token = "";
                                                                        Application.Current.MainPage =
                                                                            new ConnexionPage("");
                                                                    }
                                                                    else
                                                                    {
                                                                        // Any result other than "OK" or "401" is used
                                                                        // directly as the alert text.
                                                                        await DisplayAlert("",
                                                                            s,
                                                                            "OK");
                                                                    }


                                                                    break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception e)
            {
                // Any exception in the flow is shown as a generic message and reported to
                // analytics as fatal. The overlay is hidden first, so it cannot stay on screen.
                UserDialogs.Instance.HideLoading();
                await DisplayAlert("", "Erreur dans le traitement", "OK");
                GoogleAnalytics.Current.Tracker.SendException(e, true);
            }
        }

         protected override void OnAppearing()
        {
            base.OnAppearing();
            // A page-view hit named after this page's Title is sent to Google Analytics each time
            // the page appears, not only the first time.
            GoogleAnalytics.Current.Tracker.SendView(Title);
         }
        }
}
