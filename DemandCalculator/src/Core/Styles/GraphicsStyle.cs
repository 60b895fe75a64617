/*
 * Base for graphic styles: GetWPFStyle creates a fresh WPF Style and lets the virtual
 * ApplyToWPFStyle fill in its setters. Subclasses extend ApplyToWPFStyle after calling the base.
 * The extension methods copy a Style's setters straight onto an element as local values and then
 * call the style's OnApplied hook. A style can be tied to one surface only.
 */
using System;
using System.Windows;

namespace DemandCalculator.Core.Styles
{
    public class GraphicsStyle : IGraphicsStyle, System.ComponentModel.INotifyPropertyChanged
    {
        public string Name { get; set; }

        private ISurface surface;

        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion

        public Style GetWPFStyle(IGraphics graphic)
        {
            var existingStyle = new Style(typeof(FrameworkElement));

            ApplyToWPFStyle(existingStyle, graphic);
            return existingStyle;
        }

        protected virtual void ApplyToWPFStyle(Style existingStyle, IGraphics graphic)
        {
            // A disabled graphic gets an Opacity setter of 1.0; with a null graphic nothing is
            // added.
            if (graphic != null && !graphic.Enabled)
            {
                var setter = new Setter(UIElement.OpacityProperty, 1.0);
                existingStyle.Setters.Add(setter);
            }
        }

        public ISurface Surface
        {
            get
            {
                return surface;
            }
            set
            {
                // Assigning the same surface again does nothing. Once a surface is set, any
                // different value, including null, throws.
                if (surface == value)
                    return;
                if (surface != null)
                    throw new InvalidOperationException("A style can only be used by one drawing. This style is already assigned to a drawing and the code path in the call stack is trying to assign it to another Drawing.");

                surface = value;
            }
        }

        /// <summary>
        /// Called after the setters have been copied onto the element; it is empty here, and
        /// subclasses can override it to work on the element.
        /// </summary>
        public virtual void OnApplied(IGraphics graphics, FrameworkElement element)
        {
        }
    }

    public static class StyleExtensions
    {
        public static Style GetWPFStyle(this IGraphicsStyle style)
        {
            // Builds the style without a graphic, so ApplyToWPFStyle receives null.
            return style.GetWPFStyle(null);
        }

        public static void Apply(this FrameworkElement element, Style style)
        {
            if (style == null)
                return;
            // Each property is cleared first and then set as a local value, so the element holds
            // the values directly rather than through its Style property.
            foreach (Setter setter in style.Setters)
            {
                element.ClearValue(setter.Property);
                // Any setter whose property type is named DoubleCollection, such as a dash array,
                // gets a new collection {2, 1} instead of the setter's own value.
                if (setter.Property.PropertyType.Name == "DoubleCollection")
                {
                    element.SetValue(setter.Property, new System.Windows.Media.DoubleCollection { 2.0, 1.0 });
                }
                else
                {
                    element.SetValue(setter.Property, setter.Value);
                }
            }
        }

        public static void Apply( this IGraphics graphics, FrameworkElement element, IGraphicsStyle graphicsStyle )
        {
            // Order matters: the style is built for this graphic, then copied onto the element,
            // and only then is OnApplied called.
            Style style = graphicsStyle.GetWPFStyle(graphics);
            element.Apply(style);
            graphicsStyle.OnApplied(graphics, element);
        }


    }
}
