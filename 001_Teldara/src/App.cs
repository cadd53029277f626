/*
 * Sets up the app shell and its first-run welcome carousel. The App constructor silences
 * Xamarin.Forms internal logging, attaches handlers to the analytics payload events, and picks the
 * first page from the stored Connexion setting. OnStart subscribes the device to push-notification
 * topics and attaches handlers for received, opened and deleted notifications, with any work for
 * the UI queued onto the main thread. WelcomePage shows two swipeable slides. Its button then
 * moves on to either the login page or the main page, again based on Connexion.
 */
using System;
using Plugin.FirebasePushNotification;
using Xamarin.Forms;
using Plugin.GoogleAnalytics;
using Xamarin.Forms.Internals;
using Teldara.Pages;
using Teldara.Helpers;

namespace Teldara
{
	public class App : Application
	{
		public App()
		{ 
			// The listener's delegate ignores both arguments, so Xamarin.Forms internal log
			// messages go nowhere.
			Log.Listeners.Add(new DelegateLogListener((arg1, arg2) => {}));
			GAServiceManager.Current.PayloadSent += (s, ev) =>
			{
			};

			GAServiceManager.Current.PayloadFailed += (s, ev) =>
			{
			};

			GAServiceManager.Current.PayloadMalformed += (s, ev) =>
			{
			};

			// Connexion picks the start page. "oui" opens MainPage inside a NavigationPage so it
			// can push further pages. "non" opens the login page with no navigation stack. Any
			// other value, including empty, shows the welcome carousel.
			if (Teldara.Helpers.Settings.Connexion == "oui")
			{
				Application.Current.MainPage = new NavigationPage(new MainPage(Teldara.Helpers.Settings.PasswordChange));
			}
			else if (Teldara.Helpers.Settings.Connexion == "non")
			{
				Application.Current.MainPage = new ConnexionPage("");
			}
			else
			{
				MainPage = new WelcomePage();
			}
		}


		protected override void OnStart()
		{
			// Every device joins the shared topic. The platform checks below add at most one extra
			// topic, so an Android device ends up on "generall2" and "android".
			CrossFirebasePushNotification.Current.Subscribe("generall2");
			if (Device.RuntimePlatform == Device.Android)
			{
				CrossFirebasePushNotification.Current.Subscribe("android");
			}
			else if (Device.RuntimePlatform == Device.iOS)
			{
				CrossFirebasePushNotification.Current.Subscribe("ios");
			}
			// OnStart attaches these handlers. Notifications that arrive before it runs reach none
			// of them.
			CrossFirebasePushNotification.Current.OnTokenRefresh += (s, p) =>
			{
			};

			CrossFirebasePushNotification.Current.OnNotificationReceived += (s, p) =>
			{
				System.Diagnostics.Debug.WriteLine("Received");

				// The try only covers checking the payload and queueing the main-thread call. Code
				// inside BeginInvokeOnMainThread runs later, outside this catch.
				try
				{
					if (p.Data.ContainsKey("body"))
					{
						
							Device.BeginInvokeOnMainThread(() =>
							{
							});
						
					}
				}
				catch (Exception e)
				{
					// The true argument reports the exception to analytics as fatal.
					Plugin.GoogleAnalytics.GoogleAnalytics.Current.Tracker.SendException(e, true);
				}
			};




			CrossFirebasePushNotification.Current.OnNotificationOpened += (s, p) =>
			{
				System.Diagnostics.Debug.WriteLine("Opened");
				foreach (var data in p.Data)
				{

				}

				// The branches are tried in order. A non-empty Identifier wins over the data keys.
				// Otherwise "color" is checked before the iOS-style "aps.alert.title" key, so a
				// payload with both takes only the "color" branch.
				if (!string.IsNullOrEmpty(p.Identifier))
				{
					Device.BeginInvokeOnMainThread(() =>
					{
					});
				}
				else
				{
					if (p.Data.ContainsKey("color"))
					{
						Device.BeginInvokeOnMainThread(() =>
						{
						});
					}
					else if (p.Data.ContainsKey("aps.alert.title"))
					{
						Device.BeginInvokeOnMainThread(() =>
						{
						});
					}
				}
			};

			CrossFirebasePushNotification.Current.OnNotificationDeleted += (s, p) =>
			{
				System.Diagnostics.Debug.WriteLine("Deleted");
			};


		}

		protected override void OnSleep()
		{
			// Handle when your app sleeps
		}

		protected override void OnResume()
		{
			// Handle when your app resumes
		}
	}

	/// <summary>
	/// Two-slide onboarding carousel. Page1 advertises money transfer, and tapping its arrow image
	/// jumps to page2. Page2 advertises airtime transfer and has the button that leaves the
	/// carousel.
	/// </summary>
	public class WelcomePage : CarouselPage
	{
		Label label_obberia_1, label_obberia_2 ;
		Label label_info_send_money, label_info_send_credit;
		Image image_send_money, image_receive_Credit, image_afrique_1, image_afrique_2, image_pagination;
		StackLayout stack_first, stack_two, stack_afrique1,stack_afrique2;
		Button commencer;
		/// <summary>
		/// These are fields rather than locals because the tap handler reads page2 when the tap
		/// happens. By then the constructor has assigned it, even though the handler is attached
		/// before page2 is built.
		/// </summary>
		ContentPage page1, page2;

		public WelcomePage()
		{
			

			label_obberia_1 = new Label
			{
				Text = "NamCrédit",
				TextColor = Color.White,
				FontSize = 34,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				FontFamily = "Lato-Regular"
			};
			label_info_send_money = new Label
			{
				Text = "Faites plaisir à vos proches avec des transferts d’argent : \nFlooz & TMoney",
				TextColor = Color.White,
				FontSize = 18,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalTextAlignment = TextAlignment.Center,
				Margin = new Thickness(10, 10, 10, 8),
				HorizontalTextAlignment = TextAlignment.Center,
				FontFamily = "Lato-Regular"
			};
			image_send_money = new Image
			{
				Source = "send_money.png",
				HeightRequest = 70,
				WidthRequest = 70,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand
			};
			image_afrique_1 = new Image
			{
				Source = "afrique1.png",
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				HeightRequest = 200
			};
			image_pagination = new Image
			{
				Source = "next.png",
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				HeightRequest = 50,
				WidthRequest = 50
			};
			//ajouter un geste
			TapGestureRecognizer tb = new TapGestureRecognizer();
			// Setting CurrentPage moves the carousel as a swipe would. It only ever targets page2,
			// so tapping on page2 does nothing visible.
			tb.Tapped += (sender, e) =>
			{
				//changer la page
				CurrentPage = page2;
			};
			image_pagination.GestureRecognizers.Add(tb);
			image_afrique_2 = new Image
			{
				Source = "afrique1.png",
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				HeightRequest = 200
			};
			image_receive_Credit = new Image
			{
				Source = "receive_Credit.png",
				HeightRequest = 70,
				WidthRequest = 70,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand
			};

			commencer = new Button()
			{
				BackgroundColor = Color.FromHex("#009688"),
				WidthRequest = 300,
				Text = "COMMENCER L'AVENTURE",
				TextColor = Color.White,
				VerticalOptions = LayoutOptions.EndAndExpand,
				FontFamily = "Lato-Regular"
			};

			// The button replaces MainPage outright, so the carousel is dropped and back
			// navigation cannot return to it.
			commencer.Clicked += (object sender, EventArgs e) =>
			{
				// This test differs from the App constructor's. Only a null or empty Connexion
				// leads to login here. Any other value, "non" included, opens MainPage.
				if (string.IsNullOrEmpty(Teldara.Helpers.Settings.Connexion))
				{
					Application.Current.MainPage = new ConnexionPage("");
				}
				else
				{
					Application.Current.MainPage = new NavigationPage(new MainPage(Teldara.Helpers.Settings.PasswordChange));
				}
				
			};
			stack_afrique1 = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				BackgroundColor = Color.White,
				Children = {
					image_afrique_1,
					image_pagination
				},
				Padding = new Thickness(30, 0, 30, 10),
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand
			};
			// The slide's text and icon sit in a horizontal stack on the teal background. The
			// white stack below holds the illustration and the arrow or button.
			stack_first = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				BackgroundColor = Color.FromHex("#009688"),
				Children = {
					label_obberia_1,
					label_info_send_money,
					image_send_money
				},
				Padding = new Thickness(30, 40, 30, 0),
				VerticalOptions = LayoutOptions.StartAndExpand
			};
			label_obberia_2 = new Label
			{
				Text = "NamCrédit",
				TextColor = Color.White,
				FontSize = 34,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				FontFamily = "Lato-Regular"
			};
			label_info_send_credit = new Label
			{
				Text = "Faites plaisir à vos proches avec des transferts de crédits de communication : Togocel & Moov",
				TextColor = Color.White,
				FontSize = 18,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalTextAlignment = TextAlignment.Center,
				Margin = new Thickness(10, 10, 10, 8),
				HorizontalTextAlignment = TextAlignment.Center,
				FontFamily = "Lato-Regular"
			};
			stack_afrique2 = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				BackgroundColor = Color.White,
				Children = {
					image_afrique_2,
					commencer
				},
				Padding = new Thickness(30, 0, 30, 10),
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand
			};
			stack_two = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				BackgroundColor = Color.FromHex("#009688"),
				Children = {
					label_obberia_2,
					label_info_send_credit,
					image_receive_Credit
				},
				Padding = new Thickness(30, 40, 30, 0),
				VerticalOptions = LayoutOptions.StartAndExpand
			};
			page1 = new ContentPage()
			{
				BackgroundColor = Color.White,
				Content = new StackLayout
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Children = {
						stack_first,
						stack_afrique1
					},
				},
			};
			page2 = new ContentPage()
			{
				BackgroundColor = Color.White,
				Content = new StackLayout
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Children = {
						stack_two,
						stack_afrique2
					},
				},
			};

			// Pages appear in the order added, so page1 is the first slide shown.
			Children.Add(page1);
			Children.Add(page2);


		}
		protected override void OnAppearing()
		{
			base.OnAppearing();
			// Reports a screen view under this page's Title each time the carousel appears.
			Plugin.GoogleAnalytics.GoogleAnalytics.Current.Tracker.SendView(Title);
		}

	}
}
