using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DemandCalculator.Core.PropertyGrid.Editors;
using DemandCalculator.Helpers;
using FENRANIA.Localization;

/// <summary>
/// Class for Propertylistgrid
/// </summary>
namespace DemandCalculator.Core.PropertyGrid
{
    /// <summary>
    /// Implement the stackpanel for the properties list control
    /// </summary>
    public class PropertyListGrid : StackPanel
    {
        /// <summary>
        ///  Items Source (IEnumerable)
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            $"{nameof(ItemsSource)}",
            typeof(IEnumerable),
            typeof(PropertyListGrid),
            new PropertyMetadata(default(IEnumerable), OnItemsSourceChanged));

        /// <summary>
        /// List of Factories
        /// </summary>
        private static IEnumerable<IValueEditorFactory> Factories = DiscoverTypesAndInstantiate<IValueEditorFactory>();

        /// <summary>
        /// Grid
        /// </summary>
        private Grid grid;

        /// <summary>
        /// Spliter
        /// </summary>
        private GridSplitter spliter;

        /// <summary>
        /// Gets or sets PropertyDisplayname
        /// </summary>
        public string PropertyDisplayName { get; set; }

        /// <summary>
        /// Gets or sets PropertyValue
        /// </summary>
        public string PropertyValue { get; set; }

        /// <summary>
        /// Gets or sets PropertyDataType
        /// </summary>
        public string PropertyDataType { get; set; }

        /// <summary>
        /// Gets or Sets ItemsSource
        /// </summary>
        public IEnumerable ItemsSource
        {
            // ReSharper disable once HeapView.BoxingAllocation
            get { return (IEnumerable)this.GetValue(ItemsSourceProperty); }

            // ReSharper disable once HeapView.BoxingAllocation
            set { this.SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Called  when Itemssource Changed
        /// </summary>
        /// <param name="d">sender object</param>
        /// <param name="e">event</param>
        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PropertyListGrid)d).OnItemsSourceChanged(e);
        }

        /// <summary>
        ///  Called When items Source is Changed
        /// </summary>
        /// <param name="e">dependency event </param>
        protected virtual void OnItemsSourceChanged(DependencyPropertyChangedEventArgs e)
        {
            // The grid shows for any non-null source, even an empty one, and collapses only when
            // the source is null.
            if (this.ItemsSource != null)
            {
                this.UpdateVisibility(true);
            }
            else
            {
                this.UpdateVisibility(false);
            }

            // Visibility is updated first, so VisibilityChanged handlers run before the new rows
            // exist.
            this.UpdateContents();
        }

        /// <summary>
        /// Event for Visiblity changed
        /// </summary>
        public event EventHandler VisibilityChanged;

        /// <summary>
        /// Set Visibility
        /// </summary>
        /// <param name="visible">true to show</param>
        public void UpdateVisibility(bool visible)
        {
            this.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
            if (this.VisibilityChanged != null)
            {
                this.VisibilityChanged(this, null);
            }
        }

        /// <summary>
        /// Updates the contents or rebuilds it
        /// </summary>
        private void UpdateContents()
        {
            // Every change of source discards all editors and builds them anew; nothing is reused
            // between sources.
            this.Children.Clear();
            if (this.ItemsSource == null)
            {
                return;
            }
            // The grid and splitter must exist before AddChildren, which adds rows to this.grid
            // and sets the splitter's row span.
            this.AddGrid();
            this.AddChildren();
            this.Children.Add(this.grid);
        }

        /// <summary>
        /// Add Children to list
        /// </summary>
        private void AddChildren()
        {
            // Add all individual editable properties
            int i = 0;
            // Each item describes one row. Its caption, value and data type are read through the
            // property names held in PropertyDisplayName, PropertyValue and PropertyDataType.
            foreach (var editableObject in this.ItemsSource)
            {
                var control = this.CreateObjectControl(editableObject);
                // Index i always matches the row definition just added. Column 0 holds the
                // caption, column 2 the editor, and column 1 is left to the splitter.
                this.grid.RowDefinitions.Add(new RowDefinition());

                // The editor's Caption element is shown in its own cell in column 0, apart from
                // the editor in column 2.
                var label = new Border
                {
                    BorderThickness = new Thickness(1, 1, 1, 0.5),
                    BorderBrush = new SolidColorBrush(Colors.LightGray),
                    Child = (control as LabeledValueEditor)?.Caption
                };
                this.grid.Children.Add(label);
                label.SetValue(Grid.ColumnProperty, 0);
                label.SetValue(Grid.RowProperty, i);

                var border = new Border
                {
                    BorderThickness = new Thickness(1, 1, 1, 1),
                    BorderBrush = new SolidColorBrush(Colors.LightGray)
                };
                this.grid.Children.Add(border);
                border.SetValue(Grid.ColumnProperty, 2);
                border.SetValue(Grid.RowProperty, i);
                border.Child = control;
                i++;
            }
            // The splitter spans every row, so dragging it resizes the caption and editor columns
            // for the whole list.
            this.spliter.SetValue(Grid.RowSpanProperty, System.Math.Max(1, i));
        }

        /// <summary>
        /// Creates the grid with its columns and the splitter
        /// </summary>
        private void AddGrid()
        {
            this.grid = new Grid();
            this.grid.ColumnDefinitions.Add(new ColumnDefinition());
            // Column 1 is sized to the 2-pixel splitter, so columns 0 and 2 share the remaining
            // width equally.
            this.grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            this.grid.ColumnDefinitions.Add(new ColumnDefinition());
            this.spliter = new GridSplitter();
            this.spliter.HorizontalAlignment = HorizontalAlignment.Center;
            this.spliter.HorizontalContentAlignment = HorizontalAlignment.Center;
            this.spliter.Width = 2;
            this.grid.Children.Add(this.spliter);

            this.spliter.SetValue(Grid.ColumnProperty, 1);
        }

        /// <summary>
        /// Create the object control
        /// </summary>
        /// <typeparam name="T">type of the editable item</typeparam>
        /// <param name="editableItem">Editable Item</param>
        /// <returns>the contorl</returns>
        private UIElement CreateObjectControl<T>(T editableItem)
        {
            // Reflection uses the item's runtime type, so T has no effect on which properties are
            // found.
            Type t = editableItem.GetType();

            // Get the property value here:
            PropertyInfo propVal = t.GetProperty(this.PropertyValue);
            // The data type property holds a type name as text. It is looked up in this assembly,
            // then in SLDemandCalcLib.dll, then through Type.GetType, which finds core framework
            // types such as "System.Int32" by full name.
            string propdatatype = t.GetProperty(this.PropertyDataType).GetValue(editableItem, null).ToString();

            // Get the related type of the property.            
            Type type = System.Reflection.Assembly.GetExecutingAssembly().GetType(propdatatype);

            // check if type exists in another assembly
            if (type == null)
            {
                type = GeneralHelper.GetAssemblyType("SLDemandCalcLib.dll", propdatatype);
            }

            // check for enumeration
            if (type == null)
            {
                type = Type.GetType(propdatatype);
            }

            // Property Value:
            IValueProvider valueProvider = CreateValueProvider(editableItem, propVal, type);

            // Header text:
            PropertyInfo propName = t.GetProperty(this.PropertyDisplayName);
            // The display name property holds a resource key; the caption shows the localized
            // string for that key.
            valueProvider.DisplayName = LocalizedStrings.GetGlobalResourceString(propName.GetValue(editableItem, null).ToString());

            return CreatePropertyEditorControl(valueProvider, editableItem);
        }

        /// <summary>
        /// sets the childrens to items
        /// </summary>
        /// <param name="editableObject">editable object</param>
        /// <returns>return its items</returns>
        protected virtual IEnumerable<PropertyInfo> GetProperties(object editableObject)
        {
            // Indexers are left out because they cannot be read without index arguments.
            return editableObject.GetType().GetProperties().Where(p => p.GetIndexParameters().IsEmpty());
        }

        /// <summary>
        /// creates the type editors
        /// </summary>
        /// <param name="property">IValueProvider property</param>
        /// <param name="obj">object</param>
        /// <returns>the control</returns>
        private static UIElement CreatePropertyEditorControl(IValueProvider property, object obj)
        {
            // Returns null when no factory supports the value or the factory's result is not a
            // UIElement.
            var factory = SelectProperFactory(property);
            if (factory != null)
            {
                // An exception thrown while creating the editor is discarded, and the method then
                // returns null.
                try
                {
                    var control = factory.CreateEditor(property) as UIElement;
                    if (control != null)
                    {
                        return control;
                    }
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        /// <summary>
        /// returns the factory
        /// </summary>
        /// <param name="value">the value</param>
        /// <returns>factory</returns>
        private static IValueEditorFactory SelectProperFactory(IValueProvider value)
        {
            // Among factories that accept the value, the lowest LoadOrder wins; OrderBy is stable,
            // so ties keep discovery order. For example, a factory left at the default 0 beats
            // DoubleEditorFactory at 2.
            return Factories.Where(f => f.SupportsValue(value)).OrderBy(f => f.LoadOrder).FirstOrDefault();
        }

        /// <summary>
        ///  instantiate the type
        /// </summary>
        /// <typeparam name="T">Typeparam</typeparam>
        /// <returns>return the set of elements</returns>
        public static List<T> DiscoverTypesAndInstantiate<T>()
        {
            var results = new List<T>();
            // Only the executing assembly is scanned. Because Factories is static, this discovery
            // runs once, on first use of the class.
            var assemblyTypes = Assembly.GetExecutingAssembly().GetTypes();
            foreach (var type in assemblyTypes)
            {
                if (!typeof(T).IsAssignableFrom(type) || !CanInstantiate(type))
                {
                    continue;
                }

                // Each concrete implementation needs a public parameterless constructor, or
                // Activator.CreateInstance throws.
                var instantiatedType = (T)Activator.CreateInstance(type);
                results.Add(instantiatedType);
            }
            return results;
        }

        /// <summary>
        /// can instantiate thr given type
        /// </summary>
        /// <param name="type">given type</param>
        /// <returns>return conformation</returns>
        public static bool CanInstantiate(Type type)
        {
            // Interfaces and abstract classes fail this check, which keeps abstract bases such as
            // BaseValueEditorFactory out of the list.
            return (type.IsClass || type.IsValueType) && !type.IsAbstract;
        }

        /// <summary>
        /// returns value provider
        /// </summary>
        /// <param name="editableObject">editable object</param>
        /// <param name="propertyInfo">property info</param>
        /// <returns>return value provider</returns>
        public static IValueProvider CreateValueProvider(object editableObject, PropertyInfo propertyInfo)
        {
            return new PropertyValue(propertyInfo, editableObject);
        }

        /// <summary>
        /// returns valueprovider
        /// </summary>
        /// <param name="editableObject">editable object.</param>
        /// <param name="propertyInfo">property info,</param>
        /// <param name="type">type</param>
        /// <returns>return value provider</returns>
        public static IValueProvider CreateValueProvider(object editableObject, PropertyInfo propertyInfo, Type type)
        {
            return new PropertyValue(propertyInfo, editableObject, type);
        }
    }
}
