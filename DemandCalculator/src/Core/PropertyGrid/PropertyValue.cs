/*
 * Presents one reflected property of an object as a ValueProvider. Reads, writes, the name and
 * attributes all go through the PropertyInfo against Parent, not through the Value the base class
 * stores. The constructors differ only in where Type comes from: the property's own type, a type
 * passed in, or the instance's runtime type when the property is looked up by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DemandCalculator.Core.PropertyGrid
{
    public class PropertyValue : ValueProvider
    {
        string mName;
        public PropertyValue() { }
        public PropertyValue(PropertyInfo propertyInfo, object instance)
        {
            Property = propertyInfo;
            Parent = instance;
            Type = propertyInfo.PropertyType;
        }
        public PropertyValue(PropertyInfo propertyInfo, object instance, Type type)
        {
            Property = propertyInfo;
            Parent = instance;
            Type = type;
        }

        /// <summary>
        /// Searches both public and non-public instance members. If no property matches, Property
        /// stays null and every later member that uses it throws.
        /// </summary>
        public PropertyValue(string propertyName, object instance)
        {
            Parent = instance;
            Type = instance.GetType();
            Property = Type.GetProperty(propertyName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
        }
        public PropertyInfo Property { get; set; }
        public override T GetValue<T>()
        {
            // Unboxing needs T to match the stored type exactly, so an int property read as
            // GetValue<long> throws InvalidCastException.
            return (T)Property.GetValue(Parent, null);
        }
        public override string Name
        {
            get
            {
                return Property.Name;
            }
        }
        public override string DisplayName
        {
            get
            {
                if (mName == null)
                {
                    mName = Name;
                }

                return mName;
            }

            set
            {
                mName = value;
            }
        }
        public override string ToString()
        {
            return DisplayName;
        }
        public override bool CanSetValue
        {
            get
            {
                return Property.CanWrite;
            }
        }
        public override void SetValue<T>(T value)
        {
            // Calls the reflected setter directly without raising ValueChanged, so callers that
            // need the event must raise it themselves.
            Property.SetValue(Parent, value, null);
        }
        public override IEnumerable<T> GetAttributes<T>()
        {
            return Property.GetCustomAttributes(typeof(T), true).Cast<T>();
        }
    }
}
