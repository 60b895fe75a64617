using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace DemandCalculator.Core.PropertyGrid.Editors
{
    /// <summary>
    /// Editor that picks the value from a list: Items fill a combo box, and choosing an item
    /// writes it through SetValue.
    /// </summary>
    public class SelectorValueEditor : LabeledValueEditor
    {
        public Selector Selector { get; private set; }

        public IEnumerable<string> Items { get; set; }

        protected override UIElement CreateEditor()
        {
            Selector = new ComboBox { BorderThickness = new Thickness(0) };
            Selector.SelectionChanged += (sender, e) =>
            {
                // Clearing the list deselects too; only a chosen item is written.
                if (Selector.SelectedItem != null)
                    SetValue(Selector.SelectedItem);
            };
            return Selector;
        }

        /// <summary>
        /// The list is filled for each new value before the editor shows it.
        /// </summary>
        protected override void OnValueChanged()
        {
            FillList();
            base.OnValueChanged();
        }

        public virtual void FillList()
        {
            Selector.Items.Clear();
            foreach (string item in Items)
            {
                Selector.Items.Add(item);
            }
        }
    }
}
