/*
 * Edits polygon shapes on the surface through mouse handlers and public entry points. Dragging a
 * free point moves it, pressing on a segment splits it with a new point, and dragging empty space
 * pans the coordinate system. SubmitPoint, AppendPoint, InsertAfterPoint and DivideSegment insert
 * points from code. InsertPoint and AddPointToSegment split the same way: they remove the segment,
 * insert a new free point into the polygon's Dependencies right after the segment's position, and
 * add two segments carrying the old segment's Data. The fields foundSegment and newFreePoint pass
 * state between these helpers, while found, offsetOneMove and startedMoving carry a drag from
 * press through move to release.
 */
using DemandCalculator.Core;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Zalrator.BLL.DCalc.Model;

namespace DemandCalculator.Tools
{
    public class ToolEditShape : ToolBase, IToolShape
    {
        /// <summary>
        /// Point last created or grabbed; OnMouseMove drags only while it is set or nothing was
        /// hit, and Stopping clears it.
        /// </summary>
        private IGraphics newFreePoint { get; set; }
        private IGraphics foundSegment;
        private IGraphics newSegmentA;
        private IGraphics newSegmentB;
        protected Point oldCoordinates = new Point();
        /// <summary>
        /// Gap between the press and the grabbed point, subtracted while dragging so the point
        /// keeps its offset from the cursor. For example, a press at (10,10) on a point at (9,10)
        /// gives (1,0), so the cursor at (20,10) moves the point to (19,10) before snapping.
        /// </summary>
        private Point offsetOneMove = new Point();
        protected IGraphics found;
        bool startedAddingPoint;
        bool startedMoving;
        /// <summary>
        /// The press is snapped and hit-tested once. A segment hit splits the segment through
        /// MouseClick, and a free point hit starts a drag. Any other result stays in found, where
        /// null means the following moves pan the view.
        /// </summary>
        public override void OnMouseLeftDown(object sender, MouseButtonEventArgs e)
        {
            IsMouseButtonDown = true;
            var p = Coordinates(e);
            p = AdjustCurrentCoordinates(p);
            MouseDownCoordinates = p;
            oldCoordinates = p;
            found = Surface.GraphicsList.HitTest(p);
            if (found is GraphicsSegment || startedAddingPoint)
            {
                Surface.SelectedPoint = (MouseClick(MouseDownCoordinates)) as GraphicsFreePoint;
            }
            else if (found is GraphicsFreePoint)
            {
                startedMoving = true;
                oldCoordinates = p;
                Surface.SelectedPoint = found as GraphicsFreePoint;
                newFreePoint = found;
                offsetOneMove = p.Minus((found as IMovable).Coordinates);
            }
        }

        public void MovePoint(Point point)
        {

        }

        public IGraphics SubmitPoint(Point point)
        {
            var selectedPolygon = Surface.Selection as GraphicsPolygon;
            // Position of the selected point in the polygon's Dependencies, or 0 without a
            // selected polygon; a -1 from IndexOf is clamped to 0 below.
            int selectedIndex = selectedPolygon != null ? selectedPolygon.Dependencies.IndexOf(Surface.SelectedPoint) : 0;
            return AppendPoint(selectedIndex < 0 ? 0 : selectedIndex);
        }

        /// <summary>
        /// Inserts only when no addition is in progress, at least one polygon exists, the selection
        /// is a polygon and a point is selected; every other case returns null.
        /// </summary>
        public IGraphics AppendPoint(int index)
        {
            if (!startedAddingPoint)
            {
                if (Surface.PoligonList.Count == 0)
                {
                    return null;
                }
                if (Surface.Selection is GraphicsPolygon)
                {
                    if (Surface.SelectedPoint != null)
                    {
                        return InsertAfterPoint(Surface.Selection, index);
                    }
                    return null;
                }
                return null;
            }
            return null;
        }
        /// <summary>
        /// For a polygon, the point at index is the target, and the second entry of its Dependents
        /// becomes the segment to split, so that point needs at least two dependents. The new
        /// point's position comes from Surface.TempPoint.
        /// </summary>
        public IGraphics InsertAfterPoint(IGraphics graphics, int index)
        {
            IGraphics target = graphics;
            if (graphics == null)
            {
                return null;
            }
            if (graphics is GraphicsPolygon)
            {
                target = graphics.Dependencies[index];
            }
            foundSegment = target.Dependents.ToArray()[1];
            var newGraphics = InsertPoint(new Point(Surface.TempPoint.X, Surface.TempPoint.Y), index);
            surface.Recalculate();
            surface.Refresh();
            return newGraphics;
        }
        /// <summary>
        /// Makes no change and returns null when the segment's first endpoint is in no polygon.
        /// With index 2, the new point becomes Dependencies[3]. At the end the new point is removed
        /// from GraphicsList but stays in the polygon's Dependencies.
        /// </summary>
        private IGraphics InsertPoint(Point newPoint, int index)
        {
            if (surface.GraphicsList.FindPolygon(foundSegment.Dependencies[0] as IPoint) == null)
            {
                foundSegment = null;
                return null;
            }
            newFreePoint = CreatePointAtCurrentPosition(newPoint);
            var p1 = foundSegment.Dependencies[0];
            var p2 = foundSegment.Dependencies[1];
            var sectionData = foundSegment.Data;
            Surface.GraphicsList.Remove(foundSegment);
            var polygon = surface.GraphicsList.FindPolygon(p1 as IPoint);
            if (polygon != null)
            {
                if (index >= 0)
                {
                    polygon.Dependencies.Insert(index + 1, newFreePoint);
                    newFreePoint.Dependents.Add(polygon);
                }
                CreateSegment(p1, newFreePoint, sectionData);
                CreateSegment(newFreePoint, p2, sectionData);
                Surface.AddGraphics(polygon, index + 1, newFreePoint as GraphicsFreePoint);
            }
            foundSegment = null;
            startedAddingPoint = false;
            startedMoving = false;
            // Surface.TempResults gets its own list holding the polygon's points, not the
            // polygon's Dependencies list itself.
            var temp = new System.Collections.Generic.List<IGraphics>();
            foreach (var item in polygon.Dependencies)
            {
                temp.Add(item);
            }
            Surface.TempResults = temp;
            Surface.Recalculate();
            startedAddingPoint = false;
            startedMoving = false;
            Surface.GraphicsList.Remove(newFreePoint);
            return newFreePoint;
        }
        /// <summary>
        /// Takes the selected point and the next one in the shape's DmdPoints, wrapping from the
        /// last to the first. For example, with (0,0),(4,0),(4,4) and (4,4) selected, index2 is 0.
        /// Half their distance goes to PointInDirection, and that position is hit-tested by
        /// AddPointToSegment, so the result is null unless a segment lies there.
        /// </summary>
        public IGraphics DivideSegment()
        {
            var point = Surface.SelectedPoint;
            if (point == null)
            {
                return null;
            }
            var polygon = Surface.Selection as GraphicsPolygon;
            if (polygon == null)
            {
                return null;
            }
            int index = (polygon.Data as DmdShape).DmdPoints.IndexOf(point.Data as DmdPoint);
            int index2 = 0;
            if (index < (polygon.Data as DmdShape).DmdPoints.Count - 1)
            {
                index2 = index + 1;
            }
            Point pNext = new Point((polygon.Data as DmdShape).DmdPoints[index2].X, (polygon.Data as DmdShape).DmdPoints[index2].Y);
            Point p = new Point((point.Data as DmdPoint).X, (point.Data as DmdPoint).Y);
            var d = p.Distance(pNext);
            Point newPoint = p.PointInDirection(pNext, d / 2);
            return AddPointToSegment(newPoint) as GraphicsFreePoint;
        }

        public IGraphics AddPointToSegment(Point coordinates)
        {
            foundSegment = Surface.GraphicsList.HitTest(coordinates);
            // The new point is created only when the hit is a segment; otherwise nothing is
            // changed.
            if (!(foundSegment is GraphicsSegment))
            {
                foundSegment = null;
                return null;
            }
            if (foundSegment is GraphicsSegment)
            {
                Surface.Selection = foundSegment;
                CreatePointOnSegment(coordinates);
            }
            var sectionData = foundSegment.Data;
            surface.GraphicsList.Remove(foundSegment);
            var p1 = foundSegment.Dependencies[0];
            var p2 = foundSegment.Dependencies[1];
            var polygon = surface.GraphicsList.FindPolygon(p1 as IPoint);
            if (polygon != null)
            {
                // If p1 is not in the polygon, IndexOf gives -1, nothing is inserted, and
                // AddGraphics receives 0.
                var index = polygon.Dependencies.IndexOf(p1);
                if (index >= 0)
                {
                    polygon.Dependencies.Insert(index + 1, newFreePoint);
                    newFreePoint.Dependents.Add(polygon);
                }
                CreateSegment(p1, newFreePoint, sectionData);
                CreateSegment(newFreePoint, p2, sectionData);
                surface.AddGraphics(polygon, index + 1, newFreePoint as GraphicsFreePoint);
            }
            foundSegment = null;
            startedMoving = false;
            surface.Recalculate();
            // Reselects the polygon so later edits act on the whole shape rather than the removed
            // segment.
            surface.Selection = polygon;
            return newFreePoint;
        }

        public override IGraphics MouseClick(Point coordinates)
        {
            return AddPointToSegment(coordinates);
        }

        /// <summary>
        /// The half opacity marks the point as newly added.
        /// </summary>
        private IGraphics CreatePointOnSegment(Point coordinates)
        {
            newFreePoint = CreatePointAtCurrentPosition(coordinates);
            (newFreePoint as GraphicsFreePoint).Shape.Opacity = 0.5;
            return newFreePoint;
        }

        /// <summary>
        /// Passing the removed segment's Data keeps its section data on both halves.
        /// </summary>
        private GraphicsSegment CreateSegment(IGraphics pointA, IGraphics pointB, object data)
        {
            var list = new System.Collections.Generic.List<IGraphics>();
            list.Add(pointA);
            list.Add(pointB);
            var newGraphics = Factory.CreateSegment(Surface, list);
            newGraphics.Data = data;
            Surface.Add(newGraphics);
            return newGraphics;

        }
        protected virtual GraphicsFreePoint CreatePointAtCurrentPosition(Point coordinates)
        {
            var newGraphics = Factory.CreateFreePoint(Surface, coordinates);
            Surface.Add(newGraphics);
            return newGraphics;
        }
        /// <summary>
        /// After a point drag, refreshes state and reports the end of moving only if a movable lies
        /// under the release position; the flags are reset in every case.
        /// </summary>
        public override void OnMouseLeftUp(object sender, MouseButtonEventArgs e)
        {
            Surface.Cursor = Cursors.Arrow;
            if (startedMoving)
            {
                Surface.UpdateState();
                var p = this.Coordinates(e);
                this.found = Surface.GraphicsList.HitTest(p);
                if (found is IMovable)
                {
                    Surface.OnStopMoving();
                }
            }
            startedMoving = false;
            IsMouseButtonDown = false;
        }
        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            var p1 = this.Coordinates(e);
            if (IsMouseButtonDown)
            {
                p1 = this.AdjustCurrentCoordinates(p1);
                // A press without movement does nothing until the snapped cursor leaves the press
                // position.
                if (!startedMoving && p1 == this.MouseDownCoordinates)
                {
                    return;
                }
                if (newFreePoint != null || found == null)
                {
                    if (found == null)
                    {
                        Surface.Cursor = Cursors.Hand;
                        // oldCoordinates is not updated while moving, so this offset is the total
                        // cursor travel since the press.
                        var offset = p1.Minus(oldCoordinates);
                        Surface.CoordinateSystem.MoveTo(offset);
                        Surface.UpdateState();
                    }
                    else if (!found.Locked && found is IMovable)
                    {
                        Surface.Cursor = Cursors.Hand;
                        IMovable movable = found as IMovable;
                        if (movable != null)
                        {
                            Surface.UnSelectAll();
                            found.Selected = true;
                            // The drag target is snapped twice, once on p1 and again after
                            // subtracting offsetOneMove.
                            movable.MoveTo(AdjustCurrentCoordinates(p1.Minus(offsetOneMove)));
                            Surface.Recalculate();
                        }
                    }
                }
            }
            else
            {
                // Without a pressed button, this only sets the cursor: a cross over segments, a
                // hand over points, an arrow elsewhere. It assigns the cursor only when it
                // differs.
                var ff = this.Surface.GraphicsList.HitTest(this.Coordinates(e));
                if (ff is GraphicsSegment)
                {
                    if (this.Surface.Cursor != Cursors.Cross)
                    {
                        this.Surface.Cursor = Cursors.Cross;
                    }
                }
                else if (ff is GraphicsPoint)
                {
                    if (this.Surface.Cursor != Cursors.Hand)
                    {
                        this.Surface.Cursor = Cursors.Hand;
                    }
                }
                else if (this.Surface.Cursor != Cursors.Arrow)
                {
                    this.Surface.Cursor = Cursors.Arrow;
                }
            }
            if (this.Surface != null)
            {
                // Every move reports the snapped position, pressed or not.
                this.Surface.SurfaceCurrentPositionChanged(AdjustCurrentCoordinates(p1));
            }
        }
        public override void OnMouseRightDown(object sender, MouseButtonEventArgs e)
        {
            Surface.Restart();
        }

        /// <summary>
        /// Removes the helper segments if set, and the new point only when nothing depends on it,
        /// then clears the editing state.
        /// </summary>
        public override void Stopping()
        {
            if (newSegmentA != null)
            {
                Surface.GraphicsList.Remove(newSegmentA);
            }
            if (newSegmentB != null)
            {
                Surface.GraphicsList.Remove(newSegmentB);
            }
            if (newFreePoint != null && !newFreePoint.Dependents.Any())
            {
                Surface.GraphicsList.Remove(newFreePoint);
            }

            startedAddingPoint = false;
            startedMoving = false;
            newFreePoint = null;
        }

        public override void InitializeToolData(object data)
        {
        }

    }
}
