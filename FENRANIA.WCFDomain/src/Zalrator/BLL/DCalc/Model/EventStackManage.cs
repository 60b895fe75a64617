/*
 * Collects pending event items, dropping any whose type and data context match one already queued,
 * and later raises CallEventHandler once per queued item before emptying the queue.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;

    public class EventStackManage
    {
        private ObservableCollection<EventStackItem> eventStack = new ObservableCollection<EventStackItem>();
        public event EventHandler CallEventHandler;

        private ObservableCollection<EventStackItem> EventStack
        {
            get
            {
                return this.eventStack;
            }
            set
            {
                this.eventStack = value;
            }
        }

        public void ClearStack()
        {
            this.eventStack.Clear();
        }

        public void AddUnique(EventStackItem item)
        {
            // An item counts as a duplicate when both EventStackType and DataContext compare equal
            // with ==; the first queued item is kept and later ones are ignored.
            var ret = this.eventStack.Where(p => p.EventStackType == item.EventStackType && p.DataContext == item.DataContext).FirstOrDefault();
            if (ret == null)
            {
                this.eventStack.Add(item);
            }
        }

        public void Flush()
        {
            //Call all events from stack
            foreach (var sItem in this.eventStack)
            {
                // Check if there is something ready to invoke.
                if (this.CallEventHandler != null)
                {
                    // Each item is passed as the sender, in insertion order; handlers must not add
                    // to or clear the stack here, because changing an ObservableCollection during
                    // foreach throws.
                    this.CallEventHandler.Invoke(sItem, new EventArgs());
                }
            }

            // The stack is cleared even with no subscriber, so items flushed without a handler are
            // dropped.
            this.eventStack.Clear();
        }
    }
}
