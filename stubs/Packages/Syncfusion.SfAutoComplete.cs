// Stand-in for the Syncfusion.SfAutoComplete.XForms package: a text field that suggests items of
// its DataSource whose display member starts with the typed text. Typing raises ValueChanged;
// picking a suggestion sets SelectedItem and raises SelectionChanged; the clear button empties both.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.SfAutoComplete.XForms
{
    public enum SuggestionMode
    {
        StartsWith
    }

    public enum AutoCompleteMode
    {
        Suggest
    }

    public enum OccurrenceMode
    {
        MultipleOccurrence
    }

    public class ValueChangedEventArgs : EventArgs
    {
        public ValueChangedEventArgs(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }

    public class SfAutoComplete : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string),
            typeof(SfAutoComplete), "", propertyChanged: (b, o, n) =>
                ((SfAutoComplete)b).ValueChanged?.Invoke(b, new ValueChangedEventArgs((string)n)));

        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem),
            typeof(object), typeof(SfAutoComplete), null, propertyChanged: (b, o, n) =>
                ((SfAutoComplete)b).SelectionChanged?.Invoke(b, new SelectionChangedEventArgs(n)));

        public event EventHandler<ValueChangedEventArgs> ValueChanged;
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public IEnumerable DataSource { get; set; }
        public string DisplayMemberPath { get; set; }
        public string SelectedValuePath { get; set; }
        public SuggestionMode SuggestionMode { get; set; }
        public AutoCompleteMode AutoCompleteMode { get; set; }
        public OccurrenceMode TextHighlightMode { get; set; }
        public int MaximumSuggestion { get; set; } = int.MaxValue;
        public int MinimumPrefixCharacters { get; set; } = 1;
        public string Watermark { get; set; }
        public string NoResultsFoundText { get; set; }
        public Keyboard Keyboard { get; set; } = Keyboard.Default;
        public Color TextColor { get; set; }
        public Color BorderColor { get; set; }
        public Color HighlightedTextColor { get; set; }
        public FontAttributes HighlightedTextFontAttributes { get; set; }
        public string Delimiter { get; set; }
        public bool ShowDropDownHeaderView { get; set; }
        public double DropDownHeaderViewHeight { get; set; }
        public bool ShowClearButton { get; set; }
        public bool ShowBorder { get; set; }
        public string DropDownItemFontFamily { get; set; }
        public Thickness ItemPadding { get; set; }
        public DataTemplate ItemTemplate { get; set; }
        public string LoadMoreText { get; set; }
        public int PopupDelay { get; set; }

        /// <summary>The suggestions for the current text, as the drop-down lists them.</summary>
        public IEnumerable<object> FilteredItems
        {
            get
            {
                var text = Text ?? "";
                if (DataSource == null || text.Length < MinimumPrefixCharacters)
                    return Enumerable.Empty<object>();
                return DataSource.Cast<object>()
                    .Where(item => DisplayText(item).StartsWith(text, StringComparison.OrdinalIgnoreCase))
                    .Take(MaximumSuggestion);
            }
        }

        /// <summary>The text of an item's display member.</summary>
        public string DisplayText(object item)
        {
            var member = DisplayMemberPath == null ? null : item?.GetType().GetProperty(DisplayMemberPath);
            return (member == null ? item : member.GetValue(item))?.ToString() ?? "";
        }

        /// <summary>The clear button (ShowClearButton): empties the text, then the selection.</summary>
        public void Clear()
        {
            Text = "";
            SelectedItem = null;
        }

        /// <summary>The drop-down already lists every suggestion up to MaximumSuggestion.</summary>
        public void LoadMore(int count)
        {
        }
    }
}
