/*
 * Tells whether it can edit a given value, creates that editor, and has a settable load order.
 */
namespace DemandCalculator.Core.PropertyGrid.Editors {
    public interface IValueEditorFactory {
        bool SupportsValue(IValueProvider value);
        IValueEditor CreateEditor(IValueProvider value);
        int LoadOrder { get; set; }
    }
}
