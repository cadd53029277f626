using System;

using Xamarin.Forms;
using Teldara.ViewCells;
using Acr.UserDialogs;
using Newtonsoft.Json;
using System.Net.Http;
using Plugin.Connectivity;
using Plugin.GoogleAnalytics;
using Teldara.DB;

namespace Teldara.Pages
{
    /// <summary>
    /// Test page with a single button that calls BackEnd.GetLink.
    /// </summary>
    public class TempPage : ContentPage
    {
        public TempPage()
        {
            Button buttonToTest = new Button { Text = "test" };
            // Nothing is caught here, so an exception from GetLink escapes the async handler
            // unobserved.
            buttonToTest.Clicked += async (object sender, EventArgs e) =>
            {
                var backEnd = new BackEnd();
                await backEnd.GetLink();
            };
            Content =
                new StackLayout
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Children = {
                        buttonToTest
                    }
                };
        }
    }
}
