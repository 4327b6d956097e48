// Stand-in for Syncfusion.DataSource.Portable: the collection extension that the view models call.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Syncfusion.DataSource.Extensions
{
    public static class DataSourceExtensions
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
        {
            return new ObservableCollection<T>(source);
        }
    }
}
