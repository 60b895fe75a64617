using System.Windows;
using System.Windows.Controls;

namespace DemandCalculator.Core.PropertyGrid.Editors.Types
{
    /// <summary>
    /// A Factory that creates StringEditor Instances
    /// </summary>
    public class StringEditorFactory : BaseValueEditorFactory<StringEditor, string>
    {
    }

    /// <summary>
    /// A Editor for String properties
    /// </summary>
    public class StringEditor : LabeledValueEditor, IValueEditor
    {
        /// <summary>
        /// Gets or sets the textbox.
        /// </summary>
        public TextBox TextBox { get; set; }

        /// <summary>
        /// initialize textbox.
        /// </summary>
        /// <returns>implementation of creating instance.</returns>
        protected override UIElement CreateEditor()
        {
            this.TextBox = new TextBox();
            // Every keystroke writes the text through SetValue; there is no separate commit step.
            this.TextBox.TextChanged += this.StringPropertyEditor_TextChanged;
            // Enter inserts a line break into the text.
            this.TextBox.AcceptsReturn = true;
            this.TextBox.BorderThickness = new Thickness(0);
            return this.TextBox;
        }

        /// <summary>
        /// Focus trigger for textbox.
        /// </summary>
        protected override void Focus()
        {
            this.TextBox.Focus();
            // Text is selected only when there is some, so focusing an empty box just places the
            // caret.
            if (!string.IsNullOrEmpty(this.TextBox.Text))
            {
                this.TextBox.SelectAll();
            }
        }

        /// <summary>
        /// Text change event.
        /// </summary>
        /// <param name="sender">editor.</param>
        /// <param name="e">event.</param>
        private void StringPropertyEditor_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.SetValue(this.TextBox.Text);
        }

        /// <summary>
        /// updates editor.
        /// </summary>
        public override void UpdateEditor()
        {
            // Setting Text raises TextChanged, so refreshing the editor also writes the shown text
            // back through SetValue. A null value shows as empty text.
            this.TextBox.Text = (this.GetValue() ?? string.Empty).ToString();
            // The box is read-only whenever the provider reports that the value cannot be set.
            this.TextBox.IsReadOnly = !this.Value.CanSetValue;
        }
    }
}
