using Xamarin.Forms;

namespace Teldara.Utils
{
	public class ColoredTableView : TableView
	{
		/// <summary>
		/// Static bindable property. Its default colour applies to every table until
		/// GroupHeaderColor is set or bound.
		/// </summary>
		public static BindableProperty GroupHeaderColorProperty = BindableProperty.Create(propertyName: "GroupHeaderColor",
																							returnType: typeof(Color),
																							declaringType: typeof(ColoredTableView),
																							defaultValue: Color.FromHex("4EB6AC"),
																							defaultBindingMode: BindingMode.OneWay);

		/// <summary>
		/// Reads and writes through the bindable store, so that bindings and styles see the change.
		/// </summary>
		public Color GroupHeaderColor
		{ get { return (Color)GetValue(GroupHeaderColorProperty); } set { SetValue(GroupHeaderColorProperty, value); } }
	}
}
