// Stand-in for the EntryCustomReturn.Forms.Plugin package: the keyboard's return key of an entry.
// The key's kind is kept on the view, and its command runs when the entry is completed.
using System.Windows.Input;
using Xamarin.Forms;

namespace EntryCustomReturn.Forms.Plugin.Abstractions
{
    public enum ReturnType
    {
        Default,
        Go,
        Next,
        Done,
        Send
    }

    public static class CustomReturnEffect
    {
        public static readonly BindableProperty ReturnTypeProperty =
            BindableProperty.CreateAttached("ReturnType", typeof(ReturnType), typeof(CustomReturnEffect), ReturnType.Default);

        public static readonly BindableProperty ReturnCommandProperty =
            BindableProperty.CreateAttached("ReturnCommand", typeof(ICommand), typeof(CustomReturnEffect), null);

        public static void SetReturnType(BindableObject view, ReturnType value)
        {
            view.SetValue(ReturnTypeProperty, value);
        }

        public static void SetReturnCommand(BindableObject view, ICommand value)
        {
            if (view.GetValue(ReturnCommandProperty) == null && view is Entry entry)
                entry.Completed += (s, e) => ((ICommand)entry.GetValue(ReturnCommandProperty))?.Execute(null);
            view.SetValue(ReturnCommandProperty, value);
        }
    }
}
