/*
 * Holds a value for the property grid, by default in its own Value property. Subclasses such as
 * PropertyValue override the virtual members to read and write elsewhere. Create builds a holder
 * that describes a method parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DemandCalculator.Core.PropertyGrid
{
    public class ValueProvider : IValueProvider, IMetadataDescription
    {
        public event Action ValueChanged;
        public object Parent { get; set; }
        public Type Type { get; set; }
        public object Value { get; set; }
        /// <summary>
        /// Nothing here calls this automatically, SetValue included, so listeners hear of a change
        /// only when a caller raises it.
        /// </summary>
        public void RaiseValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged.Invoke();
            }
        }
        public virtual T GetValue<T>()
        {
            // A null Value cast to a value type throws, while a cast to a reference type yields
            // null.
            return (T)Value;
        }
        public virtual bool CanSetValue
        {
            get
            {
                return true;
            }
        }
        public virtual void SetValue<T>(T value)
        {
            Value = value;
        }
        public virtual string Name
        {
            get;
            set;
        }
        public virtual string DisplayName
        {
            get;
            set;
        }
        public virtual T GetAttribute<T>() where T : Attribute
        {
            return default(T);
        }
        public virtual IEnumerable<T> GetAttributes<T>() where T : Attribute
        {
            return Enumerable.Empty<T>();
        }
        public virtual string GetSignature()
        {
            // With Name "Width", a writable provider and Type double, this gives
            // "WidthTrueSystem.Double". A null Type throws.
            return Name + CanSetValue.ToString() + Type.ToString();
        }
        public static IValueProvider Create(ParameterInfo parameterInfo, object parent)
        {
            // Value is left null, so the new provider reads as null until SetValue is called.
            return new ValueProvider()
            {
                Type = parameterInfo.ParameterType,
                Name = parameterInfo.Name,
                Parent = parent,
                DisplayName = parameterInfo.Name,
            };
        }


    }
}
