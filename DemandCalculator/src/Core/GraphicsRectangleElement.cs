/*
 * Stores four raw edge values that callers may set in any order, and turns them into a normalized
 * Rect on demand. Left may exceed Right, and Top may exceed Bottom, without breaking Rectangle.
 */
using System.Windows;
using System.Windows.Shapes;

namespace DemandCalculator.Core
{
    public abstract class GraphicsRectangleElement : GraphicsElement
    {
        /// <summary>
        /// The four edges are stored exactly as set; no setter reorders or checks them.
        /// </summary>
        protected double rectangleLeft;
        protected double rectangleTop;
        protected double rectangleRight;
        protected double rectangleBottom;

        public Rect Rectangle
        {
            get
            {
                double left, top, right, bottom;

                // Takes the smaller X as the origin and the difference as the width: Left 10 and
                // Right 4 give x 4, width 6.
                if (rectangleLeft <= rectangleRight)
                {
                    left = rectangleLeft;
                    right = rectangleRight - rectangleLeft;
                }
                else
                {
                    left = rectangleRight;
                    right = rectangleLeft - rectangleRight;
                }

                if (rectangleTop <= rectangleBottom)
                {
                    top = rectangleTop;
                    bottom = rectangleBottom - rectangleTop;
                }
                else
                {
                    top = rectangleBottom;
                    bottom = rectangleTop - rectangleBottom;
                }

                // Rect throws on a negative width or height, which the normalization above rules
                // out. Top 8 and Bottom 2 give y 2, height 6.
                return new Rect(left, top, right, bottom);
            }
        }

        public double Left
        {
            get
            {
                return rectangleLeft;
            }
            set
            {
                rectangleLeft = value;
            }
        }

        public double Top
        {
            get
            {
                return rectangleTop;
            }
            set
            {
                rectangleTop = value;
            }
        }

        public double Right
        {
            get
            {
                return rectangleRight;
            }
            set
            {
                rectangleRight = value;
            }
        }

        public double Bottom
        {
            get
            {
                return rectangleBottom;
            }
            set
            {
                rectangleBottom = value;
            }
        }
    }
}
