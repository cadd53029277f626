/*
 * Builds a profile screen that loads the client's email, name and phone from the back end and lets
 * the user edit and save the name and phone. The constructor assembles the layout and adds a
 * platform-specific toolbar entry that opens the ChangePassword popup. OnAppearing fills the
 * controls from BackEnd.GetClientDetails. The modifier button's own Text serves as the mode flag
 * for modif: the first click unlocks the entries, and the second validates them, checks
 * connectivity, asks for confirmation and sends BackEnd.ChangeInfos. On success, or when the back
 * button is pressed, the app's MainPage is replaced with a new NavigationPage around MainPage.
 */
using Acr.UserDialogs;
using EntryCustomReturn.Forms.Plugin.Abstractions;
using ImageCircle.Forms.Plugin.Abstractions;
using Teldara.DB;
using Teldara.Helpers;
using Teldara.Utils;
using Plugin.Connectivity;
using Plugin.GoogleAnalytics;
using Rg.Plugins.Popup.Extensions;
using System;
using Xamarin.Forms;

namespace Teldara.Pages
{
    public class ProfilePage : ContentPage
    {
        /// <summary>
        /// These controls are fields because OnAppearing and modif read or change them after the
        /// constructor has built them.
        /// </summary>
        CircleImage image_profil;
        Label label_email ;
        MyEntry entry_phone ;
        MyEntry entry_contact ;
        Button modifier;
        Button change_password ;
        public ProfilePage()
        {
            Title = "Mon Profil";
            // On iOS a primary toolbar icon opens an action sheet. On Android a secondary toolbar
            // item opens the popup directly. Any other platform gets no toolbar entry.
            if (Device.RuntimePlatform == "iOS")
            {
                var menu = new ToolbarItem { Text = "", Icon = "others2.png", 
                    Command = new Command((() =>
                    {
                        // The action sheet is shown as a bottom sheet with one action and a cancel
                        // entry. The cancel entry only closes the sheet.
                        var config = new ActionSheetConfig()
                        .SetUseBottomSheet(true);
                        config.Add("Changer mon mot de passe", async() =>
                        {
                            await Navigation.PushPopupAsync(new ChangePassword(""), true);
                        });
                        config.SetCancel("Annuler");
                        UserDialogs.Instance.ActionSheet(config);
                    })), Order = ToolbarItemOrder.Primary, Priority = 1,IsDestructive=false };
                ToolbarItems.Add(menu);

            }
            else if (Device.RuntimePlatform == "Android")
            {
                // A secondary order puts this item in the overflow menu, where it appears as text
                // rather than an icon.
                var menu = new ToolbarItem { Text = "Modifier mon mot de passe", IconImageSource = "", 
                    Command = new Command((async () =>
                {
                     
                await Navigation.PushPopupAsync(new ChangePassword(""), true);
                })), Order = ToolbarItemOrder.Secondary, Priority = 1, IsDestructive = false };
                ToolbarItems.Add(menu);

            }
                change_password = new Button()
            {
                Text = "Modifier mon mot de passe",
               
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 44,
                CornerRadius = 19,
                BorderWidth=2,
                BorderColor = Color.Transparent,
                WidthRequest = 70,
                TextColor = Color.Red,
                FontSize = 16,
                FontAttributes=FontAttributes.Italic,
           
                Margin = new Thickness(0, 20, 0, 3),
                FontFamily = "Lato-Regular"
            };
            change_password.Clicked += async (object sender, EventArgs e) =>
            {
                await Navigation.PushPopupAsync(new ChangePassword(""), true);
            };
            // The image source is fixed here, and nothing later in the page changes it.
            image_profil = new CircleImage()
            {
                BorderColor= Color.Transparent,
                BorderThickness=2,
                Source="profil2.png",
                Aspect=Aspect.AspectFill,
                WidthRequest = 100,
                HeightRequest = 100,


                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
            };
          
            // The text stays empty until OnAppearing sets it from the client's email. It is white
            // so it shows against the coloured header.
            label_email = new Label()
            {
                TextColor = Color.White,
                FontSize = 24,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,

                Margin = new Thickness(0, 0, 0, 3),
                FontFamily = "Lato-Regular"
            };
  
            // The header holds the picture and the email in a band with a fixed requested height
            // of 200.
            StackLayout email_stack = new StackLayout()
            {
                Orientation = StackOrientation.Vertical,
                Children = { image_profil, label_email },
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0, 10, 0, 10),
                HeightRequest=200,
                BackgroundColor=Color.FromHex("#4EB6AC"),

            };

            Image image_profil2 = new Image() 
            { 
                Source = "person.png", 
                HeightRequest = 25, 
                WidthRequest = 25 };
            Image image_phone = new Image() 
            { 
                Source = "phone.png", 
                HeightRequest = 25, 
                WidthRequest = 25 };
            // Both entries start disabled, so the page is read-only until the first click of
            // modifier enables them.
            entry_contact = new MyEntry()
            {
                Placeholder = "Nom & Prénoms",
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = 24,
                PlaceholderColor = Color.White,
              
                IsEnabled = false,
                
                FontFamily = "Lato-Regular",
            };
            // The return key is labelled Next and is bound to a command that moves focus to the
            // phone entry.
            CustomReturnEffect.SetReturnType(entry_contact, ReturnType.Next);
            // The lambda reads the entry_phone field when the key is pressed. entry_phone is
            // assigned further down in this constructor, so it is already set by the time the user
            // can press the key.
            CustomReturnEffect.SetReturnCommand(entry_contact, new Command(() =>
            {
                entry_phone.Focus();
            }));

            StackLayout contact_stack = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                Children = { image_profil2, entry_contact },
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10, 0, 10, 10)

            };
            entry_phone = new MyEntry()
            {
                Placeholder = "Téléphone",
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = 24,
                PlaceholderColor = Color.White,

                IsEnabled = false,
                FontFamily = "Lato-Regular",
                Keyboard = Keyboard.Telephone
            };
            // The phone entry only gets a Done label, with no return command, so pressing it runs
            // no extra code from this page.
            CustomReturnEffect.SetReturnType(entry_phone, ReturnType.Done);
            StackLayout phone_stack = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                Children = { image_phone, entry_phone },
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10, 0, 10, 10)
               
            };
            BoxView separator = new BoxView()
            {
                
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 1,
                Color = Color.FromHex("009688"),
                Margin = new Thickness(10, 0, 10, 15),
            };
            BoxView separator2 = new BoxView()
            {
                
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 1,
                Color = Color.FromHex("009688"),
                Margin = new Thickness(10, 0, 10, 0),
            };
            // The separators are hidden on Android and only drawn on other platforms.
            if (Device.RuntimePlatform == "Android")
            {
                separator.IsVisible = false;
                separator2.IsVisible = false;
            }
            // The button text doubles as the edit-mode state that modif compares against. If this
            // literal or the one assigned in modif changes, the comparisons there must change with
            // it, or clicks will match neither branch.
            modifier = new Button()
            {
                Text = "Modifier mes informations",
                
                BackgroundColor = Color.FromHex("#4EB6AC"),
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 46,
                CornerRadius = 23,
                BorderWidth = 2,
                BorderColor = Color.Transparent,
                WidthRequest = 184,
                TextColor = Color.White,
                FontSize = 16,
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(0, 20, 0, 3),
                FontFamily = "Lato-Regular"
            };
            modifier.Clicked += async (object sender, EventArgs e) =>
            {
                await modif();
            };

            // The final layout puts the header at the top, the scrollable form in the middle and
            // the modifier button at the bottom.
            StackLayout stack = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = { email_stack, new ScrollView() { Content = new StackLayout() { Padding = new Thickness(0, 20, 0, 10), 
                VerticalOptions = LayoutOptions.CenterAndExpand,HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = { contact_stack, separator, phone_stack, separator2 } } }, modifier }
            };
            Content = stack;


            BackgroundColor = Color.White;
        }
        /// <summary>
        /// This runs every time the page appears, so any typed but unsaved text in the entries is
        /// overwritten with the server values whenever it runs again. Because the method is async
        /// void, errors are only handled by the try/catch below.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // The view is reported under the page Title.
            GoogleAnalytics.Current.Tracker.SendView(Title);
                try
                {
                    // The loading indicator is hidden on both the success path and the catch path,
                    // so it does not stay on screen after a failure.
                    UserDialogs.Instance.ShowLoading("Chargement de vos informations ...");
                    BackEnd backEnd = new BackEnd();
                    // If the call throws, or returns null and the property reads below throw,
                    // control goes to the catch block and the fields keep their earlier contents.
                    DB.Client client = await backEnd.GetClientDetails();
                    entry_phone.Text = client.phone;
                    entry_contact.Text = client.nom;
                    label_email.Text = client.email;
                    UserDialogs.Instance.HideLoading();


                }
                catch (Exception ex)
                {
                    UserDialogs.Instance.HideLoading();
                    GoogleAnalytics.Current.Tracker.SendException(ex, true);
                    await DisplayAlert("", "Erreur dans le traitement", "OK");
                }
        }
        /// <summary>
        /// Acts as a two-state toggle driven by modifier.Text. The first state enables editing. The
        /// second validates the input and saves it through the back end.
        /// </summary>
        async System.Threading.Tasks.Task modif()
        {
            // When entering edit mode, focus goes to the name entry first.
            if (modifier.Text == "Modifier mes informations")
            {
                entry_contact.IsEnabled = true;
                entry_phone.IsEnabled = true;

                entry_contact.Focus();
                modifier.Text = "Sauvegarder les modifications";
                
            }
            else if(modifier.Text== "Sauvegarder les modifications")
            {
                // Validation checks the name before the phone. Each failure shows an alert,
                // refocuses the empty field and leaves the button in save mode so the user can try
                // again.
                if (String.IsNullOrEmpty(entry_contact.Text))
                {
                    await DisplayAlert("", "Veuillez renseigner votre idendité", "OK");
                    entry_contact.Focus();

                }
                else if (String.IsNullOrEmpty(entry_phone.Text))
                {
                    await DisplayAlert("", "Veuillez renseigner votre numéro de téléphone", "OK");
                    entry_phone.Focus();
                }
                else if(!String.IsNullOrEmpty(entry_contact.Text) || !String.IsNullOrEmpty(entry_phone.Text))
                {
                    // When offline, only an alert is shown and the button stays in save mode, so
                    // another click retries.
                    if (!CrossConnectivity.Current.IsConnected)
                    {
                        await DisplayAlert("", "Veuillez activer votre connexion internet 😅", "OK");
                    }
                    else
                    {
                        string resume;
                        resume = "Nom & Prénoms : " + entry_contact.Text + 
                            "\nNuméro de téléphone : "+entry_phone.Text ;
                        // DisplayAlert returns true for the accept button (CONFIRMER) and false
                        // for ANNULER. Cancelling changes nothing and leaves the page in save
                        // mode.
                        bool answer = await DisplayAlert("Résumé", resume, "CONFIRMER", "ANNULER");

                        if (answer)
                        {
                            UserDialogs.Instance.ShowLoading("Modification de vos informations ...");
                            BackEnd backEnd = new BackEnd();

                            // The phone is passed first and the name second. The returned string
                            // picks the outcome: "OK" means success, "401" ends the session, and
                            // any other text is shown to the user as is.
                            string result = await backEnd.ChangeInfos(entry_phone.Text, entry_contact.Text);
                            UserDialogs.Instance.HideLoading();

                            if (result == "OK")
                            {

                                await DisplayAlert("", "Vos informations ont été modifiées avec succès", "OK");
                                // Replacing MainPage discards this page, so neither the button
                                // text nor the enabled state of the entries needs to be reset.
                                App.Current.MainPage = new NavigationPage(new MainPage(Settings.PasswordChange));

                            }

                            else if (result != "OK")
                            {
                                UserDialogs.Instance.HideLoading();
                                // A "401" result blanks every Settings value listed below, sets
                                // Connexion to "non", and makes ConnexionPage the new root page.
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
                                    App.Current.MainPage = new ConnexionPage("");

                                }
                                else
                                {
                                    // The back end's message is shown without change, and the page
                                    // stays in save mode.
                                    await DisplayAlert("", result, "OK");
                                }

                            }
                        }

                    }
                }
            }
            
            
            

        }
        /// <summary>
        /// The back button rebuilds MainPage as the app root rather than popping the navigation
        /// stack. The base handler's result is still returned.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            App.Current.MainPage = new NavigationPage(new MainPage(Settings.PasswordChange));

            return base.OnBackButtonPressed();
        }
    }
}
