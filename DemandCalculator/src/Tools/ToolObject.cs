/*
 * Builds a figure on a drawing surface one point at a time. Each click creates a real free point
 * and appends it to FoundDependencies. It also replaces a half-transparent temp point, which then
 * follows the mouse. A preview built by the subclass's CreateFigures is torn down and rebuilt
 * around these points. AddDependency runs CompleteAllConnections and then CreateTempPoint, in that
 * order, so the temp point always ends up as the last entry of FoundDependencies. Polygon vertices
 * can also be inserted on a segment, deleted or reordered, each step rebuilding the preview and
 * recalculating the surface, and Stopping commits the figure through AddGraphicsAndRestart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DemandCalculator;
using DemandCalculator.Helpers;
using DemandCalculator.Core;
using FENRANIA.Localization;

namespace DemandCalculator.Tools
{
    public abstract class ToolObject : ToolBase, IToolShape
    {
        /// <summary>
        /// Points confirmed so far, in click order, with the current temp point at the end;
        /// CreateFigures builds from this list, and MovePoint(IGraphics, MoveDirection) keeps its
        /// order aligned with the polygon's Dependencies.
        /// </summary>
        protected readonly List<IGraphics> FoundDependencies = new List<IGraphics>();
        /// <summary>
        /// Preview figures currently on the surface; RemoveTempResultsIfNecessary empties it before
        /// each rebuild so figures do not pile up.
        /// </summary>
        public readonly List<IGraphics> TempResults = new List<IGraphics>();

        private GraphicsFramePoint currentMeasurementFrame;
        private bool startedAddingPoint;
        private bool startedMoving;
        /// <summary>
        /// Segment to be split by InsertPoint; InsertAfterPoint sets it and InsertPoint clears it
        /// again.
        /// </summary>
        private IGraphics foundSegment;
        protected abstract IEnumerable<IGraphics> CreateFigures();

        public override void OnMouseLeftDown(object sender, MouseButtonEventArgs e)
        {
            IsMouseButtonDown = true;
            Point point = Coordinates(e);
            point = AdjustCurrentCoordinates(point);
            // The adjusted point, not the raw one, is both stored and passed to MouseClick.
            MouseDownCoordinates = point;
            MouseClick(MouseDownCoordinates);

        }
        public override void OnMouseLeftUp(object sender, MouseButtonEventArgs e)
        {
            Point point = Coordinates(e);
            IsMouseButtonDown = false;

        }

        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            // While Ctrl is held, the temp point is not moved and the position readout is not
            // updated.
            if (Surface.DemandDocumentViewModel.CtrlPressed)
            {
                return;
            }
            Point point = Coordinates(e);
            point = AdjustCurrentCoordinates(point);
            // Drags the temp point so the preview follows the cursor.
            MovePoint(point);

            if (Surface != null)
            {
                Surface.SurfaceCurrentPositionChanged(AdjustCurrentCoordinates(point));
            }
        }

        public override void OnMouseRightDown(object sender, MouseButtonEventArgs e)
        {
            Surface.ShowToolTip();
        }

        /// <summary>
        /// Clicks at the temp point's position; when no temp point exists, one is first created at
        /// (0,0), so the click lands there.
        /// </summary>
        public virtual IGraphics MouseClick()
        {
            return SubmitPoint(new Point(0, 0));
        }

        public bool CheckPointAlreadyExists(Point coordinates)
        {
            if (TempResults != null)
            {
                // Only the first polygon among the preview figures is checked. A point counts as
                // existing when another of that polygon's dependencies has exactly TempPoint's X
                // and Y, so the comparison is made against TempPoint's position.
                var polygon = TempResults.Where(p => p is GraphicsPolygon).FirstOrDefault();
                if (polygon != null)
                {
                    var temppointx = polygon.Dependencies.Where(p => p != TempPoint && (p as GraphicsFreePoint).X == TempPoint.X && (p as GraphicsFreePoint).Y == TempPoint.Y).FirstOrDefault();
                    if (temppointx != null)
                        return true;
                }
            }


            return false;
        }
        public override IGraphics MouseClick(Point coordinates)
        {
            // A vertex is added only when the duplicate check passes; otherwise a localized
            // message is shown and null is returned.
            if (!CheckPointAlreadyExists(coordinates))
                return AddDependency(coordinates);
            MessageBox.Show(DataTranslation.POINTALREADYEXIST);

            return null;

        }

        /// <summary>
        /// Scratch point created at the insertion position; InsertPoint removes it again and
        /// returns a separately created point.
        /// </summary>
        IGraphics newFreePoint { get; set; }
        private GraphicsSegment CreateSegment(IGraphics pointA, IGraphics pointB, object data)
        {
            var result = Factory.CreateSegment(Surface, new List<IGraphics>() { pointA, pointB });
            result.Data = data;
            Surface.Add(result);
            return result;
        }

        /// <summary>
        /// Splits foundSegment at the current position. Its first endpoint identifies the polygon,
        /// the segment is removed, and a new point goes into the polygon after index. Two segments
        /// sharing the old segment's Data join the new point to both endpoints. Example: vertices
        /// A,B,C with index 0 on segment A-B give A,P,B,C with segments A-P and P-B. Returns null
        /// when pointA belongs to no polygon.
        /// </summary>
        private IGraphics InsertPoint(Point newPoint, int index)
        {
            newFreePoint = CreatePointAtCurrentPosition(newPoint);

            var pointA = foundSegment.Dependencies[0];
            var pointB = foundSegment.Dependencies[1];
            var gr = foundSegment.Data;
            var polygon = Surface.GraphicsList.FindPolygon(pointA as IPoint);
            if (polygon == null)
            {
                Surface.GraphicsList.Remove(newFreePoint);
                newFreePoint = null;
                foundSegment = null;
                return null;
            }
            Surface.GraphicsList.Remove(foundSegment);
            // Built at the scratch point's coordinates; CreatePointAtCurrentPosition still
            // substitutes Surface.TempPoint when TempPointChanged is set.
            var point2 = CreatePointAtCurrentPosition((newFreePoint as GraphicsFreePoint).Coordinates);
            if (polygon != null)
            {
                // A negative index leaves the polygon's vertex list unchanged while the segments
                // are still replaced.
                if (index >= 0)
                {
                    polygon.Dependencies.Insert(index + 1, point2);
                    point2.Dependents.Add(polygon);
                }
                CreateSegment(pointA, point2, gr);
                CreateSegment(point2, pointB, gr);
                Surface.AddGraphics(polygon, index + 1, point2);
            }

            foundSegment = null;
            startedAddingPoint = false;
            startedMoving = false;
            List<IGraphics> temp = new List<IGraphics>();
            // Polygon is known to be non-null here, since a missing polygon returns early above.
            foreach (var ctrl in polygon.Dependencies)
            {
                temp.Add(ctrl);
            }
            // Surface.TempResults receives a new list holding the updated vertices, so later edits
            // to polygon.Dependencies do not change it.
            Surface.TempResults = temp;
            Surface.Recalculate();
            startedAddingPoint = false;
            startedMoving = false;
            Surface.GraphicsList.Remove(newFreePoint);
            newFreePoint = null;
            return point2;
        }

        /// <summary>
        /// Inserts a vertex on the second segment attached to the chosen vertex, at
        /// Surface.TempPoint's position. For a polygon, index picks the vertex from its
        /// Dependencies; any other graphic is itself taken as the vertex. The vertex needs at least
        /// two dependents, because element 1 is read.
        /// </summary>
        public IGraphics InsertAfterPoint(IGraphics graphics, int index)
        {
            IGraphics newTempPoint = graphics;
            IGraphics pointCoordinates = null;
            if (graphics == null)
                return null;
            if (graphics is GraphicsPolygon)
            {
                newTempPoint = (graphics as GraphicsPolygon).Dependencies[index];
            }

            foundSegment = newTempPoint.Dependents.ToArray()[1];

            pointCoordinates = InsertPoint(new Point(Surface.TempPoint.X, Surface.TempPoint.Y), index);

            Surface.Recalculate();
            Surface.Refresh();

            return pointCoordinates;
        }

        /// <summary>
        /// Returns the new real point; the temp point recreated afterwards sits on the same
        /// coordinates. Example: after clicks creating P1 and P2, FoundDependencies is P1,P2,T; the
        /// next click removes T and appends P3 and a new T, giving P1,P2,P3,T.
        /// </summary>
        protected IGraphics AddDependency(Point coordinates)
        {
            IGraphics underMouse = null;
            // first lets create an under the mouse point
            // this point will replace the temp point later on
            underMouse = CreatePointAtCurrentPosition(coordinates);

            // now complete all the necessary connections
            CompleteAllConnections(underMouse);
            CreateTempPoint(coordinates);
            // if we can create results let's create some results
            if (CanCreateTempResults())
            {
                CreateTempResults();
            }
            return underMouse;
        }

        /// <summary>
        /// Removes the point from the first polygon holding it, from FoundDependencies and from the
        /// surface, then rebuilds the preview from the remaining points.
        /// </summary>
        public void DeletePoint(IGraphics point)
        {
            var polygon = Surface.GraphicsList.Where(p => p is GraphicsPolygon && p.Dependencies.Contains(point)).FirstOrDefault();
            // Uses the polygon that holds the point; nothing is done when no polygon holds it.
            if (polygon != null && polygon.Dependencies.IndexOf(point) >= 0)
            {
                polygon.Dependencies.Remove(point);
                FoundDependencies.Remove(point);
                Surface.GraphicsList.Remove(point);

                RemoveTempResultsIfNecessary();
                if (CanCreateTempResults())
                {
                    CreateTempResults();
                }
                Surface.Recalculate();
                Surface.Refresh();
            }

        }


        /// <summary>
        /// Clears the preview and the old temp point before appending point, so the temp point does
        /// not stay ahead of a confirmed vertex. Dependents of every collected point are cleared
        /// because the preview figures that referenced them are gone.
        /// </summary>
        private void CompleteAllConnections(IGraphics point)
        {
            RemoveTempResultsIfNecessary();
            if (TempPoint != null)
            {
                if (point == null)
                {
                    throw new NullReferenceException("How come underMouse is null at this point?");
                }

                RemoveTempPointIfNecessary();
            }

            foreach (var foundObject in FoundDependencies)
            {
                foundObject.Dependents.Clear();
            }
            AddFoundDependency(point);
        }

        /// <summary>
        /// Point is a value type, so overwriting coordinates with Surface.TempPoint when
        /// TempPointChanged is set leaves the caller's value untouched; the new point is added to
        /// the surface.
        /// </summary>
        protected virtual GraphicsFreePoint CreatePointAtCurrentPosition(Point coordinates)
        {
            if (Surface.TempPointChanged)
            {
                coordinates.X = Surface.TempPoint.X;
                coordinates.Y = Surface.TempPoint.Y;
            }
            var point = Factory.CreateFreePoint(Surface, coordinates);
            Surface.Add(point);
            return point;
        }
        protected void CreateTempPoint(Point coordinates)
        {
            // The temp point is half transparent and its shape has IsHitTestVisible false, so WPF
            // hit testing passes through it. It joins FoundDependencies so previews include it,
            // and it is published as Surface.TempPoint.
            TempPoint = Factory.CreateFreePoint(Surface, coordinates);
            (TempPoint as GraphicsFreePoint).Shape.IsHitTestVisible = false;
            (TempPoint as GraphicsFreePoint).Shape.Opacity = 0.5;
            (TempPoint as GraphicsFreePoint).NewPoint = true;
            Surface.GraphicsList.Add(TempPoint);
            AddFoundDependency(TempPoint);
            Surface.TempPoint = TempPoint as GraphicsFreePoint;
        }

        protected void RemoveTempPointIfNecessary()
        {
            if (TempPoint != null)
            {
                FoundDependencies.Remove(TempPoint);
                Surface.GraphicsList.Remove(TempPoint);
                TempPoint = null;
            }
        }

        /// <summary>
        /// Subclasses can override this to hold back the preview; the base always allows it.
        /// </summary>
        protected virtual bool CanCreateTempResults()
        {
            return true;
        }

        public void MovePoint(Point point)
        {
            // Does nothing until a temp point exists; recalculation lets dependent previews follow
            // the moved point.
            if (TempPoint != null)
            {
                (TempPoint as IMovable).MoveTo(point);
                Surface.Recalculate();
            }
        }

        /// <summary>
        /// Makes sure a temp point exists, then clicks at its coordinates, so an existing temp
        /// point's position wins over point.
        /// </summary>
        public IGraphics SubmitPoint(Point point)
        {
            if (TempPoint == null)
            {
                CreateTempPoint(point);
            }
            return MouseClick(new Point(TempPoint.X, TempPoint.Y));
        }

        protected virtual void CreateTempResults()
        {
            // Figures go to both TempResults and the surface list. The first figure's dependencies
            // are copied to Surface.TempResults, so CreateFigures must yield at least one element,
            // with the main figure first.
            var result = CreateFigures().ToArray();

            TempResults.AddRange(result);
            Surface.GraphicsList.AddRange(result);
            var list = new List<IGraphics>();

            var first = TempResults[0];

            foreach (var dep in first.Dependencies)
            {
                list.Add(dep);
            }
            Surface.TempResults = list;

        }

        protected virtual void RemoveTempResultsIfNecessary()
        {
            // Each preview figure has its dependents cleared as it leaves the surface; a held
            // measurement frame is removed too.
            if (TempResults.Count > 0)
            {
                foreach (var result in TempResults)
                {
                    Surface.GraphicsList.Remove(result);
                    result.Dependents.Clear();
                }
                TempResults.Clear();
            }

            if (currentMeasurementFrame != null)
            {
                Surface.GraphicsList.Remove(currentMeasurementFrame);
                currentMeasurementFrame = null;
            }

        }

        protected virtual void AddFoundDependency(IGraphics graphic)
        {
            // Null graphics are ignored.
            if (graphic != null)
                FoundDependencies.Add(graphic);
        }

        /// <summary>
        /// Finishes the current figure, removing the preview and temp point first so the temp point
        /// is not part of the committed figure. More than two confirmed points are committed
        /// through CreateFigures. With two or fewer, for example after two clicks, those points are
        /// removed from the surface and the list is emptied.
        /// </summary>
        protected void AddGraphicsAndRestart()
        {

            RemoveTempResultsIfNecessary();
            RemoveTempPointIfNecessary();

            foreach (var foundObject in FoundDependencies)
            {
                foundObject.Dependents.Clear();
            }

            if (FoundDependencies.Count > 2)
            {
                Surface.AddGraphics(CreateFigures());

            }
            else
            {
                foreach (var foundObject in FoundDependencies)
                {
                    Surface.RemoveGraphics(foundObject);
                }
                FoundDependencies.Clear();
            }
        }

        public override void Started()
        {
            // Starts each session with no collected points; the commit branch of
            // AddGraphicsAndRestart leaves the list filled, so this clear resets it.
            FoundDependencies.Clear();
        }

        public override void Stopping()
        {
            // Commits or discards the figure, then clears the temp point references held here and
            // on the surface.
            AddGraphicsAndRestart();
            RemoveTempPointIfNecessary();
            newFreePoint = null;
            Surface.TempPoint = null;
        }

        /// <summary>
        /// Reorders a vertex in the first polygon among the point's dependents. The same index is
        /// moved in FoundDependencies and in the polygon, so both lists must share one order. The
        /// last vertex (index Count-1) is left in place. After the preview is rebuilt, TempPoint is
        /// restored to its value on entry.
        /// </summary>
        public IGraphics MovePoint(IGraphics point, MoveDirection direction)
        {
            IPoint localTempPoint = TempPoint;

            var polygon =
                    (GraphicsPolygon)
                        point.Dependents.Where(k => (k is GraphicsPolygon)).FirstOrDefault();

            int index = polygon.Dependencies.IndexOf(point);

            if (index >= 0 && index < polygon.Dependencies.Count - 1)
            {
                RemoveTempResultsIfNecessary();
                FoundDependencies.Move(index, direction);
                polygon.Dependencies.Move(index, direction);

                if (CanCreateTempResults())
                {
                    CreateTempResults();
                }
                TempPoint = localTempPoint;
                Surface.Recalculate();
                Surface.Refresh();
            }

            return point;
        }
    }
}
