// Stand-in for the Acr.UserDialogs package: the phone's native dialogs. Alerts and action sheets
// are handed to Xamarin.Forms (DisplayAlert, DisplayActionSheet on the app's main page), so the
// phone's screen shows and answers them; the chosen option's action then runs. The loading
// dialog's text is kept for the screen to show until it is hidden.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        string LoadingText { get; }
        void ShowLoading(string title);
        void HideLoading();
        void ActionSheet(ActionSheetConfig config);
        Task AlertAsync(string message, string title, string okText);
    }

    public class ActionSheetOption
    {
        public ActionSheetOption(string text, Action action)
        {
            Text = text;
            Action = action;
        }

        public string Text { get; }
        public Action Action { get; }
    }

    public class ActionSheetConfig
    {
        public string Title { get; set; }
        public ActionSheetOption Cancel { get; private set; }
        public ActionSheetOption Destructive { get; private set; }
        public List<ActionSheetOption> Options { get; } = new List<ActionSheetOption>();
        public bool UseBottomSheet { get; private set; }

        public ActionSheetConfig SetTitle(string title)
        {
            Title = title;
            return this;
        }

        public ActionSheetConfig SetUseBottomSheet(bool useBottomSheet)
        {
            UseBottomSheet = useBottomSheet;
            return this;
        }

        /// <summary>
        /// The icon is ignored in this stub, unlike Acr.UserDialogs, which shows it beside the
        /// option.
        /// </summary>
        public ActionSheetConfig Add(string text, Action action = null, string icon = null)
        {
            Options.Add(new ActionSheetOption(text, action));
            return this;
        }

        public ActionSheetConfig SetCancel(string text = null, Action action = null, string icon = null)
        {
            Cancel = new ActionSheetOption(text, action);
            return this;
        }

        public ActionSheetConfig SetDestructive(string text = null, Action action = null, string icon = null)
        {
            Destructive = new ActionSheetOption(text, action);
            return this;
        }
    }

    public class UserDialogs : IUserDialogs
    {
        public static IUserDialogs Instance { get; } = new UserDialogs();

        public string LoadingText { get; private set; }

        static Page Page => Application.Current.MainPage;

        public void ShowLoading(string title)
        {
            LoadingText = title ?? "";
        }

        public void HideLoading()
        {
            LoadingText = null;
        }

        public void ActionSheet(ActionSheetConfig config)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                var choice = await Page.DisplayActionSheet(config.Title, config.Cancel?.Text, config.Destructive?.Text,
                    config.Options.Select(o => o.Text).ToArray());
                var chosen = new[] { config.Cancel, config.Destructive }.Concat(config.Options)
                    .FirstOrDefault(o => o != null && o.Text == choice);
                chosen?.Action?.Invoke();
            });
        }

        public Task AlertAsync(string message, string title, string okText)
        {
            return Device.InvokeOnMainThreadAsync(() => Page.DisplayAlert(title, message, okText));
        }
    }
}
