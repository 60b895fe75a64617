using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DemandCalculator.Core.PropertyEditor
{
    /// <summary>
    ///  Implement stackpanel for propertyeditor
    /// </summary>
    public class PropertyEditor : StackPanel
    {
        /// <summary>
        /// The selected graphics
        /// </summary>
        private IGraphics selection;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyEditor"/> class.
        /// </summary>
        public PropertyEditor()
        {
        }

        /// <summary>
        /// Gets or sets Title
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets Graphics
        /// </summary>
        public IGraphics Selection
        {
            get
            {
                return this.selection;
            }

            set
            {
                // Assigning the same object again does not rebuild the panel, so changes inside
                // the selected object show only after another object is assigned.
                if (this.selection == value)
                {
                    return;
                }

                this.selection = value;
                this.UpdateContents();
            }
        }

        /// <summary>
        /// updates the graphic contents.
        /// </summary>
        private void UpdateContents()
        {
            // A null selection leaves the panel empty.
            this.Children.Clear();
            if (this.Selection == null)
            {
                return;
            }
            this.AddHeader();
        }

        /// <summary>
        /// AddHeader
        /// </summary>
        protected virtual void AddHeader()
        {
            // A non-empty Title takes precedence over the selection's text. A new Title takes
            // effect only on the next selection change, because its setter does not rebuild.
            var title = Title;
            if (string.IsNullOrEmpty(title))
            {
                title = GetTitleString(this.Selection);
            }

            this.Children.Add(GetTitleControl(title));
        }

        /// <summary>
        /// Returns the Header
        /// </summary>
        /// <param name="title">title string</param>
        /// <returns>return the title</returns>
        private static UIElement GetTitleControl(string title)
        {
            // Hit testing is off, so the header never receives mouse input.
            return new TextBlock
            {
                Text = title,
                FontSize = 10.0,
                Margin = new Thickness(0, 0, 0, 8),
                Foreground = new SolidColorBrush(Colors.Black),
                IsHitTestVisible = false
            };
        }

        /// <summary>
        /// Gets title using editable object
        /// </summary>
        /// <param name="editableObject">editableObject</param>
        /// <returns>return the title</returns>
        protected static string GetTitleString(object editableObject)
        {
            // The title is the object's ToString, which for a type without an override is its full
            // type name.
            return editableObject.ToString();
        }
    }
}
