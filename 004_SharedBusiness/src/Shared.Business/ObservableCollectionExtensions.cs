using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Shared.Business
{
    // The callers take ToObservableCollection from Syncfusion.DataSource(.Extensions) or Shared.Core.Extender, some from
    // both; declared here, in the namespace that encloses them all, it is found first and without ambiguity.
    public static class ObservableCollectionExtensions
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
        {
            return source == null ? new ObservableCollection<T>() : new ObservableCollection<T>(source);
        }
    }
}
