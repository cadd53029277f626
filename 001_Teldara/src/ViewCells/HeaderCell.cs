/*
 * Two header cells for grouped lists, each binding one bold label to the group's Key. HeaderCell
 * shows the key as it is on a grey strip. HeaderCellDate centres the key on white and passes it
 * through DateConverter, so recent dates read as relative words.
 */
using System;
using Xamarin.Forms;

namespace Teldara.ViewCells
{
	public class HeaderCell : ViewCell
	{
		public HeaderCell()
		{
            // A cell height of 35 leaves a little room around the 30-high strip inside it.
            Height = 35;
			var label = new Label
			{
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                FontAttributes = FontAttributes.Bold,
                FontFamily= "Lato-Regular",
                TextColor = Color.FromHex("000000")
			};
			label.SetBinding(Label.TextProperty, "Key");

			View = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HeightRequest = 30,
				BackgroundColor = Color.FromHex("#DDDDDD"),
                Padding = 5,
                Orientation = StackOrientation.Horizontal,
				Children =
				{
					label
				}
			};
		}
	}


	public class HeaderCellDate : ViewCell
	{
		public HeaderCellDate()
		{
			Height = 35;
			var label = new Label
			{
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				TextColor = Color.Black,
				FontAttributes = FontAttributes.Bold,
				FontFamily = "Lato-Regular"
			};
			label.SetBinding(Label.TextProperty, new Binding("Key", stringFormat: "{0}", converter: new DateConverter()));

			View = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HeightRequest = 30,
				BackgroundColor = Color.White,
				Padding = 5,
				Orientation = StackOrientation.Horizontal,
				Children =
				{
					label
				}
			};
		}




		public class DateConverter : IValueConverter
		{
			public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
			{
				// The key is parsed with DateTime.Parse under the current culture, not the
				// converter's culture argument. A key on today's date gives "Aujourd'hui" and one
				// a day earlier gives "Hier". Older dates return the original value unchanged, so
				// they keep the key's own format. A key that cannot be parsed throws
				// FormatException.
				if (DateTime.Parse(value.ToString()).Date == DateTime.Now.Date)
					return "Aujourd'hui";
				else if (DateTime.Parse(value.ToString()).Date == DateTime.Now.Date.AddDays(-1))
					return "Hier";
				else
					return value;
			}

			public object ConvertBack(object value, Type targetType,
									  object parameter, System.Globalization.CultureInfo culture)
			{
				throw new NotSupportedException();
			}
		}

	}
}
