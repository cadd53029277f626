/*
 * A list cell that shows one record from its binding context. It shows the "pays" value in teal
 * above the bold "indicatif" value, both inside a padded frame with no shadow.
 */
using Xamarin.Forms;

namespace Teldara.ViewCells
{
	public class ViewCellContacts : ViewCell
	{
		/// <summary>
		/// Static, so a single value is shared by every cell instance.
		/// </summary>
		public static string result = "";
		public ViewCellContacts()
		{
			Label label_country = new Label
			{
				FontSize = 14,
				TextColor = Color.FromHex("009688"),
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Start
			};
			// Binds by property name to the cell's BindingContext. A missing property leaves the
			// label empty instead of throwing.
			label_country.SetBinding(Label.TextProperty, new Binding("pays", stringFormat: "{0}"));
			Label label_indicatif = new Label
			{
				FontSize = 14,
				TextColor = Color.Black,
				FontAttributes = FontAttributes.Bold,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Start
			};
			label_indicatif.SetBinding(Label.TextProperty, new Binding("indicatif", stringFormat: "{0}"));

			Grid gridLayout = new Grid()
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				RowSpacing = 0
			};
			gridLayout.RowDefinitions.Add(new RowDefinition
			{
				Height = GridLength.Auto
			});
			gridLayout.ColumnDefinitions.Add(new ColumnDefinition
			{
				Width = new GridLength(1, GridUnitType.Star)
			});
			gridLayout.Children.Add(label_country, 0, 0);
			// Grid.Children.Add takes column then row, so the dialing code goes in column 0, row
			// 1, under the country.
			gridLayout.Children.Add(label_indicatif, 0, 1);
			Frame frame1 = new Frame
			{
				Padding = new Thickness(10, 07, 10, 07),
				Opacity = 1,
				HasShadow = false,
				Margin = new Thickness(3, 3, 3, 3),
				Content = gridLayout,
				HeightRequest = 45
			};
			View = frame1;
		}
	}
}
