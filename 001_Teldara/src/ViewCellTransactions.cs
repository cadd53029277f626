/*
 * Builds one transaction row for a list: a shaded frame with a logo, time and beneficiary on the
 * left and amount and status on the right, and two action buttons below it. Every shown value
 * comes from a binding on the row's BindingContext, so one cell instance can be reused for many
 * items without rebuilding views. The Renvoyer button opens a TransfertPage popup for the row's
 * transaction. The second button branches on the status code: it fetches complaint details through
 * BackEnd, opens ReclamationPage, or shows an alert. StatutConverter maps the same status codes to
 * the text in the status label.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Teldara.DB;
using Teldara.Interfaces;
using Teldara.Pages;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Acr.UserDialogs;


namespace Teldara
{
	/// <summary>
	/// Row template for one transaction. Every binding path resolves against the row's
	/// BindingContext, and both button handlers expect that context to be a
	/// MesTransactionsAffichage; any other type makes them do nothing.
	/// </summary>
	public class ViewCellTransactions : ViewCell
	{
		/// <summary>
		/// Every view is created once here, and later rows only swap the BindingContext, so nothing
		/// built in this constructor may depend on a particular transaction.
		/// </summary>
		public ViewCellTransactions ()
		{
		   

			var label_beneficiaire = new Label {
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.Green,
                FontSize = 13,
                FontFamily = "Lato-Regular",
                FontAttributes = FontAttributes.Bold

			};
			// The "{0}" format leaves the value as it is and only forces it into text for the
			// label.
			label_beneficiaire.SetBinding(Label.TextProperty, new Binding("nom_num_beneficiaire", stringFormat: "{0}"));

			var label_heure = new Label {
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                FontSize = 14,
                FontFamily = "Lato-Regular"

			};
			label_heure.SetBinding(Label.TextProperty, new Binding("heure", stringFormat: "{0}"));


           

			// The time sits above the beneficiary because a vertical StackLayout stacks its
			// children in the order they are listed.
			var StackLayoutHEure = new StackLayout {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                Orientation = StackOrientation.Vertical,
				Children = {
					label_heure, label_beneficiaire

				}
			};

			var label_montant = new Label {
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.Black,
                FontSize = 14,
                FontAttributes = FontAttributes.Bold,
                FontFamily = "Lato-Regular"
			};
			// The currency suffix is added by the binding, so a montanttransaction of 5000 shows
			// as "5000 FCFA"; the bound value itself carries no unit.
			label_montant.SetBinding(Label.TextProperty, new Binding("montanttransaction", stringFormat: "{0} FCFA"));







			var label_statut = new Label {
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                TextColor = Color.Black,
                FontSize = 14,
                FontAttributes = FontAttributes.Bold,
                FontFamily = "Lato-Regular"

			};
			// The status code is turned into a label through StatutConverter, and the colour
			// comes separately from "color", so the code-to-text mapping and the colour must be
			// kept in step by whatever fills the row.
			label_statut.SetBinding(Label.TextProperty, new Binding("statut", stringFormat: "{0}", converter: new StatutConverter()));

			// There is no converter on this binding, so "color" on the bound object must already
			// be a Color, or a value Xamarin.Forms can turn into one.
			label_statut.SetBinding(Label.TextColorProperty, new Binding("color"));


			var StackLayoutMontantTransac = new StackLayout {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                BackgroundColor = Color.Transparent,
                Orientation = StackOrientation.Vertical,
				Children = {
					label_montant, label_statut


				}
			};

			var img = new Image {

                HeightRequest = 50,
                WidthRequest = 50,
				};

			// The string format turns "logo" into a string before it reaches Image.Source, so it
			// is read as a file name or URI and converted to an ImageSource.
			img.SetBinding(Image.SourceProperty, new Binding("logo", stringFormat: "{0}"));


			var stack = new StackLayout {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                WidthRequest = 30,
                Orientation = StackOrientation.Horizontal,
				Children =
				{ 
					img,
					StackLayoutHEure

				}
			};
			// Both buttons use FillAndExpand in a horizontal stack, so they share the width of the
			// row between them.
			var BtnRenvoyer = new Button {
				Text = "Renvoyer",
				BackgroundColor = Color.Gray.WithLuminosity(0.7),
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.Black,
				BorderColor = Color.Gray.WithLuminosity(0.7), 
				BorderWidth = 1,
				Image = "renvoyer_2.png",
                FontSize = 12,
                ContentLayout = new Button.ButtonContentLayout(Button.ButtonContentLayout.ImagePosition.Left, 2),
                WidthRequest = 50
			};

			// Buttons inherit the cell's BindingContext, so the handler reads the transaction from
			// the sender each time rather than capturing one when the cell is built.
			BtnRenvoyer.Clicked += async (sender, e) => {
                // we use the BindingContext to get the object assigned to the row
                var _selectedTransaction = (sender as Button).BindingContext as MesTransactionsAffichage;

				// A null context means the row is not a MesTransactionsAffichage, and the tap is
				// then ignored.
				if (_selectedTransaction != null)
					await Application.Current.MainPage.Navigation.PushPopupAsync(new TransfertPage(_selectedTransaction.libelle.ToLower(),
																	  _selectedTransaction, "oui"));
			};




			var BtnReclamer = new Button {
				BackgroundColor = Color.Gray.WithLuminosity(0.7),
				VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.Black,
				BorderColor = Color.Gray.WithLuminosity(0.7), 
				BorderWidth = 1,
				Image = "reclamer_2.png",
                FontSize = 12,
                ContentLayout = new Button.ButtonContentLayout(Button.ButtonContentLayout.ImagePosition.Left, 2),
                WidthRequest = 50
			};

			// Unlike Renvoyer, this button's caption comes from the row's "nom_button" value, so
			// the bound item decides what the action is called.
			BtnReclamer.SetBinding(Button.TextProperty, new Binding("nom_button", stringFormat: "{0}"));
			BtnReclamer.Clicked += async (sender, e) => {
                // we use the BindingContext to get the object assigned to the row
                var _selectedTransaction = (sender as Button).BindingContext as MesTransactionsAffichage;

				// The status codes here match StatutConverter: "1" opens a new complaint, "2"
				// shows the one already filed, "3" shows the failure reason, and "0" and "4"
				// refuse. "5" and unknown codes do nothing on tap.
				if (_selectedTransaction != null)
				{
					if (_selectedTransaction.statut == "2")
					{
						// The loading overlay covers the backend round trip and is hidden before
						// the summary alert opens.
						Acr.UserDialogs.UserDialogs.Instance.ShowLoading("Veuillez patienter ...");

						var bd = new BackEnd();

						// un objet bd qui a un attribut list 
						List<BackEnd.DetailsReclamation> mesdetails = await bd.GetReclamationDetails(_selectedTransaction.id);

						Acr.UserDialogs.UserDialogs.Instance.HideLoading();

						// detail sur la reclamation 
						string commentaire = "";
						// Each pass overwrites commentaire, so only the last entry's comment is
						// kept; with an empty list the reason line stays blank.
						foreach (var reclam in mesdetails)
						{
							commentaire = reclam.commentaire;
						}

						// The summary shows two amounts, montanttransaction in FCFA and
						// montantapayer in Euros, and the complaint reason taken from the backend.
						String esp = "Type de transaction : " + _selectedTransaction.libelle + "\n" +
										"Numéro de la facture : " + _selectedTransaction.numerofacture + "\n" +
										"Bénéficiaire : " + _selectedTransaction.numerobeneficiare + "\n" +
										"Montant : " + _selectedTransaction.montanttransaction + " FCFA \n" +
										"Montant de la transaction : " + _selectedTransaction.montantapayer + " Euros \n" +
										"Motif de la reclamation : " + commentaire;


						await Application.Current.MainPage.DisplayAlert("Résumé de votre réclamation", esp, "OK");
					}
					else if (_selectedTransaction.statut == "1")
					{
						// Status "1" pushes a full page onto the main navigation stack instead of
						// a popup.
						await Application.Current.MainPage.Navigation.PushAsync(new ReclamationPage(_selectedTransaction));
					}
					else if (_selectedTransaction.statut == "3")
					{
						// For status "3" the reason shown is the row's own commentaire, with no
						// backend call.
						await Application.Current.MainPage.DisplayAlert("Motif", _selectedTransaction.commentaire, "OK");
					}
					else if (_selectedTransaction.statut == "0")
					{
						await Application.Current.MainPage.DisplayAlert("", "Cette transaction est en cours de traitement. Vous ne pouvez pas faire une réclamation", "OK");
					}
					else if (_selectedTransaction.statut == "4")
					{
						await Application.Current.MainPage.DisplayAlert("", "Le processus de remboursement pour cette transaction a été déjà lancé. Merci.", "OK");
					}

				}
			};

			var stackBtn = new StackLayout {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                HeightRequest = 45,
                Margin = new Thickness(5, 0, 5, 10),
                Orientation = StackOrientation.Horizontal,
				Children =
                {
					BtnRenvoyer,
					BtnReclamer
				}
			};


			var gridFrontback = new Grid {
				Margin = new Thickness(0),
				RowSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
				RowDefinitions =
				{
					new RowDefinition {Height = GridLength.Auto},

				},
				


				ColumnDefinitions = { 

					new ColumnDefinition {Width = new GridLength (1, GridUnitType.Star)}
				}


			};
			// The left block goes in column 0 and the amount and status block in column 1, both in
			// the grid's single auto-height row.
			gridFrontback.Children.Add(stack, 0, 0);
			gridFrontback.Children.Add(StackLayoutMontantTransac, 1, 0);

			// The frame's HeightRequest of 80 holds only the summary; the buttons sit outside it
			// in stackframestack, so they are not on the shaded background.
			var frame = new Frame {
                Padding = new Thickness(10, 7, 10, 0),
                Opacity = 1,
                CornerRadius = 4,
                HasShadow = true,
				Content = gridFrontback,
                HeightRequest = 80,

                BorderColor = Color.Transparent,
                IsClippedToBounds = true,
                BackgroundColor = Color.Gray.WithLuminosity(0.9),
                Margin = new Thickness(5, 4, 5, 0)
			};



			var stackframestack = new StackLayout {
				Children =
				{

					frame,
					stackBtn
				}

			};
			// The outer vertical stack places the frame above the button row.
			View = stackframestack;

		}

		private readonly ICustomContextActionsManager _manager;

		public static string result = "";

		/// <summary>
		/// Matching uses value.ToString(), so an int 3 and the string "3" both give "Echec"; any
		/// code outside 0 to 5 gives "N/D".
		/// </summary>
		public class StatutConverter : IValueConverter
		{
			public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
			{
				if (value.ToString() == "0")
				{
					return "En cours";
				}
				else if (value.ToString() == "1")
				{
					return "Envoyé";
				}
				else if (value.ToString() == "2")
				{
					return "Reclamé";
				}
				else if (value.ToString() == "3")
				{
					return "Echec";
				}
				else if (value.ToString() == "4")
				{
					return "Non envoyé";
				}
				else if (value.ToString() == "5")
				{
                    return "Remboursé";
				}
				else
				{
                      return "N/D";
				}


			}

			/// <summary>
			/// The status text is for display only; a two-way binding would reach this method and
			/// throw.
			/// </summary>
			public object ConvertBack(object value, Type targetType,
									  object parameter, CultureInfo culture)
			{
				throw new NotSupportedException();
			}
		}

	}
}
