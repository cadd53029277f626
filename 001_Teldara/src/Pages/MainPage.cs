/*
 * Builds the home screen in code and refreshes its monthly spending figure each time the page
 * appears. The constructor lays out a toolbar that differs by platform, two banners that start
 * hidden, and a summary card showing the total with a balance button. It also adds tappable
 * operator images that each open a transfer popup with its own type key. OnAppearing fetches the
 * transaction list through BackEnd, sums the amounts dated in the current month and year, and
 * writes the rounded result into label fields the constructor created. The offline banner is
 * shared state: the constructor builds it hidden, and OnAppearing shows it when the list comes
 * back null.
 */
using Acr.UserDialogs;
using Teldara.Helpers;
using Teldara.DB;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Plugin.FirebasePushNotification;
using Plugin.GoogleAnalytics;
using Plugin.Settings;
using System;
using System.Globalization;
using Xamarin.Forms;
using Rg.Plugins.Popup.Extensions;

namespace Teldara.Pages
{
	/// <summary>
	/// Home page shown after login. All layout is built once in the constructor, and only the
	/// spending labels and the session banner change afterwards.
	/// </summary>
	public class MainPage : ContentPage
	{
		/// <summary>
		/// Kept as fields rather than locals so OnAppearing can rewrite the total's caption and
		/// amount after the constructor has run.
		/// </summary>
		Label label_total, label_montant, label_historique;
		Button button_solde;
		Label infos;
		/// <summary>
		/// Banner created hidden by the constructor. OnAppearing shows it when the transaction
		/// fetch returns null and hides it when a list comes back.
		/// </summary>
		StackLayout stack_offline;

		/// <summary>
		/// Only a password_change value of exactly "1" reveals the change-password banner. Any
		/// other value, including null or an empty string, leaves it hidden.
		/// </summary>
		public MainPage(string password_change)
		{
			NavigationPage.SetBackButtonTitle(this, "");

			Title = "NamCrédit";

			
			// The toolbar is built per platform. Any platform other than iOS and Android gets no
			// toolbar items at all, so profile, settings, contact and logout are then unreachable
			// from this page.
			if (Device.RuntimePlatform == "iOS")
			{
				// On iOS one icon opens a bottom action sheet that groups settings, contact and
				// logout. The user icon is given priority 0 so it sorts ahead of this one.
				var toolbarItem = new ToolbarItem("", "others2.png", () =>
				{
					var config = new ActionSheetConfig()
					.SetUseBottomSheet(true);

					config.Add("Paramètres", async () =>
					{
						await Navigation.PushAsync(new SettingsPage());
					});
					config.Add("Nous contacter", async () =>
					{
						await Navigation.PushAsync(new ContacterPage());
					});
					// Logout is duplicated in the Android branch below. Any change to what gets
					// cleared has to be made in both places, or one platform will leave stale
					// stored values behind.
					config.SetDestructive("Déconnexion", async () =>
					{
						var answer = await DisplayAlert("Déconnexion", "Voulez-vous vraiment vous déconnecter ?", "Oui", "Non");
						if (answer)
						{
							// Every stored session value is blanked before the page swap, so the
							// new ConnexionPage starts without the old email, id or token.
							Settings.Connexion = "non";
							Settings.Email = "";
							Settings.GeneralSettings = "";
							Settings.Id = "";
							Settings.Message = "";
							Settings.Status = "";
							Settings.Token = "";

							// Replacing Application.Current.MainPage rather than pushing a page
							// drops the whole navigation stack, so Back cannot return to this page
							// after logout.
							Application.Current.MainPage = new ConnexionPage("");
						}
					});
					config.SetCancel("Annuler");
					UserDialogs.Instance.ActionSheet(config);
				}, ToolbarItemOrder.Primary, 1);
				toolbarItem.IsDestructive = false;
				ToolbarItems.Add(toolbarItem);
				var toolbarItem2 = new ToolbarItem("", "user.png", async () =>
				{
					// The profile page is opened only when the device reports a connection.
					// Settings and contact open without this check.
					if(!CrossConnectivity.Current.IsConnected)
					{
						await DisplayAlert("", "Veuillez activer votre connexion internet 😅", "OK");
					}
					else
					{
						await Navigation.PushAsync(new ProfilePage());
					}
				}, ToolbarItemOrder.Primary, 0);
				toolbarItem2.IsDestructive = false;
				ToolbarItems.Add(toolbarItem2);
			}
			else if (Device.RuntimePlatform == "Android")
			{
				// Android shows only the profile icon as a primary item. Settings, contact and
				// logout go to the secondary overflow menu, ordered by priority: contact (1),
				// settings (2), logout (3).
				var toolbarItem = new ToolbarItem("", "user.png", async () =>
				{
					if (!CrossConnectivity.Current.IsConnected)
					{
						await DisplayAlert("", "Veuillez activer votre connexion internet 😅", "OK");
					}
					else
					{
						await Navigation.PushAsync(new ProfilePage());
					}
				}, ToolbarItemOrder.Primary, 1);
				toolbarItem.IsDestructive = false;
				var toolbarItem2 = new ToolbarItem("Paramètres", "", async () =>
				{
					await Navigation.PushAsync(new SettingsPage());
				}, ToolbarItemOrder.Secondary, 2);
				toolbarItem2.IsDestructive = false;
				var toolbarItem3 = new ToolbarItem("Nous contacter", "", async () =>
				{
					await Navigation.PushAsync(new ContacterPage());
				}, ToolbarItemOrder.Secondary, 1);
				toolbarItem3.IsDestructive = false;
				var toolbarItem4 = new ToolbarItem("Me déconnecter", "", async () =>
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

						Application.Current.MainPage = new ConnexionPage("");
					}
				}, ToolbarItemOrder.Secondary, 3);
				toolbarItem4.IsDestructive = false;
				ToolbarItems.Add(toolbarItem);
				ToolbarItems.Add(toolbarItem2);
				ToolbarItems.Add(toolbarItem3);
				ToolbarItems.Add(toolbarItem4);
			}

			Label label = new Label
			{
				Text = "Cliquez ici pour modifier votre mot de passe",
				TextColor = Color.White,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				FontSize = 14,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Start,
				FontFamily = "Lato-Regular",
				FontAttributes = FontAttributes.Bold
			};

			// Opens the change-password screen as a popup over this page rather than pushing it
			// onto the navigation stack.
			var tapGestureRecognizer1 = new TapGestureRecognizer();
			tapGestureRecognizer1.Tapped += async (sender, e) =>
			{
				await Navigation.PushPopupAsync(new ChangePassword("temp"));
			};
			label.GestureRecognizers.Add(tapGestureRecognizer1);

			StackLayout stack_change = new StackLayout()
			{
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.Red.AddLuminosity(0.1),
				Orientation = StackOrientation.Horizontal,
				Children =
				{
					label
				},
				Margin = new Thickness(0, 0, 0, 0),
				HeightRequest = 28,
				IsVisible = false
			};

			// The banner's visibility is decided once, here, and nothing else in the page changes
			// it later.
			if (password_change == "1")
			{
				stack_change.IsVisible = true;
			}

			Label label_desconnecte = new Label
			{
				Text = "Session expirée. Cliquez ici pour vous reconnecter",
				TextColor = Color.White,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				FontSize = 14,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Start,
				FontFamily = "Lato-Regular",
				FontAttributes = FontAttributes.Bold
			};

			// Tapping the session banner opens ReconnectPage as a popup. The banner itself is
			// hidden again only on a later OnAppearing that receives a non-null list.
			var tapGestureRecognizer5 = new TapGestureRecognizer();
			tapGestureRecognizer5.Tapped += async (sender, e) =>
			{
				await Navigation.PushPopupAsync(new ReconnectPage());
			};
			label_desconnecte.GestureRecognizers.Add(tapGestureRecognizer5);

			stack_offline = new StackLayout()
			{
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.OrangeRed.AddLuminosity(0.1),
				Orientation = StackOrientation.Horizontal,
				Children =
				{
					label_desconnecte
				},
				Margin = new Thickness(0, 0, 0, 0),
				HeightRequest = 28,
				IsVisible = false,
			};

			// Initial caption and font size. OnAppearing replaces the text with the month and year
			// once a list has loaded.
			label_total = new Label
			{
				Text = "Dépenses Totales",
				TextColor = Color.White,
				FontSize = Device.RuntimePlatform == "iOS" ? 16 : 13,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				FontFamily = "Lato-Regular",
				FontAttributes = FontAttributes.Bold
			};

			// Placeholder shown until OnAppearing computes a total. It stays as is whenever the
			// device is offline or the fetch fails.
			label_montant = new Label
			{
				Text = "-- FCFA",
				TextColor = Color.White,
				FontSize =  19,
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

			Image image1 = new Image
			{
				Source = "vers.png",
				HeightRequest = 20
			};

			var stack_total = new StackLayout()
			{
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				BackgroundColor = Color.Transparent,
				Orientation = StackOrientation.Horizontal,
				Children =
				{
					label_historique,
					image1,
				},
			};

			BoxView BoxView_3 = new BoxView
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HeightRequest = 1,
				WidthRequest = 9,
				Color = Color.White
			};

			var stack_total2 = new StackLayout
			{
				VerticalOptions = LayoutOptions.EndAndExpand,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				BackgroundColor = Color.Transparent,
				Orientation = StackOrientation.Vertical,
				Children =
				{
					label_total,
					label_montant,
					stack_total,
					BoxView_3
				},
			};

			// The tap target is the whole left column, so tapping the caption, the amount or the
			// history row all open the transaction list.
			var tapGestureRecognizer = new TapGestureRecognizer();
			tapGestureRecognizer.Tapped += async (sender, args) =>
			{
				await Navigation.PushAsync(new MesTransactionsPage());
			};
			stack_total2.GestureRecognizers.Add(tapGestureRecognizer);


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
			button_solde.Clicked += async (sender, e) =>
			{
				await Navigation.PushAsync(new MonSoldePage(false));
			};

			// The summary card puts the total on the left and the balance button on the right in a
			// single row.
			Grid Grid_button = new Grid
			{
				RowSpacing = 0,
				VerticalOptions = LayoutOptions.Start,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness(10, 10, 10, 10)
			};

			Grid_button.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			Grid_button.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });


			Grid_button.Children.Add(stack_total2, 0, 0);
			Grid_button.Children.Add(button_solde, 1, 0);

			var frame_button = new Frame
			{
				VerticalOptions = LayoutOptions.CenterAndExpand,
				BorderColor = Color.Transparent,
				CornerRadius = 8,
				Content = Grid_button,
				Margin = new Thickness(10, 3, 10, 10),
				BackgroundColor = Color.FromHex("009688"),
				HeightRequest = 100,
				HasShadow = false
			};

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

			Image image_flag = new Image
			{
				Source = "togo.png",
				HeightRequest = 20,
				WidthRequest = 20,
				HorizontalOptions = LayoutOptions.EndAndExpand
			};

			var infos_viewCell = new StackLayout()
			{
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				BackgroundColor = Color.Transparent,
				Orientation = StackOrientation.Horizontal,
				Children =
				{
					infos
				},
				Margin = new Thickness(4, 0, 4, 0),
			};

			BoxView BoxView_t = new BoxView
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HeightRequest = 1,
				Color = Color.Red
			};

			Label label_transfert = new Label
			{
				Text = "Transfert d'argent",
				TextColor = Color.Black,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				FontSize = 18,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				FontFamily = "Lato-Regular",
				FontAttributes = FontAttributes.Bold
			};

			var transfert_viewCell = new StackLayout()
			{
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				BackgroundColor = Color.Transparent,
				Orientation = StackOrientation.Vertical,
				Children =
				{
					label_transfert,
					BoxView_t
				},
				Margin = new Thickness(0, 7, 0, 2),
			};

			Image image_flooz = new Image
			{
				Source = "group_flooz.png",
				HeightRequest = 100,
				WidthRequest = 100
			};

			// The four operator images all open the same TransfertPage popup. Only the first
			// argument differs ("flooz", "tmoney", "credit" or "forfait"), and the other two are
			// always null and an empty string here.
			var tapGestureRecognizer3 = new TapGestureRecognizer();
			tapGestureRecognizer3.Tapped += async (s, e) =>
			{
					await Navigation.PushPopupAsync(new TransfertPage("flooz", null, ""));
			};
			image_flooz.GestureRecognizers.Add(tapGestureRecognizer3);

			Image image_tmoney = new Image
			{
				Source = "group_tmoney.png",
				HeightRequest = 100,
				WidthRequest = 100
			};

			var tapGestureRecognizer4 = new TapGestureRecognizer();
			tapGestureRecognizer4.Tapped += async (s, e) =>
			{
					await Navigation.PushPopupAsync(new TransfertPage("tmoney", null, ""));
			};
			image_tmoney.GestureRecognizers.Add(tapGestureRecognizer4);

			Grid grid_operateur = new Grid
			{
				RowSpacing = 0,
				ColumnSpacing = 8,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				Margin = new Thickness(40, 7, 40, 2)
			};

			grid_operateur.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid_operateur.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

			grid_operateur.Children.Add(image_flooz, 0, 0);
			grid_operateur.Children.Add(image_tmoney, 1, 0);

			BoxView BoxView_m = new BoxView
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HeightRequest = 1,
				Color = Color.Red
			};

			Label label_credit = new Label
			{
				Text = "Crédit & Forfait Internet",
				TextColor = Color.Black,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				FontSize = 18,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				FontFamily = "Lato-Regular",
				FontAttributes = FontAttributes.Bold
			};

			var credit_viewCell = new StackLayout()
			{
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				BackgroundColor = Color.Transparent,
				Orientation = StackOrientation.Vertical,
				Children =
				{
					label_credit,
					BoxView_m
				},
				Margin = new Thickness(0, 7, 0, 2),
			};

			Image image_credit = new Image
			{
				Source = "group_credit.png",
				HeightRequest = 100,
				WidthRequest = 100
			};

			var tapGestureRecognizer6 = new TapGestureRecognizer();
			tapGestureRecognizer6.Tapped += async (s, e) =>
			{
					await Navigation.PushPopupAsync(new TransfertPage("credit", null, ""));
			};
			image_credit.GestureRecognizers.Add(tapGestureRecognizer6);

			Image image_forfait = new Image
			{
				Source = "group_forfait.png",
				HeightRequest = 100,
				WidthRequest = 100
			};

			var tapGestureRecognizer7 = new TapGestureRecognizer();
			tapGestureRecognizer7.Tapped += async (s, e) =>
			{
					await Navigation.PushPopupAsync(new TransfertPage("forfait", null, ""));
			};
			image_forfait.GestureRecognizers.Add(tapGestureRecognizer7);

			Grid grid_operateur2 = new Grid
			{
				RowSpacing = 0,
				ColumnSpacing = 8,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				Margin = new Thickness(40, 5, 40, 2)
			};

			grid_operateur2.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid_operateur2.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

			grid_operateur2.Children.Add(image_credit, 0, 0);
			grid_operateur2.Children.Add(image_forfait, 1, 0);


			

			BoxView BoxView_p = new BoxView
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HeightRequest = 1,
				Color = Color.FromHex("009688") 
			};

			Label label_telrora = new Label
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

			Image image_telrora = new Image
			{
				Source = "telrora.png",
				HeightRequest = 40,
				HorizontalOptions = LayoutOptions.CenterAndExpand
			};

			StackLayout stack_telrora = new StackLayout()
			{
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				BackgroundColor = Color.Transparent,
				Orientation = StackOrientation.Horizontal,
				Children =
				{
					image_telrora,
					label_telrora
				},
				Margin = new Thickness(4, 4, 4, 4),
			};

			StackLayout stack_telrora2 = new StackLayout()
			{
				VerticalOptions = LayoutOptions.EndAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.Transparent,
				Orientation = StackOrientation.Vertical,
				Children =
				{
					BoxView_p,
					stack_telrora,
				},
			};

			// Tapping the footer hands a fixed web address to the platform through Device.OpenUri
			// and stays on this page.
			var tapGestureRecognizer2 = new TapGestureRecognizer();
			tapGestureRecognizer2.Tapped += async (s, e) =>
			{
				Device.OpenUri(new Uri("https://www.mobile-transfer.example/"));
			};
			stack_telrora2.GestureRecognizers.Add(tapGestureRecognizer2);



			// Both banners sit above the ScrollView, so they stay in view while the content
			// scrolls. stack_telrora2 is pinned to the bottom the same way.
			var scroll = new StackLayout
			{
				Padding = new Thickness(0, 4, 0, 0),
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				Children =
				{
					stack_change,
					stack_offline,
					new ScrollView
					{
						Content = new StackLayout
						{
							Children =
							{
								frame_button,
								infos_viewCell,
								transfert_viewCell,
								grid_operateur,

								credit_viewCell,
								grid_operateur2,
							}
						}
					}
					,
					stack_telrora2
				}
			};
			Content = scroll;
		}


		/// <summary>
		/// Runs on every appearance, including each return from a pushed page, so the total is
		/// rebuilt from zero against the current month each time.
		/// </summary>
		protected override async void OnAppearing()
		{
			base.OnAppearing();

			// Reports the page title as a screen view each time the page appears.
			GoogleAnalytics.Current.Tracker.SendView(Title);

			// Push registration runs before the try block, so an exception thrown here is not
			// passed to SendException below.
			await CrossFirebasePushNotification.Current.RegisterForPushNotifications();

			try
			{
			// When offline, nothing on the page is touched: the labels keep their previous text,
			// and the banner keeps whatever visibility it had last.
			if (CrossConnectivity.Current.IsConnected)
			{
				decimal total = 0;

				var db = new BackEnd();
				var transactions = await db.MesTransactionListe();
				// This culture supplies both the month names used for the date match and the
				// decimal separator used when converting amounts on Android.
				var ci = new CultureInfo(CultureInfo.CurrentCulture.ToString());

				// A null result from MesTransactionListe is treated as an expired session: the
				// reconnect banner stays shown and the total keeps its earlier text.
				if(transactions == null)
				{
					stack_offline.IsVisible = true;
					return;
				}
				else
				{
					stack_offline.IsVisible = false;
				}

				foreach (MesTransactions trans in transactions)
				{

					// Month match compares month names and the year, so only the current month of
					// this year counts toward the total. DateTime.Parse uses the current culture, so
					// datetransaction must be in a format that culture reads.
					DateTime date = DateTime.Parse(trans.datetransaction);
					if(ci.DateTimeFormat.GetMonthName(DateTime.Now.Month) == ci.DateTimeFormat.GetMonthName(date.Month) && date.Year == DateTime.Now.Year)
					{
						// Example: under a culture whose decimal separator is a comma, "1500.50"
						// becomes "1500,50" and converts to 1500.50.
						if (Device.RuntimePlatform == "Android")
						{
							// On Android the dot is swapped for the current culture's decimal
							// separator before Convert.ToDecimal, which then reads the amount with
							// that culture. On other platforms decimal.Parse reads the raw string
							// with the current culture.
							total += Convert.ToDecimal(trans.montanttransaction.Replace(".", ci.NumberFormat.NumberDecimalSeparator));
						}
						else
						{
							total += decimal.Parse(trans.montanttransaction);
						}
					}
				}

				// Math.Round on a decimal rounds midpoints to even, so 12345.5 becomes 12346 but
				// 12344.5 becomes 12344. The result then goes through a string in the current
				// culture to reach a double.
				var reception = double.Parse(Math.Round(total,0).ToString());

				// With the invariant culture, "#,#" groups thousands with commas, so 1234567 shows
				// as "1,234,567 FCFA".
				label_montant.Text = String.Format(CultureInfo.InvariantCulture, "{0:#,#}", reception) + " FCFA";

				// The "#,#" pattern prints nothing for zero, which would leave just " FCFA". A
				// month with no matching transactions therefore gets its text reset to "0 FCFA"
				// here.
				if (Math.Abs(reception) <= 0)
				{
					label_montant.Text = "0 FCFA";
				}

				// The month number is written without padding, so the caption takes the form
				// month/year with a single digit for January to September.
				label_total.Text = "Dépenses - " + DateTime.Now.Month + "/" + DateTime.Now.Year;
				// After the first successful load the amount takes the caption's size, 16 on iOS
				// and 13 elsewhere, in place of its initial 19.
				label_montant.FontSize = label_total.FontSize;
			}
			}
			catch(Exception exs)
			{
				// Any failure in the fetch, date parsing or amount conversion is reported to
				// analytics and otherwise swallowed. The labels then keep whatever they showed
				// before.
				GoogleAnalytics.Current.Tracker.SendException(exs, true);
			}
		}
	}
}
