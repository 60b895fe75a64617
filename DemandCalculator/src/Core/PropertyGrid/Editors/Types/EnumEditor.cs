using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using FENRANIA.Localization;

namespace DemandCalculator.Core.PropertyGrid.Editors.Types
{
    /// <summary>
    /// A value editor for enums
    /// </summary>
    public class EnumEditor : SelectorValueEditor, IValueEditor
    {
        /// <summary>
        /// Specialized Filllist method that adds the items that are meant to be in the combobox
        /// </summary>
        public override void FillList()
        {
            var propertyType = this.Value.Type;
            // Resource keys take the form NAME_MEMBER in upper case, where NAME is the text after
            // the last dot of the type name. Member Low of enum A.B.Priority gives "PRIORITY_LOW".
            var split = propertyType.ToString().Split('.');
            var typeIdentifier = split.Last().ToUpper();
            // Filtering on FieldType keeps only the enum members and drops the instance field that
            // holds the underlying value.
            this.Items = propertyType.GetFields().Where(f => f.FieldType == propertyType)
                                              .Select(f => LocalizedStrings.GetGlobalResourceString($"{typeIdentifier}_{Enum.Parse(propertyType, f.Name, true).ToString().ToUpper()}"));
            base.FillList();
        }

        /// <summary>
        /// Validter implementation for Selected Item 
        /// </summary>
        /// <param name="value">Selected Value</param>
        /// <returns>validation result</returns>
        protected override ValidationResult Validate(object value)
        {
            // The result is the index of the selected caption in the list, not an enum member; it
            // is -1 when the value is not in the list.
            return new ValidationResult
            {
                IsValid = true,
                Value = this.Selector.Items.IndexOf(value)
            };
        }

        /// <summary>
        /// updates the editor.
        /// </summary>
        public override void UpdateEditor()
        {
            var currentValue = this.GetValue();
            var typeIdentifier = this.Value.Type.ToString().Split('.').Last().ToUpper();
            var currentCaption = LocalizedStrings.GetGlobalResourceString($"{typeIdentifier}_{currentValue.ToString().ToUpper()}");
            foreach (var item in this.Items)
            {
                // An item is selected only if its text equals the current value's localized caption.
                // Otherwise the selection is left unchanged, and if several items match, the last
                // one wins.
                if (item.Equals(currentCaption))
                {
                    this.Selector.SelectedItem = item;
                }
            }
        }        
    }
}
