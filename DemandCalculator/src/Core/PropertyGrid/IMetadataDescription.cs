/*
 * Describes a property-grid member: a fixed name, an editable display name, its owning object, and
 * lookup of one or all attributes of a given type.
 */
namespace DemandCalculator.Core.PropertyGrid {
    using System;
    using System.Collections.Generic;

    public interface IMetadataDescription {
        string Name { get; }
        string DisplayName { get; set; }
        T GetAttribute<T>() where T : Attribute;
        IEnumerable<T> GetAttributes<T>() where T : Attribute;
        object Parent { get; }
    }
}
