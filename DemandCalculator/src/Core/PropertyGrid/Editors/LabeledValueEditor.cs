using System.Windows;
using System.Windows.Controls;

namespace DemandCalculator.Core.PropertyGrid.Editors
{
    /// <summary>
    /// Base of the property editors: an editor control created by CreateEditor and a caption with
    /// the value's display name. The caption is not a child of the editor, so the property grid
    /// can place it in its own cell; clicking it focuses the editor.
    /// </summary>
    public abstract class LabeledValueEditor : UserControl, IValueEditor
    {
        private IValueProvider value;
        private readonly TextBlock caption;

        protected LabeledValueEditor()
        {
            caption = new TextBlock { Margin = new Thickness(2, 0, 2, 0), VerticalAlignment = VerticalAlignment.Center };
            caption.MouseLeftButtonDown += (sender, e) => Focus();
            Content = CreateEditor();
        }

        /// <summary>
        /// Setting the value shows its display name in the caption and refreshes the editor.
        /// </summary>
        public IValueProvider Value
        {
            get { return value; }
            set
            {
                this.value = value;
                caption.Text = value.DisplayName;
                OnValueChanged();
            }
        }

        public UIElement Caption
        {
            get { return caption; }
        }

        protected abstract UIElement CreateEditor();

        protected virtual void OnValueChanged()
        {
            UpdateEditor();
        }

        protected virtual new void Focus()
        {
            (Content as UIElement).Focus();
        }

        public virtual void UpdateEditor()
        {
        }

        /// <summary>
        /// Accepts any value as it is; typed editors parse it here.
        /// </summary>
        protected virtual ValidationResult Validate(object value)
        {
            return new ValidationResult { IsValid = true, Value = value };
        }

        public object GetValue()
        {
            return Value.GetValue<object>();
        }

        /// <summary>
        /// Writes the value through the provider only when it validates; the validated form, such
        /// as the parsed number, is written.
        /// </summary>
        public void SetValue(object value)
        {
            ValidationResult result = Validate(value);
            if (result.IsValid)
            {
                Value.SetValue(result.Value);
            }
        }
    }
}
