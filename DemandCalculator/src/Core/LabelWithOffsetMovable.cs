/*
 * Three distance labels built on DistanceMeasurement, differing in how they place and word their
 * text. LabelWithOffsetMovable2 and LabelWithOffsetMovable anchor at the plain midpoint of the two
 * points plus Offset. The first uses an optional formatter delegate, and the second uses a format
 * string or a constant label. LabelWithOffsetMovable3 fits wrapped text inside a box given by four
 * corner points and centres it vertically with padding. Movable2 and Movable3 skip the base
 * UpdateVisual and move the shape directly, so they set no rotation.
 */
using FENRANIA.Common.Helpers;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace DemandCalculator.Core
{
    public class LabelWithOffsetMovable2 : DistanceMeasurement
    {
        /// <summary>
        /// When this is null, the text is the rounded measure followed by ObjectUom as it stands,
        /// with no symbol lookup.
        /// </summary>
        private FormatLabel labelFormatter;
        public LabelWithOffsetMovable2(bool horizontal, FormatLabel labelFormatter, Color backColour) 
            : base (backColour)
        {
            Horizontal = horizontal;
            this.labelFormatter = labelFormatter;
            InitilizeGraphics();

        } 
        public bool ShowDistance { get; set; }
        public string ConstantLabel { get; set; }

        /// <summary>
        /// Uses the bare midpoint, without the base class's text-size shift.
        /// </summary>
        public override Point Midpoint()
        {
            return Math.Midpoint(Point(0), Point(1));
        }
        private string distanceFormat = "{0}{1}";
        public string DistanceFormat
        {
            get { return distanceFormat; }
            set { distanceFormat = value; }
        }

        public override void UpdateVisual()
        {
            string lengthString = Math.Round(Measure, DecimalsToShow).ToString();
            if (labelFormatter != null)
            {
                Text = labelFormatter(Math.Round(Measure, DecimalsToShow));
            }

            else
            {
               Text =    lengthString + ObjectUom;
            }

          


            var pos = Midpoint().Plus(Offset);

            // pos is Midpoint plus Offset, so the inherited MoveToCore keeps the same Offset and
            // only moves the label.
            MoveToCore(pos);

            // The shape is placed at the physical position directly instead of through the base
            // UpdateVisual.
            var newPos = ToPhysical(Coordinates);
            
          
            Shape.MoveTo(newPos.X, newPos.Y);
        }
    }
    public class LabelWithOffsetMovable : DistanceMeasurement
    {
        public LabelWithOffsetMovable(bool horizontal, Color backColour) : base (backColour)
        {
            Horizontal = horizontal;
            InitilizeGraphics();

        }
        public override Point Midpoint()
        {
            return Math.Midpoint(Point(0), Point(1));
        }
        public bool ShowDistance { get; set; }
        public string ConstantLabel { get; set; }
        private string distanceFormat = "{0}{1}";
        public string DistanceFormat
        {
            get { return distanceFormat; }
            set { distanceFormat = value; }
        }
        public override void UpdateVisual()
        {
            var pos = Midpoint().Plus(Offset);

            MoveToCore(pos);

            // The base call sets the position and rotation. The text it may write is replaced just
            // below.
            base.UpdateVisual();

            if (ShowDistance)
            {
                // DistanceFormat gets the rounded measure as {0} and ObjectUom as {1}. For
                // example, 12.5 and "mm" with the default format give "12.5mm".
                Text = string.Format(DistanceFormat, (Math.Round(Measure, DecimalsToShow)).ToString(), ObjectUom);
            }
            else
            {
                Text = ConstantLabel;
            }

        }
    }
    public class LabelWithOffsetMovable3 : DistanceMeasurement
    {
       
        /// <summary>
        /// Starts empty but must hold at least four corners before Midpoint or UpdateVisual runs,
        /// or indexing throws.
        /// </summary>
        public List<IPoint> Corners { get; set; }
        private FormatLabel labelFormatter;
        public LabelWithOffsetMovable3(bool horizontal, FormatLabel labelFormatter, Color backColour) : base(backColour)
        {
            Horizontal = horizontal;
            this.labelFormatter = labelFormatter;
            InitilizeGraphics();
            // The text is centred and wrapped inside the corner box.
            TextBlock.TextAlignment = TextAlignment.Center;
            TextBlock.TextWrapping = System.Windows.TextWrapping.Wrap;
            TextBlock.VerticalAlignment = VerticalAlignment.Center;
            TextBlock.HorizontalAlignment = HorizontalAlignment.Center;
            Corners = new List<IPoint>();

        }
        public List<Point> LabelBound { get; set; }
        public bool ShowDistance { get; set; }
        public string ConstantLabel { get; set; }
        /// <summary>
        /// Anchors at corner 3 for horizontal labels and corner 2 otherwise, with no Offset added.
        /// </summary>
        public override Point Midpoint()
        {
            if(Horizontal)
            return Corners[3].Coordinates;
            else
                return Corners[2].Coordinates;
        }
        private string distanceFormat = "{0}{1}";
        public string DistanceFormat
        {
            get { return distanceFormat; }
            set { distanceFormat = value; }
        }
        public override void UpdateVisual()
        {
            string lengthString = Math.Round(Measure, DecimalsToShow).ToString();
            if (labelFormatter != null)
            {
                Text = labelFormatter(Math.Round(Measure, DecimalsToShow));
            }
            else
            {
                Text = lengthString + ObjectUom;
            }

            // The box size in surface units. For vertical labels the roles swap: the width is
            // taken along Y and the height along X.
            double height = Horizontal ? Corners[3].Coordinates.Y - Corners[0].Coordinates.Y : Corners[1].Coordinates.X - Corners[0].Coordinates.X;
            double width = Horizontal ? Corners[1].Coordinates.X - Corners[0].Coordinates.X : Corners[3].Coordinates.Y - Corners[0].Coordinates.Y;
            Size size = TextBlockHelper.MeasureTextBlock(TextBlock, width, height);

            if (Horizontal)
            {
                // The element's size is set in physical units from the same corners, swapped for
                // vertical labels.
                TextBlock.Width = ToPhysical(Corners[1].Coordinates).X - ToPhysical(Corners[0].Coordinates).X;
                TextBlock.Height = ToPhysical(Corners[0].Coordinates).Y - ToPhysical(Corners[2].Coordinates).Y;
            }else           
            {
                TextBlock.Width = ToPhysical(Corners[0].Coordinates).Y - ToPhysical(Corners[3].Coordinates).Y;
                TextBlock.Height = ToPhysical(Corners[1].Coordinates).X - ToPhysical(Corners[0].Coordinates).X;

            }
            // Splits the spare height equally above and below the text, clamped at 0 when the text
            // is taller. For example, a box of 50 with text of 20 gives 15 on each side.
            double PaddingY = (TextBlock.Height - size.Height)/2;
            if (PaddingY < 0)
            {
                PaddingY = 0;
            }
            TextBlock.Padding = new Thickness(0, PaddingY, 0, PaddingY);
            var pos = Midpoint();
            // Because pos equals Midpoint(), the inherited MoveToCore sets Offset to zero.
            MoveToCore(pos);

            var newPos = ToPhysical(Coordinates);
            

            Shape.MoveTo(newPos.X, newPos.Y);
        }
    }
}
