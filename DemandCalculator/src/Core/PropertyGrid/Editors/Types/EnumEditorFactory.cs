namespace DemandCalculator.Core.PropertyGrid.Editors.Types
{
    /// <summary>
    /// A Factory that creates an EnumEditor
    /// </summary>
    public class EnumEditorFactory : BaseValueEditorFactory<EnumEditor>
    {
        /// <summary>
        /// Checks if the value can be handled by this Factory
        /// </summary>
        /// <param name="value">property</param>
        /// <returns>true if the Value is an enum </returns>
        public override bool SupportsValue(IValueProvider value)
        {
            // Matches any enum type, whatever its underlying type, because it checks IsEnum rather
            // than one exact type.
            return value.Type.IsEnum && base.SupportsValue(value);
        }
    }
}
