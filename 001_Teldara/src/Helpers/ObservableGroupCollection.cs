using System.Collections.ObjectModel;

namespace Teldara.Helpers
{
    /// <summary>
    /// Observable collection of T that exposes a read-only Key of type S.
    /// </summary>
    public class ObservableGroupCollection<S, T> : ObservableCollection<T>
    {
        readonly S _key;

        public S Key
        {
            get { return _key; }
        }
    }
}
