using System;

namespace DemandCalculator.Core.PropertyGrid.Editors.Types
{
    /// <summary>
    /// A Factory that creates DoubleEditor Instances
    /// </summary>
    public class DoubleEditorFactory : BaseValueEditorFactory<DoubleEditor, double>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleEditorFactory"/> class.
        /// </summary>
        public DoubleEditorFactory()
        {
            // LoadOrder 2 ranks this factory after any factory left at the default 0 that also
            // accepts a double.
            this.LoadOrder = 2;
        }
    }

    /// <summary>
    /// A String Editor for Handling Decimal Numbers as Input. used when the value provider passed a double
    /// </summary>
    public class DoubleEditor : StringEditor
    {
        /// <summary>
        /// Validate as Decimal for the given Value and return the Outcome of the Validation
        /// </summary>
        /// <param name="value">input value</param>
        /// <returns>result of the validation / parse</returns>
        protected override ValidationResult Validate(object value)
        {
            var validationResult = new ValidationResult();

            double doub;
            var stringValue = value.ToString();

            // Empty text is invalid. Parsing follows the current culture, so whether "1,5" or
            // "1.5" is accepted depends on it. On failure, IsValid stays false and Value stays
            // null.
            if (!String.IsNullOrEmpty(stringValue) && double.TryParse(stringValue, out doub))
            {
                validationResult.IsValid = true;
                validationResult.Value = doub;
            }
            return validationResult;
        }
    }
}
