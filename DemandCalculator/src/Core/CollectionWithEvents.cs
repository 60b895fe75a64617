/*
 * An observable collection that gives subclasses per-item hooks. OnItemAdded runs after an item is
 * inserted, and OnItemRemoved runs before an item is removed. Replacing an item runs both,
 * removing the old item first.
 */
using System;
using System.Collections.ObjectModel;

namespace DemandCalculator.Core
{
  public class CollectionWithEvents<T> : ObservableCollection<T>
  {
    protected virtual void OnItemAdded(T item)
    {
    }

    protected virtual void OnItemRemoved(T item)
    {
    }

    protected override void InsertItem(int index, T item)
    {
      base.InsertItem(index, item);
      OnItemAdded(item);
    }

    protected override void RemoveItem(int index)
    {
      // The index is checked first, so a bad index throws ArgumentOutOfRangeException before
      // this[index] is read and before any hook runs.
      CheckIndex(index);
      // The hook runs while the item is still in the collection.
      OnItemRemoved(this[index]);
      base.RemoveItem(index);
    }

    private void CheckIndex(int index)
    {
      if (index < 0 || index >= Count)
      {
        throw new ArgumentOutOfRangeException("index");
      }
    }

    protected override void SetItem(int index, T item)
    {
      CheckIndex(index);
      OnItemRemoved(this[index]);
      base.SetItem(index, item);
      OnItemAdded(item);
    }
  }
}
