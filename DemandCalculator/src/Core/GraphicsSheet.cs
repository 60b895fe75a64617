/*
 * A movable material sheet drawn as a polygon through its dependency points at Z-order 200. Moving
 * runs ValidateMove, then shifts every GraphicsFixedPoint dependency by the offset from Point(0)
 * to the validated position and redraws. Recalculate passes down to the dependencies, and the
 * sizes come from the ReqUsage held in Data.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using DemandCalculator.Core.Styles;
using Zalrator.BLL.DCalc.Model;

namespace DemandCalculator.Core
{
    /// <summary>
    /// Płyta do definiowania figur zadania
    /// </summary>
    public class GraphicsSheet : GraphicsShape<Polygon>, IMovable, IGraphicsMaterial
    {
        #region Konstruktors

        public GraphicsSheet(string className, int xAlternates, int yAlternates)
        {
            this.ResultClassName = className;

            XAlternates = xAlternates;
            YAlternates = yAlternates;

            // The base constructor has already run this once; this second run creates a fresh
            // shape and reapplies Z-order 200.
            InitilizeGraphics();
        }

        #endregion Konstruktors

        #region Properties

        public Int32 XAlternates { get; set; }

        public Int32 YAlternates { get; set; }

        public List<Double> YRows { get; set; }

        public Double XSize
        {
            get
            {
                // Data must be a ReqUsage with a transport reference; otherwise the cast gives
                // null and the read throws.
                return (Data as ReqUsage).ReqTransportRef.Width;
            }
        }

        public Double YSize
        {
            get
            {
                return (Data as ReqUsage).ReqTransportRef.Height;
            }
        }

        #endregion Properties

        public String ResultClassName { get; set; }

        protected override int DefaultZOrder()
        {
            return 200;
        }

        public int MaterialOrder { get { return 1; } }

        protected override Polygon CreateShape()
        {
            return Factory.CreatePolygonShape();
        }

        protected List<Polygon> CreatePatterns()
        {
            return Factory.CreatePatternPolygonShape();
        }

        /// <summary>
        /// Zwrócenie wykrytego obiektu przez metodę <see cref="VisualTreeHelper.HitTest(Visual, Point)"/>
        /// </summary>
        public override IGraphics HitTest(Point point)
        {
            point = ToPhysical(point);
            Shape.TransformToVisual(FENRANIA.Common.RootWindow.RootVisual).Transform(point);

            // VisualTreeHelper.HitTest returns null when the physical point misses the polygon,
            // and the sheet then reports no hit.
            if (VisualTreeHelper.HitTest(Shape, point) == null)
            {
                return null;
            }

            return this;
        }

        public override void UpdateVisual()
        {
            // Without dependencies there is nothing to draw, and the old outline stays.
            if (Dependencies.Count == 0) return;
            this.Coordinates = Point(0);

            List<Point> points = new List<Point>();

            // Figura przenosi się poprzez przemieszczenie punktów, od których zależy
            foreach (IPoint p in Points)
            {
                points.Add(p.Coordinates);
            }


            // Points are collected in logical units and converted to physical ones in a single
            // call.
            Shape.Points = Surface.CoordinateSystem.ToPhysical(points).ToPointCollection();
        }

        public override void MoveToCore(Point position)
        {
            // Validation runs first, so the offset is measured to the position a handler may have
            // corrected.
            OnValidateMove(ref position);

            int i = 0;

            Point delta = position.Minus(Coordinates);

            // A zero offset, including one produced when a handler sets NewValue back to Point(0),
            // ends the move here with no point moved and no redraw.
            if(delta.X == 0 && delta.Y == 0)          
                return;

            foreach (IGraphics dep in Dependencies)
            {
                i++;

                if (dep is GraphicsFixedPoint)
                    (dep as GraphicsFixedPoint).MoveTo(((dep as IPoint).Coordinates).Plus(delta));
            }

            UpdateVisual();            
        }

        /// <summary>
        /// Zdarzenie do walidowania figury podczas jej przesuwania.
        /// </summary>
        public event MoveValidationEventHandler ValidateMove;

        /// <summary>
        /// Wywołuje zdarzenie <see cref="ValidateMove"/>
        /// </summary>
        /// <param name="position"></param>
        void OnValidateMove(ref Point position)
        {
            if (ValidateMove != null)
            {
                // Handlers see the requested position and Point(0), and may overwrite NewValue,
                // which replaces the requested position.
                var e = new MoveValidationEventArgs(position, this.Coordinates);
                ValidateMove(this, e);

                position = e.NewValue;
            }
        }

        /// <summary>
        /// Przelicza współrzędne zależne figury
        /// </summary>
        public override void Recalculate()
        {
            // Only dependencies are recalculated; the sheet's outline is rebuilt by UpdateVisual,
            // as in the second pass of GraphicsList.Recalculate.
            foreach (IGraphics f in Dependencies)
                f.Recalculate();
        }

        /// <summary>
        /// Puste współrzędne
        /// </summary>
        public Point Coordinates
        {
            get
            {
                return Point(0);
            }
            set
            {
                // Koordynaty są ignorowane - bazujemy na punkcie będącym środkiem figury.
            }
        }

        public override String ToolTipText()
        {
            // Without Data the tooltip is empty.
            if (this.Data != null)
            {
                return this.Data.ToString();
            }
            else
            {
                return String.Empty;
            }
        }
    }
}
