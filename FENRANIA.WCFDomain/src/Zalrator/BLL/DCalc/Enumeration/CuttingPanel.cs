/*
 * Holds a rectangular panel given by two corner coordinates, with a list of nested panels under
 * ListHoles. It exposes the four corners as points and the covered area as a Rect. The corners
 * need not be given in any order: only Rect normalizes them.
 */
using System.Collections.Generic;
using System.Windows;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class CuttingPanel
    {
        /// <summary>
        /// Starts as an empty list in the constructor; the setter replaces the whole list rather
        /// than copying into it.
        /// </summary>
        private List<CuttingPanel> listHoles;
        private double x1;
        private double x2;
        private double y1;
        private double y2;

        /// <summary>
        /// Any two opposite corners may be passed; x1 may be greater than x2 and y1 greater than
        /// y2.
        /// </summary>
        public CuttingPanel(double x1, double y1, double x2, double y2)
        {
            this.x1 = x1;
            this.x2 = x2;
            this.y1 = y1;
            this.y2 = y2;

            this.listHoles = new List<CuttingPanel>();
        }

        public List<CuttingPanel> ListHoles
        {
            get
            {
                return listHoles;
            }
            set
            {
                listHoles = value;
            }
        }

        public double X1
        {
            get
            {
                return x1;
            }
            set
            {
                x1 = value;
            }
        }

        public double X2
        {
            get
            {
                return x2;
            }
            set
            {
                x2 = value;
            }
        }

        public double Y1
        {
            get
            {
                return y1;
            }
            set
            {
                y1 = value;
            }
        }

        public double Y2
        {
            get
            {
                return y2;
            }
            set
            {
                y2 = value;
            }
        }

        public Rect Rect
        {
            get
            {
                // Width and height are taken as absolute values and the origin is the smaller X and Y,
                // so the Rect covers the panel whichever corner is given first.
                return new Rect(System.Math.Min(this.x1, this.x2), System.Math.Min(this.y1, this.y2), System.Math.Abs(this.x2-this.x1), System.Math.Abs(this.y2 - this.y1));
            }
        }


        /// <summary>
        /// The corner points use the stored values as given, so X1Y1 is not always the lower-left
        /// corner. For x1 = 10 and x2 = 2 it is the right-hand corner.
        /// </summary>
        public Point X1Y1
        {
            get
            {
                return new Point(x1, y1);
            }
        }

        public Point X2Y1
        {
            get
            {
                return new Point(x2, y1);
            }
        }

        public Point X1Y2
        {
            get
            {
                return new Point(x1, y2);
            }
        }

        public Point X2Y2
        {
            get
            {
                return new Point(x2, y2);
            }
        }
    }
}
