/*
 * Edits the outline of an existing polygon shape on the drawing surface. InitializeToolData loads
 * the polygon's free points, in outline order, into FoundDependencies, and loads the polygon and
 * the figures hanging off its points into TempResults. Adding or deleting a point discards those
 * figures, changes the ordered point list, and rebuilds the polygon, edge segments and distance
 * labels through CreateFigures. The mouse handlers hit-test and drag points using
 * Shift/Ctrl-snapped coordinates. A LengthModel passed to SetLegthModel shows the edit point's
 * distances to its neighbours, and PositionEditPoint places the edit point from typed lengths.
 */
using DemandCalculator.Core;
using DemandCalculator.Helpers;
using FENRANIA.Common.Common;
using FENRANIA.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;

namespace DemandCalculator.Tools
{
    public class ToolShapeModify : ToolBase, IToolShape
    {
        #region variables

        private DmdShape modifyShapeHandle;
        /// <summary>
        /// Graphic hit at left-button-down; OnMouseMove drags it and OnMouseLeftUp finalises it.
        /// </summary>
        protected IGraphics found;
        /// <summary>
        /// Click position minus the grabbed item's coordinates, subtracted while dragging so the
        /// item keeps its offset from the cursor instead of jumping to it.
        /// </summary>
        private Point offsetOneMove;
        /// <summary>
        /// Set only when a free point is grabbed, so OnMouseLeftUp publishes the new position once
        /// per drag.
        /// </summary>
        private bool startedMoving = false;
        private bool moved = false;
        /// <summary>
        /// Null until SetLegthModel is called; until then UpdatedEditPointPosition does nothing.
        /// </summary>
        LengthModel _lengthModel;

        /// <summary>
        /// Figures currently built from FoundDependencies and placed in Surface.GraphicsList; they
        /// are removed from the surface before each rebuild.
        /// </summary>
        public readonly List<IGraphics> TempResults = new List<IGraphics>();
        /// <summary>
        /// Ordered ring of outline points: CreateFigures joins each point to the next one and the
        /// last point back to the first, so insertion position decides the shape.
        /// </summary>
        protected readonly List<IGraphics> FoundDependencies = new List<IGraphics>();

        public GraphicsCross EditCross
        {
            get { return Surface.Cross; }
        }

		public GraphicsElement CrossAddLine1
		{
			get { return Surface.CrossAddLine1; }
		}

		/// <summary>
		/// Measures the edit point's distance to the next and previous fixed points, using 0 where
		/// a neighbour is missing, and rounds both to whole units. For example, an edit point at
		/// (0,0) and a next point at (3,4) give a first length of 5.
		/// </summary>
		public void UpdatedEditPointPosition()
        {
            if (_lengthModel == null) return;

            double dist1 = 0;
            double dist2 = 0;

            GraphicsFixedPoint next = Surface.NextEditPoint;
            GraphicsFixedPoint prev = Surface.PrevEditPoint;
            if (next != null)
            {
                dist1 = Surface.EditPoint.Distance(new Point(next.X, next.Y));
            }
            if (prev != null)
            {
                dist2 = Surface.EditPoint.Distance(new Point(prev.X, prev.Y));
            }

            if (Surface.PointsList.Count > 1)
            {
                _lengthModel.IsSecondLengthVisible = true;
            }
            else
            {
                _lengthModel.IsSecondLengthVisible = false;
            }

            _lengthModel.SetLengths(Math.Round(dist1), Math.Round(dist2));
        }

        #endregion

        #region ITool implementation

        /// <summary>
        /// Shows the cross and puts the edit point on the first entry of PointsList if that entry
        /// is a free point.
        /// </summary>
        public override void Started()
        {
            Surface.SetCrossVisibility(true);
            base.Started();

			if (Surface.PointsList.Count > 0)
			{
				var lastPoint = Surface.PointsList[0] as GraphicsFreePoint;
				if (lastPoint != null)
				{
					Surface.EditPointX = lastPoint.Coordinates.X;
					Surface.EditPointY = lastPoint.Coordinates.Y;
				}
			}
		}

		/// <summary>
		/// Empties the tool's lists and the surface's temp list; the figures themselves stay in
		/// GraphicsList.
		/// </summary>
		public override void Stopping()
		{
			Surface.SetCrossVisibility(false);
			TempResults.Clear();
            if (Surface.TempResults != null)
            {
                Surface.TempResults.Clear();
            }
            FoundDependencies.Clear();
            base.Stopping();
		}

		#endregion

		#region methods

		protected virtual void AddFoundDependency(IGraphics graphic, int index)
		{
			if (graphic != null)
			{
				// Inserts at the given position, so index must lie between 0 and Count; a null
				// graphic is ignored.
				FoundDependencies.Insert(index, graphic);
			}
		}

		protected virtual GraphicsFreePoint CreatePointAtCurrentPosition(Point coordinates)
		{
			var point = Factory.CreateFreePoint(Surface, coordinates);
			Surface.Add(point);

			return point;
		}

		/// <summary>
		/// Acts only on the polygon that holds the point. Old links, figures
		/// and temp results are dropped before the outline is rebuilt without the point.
		/// </summary>
		public void DeletePoint(IGraphics point)
		{
			// Only a polygon that lists the point as a dependency is affected; if there is none,
			// the call does nothing.
			IGraphics tempresulttmp = Surface.GraphicsList.Where(p => p is GraphicsPolygon && p.Dependencies.Contains(point)).FirstOrDefault();

			if (tempresulttmp != null)
			{
				Surface.RemoveGraphics(point);
				tempresulttmp.Dependencies.Remove(point);

				// Every outline point drops its dependents so old segments and measurements no
				// longer refer to it before the rebuild.
				foreach (IGraphics fd in FoundDependencies)
				{
					fd.Dependents.Clear();
				}
				FoundDependencies.Remove(point);

				RemoveTempResultsIfNecessary();
				point.Dependencies.Clear();

				// Rebuilds the polygon and edges from the remaining points.
				CreateTempResults();

				DmdPoint delPoint = point.Data as DmdPoint;
				DmdShape shape = delPoint.DmdShape;
				if (shape != null)
				{
					DmdPoint xPoint = null;
					// Projection lines move to the point before the deleted one, wrapping around:
					// deleting index 0 of four points picks index 3.
					int indDel = shape.DmdPoints.IndexOf(delPoint);
					if (indDel == 0)
					{
						xPoint = shape.DmdPoints[shape.DmdPoints.Count - 1];
					}
					else
					{
						xPoint = shape.DmdPoints[indDel - 1];
					}
					if (xPoint != null)
					{
						Surface.SetCrossProjectionLines(xPoint.DmdPointID);
					}
				}

				Surface.Recalculate();
				Surface.Refresh();
			}
		}

		/// <summary>
		/// Takes each temp figure off the surface and unlinks its dependents, then forgets it.
		/// </summary>
		protected virtual void RemoveTempResultsIfNecessary()
		{
			if (TempResults.Count > 0)
			{
				foreach (IGraphics graphics in TempResults)
				{
					Surface.GraphicsList.Remove(graphics);

					graphics.Dependents.Clear();
				}

				TempResults.Clear();
			}
		}

		/// <summary>
		/// Lazy sequence: nothing is built until it is enumerated. It yields the polygon over all
		/// points first, then a segment and a transparent distance measurement for each consecutive
		/// pair that has no line yet. With three points the pairs are (0,1), (1,2) and (2,0).
		/// </summary>
		protected IEnumerable<IGraphics> CreateFigures()
		{

			yield return Factory.CreatePolygon(Surface, FoundDependencies);

			for (int i = 0; i < FoundDependencies.Count; i++)
			{
				int j = (i + 1) % FoundDependencies.Count;

                var point1 = FoundDependencies[i] as IPoint;
                var point2 = FoundDependencies[j] as IPoint;

                // Skipping edges that already have a line keeps a segment from being drawn twice.
                if (Surface.GraphicsList.FindLine(point1, point2) == null)
                {
                    yield return Factory.CreateSegment(Surface, point1, point2);

                    List<IGraphics> listGrp = new List<IGraphics>();
                    listGrp.Add(point1);
                    listGrp.Add(point2);

                    var distance = Factory.CreateDistanceMeasurement(Surface, listGrp, Colors.Transparent, 1);
                    distance.ZIndex = 90;
                    yield return distance;
                }
            }
		}

		/// <summary>
		/// Clears the old figures and point links before inserting, so the next CreateTempResults
		/// starts from a clean outline.
		/// </summary>
		private void CompleteAllConnections(IGraphics point, int index)
		{
			RemoveTempResultsIfNecessary();
			foreach (IGraphics fd in FoundDependencies)
			{
				fd.Dependents.Clear();
			}

			AddFoundDependency(point, index);
		}

		/// <summary>
		/// Callers remove old temp results first, so TempResults[0] is the polygon that
		/// CreateFigures yields first; a copy of its point list is handed to the surface.
		/// </summary>
		protected virtual void CreateTempResults()
		{
			var figures = CreateFigures().ToArray();

			TempResults.AddRange(figures);

			Surface.GraphicsList.AddRange(figures);
            List<IGraphics> fdList = new List<IGraphics>();
            foreach (IGraphics fd in TempResults[0].Dependencies)
            {
                fdList.Add(fd);
            }
            Surface.TempResults = fdList;
        }

		/// <summary>
		/// Matches exact coordinates against the points of the first polygon in TempResults; every
		/// dependency of that polygon is cast to GraphicsFreePoint.
		/// </summary>
		public bool CheckPointAlreadyExists(Point coordinates)
		{
			if (TempResults != null)
			{
				var pol = TempResults.Where(p => p is GraphicsPolygon).FirstOrDefault();
                if(pol != null && pol.Dependencies.Where(p => ((GraphicsFreePoint)p).X == coordinates.X && ((GraphicsFreePoint)p).Y == coordinates.Y).FirstOrDefault() != null)
                {
                    return true;
                }
			}

			return false;
		}

		/// <summary>
		/// Returns the position in FoundDependencies of the first free point with exactly these
		/// coordinates, or -1.
		/// </summary>
		private int FindPointIndex(double x, double y)
		{
			int point = -1;

			if (FoundDependencies != null)
			{
				IGraphics foundPoint = FoundDependencies.Where(p => p is GraphicsFreePoint && (p as GraphicsFreePoint).X == x && (p as GraphicsFreePoint).Y == y).FirstOrDefault();
				if (foundPoint != null)
				{
					point = FoundDependencies.IndexOf(foundPoint);
				}
			}

			return point;
		}

		protected IGraphics AddPointWithDependency(Point coordinates)
		{
			// The new point goes right after the selected point, for example at index 3 when the
			// selection is at index 2. With no selection, or a selection not found (-1 + 1), it
			// goes at index 0.
			int index = 0;

			if (Surface.SelectedPoint != null)
			{
				index = FindPointIndex(Surface.SelectedPoint.X, Surface.SelectedPoint.Y);
				index += 1;

				Surface.SelectedPoint.Selected = false;
			}

			// The selected polygon's shape is read before the new point is created and is attached
			// to the rebuilt polygon if that polygon has no data.
			DmdShape shape = Surface.Selection is GraphicsPolygon ? (Surface.Selection as GraphicsPolygon).Data as DmdShape : null;

			var point = CreatePointAtCurrentPosition(coordinates);

			CompleteAllConnections(point, index);

			CreateTempResults();
			IGraphics tempresulttmp = TempResults.Where(p => p is GraphicsPolygon).FirstOrDefault();

			if (tempresulttmp != null)
			{
				// The new point is appended to the polygon's dependencies only if the rebuild did
				// not already include it.
				if (tempresulttmp.Dependencies.IndexOf(point) == -1)
					tempresulttmp.Dependencies.Add(point);
				if (tempresulttmp.Data == null)
					tempresulttmp.Data = shape;
			}

			return point;
		}

		public IGraphics AddPoint()
		{
			// A point at an existing vertex position is refused with a message, and null is
			// returned.
			bool pointExist = CheckPointAlreadyExists(Surface.EditPoint);
			if (pointExist)
			{
				System.Windows.MessageBox.Show(DataTranslation.POINTALREADYEXIST);
				return null;
			}

			return AddPointWithDependency(Surface.EditPoint);
		}

		public void ModifyPoint(bool realDraftView)
		{

			if (Surface.SelectedPoint == null) return;

			// Writes the edit coordinates into the selected point's data, with Y going through
			// SetY and the view flag. The graphic then moves to the data's resulting X and Y.
			DmdPoint modifyPoint = Surface.SelectedPoint.Data as DmdPoint;
			if (modifyPoint != null)
			{
				modifyPoint.X = Surface.EditPointX;
				modifyPoint.SetY(Surface.EditPointY, realDraftView);
				modifyPoint.RaisePointDimensionsChanged();

				Surface.SelectedPoint.MoveTo(new Point(modifyPoint.X, modifyPoint.Y));
				Surface.SetCrossProjectionLines(modifyPoint.DmdPointID);

				Surface.Recalculate();
			}
		}

		public void MovePoint(Point point)
		{
		}

		/// <summary>
		/// With Shift, the coordinate that changed less from the last point in PointsList is
		/// locked: previous (0,0) and cursor (30,200) give (0,200). With Ctrl, the first point
		/// within 100 on either axis snaps the closer axis. An axis that was not snapped is rounded
		/// down to a multiple of 100 when its remainder is below 30, so 1225 becomes 1200 while
		/// 3340 stays.
		/// </summary>
		protected override Point AdjustCurrentCoordinates(Point newPosition)
		{
			Point newPointPosition = newPosition;

			bool isShift = Surface.DemandDocumentViewModel.ShiftPressed;
			bool isCtrl = Surface.DemandDocumentViewModel.CtrlPressed;

			GraphicsFreePoint prevPoint = null;

			if(Surface.PointsList != null && Surface.PointsList.Count > 0)
			{
                prevPoint = Surface.PointsList.LastOrDefault() as GraphicsFreePoint;
            }

			if (isShift && prevPoint != null)
			{
				if (Math.Abs(prevPoint.X - newPointPosition.X) < Math.Abs(prevPoint.Y - newPointPosition.Y))
				{
					newPointPosition.X = prevPoint.X;
				}
				else
				{
					newPointPosition.Y = prevPoint.Y;
				}
			}

			if (isCtrl)
			{
				bool changeX = false;
				bool changeY = false;

				var nearestPoint = Surface.PointsList.Where(p => Math.Abs((p as GraphicsFreePoint).X - newPointPosition.X) < 100 || Math.Abs((p as GraphicsFreePoint).Y - newPointPosition.Y) < 100).FirstOrDefault() as GraphicsFreePoint;

				if (nearestPoint != null)
				{
					// This compares the raw position, not the Shift-adjusted one.
					if (Math.Abs(newPosition.X - nearestPoint.X) < Math.Abs(newPosition.Y - nearestPoint.Y))
					{
						newPointPosition.X = nearestPoint.X;
						changeX = true;
					}
					else
					{
						newPointPosition.Y = nearestPoint.Y;
						changeY = true;
					}
				}

				if (!changeX)
				{
					if (newPointPosition.X % 100 < 30)
					{
						newPointPosition.X = ((int)newPointPosition.X / 100) * 100;
					}
				}

				if (!changeY)
				{
					if (newPointPosition.Y % 100 < 30)
					{
						newPointPosition.Y = ((int)newPointPosition.Y / 100) * 100;
					}
				}
			}
			return newPointPosition;
		}

		public override void OnMouseLeftDown(object sender, MouseButtonEventArgs e)
		{
			IsMouseButtonDown = true;
			Point mouseMovePosition = Coordinates(e);
			mouseMovePosition = AdjustCurrentCoordinates(mouseMovePosition);
			found = Surface.GraphicsList.HitTest(mouseMovePosition);
			// Grabbing a free point makes it the active point. The position is then replaced by
			// the selected point's coordinates before the drag offset is taken.
			if (found is GraphicsFreePoint)
			{
				IDrawShapes drawShapes = Surface.DemandDocumentViewModel;
				drawShapes.ActivePoint = ((found as GraphicsFreePoint).Data as DmdPoint);

				mouseMovePosition.X = Surface.SelectedPoint.X;
				mouseMovePosition.Y = Surface.SelectedPoint.Y;
				startedMoving = true;
				offsetOneMove = mouseMovePosition.Minus((found as IMovable).Coordinates);
			}
			else if (found is GraphicsSegment)
			{
				GraphicsSegment segment = (found as GraphicsSegment);
				IDrawShapes drawShapes = Surface.DemandDocumentViewModel;
				drawShapes.ActivePoint = ((segment.Point1 as GraphicsFreePoint).Data as DmdPoint);
			}
			MouseDownCoordinates = mouseMovePosition;
			Surface.EditPoint = mouseMovePosition;

		}

		public override void OnMouseLeftUp(object sender, MouseButtonEventArgs e)
		{
			IsMouseButtonDown = false;
			// After a point drag, raises the change notification and copies the final coordinates
			// to the edit point and projection lines.
			if (startedMoving)
			{
				if (found is GraphicsFreePoint)
				{
					GraphicsFreePoint pt = (found as GraphicsFreePoint);
					DmdPoint point = pt.Data as DmdPoint;
					if (point != null)
					{
						point.RaisePointDimensionsChanged();

						Surface.EditPointX = pt.X;
						Surface.EditPointY = pt.Y;
						Surface.SetCrossProjectionLines(point.DmdPointID);
					}
				}
				startedMoving = false;
			}
		}

		public override void OnMouseMove(object sender, MouseEventArgs e)
		{
			Point mouseMovePosition = Coordinates(e);
			if (Surface != null)
			{
				// The surface always receives the snapped position, even when nothing is being
				// dragged.
				Surface.SurfaceCurrentPositionChanged(AdjustCurrentCoordinates(mouseMovePosition));
			}

			if (IsMouseButtonDown)
			{
				if (found is IMovable)
				{
					Surface.Cursor = Cursors.Hand;
					var movable = found as IMovable;
					if (movable != null)
					{
						Surface.UnSelectAll();
						found.Selected = true;
						// Moves the grabbed item to the snapped cursor minus the grab offset, then
						// refreshes the projection lines and recalculates.
						movable.MoveTo(AdjustCurrentCoordinates(mouseMovePosition.Minus(offsetOneMove)));
						Surface.InvalidateCrossProjectionLines();
						Surface.Recalculate();
					}
				}
				return;
			}
			else
			{
				// Hover hit-testing uses the raw coordinates; a hand cursor marks segments and
				// free points.
				var graphics = Surface.GraphicsList.HitTest(Coordinates(e));
				if (graphics is GraphicsSegment || graphics is GraphicsFreePoint)
				{
					Surface.Cursor = Cursors.Hand;
					return;
				}
				Surface.Cursor = Cursors.Arrow;
			}
		}

		public override void OnMouseRightDown(object sender, MouseButtonEventArgs e)
		{
		}

		/// <summary>
		/// Linear scan that returns the first polygon whose shape ID matches, or null.
		/// </summary>
		public IGraphics FindPolygonByShapeID(int shapeID)
		{
			foreach (var polygon in Surface.PoligonList)
			{
				var p = polygon as DemandCalculator.Core.GraphicsPolygon;
				if (p != null)
				{
					var sh = p.Data as DmdShape;
					if (sh != null && sh.DmdShapeID == shapeID)
						return p;
				}
			}

			return null;
		}

		public override void InitializeToolData(object data)
		{
			// The data must be a DmdShape.
			this.modifyShapeHandle = data as DmdShape;
			IGraphics foundPolygon = this.FindPolygonByShapeID(this.modifyShapeHandle.DmdShapeID);
			if (foundPolygon != null)
			{
				this.Surface.GraphicsList.IndexOf(foundPolygon);
				// Points are loaded in the polygon's order, so later insertions by index follow
				// the outline.
				FoundDependencies.AddRange(foundPolygon.Dependencies.Where(p => p is GraphicsFreePoint).ToList());
                TempResults.Add(foundPolygon);
                // Existing segments and measurements are registered as temp results without
                // duplicates, so the first rebuild removes them from the surface instead of
                // drawing over them.
                foreach (IGraphics fd in foundPolygon.Dependencies)
                {
                    foreach (IGraphics depend in fd.Dependents)
                    {
                        if (TempResults.IndexOf(depend) == -1)
                        {
                            TempResults.Add(depend);
                        }
                    }
                }
            }
        }

		public void SetLegthModel(LengthModel lengthModel)
		{
			_lengthModel = lengthModel;			
			// Refreshes the displayed lengths immediately from the current edit point.
			UpdatedEditPointPosition();
		}

		public void PositionEditPoint(LengthModel lengthModel)
		{
			var point1 = new Point(Surface.NextEditPoint.X, Surface.NextEditPoint.Y);
			var point2 = new Point(Surface.PrevEditPoint.X, Surface.PrevEditPoint.Y);
			var newPoint = Surface.EditPoint;
			
			// If only one length changed, MathAlgorithms.PointFromDist places the edit point using
			// that neighbour, the current edit point and the typed length, and the solution choice
			// resets.
			if (lengthModel.IsLength1Changed && !lengthModel.IsLength2Changed)
			{
				var toPoint = MathAlgorithms.PointFromDist(point1, newPoint, lengthModel.Length1, true);
				Surface.EditPointX = Math.Round(toPoint.X);
				Surface.EditPointY = Math.Round(toPoint.Y);
				lengthModel.SolutionNo = 0;
			}
			else if (lengthModel.IsLength2Changed && !lengthModel.IsLength1Changed)
			{
				var toPoint = MathAlgorithms.PointFromDist(point2, newPoint, lengthModel.Length2, true);
				Surface.EditPointX = Math.Round(toPoint.X);
				Surface.EditPointY = Math.Round(toPoint.Y);
				lengthModel.SolutionNo = 0;
			}
			else
			{
				// Otherwise the edit point goes to an intersection of circles around the next and
				// previous points with both lengths as radii. Repeated calls alternate between the
				// two intersections through SolutionNo. With no intersection the edit point stays
				// where it is.
				var points = MathAlgorithms.GetCircleIntersections(point1, point2, lengthModel.Length1, lengthModel.Length2);
				if (points.Length > 0)
				{
					var toPoint1 = points[0];
					if (lengthModel.SolutionNo == 1 && points.Length > 1)
					{
						toPoint1 = points[1];
						lengthModel.SolutionNo = 0;
					}
					else
					{
						lengthModel.SolutionNo = 1;
					}
					Surface.EditPointX = Math.Round(toPoint1.X);
					Surface.EditPointY = Math.Round(toPoint1.Y);
				}
			}
		}

		#endregion
	}
}
