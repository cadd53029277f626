using System.Collections.ObjectModel;
using System.Linq;

namespace Teldara.Helpers
{
    /// <summary>
    /// Observable collection of T that exposes a read-only Key of type S.
    /// </summary>
    public class ObservableGroupCollection<S, T> : ObservableCollection<T>
    {
        readonly S _key;

        public ObservableGroupCollection(IGrouping<S, T> group) : base(group)
        {
            _key = group.Key;
        }

        public S Key
        {
            get { return _key; }
        }
    }
}
