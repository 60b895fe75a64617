/*
 * Adds each item to an observable collection one at a time, so every item raises its own change
 * notification.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace DemandCalculator.Helpers
{
    public static class ObservableCollectionExtend
    {
        public static void AddRange<TSource>(this ObservableCollection<TSource> source, IEnumerable<TSource> items)
        {
            foreach (TSource itm in items)
            {
                source.Add(itm);
            }
        }
    }
}
