using System;

namespace DemandCalculator.Core.PropertyGrid.Editors
{
    /// <summary>
    /// Base Editor for Generic Property
    /// </summary>
    /// <typeparam name="T">Editor For T</typeparam>
    public abstract class BaseValueEditorFactory<T> : IValueEditorFactory where T : IValueEditor, new()
    {
        /// <summary>
        /// Gets or Sets the LoadOrder
        /// </summary>
        public int LoadOrder { get; set; }

        /// <summary>
        /// starts and create the editor
        /// </summary>
        /// <param name="property">property</param>
        /// <returns>a valiue editor</returns>
        public virtual IValueEditor CreateEditor(IValueProvider property)
        {
            // The editor is constructed before Value is assigned, so its constructor cannot see
            // the value.
            var editor = new T();
            editor.Value = property;
            return editor;
        }

        /// <summary>
        /// returns true if the property type is supported
        /// </summary>
        /// <param name="property">property</param>
        /// <returns>supported ha</returns>
        public virtual bool SupportsValue(IValueProvider property)
        {
            // Accepts every value, so a derived factory that does not narrow this check takes part
            // in every selection.
            return true;
        }
    }

    /// <summary>
    /// BaseValueEditorFactory for TProperty
    /// </summary>
    /// <typeparam name="TProperty">Tproperty</typeparam>
    /// <typeparam name="TDataType">TDatatype</typeparam>
    public abstract class BaseValueEditorFactory<TProperty, TDataType> : BaseValueEditorFactory<TProperty> where TProperty : IValueEditor, new() 
    {
        /// <summary>
        /// Return if the property supports TDatatype
        /// </summary>
        /// <param name="value">property</param>
        /// <returns> return true if supports</returns>
        public override bool SupportsValue(IValueProvider value)
        {
            // The type must match exactly. A nullable or derived type does not match, so a double?
            // value does not select DoubleEditorFactory.
            return value.Type == typeof(TDataType) && base.SupportsValue(value);
        }
    }
}
