/*
 * A property-grid editor tied to one value provider, which can be swapped.
 */
namespace DemandCalculator.Core.PropertyGrid.Editors {
    public interface IValueEditor {
        IValueProvider Value { get; set; }
    }
}
