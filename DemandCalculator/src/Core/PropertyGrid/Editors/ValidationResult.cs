namespace DemandCalculator.Core.PropertyGrid.Editors
{
    /// <summary>
    /// ValidationResult
    /// </summary>
    public class ValidationResult
    {
        /// <summary>
        ///  Gets or Sets Boolean isvalid
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// Gets or Sets value
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// Gets or sets Error.
        /// </summary>
        public string Error { get; set; }
    }
}
