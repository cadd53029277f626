/*
 * Defines a page whose constructor sets nothing, so it shows no content.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


using Plugin.GoogleAnalytics;
using Plugin.Connectivity;

using Teldara.Utils;
using Teldara.Pages;



namespace Teldara.Pages
{
    public class StripePage : ContentPage
	{
		public StripePage ()
		{

		}
	}
}
