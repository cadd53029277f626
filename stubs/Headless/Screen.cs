// Stand-in for the phone's screen and touch input: it prints, as text, what the phone would show
// (the top popup, else the current page; alerts, action sheets and the loading dialog over it) and
// takes a person's taps and typing as commands. It also does what a renderer does for the pages:
// it enables them, shows and answers their alerts and action sheets, and sends Appearing and
// Disappearing as pages come to the top and leave it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Acr.UserDialogs;
using Rg.Plugins.Popup.Services;
using Syncfusion.SfAutoComplete.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Headless
{
    public sealed class Screen
    {
        sealed class Item
        {
            public string Text;
            public string Display;
            public bool Hidden;
            public Action Tap;
            public Action<string> Fill;
            public Action Enter;
            public Action Pick;
        }

        sealed class Dialog
        {
            public AlertArguments Alert;
            public ActionSheetArguments Sheet;
        }

        readonly List<Dialog> dialogs = new List<Dialog>();
        List<Page> shown = new List<Page>();
        List<Item> items = new List<Item>();

        internal Screen()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName,
                (page, args) => { lock (dialogs) dialogs.Add(new Dialog { Alert = args }); });
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName,
                (page, args) => { lock (dialogs) dialogs.Add(new Dialog { Sheet = args }); });
        }

        internal bool HasDialog
        {
            get { lock (dialogs) return dialogs.Count > 0; }
        }

        internal void CloseDialogs()
        {
            lock (dialogs)
                dialogs.Clear();
        }

        Dialog TopDialog
        {
            get { lock (dialogs) return dialogs.LastOrDefault(); }
        }

        /// <summary>The pages on the screen: the main page down to the page on top, then the popups.</summary>
        static List<Page> Shown()
        {
            var pages = new List<Page>();
            for (var page = Application.Current?.MainPage; page != null; page = (page as IPageContainer<Page>)?.CurrentPage)
                pages.Add(page);
            pages.AddRange(PopupNavigation.Instance.PopupStack);
            return pages;
        }

        /// <summary>Enables the pages on the screen and tells those that came or left; runs after each piece of work.</summary>
        internal void Sync()
        {
            for (var round = 0; round < 20; round++)
            {
                var now = Shown();
                foreach (var page in now)
                    page.IsPlatformEnabled = true;
                var gone = shown.Except(now).Reverse().ToList();
                var come = now.Except(shown).ToList();
                if (gone.Count == 0 && come.Count == 0)
                    return;
                shown = now;
                foreach (var page in gone)
                    page.SendDisappearing();
                foreach (var page in come)
                    page.SendAppearing();
            }
        }

        public string Render()
        {
            var text = new StringBuilder();
            items = new List<Item>();
            var pages = Shown();
            var top = pages.LastOrDefault();
            if (top != null)
            {
                var named = top.Parent as CarouselPage ?? top;
                var title = string.IsNullOrEmpty(named.Title) ? named.GetType().Name : named.Title;
                if (named is CarouselPage carousel)
                    title += $" (slide {carousel.Children.IndexOf((ContentPage)top) + 1} of {carousel.Children.Count})";
                if (top is Rg.Plugins.Popup.Pages.PopupPage)
                    title = "popup " + title;
                text.AppendLine("== " + title + " ==");
                var toolbar = pages.SelectMany(p => p.ToolbarItems).ToList();
                if (top is Rg.Plugins.Popup.Pages.PopupPage)
                    toolbar.Clear();
                foreach (var tool in toolbar)
                {
                    var name = string.IsNullOrEmpty(tool.Text) ? (tool.IconImageSource as FileImageSource)?.File : tool.Text;
                    items.Add(new Item { Text = name, Display = "[" + name + "]", Tap = ((IMenuItemController)tool).Activate });
                }
                if (toolbar.Count > 0)
                    text.AppendLine("toolbar: " + string.Join(" ", items.Select(i => i.Display)));
                var start = items.Count;
                if (top is ContentPage content && content.Content != null)
                    Walk(content.Content, null, "");
                foreach (var item in items.Skip(start).Where(i => !i.Hidden))
                    text.AppendLine(item.Display.Replace("\n", "\n  "));
            }
            var loading = UserDialogs.Instance.LoadingText;
            if (loading != null)
                text.AppendLine("LOADING " + loading);
            lock (dialogs)
                foreach (var dialog in dialogs)
                {
                    if (dialog.Alert != null)
                        text.AppendLine(($"ALERT {dialog.Alert.Title}: {dialog.Alert.Message} "
                            + Buttons(dialog.Alert.Accept, dialog.Alert.Cancel)).Replace("\n", "\n  "));
                    else
                        text.AppendLine($"SHEET {dialog.Sheet.Title} "
                            + Buttons(dialog.Sheet.Buttons.Concat(new[] { dialog.Sheet.Destruction, dialog.Sheet.Cancel }).ToArray()));
                }
            return text.ToString();
        }

        static string Buttons(params string[] buttons)
        {
            return string.Join(" ", buttons.Where(b => b != null).Select(b => "[" + b + "]"));
        }

        void Add(string text, string display, Action tap = null, bool hidden = false)
        {
            items.Add(new Item { Text = text, Display = display, Tap = tap, Hidden = hidden });
        }

        /// <summary>Lists a view and what it holds, in order; tap is the gesture of the view or of a layout around it.</summary>
        void Walk(Element element, Action tap, string indent, bool hidden = false)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            if (element is View view)
            {
                var gesture = view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                if (gesture != null)
                    tap = () => gesture.SendTapped(view);
            }
            switch (element)
            {
                case Label label:
                    var text = label.Text ?? label.FormattedText?.ToString();
                    if (!string.IsNullOrEmpty(text))
                        Add(text, indent + (tap == null ? text : "<" + text + ">"), tap, hidden);
                    break;
                case Button button:
                    Add(button.Text, indent + "(" + button.Text + (button.IsEnabled ? ")" : ", disabled)"),
                        button.IsEnabled ? button.SendClicked : (Action)null, hidden);
                    break;
                case Image image when tap != null:
                    var file = (image.Source as FileImageSource)?.File;
                    Add(file, indent + "<" + file + ">", tap, hidden);
                    break;
                case SfAutoComplete autoComplete:
                    items.Add(new Item
                    {
                        Text = autoComplete.Watermark, Hidden = hidden,
                        Display = indent + "[" + autoComplete.Watermark + "] " + autoComplete.Text,
                        Fill = typed => Type(typed, t => autoComplete.Text = t, int.MaxValue)
                    });
                    if (autoComplete.ShowClearButton && !string.IsNullOrEmpty(autoComplete.Text))
                        Add("x", indent + "  (x)", autoComplete.Clear, hidden);
                    foreach (var suggestion in autoComplete.FilteredItems.ToList())
                    {
                        var name = autoComplete.DisplayText(suggestion);
                        items.Add(new Item
                        {
                            Text = name, Display = indent + "  ~ " + name, Hidden = hidden,
                            Pick = () => autoComplete.SelectedItem = suggestion
                        });
                    }
                    break;
                case Entry entry:
                    AddInput(entry, entry.Placeholder, entry.IsPassword, entry.SendCompleted, indent, hidden);
                    break;
                case Editor editor:
                    AddInput(editor, editor.Placeholder, false, editor.SendCompleted, indent, hidden);
                    break;
                case Switch toggle:
                    Add("switch", indent + "switch: " + (toggle.IsToggled ? "on" : "off"), () => toggle.IsToggled = !toggle.IsToggled, hidden);
                    break;
                case ListView list:
                    WalkList(list, indent, hidden);
                    break;
                case TableView table:
                    var model = ((ITableViewController)table).Model;
                    for (var s = 0; s < table.Root.Count; s++)
                    {
                        var section = table.Root[s];
                        if (!string.IsNullOrEmpty(section.Title))
                            Add(section.Title, indent + "# " + section.Title, null, hidden);
                        for (var r = 0; r < section.Count; r++)
                        {
                            int sectionIndex = s, rowIndex = r;
                            AddCell(section[r], () => model.RowSelected(sectionIndex, rowIndex), indent, hidden);
                        }
                    }
                    break;
                case Layout layout:
                    foreach (var child in layout.LogicalChildren)
                        Walk(child, tap, indent, hidden);
                    break;
            }
        }

        void AddInput(InputView input, string placeholder, bool password, Action completed, string indent, bool hidden)
        {
            var shownText = password ? new string('•', (input.Text ?? "").Length) : input.Text;
            if (string.IsNullOrEmpty(placeholder))
                placeholder = "#" + (items.Count(i => i.Fill != null || i.Enter != null) + 1);
            items.Add(new Item
            {
                Text = placeholder, Hidden = hidden,
                Display = indent + "[" + placeholder + "] " + shownText + (input.IsEnabled ? "" : " (disabled)"),
                Fill = input.IsEnabled ? typed => Type(typed, t => input.Text = t, input.MaxLength) : (Action<string>)null,
                Enter = completed
            });
        }

        /// <summary>Types the text key by key over what the field held, as far as the field takes it.</summary>
        static void Type(string typed, Action<string> setText, int maxLength)
        {
            setText("");
            for (var length = 1; length <= Math.Min(typed.Length, maxLength); length++)
                setText(typed.Substring(0, length));
        }

        void WalkList(ListView list, string indent, bool hidden)
        {
            var cells = (ITemplatedItemsList<Cell>)list.TemplatedItems;
            if (!list.IsGroupingEnabled)
            {
                for (var i = 0; i < cells.Count; i++)
                {
                    int index = i;
                    var cell = cells[i];
                    AddCell(cell, () => list.NotifyRowTapped(index, cell), indent, hidden);
                }
                return;
            }
            for (var g = 0; g < cells.Count; g++)
            {
                var group = cells.GetGroup(g);
                if (group.HeaderContent != null)
                    AddCell(group.HeaderContent, null, indent + "# ", hidden);
                for (var i = 0; i < group.Count; i++)
                {
                    int groupIndex = g, index = i;
                    var cell = group[i];
                    AddCell(cell, () => list.NotifyRowTapped(groupIndex, index, cell), indent, hidden);
                }
            }
        }

        /// <summary>A row: its text, and the buttons and tappable views inside it, which the row line shows too.</summary>
        void AddCell(Cell cell, Action tapRow, string indent, bool hidden)
        {
            switch (cell)
            {
                case SwitchCell switchCell:
                    Add(switchCell.Text, indent + switchCell.Text + ": " + (switchCell.On ? "on" : "off"),
                        () => switchCell.On = !switchCell.On, hidden);
                    break;
                case TextCell textCell:
                    var text = textCell.Text + (string.IsNullOrEmpty(textCell.Detail) ? "" : " " + textCell.Detail);
                    Add(textCell.Text, indent + "- " + text, tapRow, hidden);
                    break;
                case ViewCell viewCell when viewCell.View != null:
                    var start = items.Count;
                    Walk(viewCell.View, null, "", true);
                    var inner = items.Skip(start).ToList();
                    var line = string.Join("  ", inner.Select(i => i.Display.Replace("\n", " ")));
                    var rowText = string.Join(" ", inner.Where(i => i.Tap == null).Select(i => i.Text));
                    Add(rowText, indent + (indent.EndsWith("# ") ? "" : "- ") + line, tapRow, hidden);
                    break;
            }
        }

        static string Collapse(string text)
        {
            return Regex.Replace(text ?? "", @"\s+", " ").Trim();
        }

        static bool Matches(string text, string wanted)
        {
            wanted = Collapse(wanted);
            return text != null && (Collapse(text) == wanted || text.Split('\n').Any(line => Collapse(line) == wanted));
        }

        /// <summary>Runs one command of a person; returns what went wrong, or null.</summary>
        public string Execute(string line)
        {
            line = line.Trim();
            var space = line.IndexOf(' ');
            var verb = space < 0 ? line : line.Substring(0, space);
            var argument = space < 0 ? "" : line.Substring(space + 1).Trim();
            Render();
            var dialog = TopDialog;
            if (dialog != null && verb != "answer")
                return "an alert is open: answer it";
            switch (verb)
            {
                case "answer":
                    return Answer(dialog, argument);
                case "tap":
                    return Do(items.FirstOrDefault(i => i.Tap != null && Matches(i.Text, argument))?.Tap, "nothing to tap named " + argument);
                case "pick":
                    var pick = items.FirstOrDefault(i => i.Pick != null && Matches(i.Text, argument))?.Pick
                        ?? items.FirstOrDefault(i => i.Tap != null && !i.Display.TrimStart().StartsWith("(") && Matches(i.Text, argument))?.Tap;
                    return Do(pick, "nothing to pick named " + argument);
                case "fill":
                    var equals = argument.IndexOf('=');
                    if (equals < 0)
                        return "fill PLACEHOLDER = TEXT";
                    var field = argument.Substring(0, equals).Trim();
                    var typed = argument.Substring(equals + 1).Trim();
                    var fill = items.FirstOrDefault(i => i.Fill != null && Matches(i.Text, field))?.Fill;
                    return Do(fill == null ? null : (Action)(() => fill(typed)), "no field to fill named " + field);
                case "enter":
                    return Do(items.FirstOrDefault(i => i.Enter != null && Matches(i.Text, argument))?.Enter, "no field named " + argument);
                case "back":
                    Back();
                    return null;
                default:
                    return "commands: tap TEXT, fill PLACEHOLDER = TEXT, enter PLACEHOLDER, pick TEXT, answer BUTTON, back, quit";
            }
        }

        static string Do(Action action, string otherwise)
        {
            if (action == null)
                return otherwise;
            action();
            return null;
        }

        string Answer(Dialog dialog, string button)
        {
            if (dialog == null)
                return "no alert is open";
            if (dialog.Alert != null)
            {
                if (button != dialog.Alert.Accept && button != dialog.Alert.Cancel)
                    return "the alert's buttons: " + Buttons(dialog.Alert.Accept, dialog.Alert.Cancel);
                lock (dialogs)
                    dialogs.Remove(dialog);
                dialog.Alert.SetResult(button == dialog.Alert.Accept);
                return null;
            }
            var buttons = dialog.Sheet.Buttons.Concat(new[] { dialog.Sheet.Destruction, dialog.Sheet.Cancel }).Where(b => b != null);
            if (!buttons.Contains(button))
                return "the sheet's buttons: " + Buttons(buttons.ToArray());
            lock (dialogs)
                dialogs.Remove(dialog);
            dialog.Sheet.SetResult(button);
            return null;
        }

        /// <summary>The hardware back button: the top popup first, else the main page.</summary>
        static void Back()
        {
            var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (popup != null)
            {
                if (!popup.SendBackButtonPressed())
                    PopupNavigation.Instance.PopAsync();
                return;
            }
            // The result is ignored: on Android a back press the main page does not handle leaves
            // the app, while here the app stays as it is.
            Application.Current?.MainPage?.SendBackButtonPressed();
        }
    }
}
