using Xamarin.Forms;

namespace Teldara.Interfaces
{
    /// <summary>
    /// Platform hook for customising context action views, with separate styling for destructive
    /// actions.
    /// </summary>
    public interface ICustomContextActionsManager
    {
        void SetCustomBackgroundColor(Color color, bool isForDestructive = false);
        void SetCustomView(View color, bool isForDestructive = false);
        void RestoreContextActionsViews();
    }
}
