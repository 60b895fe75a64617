/*
 * Lets the user place a straight cutting line across the whole visible area: horizontal when
 * VerticalMaterial is true, vertical otherwise. The first mouse move creates two free points on
 * opposite visible edges and a cutting line between them. Later moves slide both points to follow
 * the cursor, and a change handler keeps p2 level with p1. Left clicks alternately freeze the line
 * and release it, with the release also placing it at the cursor and restarting the surface. A
 * right click or stopping the tool removes the temporary figures.
 */
using DemandCalculator.Core;
using DemandCalculator.Helpers;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace DemandCalculator.Tools
{
    public class ToolCuttingLine : ToolObject
    {
        /// <summary>
        /// Start point of the line; while it is null, OnMouseMove creates the figures instead of
        /// moving them.
        /// </summary>
        private GraphicsFreePoint p1;
        private GraphicsFreePoint p2;
        /// <summary>
        /// Flipped by each left click; while true, OnMouseMove returns at once, so the line stays
        /// where it was clicked.
        /// </summary>
        private bool isStoping;

        /// <summary>
        /// Spans the visible range through MouseDownCoordinates. For example, with VerticalMaterial
        /// and a press at Y=40 the points are (MinimalVisibleX, 40) and (MaximalVisibleX, 40). As
        /// an iterator, the body runs only when enumerated, which OnMouseMove does with ToArray.
        /// </summary>
        protected override IEnumerable<IGraphics> CreateFigures()
        {
            if (VerticalMaterial)
            {
                p1 = Factory.CreateFreePoint(Surface,
                                                new Point(Surface.CoordinateSystem.MinimalVisibleX,
                                                          MouseDownCoordinates.Y));
                p2 = Factory.CreateFreePoint(Surface,
                                                new Point(Surface.CoordinateSystem.MaximalVisibleX,
                                                          MouseDownCoordinates.Y));
            }
            else
            {
                p1 = Factory.CreateFreePoint(Surface,
                                                       new Point(MouseDownCoordinates.X,
                                                                 Surface.CoordinateSystem.MinimalVisibleY));
                p2 = Factory.CreateFreePoint(Surface,
                                                       new Point(MouseDownCoordinates.X,
                                                                 Surface.CoordinateSystem.MaximalVisibleY));
            }
            p1.PropertyChanged += p1_PropertyChanged;
            Surface.TempPoint = p1;
            yield return Factory.CreateCuttingLine(Surface, p1, p2);
        }

        /// <summary>
        /// Chooses the line's orientation; HorizontalMaterial is only its negation.
        /// </summary>
        public bool VerticalMaterial { get; set; }

        public bool HorizontalMaterial { get { return !VerticalMaterial; } }

        /// <summary>
        /// Runs on any property change of p1 and copies only the coordinate along the line's moving
        /// axis, so p2's other coordinate stays on its visible edge.
        /// </summary>
        void p1_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (VerticalMaterial)
            {
                p2.Y = (sender as GraphicsFreePoint).Y;
            }
            else
            {
                p2.X = (sender as GraphicsFreePoint).X;
            }
        }

        public override void OnMouseLeftDown(object sender, MouseButtonEventArgs e)
        {
            isStoping = !isStoping;
            if (!isStoping)
            {
                // With isStoping now false, this moves the line to the release click before the
                // surface restarts.
                OnMouseMove(sender, e);
                Surface.Restart();
            }
        }

        public override void OnMouseLeftUp(object sender, MouseButtonEventArgs e)
        {

        }

        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (isStoping)
            {
                return;
            }
            var p = Coordinates(e);
            if (p1 == null)
            {
                MouseDownCoordinates = p;
                var results = CreateFigures().ToArray();
                TempResults.AddRange(results);
                Surface.GraphicsList.AddRange(results);
            }
            else
            {
                // Snapping applies only to moves, not to the creation position set in the branch
                // above.
                p = AdjustCurrentCoordinates(p);
                if (VerticalMaterial)
                {
                    ((IMovable)p1).MoveTo(new Point(Surface.CoordinateSystem.MinimalVisibleX, p.Y));
                    ((IMovable)p2).MoveTo(new Point(Surface.CoordinateSystem.MaximalVisibleX, p.Y));

                }
                else
                {
                    ((IMovable)p1).MoveTo(new Point(p.X, Surface.CoordinateSystem.MinimalVisibleY));
                    ((IMovable)p2).MoveTo(new Point(p.X, Surface.CoordinateSystem.MaximalVisibleY));
                }
                Surface.Recalculate();
            }
        }

        /// <summary>
        /// Marks the event handled after dropping the line and restarting.
        /// </summary>
        public override void OnMouseRightDown(object sender, MouseButtonEventArgs e)
        {
            TurnOffLine();
            Surface.Restart();
            e.Handled = true;
        }

        /// <summary>
        /// Removes the temporary figures and clears p1, so the next mouse move builds a new line.
        /// </summary>
        private void TurnOffLine()
        {
            RemoveTempResultsIfNecessary();
            p1 = null;
            p1 = null;
        }

        /// <summary>
        /// A click never produces a figure here; placement happens through mouse moves.
        /// </summary>
        public override IGraphics MouseClick(Point coordinates)
        {
            return null;
        }

        /// <summary>
        /// Each start begins in the following, unfrozen state.
        /// </summary>
        public override void Started()
        {
            base.Started();
            isStoping = false;
        }

        public override void Stopping()
        {
            TurnOffLine();
            base.Stopping();
        }

        public override void InitializeToolData(object data)
        {
        }
    }
}
