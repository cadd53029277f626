/*
 * Runs a popup form that sends money, or buys credit or an internet bundle, for a phone number,
 * with the operation chosen by the type string passed in. The constructor builds every view and
 * attaches the handlers. The beneficiary box takes a number or a contact, and tapping the amount
 * label calls GetInfos, which fetches the offers for that number into montantby and lists them in
 * a choice sheet. The PAYER button checks the form, matches the chosen label back to an offer and
 * either pays from the account through BackEnd or leaves the details in Settings.Montant and sends
 * a MessagingCenter message. OnAppearing checks the contacts permission, which sets the keyboard,
 * the placeholder text and the suggestion source, and fills the form from an earlier transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using Syncfusion.SfAutoComplete.XForms;
using Xamarin.Forms.PlatformConfiguration;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Splat;
using Acr.UserDialogs;
using Rg.Plugins.Popup.Extensions;
using ImageCircle.Forms.Plugin.Abstractions;
using Realms;
using Plugin.Connectivity;
using Teldara.DB;
using Lottie.Forms;
using Plugin.Share;
using Plugin.Share.Abstractions;
using Plugin.Permissions.Abstractions;
using Plugin.Permissions;
using EntryCustomReturn.Forms.Plugin.Abstractions;
using static Teldara.DB.BackEnd;
using Plugin.GoogleAnalytics;
using Teldara.Helpers;


namespace Teldara.Pages
{
    /// <summary>
    /// Most fields hold views that the handlers and GetInfos show, hide or read after the
    /// constructor has returned.
    /// </summary>
    public class TransfertPage : PopupPage
    {
        /// <summary>
        /// Its Text is the number that GetInfos sends and that payment uses; OnAppearing sets its
        /// Keyboard, and ValueChanged reads it.
        /// </summary>
        SfAutoComplete numero_beneficaire;
        Label montant, indicatif, nom_contact_select, payer_par;
        Image image_montant;
        StackLayout stack_lottie, stack_logo, stack_all_radio;
        BoxView boxview_2;
        Grid grid;
        AnimationView anim, anim_visa;
        StackLayout stack_num;
        Image image_radio_2, image_radio_1, image_visa, image_compte;

        Label label_1, label_2;

        /// <summary>
        /// The contacts permission status as last checked or requested in OnAppearing.
        /// </summary>
        PermissionStatus status;
        /// <summary>
        /// The last accepted numeric entry of this popup; a new popup starts without one.
        /// </summary>
        public int num_temp;

        /// <summary>
        /// Offers for the current number and type, replaced on each GetInfos call; the amount sheet
        /// is built from it and PAYER matches the chosen label against it.
        /// </summary>
        List<MontantByOpe> montantby = new List<MontantByOpe>();

        /// <summary>
        /// The fee of the matched offer; the PAYER handler sets it while picking the offer and
        /// shows it in the summary.
        /// </summary>
        string frais = "";

        /// <summary>
        /// A copy of the type argument, so the handlers and GetInfos can test its keywords after
        /// the constructor.
        /// </summary>
        string type_ = "";

        /// <summary>
        /// The earlier transaction used to fill in the number, amount and name; it is null for a
        /// new transfer, and OnAppearing checks it before reading the number and amount.
        /// </summary>
        MesTransactionsAffichage transaction;
        /// <summary>
        /// The value "oui" means an earlier transaction is being sent again: the name label takes
        /// its beneficiary name, and PAYER reloads montantby before matching.
        /// </summary>
        string renvoyer__ = "";
        /// <summary>
        /// Builds the whole layout in code and attaches every handler. The type picks the title,
        /// the logo and which offers GetInfos loads; trans and renvoyer fill in the form. Nothing
        /// is fetched here: offers come later from GetInfos, and contacts come from OnAppearing.
        /// </summary>
        public TransfertPage(string type, MesTransactionsAffichage trans, string renvoyer)
        {
            renvoyer__ = renvoyer;
            type_ = type;

            transaction = trans;

            var name = new Label
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.FromHex("009688"),
                FontAttributes = FontAttributes.Bold,
                FontSize = 18,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontFamily = "Lato-Regular",
            };

            // The else-if chain stops at the first keyword found, so a type holding several
            // keywords gets the earliest title in this order, and a type holding none leaves the
            // title empty.
            if (type.Contains("flooz"))
            {
                name.Text = "Flooz";
            }
            else if (type.Contains("tmoney"))
            {
                name.Text = "TMoney";
            }
            else if (type.Contains("credit"))
            {
                name.Text = "Achat de Crédit";
            }
            else if (type.Contains("forfait"))
            {
                name.Text = "Achat Forfait Internet";
            }


            var img1 = new Image
            {
                HeightRequest = 80,
                WidthRequest = 80,
            };

            // These are separate ifs, unlike the title chain, so when several keywords match, the
            // last one sets the logo.
            if (type.Contains("flooz"))
            {
                img1.Source = "group_flooz.png";
            }
            if (type.Contains("tmoney"))
            {
                img1.Source = "group_tmoney.png";
            }
            if (type.Contains("credit"))
            {
                img1.Source = "group_credit.png";
            }
            if (type.Contains("forfait"))
            {
                img1.Source = "group_forfait.png";
            }


            stack_logo = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(30, 3, 30, 7),
                Orientation = StackOrientation.Vertical,
                Children =
                {
                    img1,
                }
            };

            numero_beneficaire = new SfAutoComplete
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.Black,
                BorderColor = Color.FromHex("009688"),
                Delimiter = "Lato-Regular",
                WidthRequest = 180,
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(0, 5, 0, 5),

            };
          
            // Suggestions show each contact's name, while the selected value is its number; the
            // items set as DataSource in OnAppearing must expose both.
            numero_beneficaire.DisplayMemberPath = "name";
            numero_beneficaire.SuggestionMode = SuggestionMode.StartsWith;

            numero_beneficaire.AutoCompleteMode = AutoCompleteMode.Suggest;
           
            numero_beneficaire.ShowDropDownHeaderView = true;
            numero_beneficaire.DropDownHeaderViewHeight = 50;
            numero_beneficaire.TextHighlightMode = OccurrenceMode.MultipleOccurrence;
            numero_beneficaire.HighlightedTextColor = Color.Red;
            numero_beneficaire.HighlightedTextFontAttributes = FontAttributes.Bold;
            numero_beneficaire.NoResultsFoundText = "Pas de contacts";
            numero_beneficaire.Watermark = "Saisir ici";
            numero_beneficaire.MaximumSuggestion = 5;
            numero_beneficaire.SelectedValuePath = "number";
            numero_beneficaire.ShowClearButton = true;
            numero_beneficaire.DropDownItemFontFamily = "Lato-Regular";
            numero_beneficaire.ItemPadding = new Thickness(5, 2, 3, 2);
            // Each dropdown row is a single label bound to the contact's name.
            var template_contact = new DataTemplate(() =>

            {
                var stack_contact = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                };

                var contact_name = new Label
                {
                    FontFamily = "Lato-Regular",

                    Margin = new Thickness(5, 2, 3, 2),


                };
                contact_name.SetBinding(Label.TextProperty, "name");

                stack_contact.Children.Add(contact_name);

                return new ViewCell { View = stack_contact };
            });

            numero_beneficaire.ItemTemplate = template_contact;
            // Limits the typed value to 8 digits. Text that parses as an int with 8 digits or
            // fewer is saved in num_temp. A longer number brings back the last saved value, so
            // typing "901234567" after "90123456" shows "90123456" again. Text that does not
            // parse, such as a contact name or a number too large for int, only resets the amount
            // label.
            numero_beneficaire.ValueChanged += (object sender, Syncfusion.SfAutoComplete.XForms.ValueChangedEventArgs e) =>
            {
                if (int.TryParse(numero_beneficaire.Text, out int n))
                {


                    // n.ToString() drops leading zeros, so "0901" counts as 3 digits here.
                    if (n.ToString().Length < 8)
                    {

                        // Under 8 digits, the label keeps its text only when the keyboard is the
                        // telephone one and the label holds the contacts placeholder; in every
                        // other case it is emptied.
                        if (numero_beneficaire.Keyboard != Keyboard.Telephone)
                        {
                            nom_contact_select.Text = "";
                        }


                        if (nom_contact_select.Text != "Numéro ou Nom bénéficiaire")
                        {
                            nom_contact_select.Text = "";
                        }


                    }

                    if (n.ToString().Length <= 8)
                    {
                        // Parsing Text again gives the same value as n; this entry becomes the
                        // fallback for the next entry that is too long.
                        num_temp = int.Parse(numero_beneficaire.Text);
                    }
                    else
                    {
                        // The entry that is too long is dropped, and the field shows the last
                        // accepted number instead.
                        numero_beneficaire.Text = num_temp.ToString();
                    }
                }
                else
                {
                    // Offers depend on the number, so an amount chosen while other text was in the
                    // box goes back to the placeholder.
                    if (montant.Text != "Choisir le montant à envoyer")
                    {
                        montant.Text = "Choisir le montant à envoyer";
                    }

                }
            };

         

            // Picking a suggested contact replaces the typed text with the contact's number
            // reduced to local digits. The amount is reset first, because offers are fetched per
            // number.
            numero_beneficaire.SelectionChanged += (object sender, Syncfusion.SfAutoComplete.XForms.SelectionChangedEventArgs e) =>
            {


                if (montant.Text != "Choisir le montant à envoyer")
                {
                    montant.Text = "Choisir le montant à envoyer";
                }

                // SelectedItem is cast with "as"; the clear button leaves no item, and then
                // there is no contact to take.
                var beneficiaire = numero_beneficaire.SelectedItem as Contacts;
                if (beneficiaire == null)
                    return;

                nom_contact_select.Text = beneficiaire.name;


                // Spaces are removed first, so the anchored prefix patterns see the number's first
                // characters. For example, "+228 90 12 34 56" becomes "+22890123456", and the
                // third pattern then strips "+228" to leave "90123456".
                numero_beneficaire.Text = beneficiaire.number.Replace(" ", "");
                // The "00228", "228" and "+228" prefixes (in brackets or not) are stripped only at
                // the start, so the same digits inside the local number stay.
                numero_beneficaire.Text = Regex.Replace(numero_beneficaire.Text, @"^\(?00228\)?", "");
                numero_beneficaire.Text = Regex.Replace(numero_beneficaire.Text, @"^\(?228\)?", "");
                numero_beneficaire.Text = Regex.Replace(numero_beneficaire.Text, @"^\(?\+228\)?", "");
                // Once the prefixes are gone, any brackets, dashes and plus signs left are removed
                // wherever they are, so "(90)-12-34-56" ends as "90123456".
                numero_beneficaire.Text = numero_beneficaire.Text.Replace("(", "");
                numero_beneficaire.Text = numero_beneficaire.Text.Replace(")", "");
                numero_beneficaire.Text = numero_beneficaire.Text.Replace("-", "");
                numero_beneficaire.Text = numero_beneficaire.Text.Replace("+", "");




            };

            numero_beneficaire.DropDownItemFontFamily = "Lato-Regular";

            numero_beneficaire.LoadMoreText = "Charger plus ...";
            numero_beneficaire.LoadMore(5);
            // Suggestions open only after two characters have been typed, with a 150 ms delay.
            numero_beneficaire.PopupDelay = 150;
            numero_beneficaire.MinimumPrefixCharacters = 2;
            numero_beneficaire.ShowBorder = true;

            // A thin rule under the amount; GetInfos hides it together with the rest of the form.
            boxview_2 = new BoxView
            {

                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 1,
                Color = Color.Black,
                Margin = new Thickness(0, 0, 10, 0),
            };

            // Shows the chosen contact's name or a placeholder. Its text also decides whether the
            // account payment writes Settings.Montant, because the two placeholder strings are
            // excluded there.
            nom_contact_select = new Label
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.FromHex("009688"),
                FontAttributes = FontAttributes.Bold,
                FontFamily = "Lato-Regular",
            };
            // When a transaction is sent again, the earlier beneficiary's name shows at once;
            // OnAppearing sets it again from the same transaction.
            if (renvoyer == "oui")
            {
                nom_contact_select.Text = trans.nombeneficiare;
            }


            // A fixed country-code label shown before the number. It is not part of
            // numero_beneficaire.Text, which matches the prefix stripping in SelectionChanged.
            indicatif = new Label
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                Text = "+228",
                FontFamily = "Lato-Regular",

            };

            stack_num = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    indicatif,
                    numero_beneficaire,
                }
            };

            var img_contact = new Image { Source = "contact.png", WidthRequest = 24, HeightRequest = 24, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.EndAndExpand };

            // Gives this entry's keyboard a "Next" return key.
            EntryCustomReturn.Forms.Plugin.Abstractions.CustomReturnEffect.SetReturnType(numero_beneficaire, EntryCustomReturn.Forms.Plugin.Abstractions.ReturnType.Next);

            anim_visa = new AnimationView
            {
                Animation = "credit_card.json",
                AutoPlay = true,
                Loop = true,
                HeightRequest = 40,
                WidthRequest = 30,
            };

            image_montant = new Image { Source = "montant.png", HeightRequest = 25, WidthRequest = 25 };
            // Works as the amount picker, not as an input: its text stays a placeholder until an
            // offer is picked, and PAYER reads the chosen offer back from this text. The forfait
            // type starts with the data placeholder, and PAYER accepts neither placeholder as a
            // choice.
            montant = new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 43,
                FontSize = 15,
                WidthRequest = 270,
                FontFamily = "Lato-Regular",
                BackgroundColor = Color.Transparent,
                TextColor = Color.FromHex("009688"),
                Text = type_.Contains("forfait") ? "Choisir le data" : "Choisir le montant à envoyer",
                Margin = new Thickness(0, 10, 0, 5),

            };

            var tap = new TapGestureRecognizer();
            // Offers are fetched on every tap, so they belong to the number in the box at that
            // moment. An empty number sends the user back to the field, and without a network
            // nothing is fetched.
            tap.Tapped += async (object sender, EventArgs e) =>
            {
                if (CrossConnectivity.Current.IsConnected)
                {

                    if (String.IsNullOrEmpty(numero_beneficaire.Text))
                    {
                        await DisplayAlert("", "Veuillez entrer le numéro de bénéficiaire", "OK");
                        numero_beneficaire.Focus();
                    }
                    else if (!String.IsNullOrEmpty(numero_beneficaire.Text))
                    {
                        await GetInfos();

                        // An empty list means GetInfos found no offer and has already told the
                        // user, so no sheet opens.
                        if (montantby.Count != 0)
                        {

                            var mesmo = new ActionSheetConfig();
                            foreach (MontantByOpe t in montantby)
                            {
                                // Each entry writes its own offer's libelle into the label and
                                // turns it black; foreach gives every iteration its own t, so each
                                // closure keeps its offer.
                                mesmo.Add(t.libelle, () =>
                                {
                                    montant.Text = t.libelle;
                                    montant.TextColor = Color.Black;

                                }, null);

                            }
                            if (type_.Contains("forfait"))
                            {
                                mesmo.Title = "Data à envoyer";
                            }
                            else
                            {
                                mesmo.Title = "Montant à envoyer";
                            }
                            // On Android the sheet opens as a dialog with "Annuler" as the
                            // destructive button; on iOS it opens as a bottom sheet with "Annuler"
                            // as the cancel button. Other platforms get neither setting.
                            if (Device.RuntimePlatform == Device.Android)
                            {
                                mesmo.SetUseBottomSheet(false);
                                mesmo.SetDestructive("Annuler");
                            }
                            else if (Device.RuntimePlatform == Device.iOS)
                            {
                                mesmo.SetUseBottomSheet(true);
                                mesmo.SetCancel("Annuler");
                            }

                            // ActionSheet shows the sheet and returns at once; the label changes
                            // later, when an entry is picked.
                            UserDialogs.Instance.ActionSheet(mesmo);
                        }

                    }
                }
                else
                {
                    await DisplayAlert("", "Veuillez activer votre connexion internet 😅", "OK");
                }
            };
            montant.GestureRecognizers.Add(tap);


            payer_par = new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.FromHex("009688"),
                FontSize = 15,
                FontFamily = "Lato-Regular",
                Text = "Payer par : ",
                Margin = new Thickness(0, 10, 0, 2),

            };

            // The payment-mode radio buttons are plain images: the file shown is the selection
            // state, and PAYER reads it back by file name.
            image_radio_1 = new Image { Source = "circle_empty.png", HeightRequest = 20, WidthRequest = 20 };
            image_compte = new Image { Source = "icon_labo_2.png", HeightRequest = 30, WidthRequest = 30 };

            label_1 = new Label { Text = "Compte NamCrédit", FontFamily = "Lato-Regular", TextColor = Color.Black, VerticalTextAlignment = TextAlignment.Center };

            var stack_radio_1 = new StackLayout
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0, 4, 0, 0),
                Children =
                {
                    image_radio_1,
                    image_compte,
                    label_1
                }
            };

            var tap_compte = new TapGestureRecognizer();
            // Tapping a row fills its own circle and empties the other, so after a tap exactly one
            // mode is filled.
            tap_compte.Tapped += async (object sender, EventArgs e) =>
            {
                image_radio_1.Source = "circle_filled.png";
                image_radio_2.Source = "circle_empty.png";

            };
            stack_radio_1.GestureRecognizers.Add(tap_compte);

            image_radio_2 = new Image { Source = "circle_empty.png", HeightRequest = 20, WidthRequest = 20 };
            image_visa = new Image { Source = "visa.png", HeightRequest = 30, WidthRequest = 30 };

            label_2 = new Label { Text = "Carte de Crédit", FontFamily = "Lato-Regular", TextColor = Color.Black, VerticalTextAlignment = TextAlignment.Center };

            var stack_radio_2 = new StackLayout
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0, 4, 0, 0),
                Children =
                {
                    image_radio_2,
                   anim_visa,
                    label_2
                }
            };

            var tap_visa = new TapGestureRecognizer();
            tap_visa.Tapped += async (object sender, EventArgs e) =>
            {
                image_radio_2.Source = "circle_filled.png";
                image_radio_1.Source = "circle_empty.png";

            };
            stack_radio_2.GestureRecognizers.Add(tap_visa);

            // The radio group; GetInfos hides and shows it, along with payer_par, as part of the
            // form.
            stack_all_radio = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Vertical,
                Children =
                {
                    stack_radio_1,
                }
            };

            var valider = new Button
            {
                Text = "PAYER",
                FontAttributes = FontAttributes.Bold,
                BackgroundColor = Color.FromHex("#4EB6AC"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 50,
                TextColor = Color.White,
                FontSize = 16,
                WidthRequest = 150,
                Margin = new Thickness(0, 20, 0, 10),
                FontFamily = "Lato-Regular",
            };

            // Checks the number, the amount and the payment mode in that order, matches the label
            // to an offer, shows a summary, then either pays from the account or hands off to the
            // other mode. Any exception inside, including a failing int.Parse or cast, lands in
            // the catch below, which hides the loader.
            valider.Clicked += async (object sender, EventArgs e) =>
            {
                try
                {


                    // The sources were set from strings, which Xamarin.Forms turns into
                    // FileImageSource, so these casts give the file names compared below.
                    FileImageSource img = (FileImageSource)image_radio_1.Source;
                    FileImageSource img2 = (FileImageSource)image_radio_2.Source;

                    if (String.IsNullOrEmpty(numero_beneficaire.Text))
                    {
                        await DisplayAlert("", "Veuillez entrer le numéro de bénéficiaire", "OK");
                        numero_beneficaire.Focus();
                    }
                    else if (String.IsNullOrEmpty(montant.Text))
                    {
                        await DisplayAlert("", "Veuillez sélectionner un montant", "OK");
                        montant.Focus();
                    }
                    else if (montant.Text == "Choisir le montant à envoyer" || montant.Text == "Choisir le data")
                    {
                        // The label still holds a placeholder, so nothing has been picked; the
                        // message wording follows the type.
                        await DisplayAlert("", type_.Contains("forfait") ? "Veuillez sélectionner le data" : "Veuillez sélectionner un montant", "OK");
                        montant.Focus();
                    }

                    else if (img.File == "circle_empty.png" && img2.File == "circle_empty.png")
                    {
                        await DisplayAlert("", "Veuillez choisir un mode de Paiement", "OK");
                    }
                    else if (!String.IsNullOrEmpty(numero_beneficaire.Text) && !String.IsNullOrEmpty(montant.Text) && montant.Text != "Choisir le montant à envoyer" &&
                        ((img.File != "circle_empty.png" && img2.File == "circle_empty.png") || (img.File == "circle_empty.png" && img2.File != "circle_empty.png")))
                    {
                        // Reached only when exactly one mode is filled, since the earlier branches
                        // handle empty fields and no mode. Connectivity is checked only after this
                        // validation, so form errors still show offline.
                        if (CrossConnectivity.Current.IsConnected)
                        {

                            // A transaction sent again may not have gone through the amount tap,
                            // so montantby is loaded here before matching.
                            if (renvoyer == "oui")
                            {
                                await GetInfos();
                            }

                            List<MontantByOpe> montants;

                            // A bundle is matched by its full label, other offers by the label's
                            // digits. For example, "1000 FCFA" set by OnAppearing gives "1000",
                            // which is compared with each offer's montant.
                            if (type.Contains("forfait"))
                            {
                                montants = montantby.FindAll(bk => bk.libelle == montant.Text);
                            }
                            else
                            {
                                montants = montantby.FindAll(bk => bk.montant == Regex.Replace(montant.Text, "[^0-9]+", string.Empty));
                            }



                        

                            string id_ = "";
                            string montantapayer = "";
                            string libelle = "";
                            string montant___ = "";
                            // With several matches the last one wins. With none, the five values
                            // stay empty strings, and for a bundle the later int.Parse of the
                            // empty amount throws into the catch below.
                            foreach (MontantByOpe mon in montants)
                            {
                                id_ = mon.idmonanttransaction;
                                montantapayer = mon.montantapayer;
                                libelle = mon.libelle;
                                montant___ = mon.montant;
                                frais = mon.frais;
                            }


                            string affiche_msg = "";

                            // The summary depends on the mode: paying from the account shows no
                            // fee and the offer amount as the total, while the other mode shows
                            // the offer's fee and montantapayer in euros.
                            if (type.Contains("forfait"))
                            {
                               

                                affiche_msg = "Numéro du bénéficiaire : " + numero_beneficaire.Text + "\nData à envoyer : " + libelle + " (" + montant___ + " FCFA)" +
                                    "\nFrais : " + frais + " Euros\nTotal à payer : " + montantapayer + " Euros";

                                if (img.File == "circle_filled.png")
                                {
                                    affiche_msg = "Numéro du bénéficiaire : " + numero_beneficaire.Text + "\nData à envoyer : " + libelle + " (" + montant___ + " FCFA)" +
                                    "\nFrais : 0 FCFA\nTotal à payer : " + montant___+ " FCFA";
                                }
                            }
                            else
                            {

                           

                                affiche_msg = "Numéro du bénéficiaire : " + numero_beneficaire.Text + "\nMontant à envoyer : " + montant.Text +
                                    "\nFrais : " + frais + " Euros\nTotal à payer : " + montantapayer + " Euros";

                                if (img.File == "circle_filled.png")
                                {
                                    affiche_msg = "Numéro du bénéficiaire : " + numero_beneficaire.Text + "\nMontant à envoyer : " + montant.Text +
                                        "\nFrais : 0 FCFA\nTotal à payer : " + montant.Text;
                                }
                            }

                              

                            // DisplayAlert returns true only for "Passer au paiement"; "Revenir"
                            // leaves the form as it is.
                            if (await DisplayAlert("Résumé", affiche_msg, "Passer au paiement", "Revenir"))
                            {

                                if (img.File == "circle_filled.png")
                                {
                                    // This loader covers only the client lookup; it is shown again
                                    // below once the balance check passes.
                                    UserDialogs.Instance.ShowLoading("Paiement en cours ...");

                                    BackEnd db = new BackEnd();
                                    Client client = await db.GetClientDetails();

                                    UserDialogs.Instance.HideLoading();

                                    // The amount to charge is the bundle's montant, or the label's
                                    // digits for other types, so "2 500 FCFA" gives 2500.
                                    int montant4 = 0;
                                    if (type.Contains("forfait"))
                                    {
                                        montant4 = int.Parse(montant___);
                                    }
                                    else
                                    {
                                        string montant_ = Regex.Replace(montant.Text, "[^0-9]+", string.Empty);
                                        montant4 = int.Parse(montant_);
                                    }
                                

                                        // An empty balance counts as insufficient and ends the
                                        // handler. A balance that is not a whole number makes
                                        // int.Parse throw into the catch.
                                        if (string.IsNullOrEmpty(client.solde))
                                        {
                                            await DisplayAlert("", "Votre solde est insuffisant pour réaliser cette opération\n" +
                                        "Veuillez recharger votre compte", "OK");
                                            return;
                                        }

                                        if (int.Parse(client.solde) >= montant4)
                                    {
                                        UserDialogs.Instance.ShowLoading("Paiement en cours ...");
                                        // Settings.Montant joins the amount, number, offer id and
                                        // name with "|", as in "500|90123456|7|name". It is
                                        // written only when the name label is not one of the two
                                        // placeholders.
                                        if (nom_contact_select.Text != "Numéro ou Nom bénéficiaire" && nom_contact_select.Text != "Numéro du bénéficiaire")
                                        {
                                            Settings.Montant = montant4.ToString() + "|" + numero_beneficaire.Text + "|" + id_ + "|" + nom_contact_select.Text;
                                        }
                        

                                        // "OK" means success and "401" an ended session; any other
                                        // value is shown as a processing error. The loader is
                                        // hidden before either alert.
                                        String payment_result = await db.CreateTransaction(montant4.ToString(), numero_beneficaire.Text, id_, nom_contact_select.Text, "2", "");
                                        if (payment_result != "OK")
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            if (payment_result == "401")
                                            {
                                                // The stored session values are emptied and the app
                                                // root is replaced by ConnexionPage, so the user has
                                                // to log in again.
                                                await UserDialogs.Instance.AlertAsync("", "Session expirée\nVeuillez-vous reconnectez", "OK");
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
                                                await UserDialogs.Instance.AlertAsync("", "Erreur dans le traitement", "OK");
                                            }

                                        }
                                        else
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            await UserDialogs.Instance.AlertAsync("Transaction effectuée avec succès", "", "OK");
                                            // CloseAllPopup is not awaited, so the handler returns
                                            // while the popups are still being removed.
                                            CloseAllPopup();
                                        }
                                    }
                                    else
                                    {
                                        await DisplayAlert("", "Votre solde est insuffisant pour réaliser cette opération\n" +
                                        "Veuillez recharger votre compte", "OK");
                                    }

                                }
                                else if (img2.File == "circle_filled.png")
                                {
                                    // In the other mode the amount is worked out as in the account
                                    // path, but there is no balance check or transaction here.
                                    // Settings.Montant is always written, with whatever the name
                                    // label holds, before the message is sent and the popups
                                    // close.
                                    int montant5 = 0;

                                    if (type.Contains("forfait"))
                                    {
                                        montant5 = int.Parse(montant___);
                                    }
                                    else
                                    {
                                        montant5 = int.Parse(Regex.Replace(montant.Text, "[^0-9]+", string.Empty));
                                    }


                                    Settings.Montant = montant5.ToString() + "|" + numero_beneficaire.Text + "|" + id_ + "|" + nom_contact_select.Text;

                                    // MessagingCenter delivers this only to subscribers registered
                                    // for TransfertPage senders and this message name.
                                    MessagingCenter.Send<TransfertPage>(this, "stripe");
                                    CloseAllPopup();
                                }
                            }
                        }
                        else
                        {
                            await DisplayAlert("", "Veuillez activer votre connexion internet 😅", "OK");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // HideLoading here covers a throw raised while a loader is on screen, such as
                    // during GetClientDetails or CreateTransaction.
                    UserDialogs.Instance.HideLoading();
                    await DisplayAlert("", "Erreur dans le traitement\nVeuillez réessayer", "OK");


                    GoogleAnalytics.Current.Tracker.SendException(ex.ToString(), true);
                }
            };

            // ANNULER closes every popup, including any that lie beneath this one.
            Button close = new Button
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
                BorderColor = Color.FromHex("4EB6AC"),
                BorderWidth = 2,
            };

            close.Clicked += (object sender, EventArgs e) =>
            {
                CloseAllPopup();
            };

            // A single row: ANNULER goes in column 0 and PAYER in column 1, so cancel sits on the
            // left.
            grid = new Grid()
            {
                RowSpacing = 0,
            };
            grid.VerticalOptions = LayoutOptions.EndAndExpand;
            grid.HorizontalOptions = LayoutOptions.CenterAndExpand;
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            grid.Children.Add(valider, 1, 0);
            grid.Children.Add(close, 0, 0);

            // A loader animation shown in place of the form while GetInfos waits on the back end.
            anim = new AnimationView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Animation = "infinity_loader_.json",
                AutoPlay = true,
                Loop = true,
                HeightRequest = 100,
                WidthRequest = 100
            };

            // Starts hidden; during GetInfos it and the logo are the only visible parts of the
            // card.
            stack_lottie = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    anim,
                },
                IsVisible = false
            };


            // iOS gets a shorter card, 350 against 400. The order of Children is the on-screen
            // order, from the logo down to the buttons.
            var stack_about = new StackLayout
            {
                WidthRequest = 275,
                HeightRequest = Device.RuntimePlatform == Device.iOS ? 350 : 400,
                Padding = new Thickness(5, 3),
                Spacing = 2,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children =
                {


                    stack_logo,                    
                    stack_lottie,                        
                    nom_contact_select,
                    stack_num,
                    montant,
                    boxview_2,
                    payer_par,

                    stack_all_radio,
                    grid,

                }
            };

            var frame = new Frame
            {
                BackgroundColor = Color.White,
                Content = stack_about,
                CornerRadius = 6,
            };

            ScrollView scrollView = new ScrollView()
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Content = frame,
            };

            // The card sits inside a centred ScrollView, so the form can scroll on short screens.
            Content = scrollView;
        }

        /// <summary>
        /// A tap outside the card closes the whole popup stack through CloseAllPopup, and the
        /// method returns false.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            CloseAllPopup();
            return false;
        }

        /// <summary>
        /// Declared async void so that handlers can call it without awaiting; callers carry on
        /// before the animated pop has finished.
        /// </summary>
        private async void CloseAllPopup()
        {
            await Navigation.PopAllPopupAsync(true);
        }

        /// <summary>
        /// Loads the amounts or bundles offered for the current number and operation type into
        /// montantby. The form is hidden behind a loader during the call and shown again when it
        /// ends, whether GetNums returns data, null, or an exception is thrown.
        /// </summary>
        public async Task GetInfos()
        {
            // The form is hidden only when a number is present; with an empty number nothing is
            // fetched, and finally still shows every view.
            try
            {
                if (!String.IsNullOrEmpty(numero_beneficaire.Text))
                {
                    stack_lottie.IsVisible = true;
                    stack_num.IsVisible = false;
                    montant.IsVisible = false;
                    boxview_2.IsVisible = false;
                    grid.IsVisible = false;
                    nom_contact_select.IsVisible = false;
                    stack_all_radio.IsVisible = false;
                    payer_par.IsVisible = false;

                    anim.Play();

                    BackEnd db = new BackEnd();

                    Client client = await db.GetClientDetails();

                    // A null client is taken as an ended session. The alert, the closing of the
                    // popups and the push of ReconnectPage all happen before return, and finally
                    // then restores this form's views.
                    if (client == null)
                    {
                        await DisplayAlert("", "Session expirée\nVeuillez-vous reconnectez", "OK");
                        CloseAllPopup();
                        await Navigation.PushPopupAsync(new ReconnectPage());
                        return;
                    }

                    // GetNums supplies an id for each operation; the branches below pick the id
                    // for the first of type_'s keywords, checking credit, then forfait, then the
                    // other two.
                    BackEnd.ObberiaInfo infos = await db.GetNums();

                    if (infos != null)
                    {

                        if (type_.Contains("credit"))
                        {
                            // Clear empties the list held so far, then the field takes the list
                            // that the back end returns.
                            montantby.Clear();
                            montantby = await db.GetMontantByOperations(infos.ID_CREDIT, numero_beneficaire.Text);

                            // No offers means the back end accepted no offer for this number and
                            // operation. The user gets an alert naming the number, the focus goes
                            // back to the field, and montantby stays empty, so the tap handler
                            // opens no sheet.
                            if (montantby.Count == 0 && !String.IsNullOrEmpty(numero_beneficaire.Text))
                            {

                                await DisplayAlert("Infos", numero_beneficaire.Text + " n'est ni un numéro Moov/Togocel correct", "Ressaisir");
                                numero_beneficaire.Focus();
                            }


                        }
                        else if (type_.Contains("forfait"))
                        {
                            montantby.Clear();
                            montantby = await db.GetMontantByOperations(infos.ID_FORFAIT_INTERNET, numero_beneficaire.Text);

                            if (montantby.Count == 0 && !String.IsNullOrEmpty(numero_beneficaire.Text))
                            {

                                await DisplayAlert("Infos", numero_beneficaire.Text + " n'est ni un numéro Moov/Togocel correct", "Ressaisir");
                                numero_beneficaire.Focus();
                            }
                        }
                        else if (type_.Contains("flooz"))
                        {
                            montantby.Clear();
                            montantby = await db.GetMontantByOperations(infos.ID_FLOOZ, numero_beneficaire.Text);

                            if (montantby.Count == 0 && !String.IsNullOrEmpty(numero_beneficaire.Text))
                            {

                                await DisplayAlert("Infos", numero_beneficaire.Text + " n'est pas un numéro Moov correct", "Ressaisir");
                                numero_beneficaire.Focus();
                            }
                        }
                        else if (type_.Contains("tmoney"))
                        {
                            montantby.Clear();
                            montantby = await db.GetMontantByOperations(infos.ID_TMONEY, numero_beneficaire.Text);

                            if (montantby.Count == 0 && !String.IsNullOrEmpty(numero_beneficaire.Text))
                            {

                                await DisplayAlert("Infos", numero_beneficaire.Text + " n'est pas un numéro Togocel correct", "Ressaisir");
                                numero_beneficaire.Focus();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                // An exception hides any loader, reports the exception and shows a generic error;
                // finally runs after that alert.
                UserDialogs.Instance.HideLoading();
                GoogleAnalytics.Current.Tracker.SendException(ex, true);
                await DisplayAlert("", "Erreur dans le traitement", "OK");

            }
            finally
            {
                // The form comes back in every case, so the user can correct the number or retry.
                stack_num.IsVisible = true;
                montant.IsVisible = true;
                boxview_2.IsVisible = true;
                grid.IsVisible = true;
                nom_contact_select.IsVisible = true;

                anim.Pause();
                stack_lottie.IsVisible = false;

                stack_all_radio.IsVisible = true;
                payer_par.IsVisible = true;
            }
        }

        /// <summary>
        /// Runs each time the popup appears. If the contacts permission is granted, the page uses a
        /// text keyboard, contact suggestions and the contacts placeholder. If it is refused, the
        /// page uses a telephone keyboard and the number placeholder, and Settings.Contacts is set
        /// to "non" so later appearances do not ask again. In each path an earlier transaction,
        /// when there is one, fills in the number and amount.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            List<Contacts> contacts_phone = new List<Contacts>();

            // Reports a view of this page to the analytics tracker under its Title.
            GoogleAnalytics.Current.Tracker.SendView(Title);

            try
            {
                status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Contacts);

                if (status == PermissionStatus.Granted)
                {
                    numero_beneficaire.Keyboard = Keyboard.Text;
                    // When a transaction is sent again it must be non-null here, because its
                    // beneficiary name is read without a check.
                    nom_contact_select.Text = renvoyer__ == "oui" ? transaction.nombeneficiare : "Numéro ou Nom bénéficiaire";
                }
                else
                {
                    // Settings.Temp set to "oui" without the permission switches the page to
                    // number-only mode, so the telephone-keyboard branch just below runs as well.
                    if (Settings.Temp == "oui" && status != PermissionStatus.Granted)
                    {
                        Settings.Contacts = "non";

                        // A new transfer (no transaction) keeps its empty number and its placeholder.
                        if (transaction != null) numero_beneficaire.Text = transaction.numerobeneficiare;
                        // The stored amount uses comma separators: "1,000" becomes "1000 FCFA",
                        // whose digits PAYER later matches against an offer's montant.
                        if (transaction != null) montant.Text = transaction.montanttransaction.Replace(",", "") + " FCFA";
                    }

                    if (Settings.Contacts == "non")
                    {
                        numero_beneficaire.Keyboard = Keyboard.Telephone;
                        if (transaction != null) numero_beneficaire.Text = transaction.numerobeneficiare;
                        if (transaction != null) montant.Text = transaction.montanttransaction.Replace(",", "") + " FCFA";
                        nom_contact_select.Text = renvoyer__ == "oui" ? transaction.nombeneficiare : "Numéro du bénéficiaire";

                    }
                }

                if (status == PermissionStatus.Granted)
                {
                    // A platform service reached through DependencyService supplies the contacts,
                    // which become the only data source of the autocomplete.
                    contacts_phone = DependencyService.Get<Interfaces.IGetContacts>().GetC();
                    numero_beneficaire.DataSource = contacts_phone;

                    if (transaction != null)
                    {
                        numero_beneficaire.Text = transaction.numerobeneficiare;
                        montant.Text = transaction.montanttransaction.Replace(",", "") + " FCFA";
                        // Black text marks the amount as chosen, the same colour a pick from the
                        // sheet gives.
                        montant.TextColor = Color.Black;
                    }
                }
                else if (status != PermissionStatus.Granted && Settings.Contacts != "non")
                {

                    // Reached only while Settings.Contacts is not "non", so the system prompt
                    // keeps appearing only until the user refuses once.
                    await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Contacts);

                    //Request permission
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Contacts);

                    //Best practice to always check that the key exists
                    if (results.ContainsKey(Permission.Contacts))
                        status = results[Permission.Contacts];

                    // If the result dictionary lacks the contacts key, status keeps its earlier
                    // value and the refused branch runs.
                    if (status == PermissionStatus.Granted)
                    {
                        contacts_phone = DependencyService.Get<Interfaces.IGetContacts>().GetC();
                        numero_beneficaire.DataSource = contacts_phone;
                        numero_beneficaire.Keyboard = Keyboard.Text;

                        if (transaction != null) montant.Text = transaction.montanttransaction.Replace(",", "") + " FCFA";
                        nom_contact_select.Text = renvoyer__ == "oui" ? transaction.nombeneficiare : "Numéro ou Nom bénéficiaire";
                    }
                    else
                    {
                        // Stored so that later appearances skip the prompt and go straight to the
                        // telephone-keyboard branch above.
                        Settings.Contacts = "non";

                        numero_beneficaire.Keyboard = Keyboard.Telephone;
                        if (transaction != null) numero_beneficaire.Text = transaction.numerobeneficiare;
                        if (transaction != null) montant.Text = transaction.montanttransaction.Replace(",", "") + " FCFA";
                        nom_contact_select.Text = renvoyer__ == "oui" ? transaction.nombeneficiare : "Numéro du bénéficiaire";
                    }

                    // Fills in the number and amount again after either outcome and turns the
                    // amount black, whatever the branch above set.
                    if (transaction != null)
                    {
                        numero_beneficaire.Text = transaction.numerobeneficiare;
                        montant.Text = transaction.montanttransaction.Replace(",", "") + " FCFA";
                        montant.TextColor = Color.Black;
                    }

                }

            }
            catch (Exception ee)
            {
                // A failure in the permission or contacts calls is only reported; the form keeps
                // whatever was set before the throw.
                GoogleAnalytics.Current.Tracker.SendException(ee.ToString(), true);
            }


          
        }
    }
}
