using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DemandCalculator.Core
{
    /// <summary>
    /// Text label placed at its logical Coordinates. The shape is a TextBlock with the given
    /// background; a label that is not Horizontal is turned by -90 degrees. Subclasses set
    /// Horizontal and then call InitilizeGraphics again to rebuild the shape.
    /// </summary>
    public class LabelBase : ControlBase
    {
        private Color background;

        public LabelBase(Color background)
            : base()
        {
            this.background = background;
            TextBlock.Background = new SolidColorBrush(background);
        }

        protected override FrameworkElement CreateShape()
        {
            TextBlock textBlock = Factory.CreateLabelShape();
            textBlock.Background = new SolidColorBrush(background);
            if (!Horizontal)
                textBlock.RenderTransform = new RotateTransform(-90);
            return textBlock;
        }

        public TextBlock TextBlock
        {
            get { return Shape as TextBlock; }
        }

        public string Text
        {
            get { return TextBlock.Text; }
            set { TextBlock.Text = value; }
        }

        /// <summary>
        /// Text that is already formatted for display.
        /// </summary>
        public string ProcessedText
        {
            set { Text = value; }
        }

        public bool Horizontal { get; set; } = true;
    }
}
