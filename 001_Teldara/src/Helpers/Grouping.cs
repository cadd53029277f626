using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Teldara.Helpers
{
   /// <summary>
   /// Observable collection that carries a group key, for grouped list display.
   /// </summary>
   public class Grouping<K, T> : ObservableCollection<T>
    {
        /// <summary>
        /// Set only in the constructor, so the key stays fixed for the life of the group.
        /// </summary>
        public K Key { get; private set; }

        public Grouping(K key, IEnumerable<T> items)
        {
            Key = key;
            // Adding through Items skips change notifications while the collection is being built.
            // Throws if items is null.
            foreach (var item in items)
                this.Items.Add(item);
        }
    }
}
