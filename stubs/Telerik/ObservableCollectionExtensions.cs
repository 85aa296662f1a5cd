// Working replacement for the collection extension the program calls from the Telerik.Windows.Controls
// namespace (the only outside namespace all its callers import). Not the vendor's code.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Telerik.Windows.Controls
{
    public static class ObservableCollectionExtensions
    {
        /// <summary>
        /// Appends the items in order.
        /// </summary>
        public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                collection.Add(item);
            }
        }
    }
}
