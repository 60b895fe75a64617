using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DemandCalculator.Controls.Document;

namespace DemandCalculator.Core
{
    /// <summary>
    /// Maps logical drawing coordinates to pixels of the surface and back. Logical Y grows upward;
    /// Origin is the logical point at the bottom-left pixel of the surface and Zoom is the number of
    /// pixels per logical unit. The mouse wheel zooms around the cursor.
    /// </summary>
    public class CoordinateSystem
    {
        private readonly Surface surface;
        private double zoom = 0.2;

        public CoordinateSystem(Surface surface)
        {
            this.surface = surface;
            surface.MouseWheel += Surface_MouseWheel;
        }

        public event EventHandler OnZoomChanging;

        public event EventHandler OnZoomChanged;

        /// <summary>
        /// Logical point shown at the bottom-left corner of the surface.
        /// </summary>
        public Point Origin { get; set; }

        /// <summary>
        /// Pixels per logical unit; a change raises OnZoomChanging and OnZoomChanged around it.
        /// </summary>
        public double Zoom
        {
            get { return zoom; }
            set
            {
                if (zoom == value || value <= 0)
                    return;
                if (OnZoomChanging != null)
                    OnZoomChanging(this, EventArgs.Empty);
                zoom = value;
                surface.Recalculate();
                if (OnZoomChanged != null)
                    OnZoomChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Unit of the logical coordinates: "mm", "cm" or "inch", from the user profile.
        /// </summary>
        public string UomID
        {
            get { return surface.UomID; }
        }

        /// <summary>
        /// How far from a graphic a click still hits it: 3 pixels in logical units.
        /// </summary>
        public double CursorTolerance
        {
            get { return ToLogical(3); }
        }

        public double MinimalVisibleX { get { return Origin.X; } }
        public double MaximalVisibleX { get { return Origin.X + ToLogical(surface.ActualWidth); } }
        public double MinimalVisibleY { get { return Origin.Y; } }
        public double MaximalVisibleY { get { return Origin.Y + ToLogical(surface.ActualHeight); } }

        public double ToLogical(double pixels)
        {
            return pixels / zoom;
        }

        public Point ToLogical(Point pixel)
        {
            return new Point(Origin.X + pixel.X / zoom, Origin.Y + (surface.ActualHeight - pixel.Y) / zoom);
        }

        public PointPair ToLogical(PointPair pixels)
        {
            return new PointPair(ToLogical(pixels.P1), ToLogical(pixels.P2));
        }

        public Point ToPhysical(Point point)
        {
            return new Point((point.X - Origin.X) * zoom, surface.ActualHeight - (point.Y - Origin.Y) * zoom);
        }

        public PointPair ToPhysical(PointPair pointPair)
        {
            return new PointPair(ToPhysical(pointPair.P1), ToPhysical(pointPair.P2));
        }

        public IEnumerable<Point> ToPhysical(IEnumerable<Point> points)
        {
            return points.Select(p => ToPhysical(p)).ToList();
        }

        /// <summary>
        /// Pans the view so that the drawing follows the mouse: a drag that moved the cursor by
        /// logicalDelta moves the origin back by it.
        /// </summary>
        public void MoveTo(Point logicalDelta)
        {
            Origin = new Point(Origin.X - logicalDelta.X, Origin.Y - logicalDelta.Y);
            surface.Recalculate();
        }

        /// <summary>
        /// Centres the view on the point when it lies outside the visible area.
        /// </summary>
        public void AdaptZoomScope(double x, double y)
        {
            if (x >= MinimalVisibleX && x <= MaximalVisibleX && y >= MinimalVisibleY && y <= MaximalVisibleY)
                return;
            Origin = new Point(x - ToLogical(surface.ActualWidth) / 2, y - ToLogical(surface.ActualHeight) / 2);
            surface.Recalculate();
        }

        /// <summary>
        /// Each wheel notch zooms by 20 %, keeping the logical point under the cursor in place.
        /// </summary>
        private void Surface_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            Point pixel = e.GetPosition(surface);
            Point before = ToLogical(pixel);
            double factor = e.Delta > 0 ? 1.2 : 1 / 1.2;
            // The origin is shifted before the zoom is set, so the recalculation draws the final view.
            Origin = new Point(before.X - pixel.X / (zoom * factor), before.Y - (surface.ActualHeight - pixel.Y) / (zoom * factor));
            Zoom = zoom * factor;
            e.Handled = true;
        }
    }
}
