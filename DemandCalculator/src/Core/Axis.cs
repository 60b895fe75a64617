/*
 * A composite graphic holding one two-point line drawn at the axes z-order, with one fixed opaque
 * color shared by every axis.
 */
using System;
using System.Windows;
using System.Windows.Shapes;

namespace DemandCalculator.Core
{
    public class Axis : GraphicsComposite
    {
        public LineTwoPoints Line { get; set; }

        public Axis()
        {
            Line = new LineTwoPoints();
            // The ZOrder value decides how the axis line stacks against the other graphics on the
            // surface.
            Line.SetZIndex(ZOrder.Axes);
            Children.Add(Line);
        }

        public IGraphics HitTest(Point point, Predicate<IGraphics> filter)
        {
            return null;
        }

        public static System.Windows.Media.Color Color
        {
            get { return System.Windows.Media.Color.FromArgb(255, 52, 163, 33); }
        }
    }
}
