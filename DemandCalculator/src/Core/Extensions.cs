using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DemandCalculator.Core
{
    /// <summary>
    /// Extension methods of the editor: points, collections of graphics and placing WPF elements
    /// on the surface canvas. Plus, Minus, Scale and NormalizeAA are in PointExtensions, AddRange in
    /// ObservableCollectionExtend.
    /// </summary>
    public static class Extensions
    {
        public static double Distance(this Point p1, Point p2)
        {
            return (p2 - p1).Length;
        }

        public static Point SetX(this Point point, double x)
        {
            return new Point(x, point.Y);
        }

        public static Point SetY(this Point point, double y)
        {
            return new Point(point.X, y);
        }

        /// <summary>
        /// The point at the given distance from start on the way to target.
        /// </summary>
        public static Point PointInDirection(this Point start, Point target, double length)
        {
            Vector direction = target - start;
            direction.Normalize();
            return start + direction * length;
        }

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
                action(item);
        }

        public static bool IsEmpty<T>(this IEnumerable<T> source)
        {
            return !source.Any();
        }

        /// <summary>
        /// Coordinates of the graphics, which must all be points.
        /// </summary>
        public static IEnumerable<Point> ToPoints(this IEnumerable<IGraphics> graphics)
        {
            return graphics.Select(g => ((IPoint)g).Coordinates);
        }

        public static void SetZIndex(this IGraphics graphics, ZOrder zOrder)
        {
            graphics.ZIndex = (int)zOrder;
        }

        public static PointCollection ToPointCollection(this IEnumerable<Point> points)
        {
            return new PointCollection(points);
        }

        /// <summary>
        /// Places the element on the canvas with its centre at the given pixel.
        /// </summary>
        public static void CenterAt(this FrameworkElement element, Point center)
        {
            double width = double.IsNaN(element.Width) ? element.ActualWidth : element.Width;
            double height = double.IsNaN(element.Height) ? element.ActualHeight : element.Height;
            element.MoveTo(center.X - width / 2, center.Y - height / 2);
        }

        /// <summary>
        /// Places the element's top-left corner at the given pixel of the canvas.
        /// </summary>
        public static void MoveTo(this FrameworkElement element, double x, double y)
        {
            Canvas.SetLeft(element, x);
            Canvas.SetTop(element, y);
        }

        public static void Set(this System.Windows.Shapes.Line line, PointPair points)
        {
            line.X1 = points.P1.X;
            line.Y1 = points.P1.Y;
            line.X2 = points.P2.X;
            line.Y2 = points.P2.Y;
        }

        /// <summary>
        /// Top-left and bottom-right pixel of the element.
        /// </summary>
        public static PointPair GetBorderRectangle(this FrameworkElement element)
        {
            return new PointPair(new Point(0, 0), new Point(element.ActualWidth, element.ActualHeight));
        }
    }
}
