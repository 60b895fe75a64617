/*
 * A label that measures the segment between the graphic's two points. It converts the length from
 * the surface's unit to the object's unit and places rotated text near the segment's midpoint.
 * UpdateVisual writes the text, moves the label to its anchor plus the stored Offset, and rotates
 * the text to follow the segment. MoveToCore records the new position as an offset from the
 * anchor, so a dragged label keeps the same place relative to the segment when the points move.
 */
using FENRANIA.Common.Helpers;
using FENRANIA.WCFDomain.Helpers;
using System;
using System.Windows;
using System.Windows.Media;

namespace DemandCalculator.Core
{
    public class DistanceMeasurement : Measurement
    {
        private bool isConstantText = false;
        private int labelPosition = 0;
        public DistanceMeasurement(Color backColour)
            : base(backColour)
        {
        }

        /// <summary>
        /// When true, UpdateVisual leaves Text unchanged instead of writing the measured length.
        /// </summary>
        public bool IsConstantText { get => isConstantText; set => isConstantText = value; }
        /// <summary>
        /// The anchor's vertical shift grows by this many text heights.
        /// </summary>
        public int LabelPosition { get => labelPosition; set => labelPosition = value; }
        public override void MoveToCore(Point newPosition)
        {
            // The offset is measured from the current anchor before the move, so later updates can
            // add it back.
            Offset = newPosition.Minus(Midpoint());
            base.MoveToCore(newPosition);
        }
        /// <summary>
        /// Starts at the segment midpoint, moves left by half the text width and by half a text
        /// height, both scaled by CorrectionFactor, then adds LabelPosition text heights. For
        /// example, in mm a 40 by 10 text with LabelPosition 0 gives a shift of (-100, 10).
        /// </summary>
        public virtual Point Midpoint()
        {
            Size sizeOfText = TextBlockHelper.MeasureTextBlock(TextBlock);
            double newHeight = (sizeOfText.Height * CorrectionFactor.Y) / 2;
            newHeight += (sizeOfText.Height * LabelPosition);


            return Math.Midpoint(Point(0), Point(1)).Plus(new Point(-(sizeOfText.Width * CorrectionFactor.X) / 2, newHeight));
        }
        /// <summary>
        /// Scales the text-size shift for the surface unit. Any unit other than mm and inch gets
        /// (1, 0), which drops the half-height shift.
        /// </summary>
        protected Point CorrectionFactor
        {
            get
            {
                switch (Surface.CoordinateSystem.UomID)
                {
                    case "mm":
                        {
                            return new Point(5, 2);
                        }

                    case "inch":
                        {
                            return new Point(0.2, -1);
                        }


                    default:
                        {
                            return new Point(1, 0);
                        }
                }


            }
        }
        public double Distance
        {
            get
            {
                // This distance is in the surface's own units. Measure converts it to ObjectUom.
                return Point(0).Distance(Point(1));
            }
        }
        public double Measure
        {
            get
            {
                return Distance * ConversionFactor;
            }
        }        
        /// <summary>
        /// Multiplier from the surface unit to ObjectUom. Pairs not listed, including equal units
        /// and an empty ObjectUom, give 1. For example, on an mm surface with ObjectUom "inch" the
        /// factor is 10/254, so a 254 mm segment measures 10.
        /// </summary>
        private double ConversionFactor
        {

            get
            {
                double numerator = 1;
                double denumerator = 1;


                string typeMeasurement = Surface.CoordinateSystem.UomID;

                switch (typeMeasurement)
                {
                    case "mm":
                        if (ObjectUom == "inch")
                        {
                            numerator = 10;
                            denumerator = 254;

                        }
                        break;
                    case "inch":
                        if (ObjectUom == "mm")
                        {
                            numerator = 254;
                            denumerator = 10;
                        }
                        break;
                    case "cm":
                        if (ObjectUom == "mm")
                        {
                            numerator = 10;
                        }
                        else if (ObjectUom == "inch")
                        {
                            numerator = 100;
                            denumerator = 254;
                        }

                        break;

                }

                return numerator / denumerator;
            }
        }

        private string objectUom = string.Empty;
        public string ObjectUom //Unit of mesurement for object 
        {
            get { return objectUom; }
            set { objectUom = value; }
        }
        public override void UpdateVisual()
        {
            // The measure is rounded to DecimalsToShow places before it is written.
            string lengthString = (Math.Round(Measure, DecimalsToShow)).ToString();
            if (!IsConstantText)
            {
                Text = lengthString + MeasureSystemConverts.MeasureSymbol(ObjectUom);
            }

            var pos = Midpoint().Plus(Offset);

            MoveToCore(pos);

            double dx1, dy1;

            dx1 = Point(0).X - Point(1).X;
            dy1 = Point(0).Y - Point(1).Y;
            // Gives 180 minus the angle in degrees of the vector from point 1 to point 0. For
            // example, a horizontal segment with point 0 on the left has dx negative and dy 0, so
            // Atan2 gives 180 degrees, num1 is 0 and no rotation is set.
            Double num1 = 180 - System.Math.Atan2(dy1, dx1) * (float)(180 / Math.PI);
            if (num1 != 0)

            {
                // num1 lies between 0 and 360. Turning angles between 90 and 270 by half a
                // revolution keeps the text from being drawn upside down.
                if (num1 > 90 && num1 < 270)
                {
                    num1 += 180;
                }
                Size sizeOfText = TextBlockHelper.MeasureTextBlock(TextBlock);

                // The text rotates about its own centre.
                TextBlock.RenderTransform = new RotateTransform() { Angle = num1, CenterX = sizeOfText.Width / 2, CenterY = sizeOfText.Height / 2 };

            }
            base.UpdateVisual();
        }
    }



}
