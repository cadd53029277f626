/*
 * Builds a fixed view with no bindings: a message.png icon above a bold "Renvoyer" label, centred
 * in a stack that is placed in a one-row grid and set as the content.
 */
using Xamarin.Forms;

namespace Teldara.ViewCells
{
	public class MyView : ContentView
	{
		public MyView()
		{
			Label montantemis = new Label
			{
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Start,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.EndAndExpand,
				TextColor = Color.Black,
				FontSize = 14,
				FontAttributes = FontAttributes.Bold,
				FontFamily = "Lato-Regular",
				Text = "Renvoyer"




			};


			// The image source and the label text are both set directly, so every instance looks
			// the same whatever its BindingContext.
			Image nbphonecall = new Image
			{
				Source = "message.png",


			};


			var stack = new StackLayout
			{
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				BackgroundColor = Color.Transparent,
				Orientation = StackOrientation.Vertical,
				Children =
				{
					nbphonecall,
					montantemis

				}
			};





			var gridFrontback = new Grid
			{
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
			gridFrontback.Children.Add(stack, 1, 0);


			Content = gridFrontback;
		}
	}
}
