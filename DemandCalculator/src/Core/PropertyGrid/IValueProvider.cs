/*
 * Adds to member metadata typed get and set of the value, a CanSetValue flag, the value's Type, a
 * signature string and a ValueChanged event.
 */
namespace DemandCalculator.Core.PropertyGrid {
    using System;

    public interface IValueProvider : IMetadataDescription {
        event Action ValueChanged;
        void RaiseValueChanged();
        T GetValue<T>();
        bool CanSetValue { get; }
        void SetValue<T>(T value);
        Type Type { get; }
        string GetSignature();
    }
}
