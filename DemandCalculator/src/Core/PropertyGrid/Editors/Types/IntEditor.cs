namespace DemandCalculator.Core.PropertyGrid.Editors.Types
{
    /// <summary>
    /// A Factory that creates Instances of IntEditor
    /// </summary>
    public class IntEditorFactory : BaseValueEditorFactory<IntEditor, int>
    {
    }

    /// <summary>
    /// A String Editor for Handling integer Numbers as Input. Is used when the Value provider passed an int
    /// </summary>
    public class IntEditor : StringEditor
    {
        /// <summary>
        /// Validate as Integer for the given Value and return the Outcome of the Validation
        /// </summary>
        /// <param name="value">input value</param>
        /// <returns>result of the validation / parse</returns>
        protected override ValidationResult Validate(object value)
        {
            var validationResult = new ValidationResult();

            var stringValue = value.ToString();
            int integer = 0;
            // Text outside the int range, such as "2147483648", and decimal text such as "1.5"
            // both fail. IsValid then stays false and Value null.
            if (!string.IsNullOrEmpty(stringValue) && int.TryParse(stringValue, out integer))
            {
                validationResult.IsValid = true;
                validationResult.Value = integer;
            }
            return validationResult;
        }
    }
}
