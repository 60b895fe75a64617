/*
 * Provides a WPF canvas for drawing and editing polygon outlines built from free points and
 * segments, and tracks which graphic, point and segments are selected. All drawable items live in
 * GraphicsList and polygons also live in PoligonList. Input goes through a Tool array indexed by
 * the Tool dependency property; switching tools stops the old tool, attaches the new one, raises
 * ChangedTool and then starts it. TempResults holds the ordered points of the polygon being
 * edited, and a crosshair with dashed lines and distance labels links the edit point to a point in
 * that list and the one after it. Snap helpers step the edit coordinates to the 10-unit grid or to
 * nearby points, and every render pass recalculates all graphics.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;
using DemandCalculator.Core;
using DemandCalculator.Core.Styles;
using DemandCalculator.Helpers;
using DemandCalculator.Tools;
using FENRANIA.Common.Common;
using FENRANIA.Common.Helpers;

namespace DemandCalculator.Controls.Document
{
    /// <summary>
    /// Raises change notifications through two equivalent helpers, RaisePropertyChanged and
    /// OnPropertyChanged, so any binding can listen for either.
    /// </summary>
    public class Surface : Canvas, ISurface, INotifyPropertyChanged
    {
        /// <summary>
        /// Set by ChangeTempPoint. Cleared by SurfacePositionChanged, but only when a view model is
        /// bound.
        /// </summary>
        private bool tempPointChanged = false;

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            // Runs after the base render, so every redraw also recomputes all graphics in
            // GraphicsList.
            Recalculate();
        }

        public bool TempPointChanged
        {
            set
            {
                this.tempPointChanged = value;
            }
            get { return this.tempPointChanged; }
        }
        public MaterialStyleSettings MaterialStyleSettings { get; set; }
        public string UomID
        {
            get
            {
                // Falls back to "mm" while no user profile is loaded.
                return Global.CurrentUserProfile == null ? "mm" : Global.CurrentUserProfile.InputUom;
            }
        }

        public IDrawShapes DemandDocumentViewModel
        {
            // Null when the DataContext is unset or does not implement IDrawShapes.
            get { return (this.DataContext as IDrawShapes); }
        }


       
        /// <summary>
        /// Holds either an absolute X or an offset from SelectedPoint, depending on
        /// SelectedInputPointsType; see EditPoint.
        /// </summary>
        private double editPointX;

        public double EditPointX
        {
            get { return editPointX; }

            // Side effects run only while the shape modify tool is current. Otherwise the value is
            // just stored and notified.
            set {
                editPointX = value;

                if (CurrentTool is ToolShapeModify)
                {
                    var tool = (CurrentTool as ToolShapeModify);

                    // EditPoint reads the field stored just above, so the cross moves to the new X
                    // combined with the current Y.
                    Cross.MoveTo(EditPoint);

                    // While the tool has no temp results, both projection end points follow the
                    // raw edit value, so the dashed lines collapse onto the cross.
                    if (tool.TempResults.Count == 0)
                    {
                        PrevEditPoint.X = value;
                        NextEditPoint.X = value;
                    }

                    CrossAddLine1.UpdateVisual();
                    CrossAddLine2.UpdateVisual();

                    CrossAddLineMeasure1.UpdateVisual();
                    CrossAddLineMeasure2.UpdateVisual();

                    // The tool is notified only after all cross visuals are updated.
                    tool.UpdatedEditPointPosition();

                }

                OnPropertyChanged("EditPointX");
            }
        }

        private GraphicsFixedPoint prevEditPoint;

        public GraphicsFixedPoint PrevEditPoint
        {
            get {
                // Created lazily at the origin. The constructor reads this getter, so this point
                // exists before CrossAddLine1 and CrossAddLineMeasure1 are built on it.
                if (prevEditPoint == null) prevEditPoint = DemandCalculator.Core.Factory.CreateFixedPoint(this, new Point(0, 0));
                return prevEditPoint;
            }
            set {
                prevEditPoint = value;
                OnPropertyChanged("PrevEditPoint");
            }
        }

        /// <summary>
        /// The cross and its four helper lines are always shown or hidden together.
        /// </summary>
        public void SetCrossVisibility(bool visible)
        {
            Cross.Visible = visible;
            CrossAddLine1.Visible = visible;
            CrossAddLine2.Visible = visible;

            CrossAddLineMeasure1.Visible = visible;
            CrossAddLineMeasure2.Visible = visible;

        }

        /// <summary>
        /// Redraws the cross and all four helper lines after their end points have moved.
        /// </summary>
        public void InvalidateCrossProjectionLines()
        {
            Cross.UpdateVisual();
            CrossAddLine1.UpdateVisual();
            CrossAddLine2.UpdateVisual();

            CrossAddLineMeasure1.UpdateVisual();
            CrossAddLineMeasure2.UpdateVisual();
        }

        /// <summary>
        /// Does nothing unless the ID is found and TempResults has entries.
        /// </summary>
        public void SetCrossProjectionLines(int pointID)
        {
            var found = FindPointByID(pointID);

            if (found != null && TempResults != null && TempResults.Count > 0)
            {
                // The previous end point sits on the point that was found.
                PrevEditPoint.X = (found as GraphicsFreePoint).X;
                PrevEditPoint.Y = (found as GraphicsFreePoint).Y;

                var indecOf = TempResults.IndexOf(found);
                // Wraps from the last entry to the first, closing the outline. With 4 entries and
                // the point at index 3, nextIndex is 0. A point missing from the list gives
                // IndexOf -1, which also yields 0.
                var nextIndex = indecOf == TempResults.Count - 1 ? 0 : indecOf + 1;

                NextEditPoint.X = (TempResults[nextIndex] as GraphicsFreePoint).X;
                NextEditPoint.Y = (TempResults[nextIndex] as GraphicsFreePoint).Y;

                InvalidateCrossProjectionLines();
            }
        }

        private GraphicsFixedPoint nextEditPoint;

        public GraphicsFixedPoint NextEditPoint
        {
            get
            {
                if (nextEditPoint == null) nextEditPoint = DemandCalculator.Core.Factory.CreateFixedPoint(this, new Point(0, 0));
                return nextEditPoint;
            }
            set
            {
                nextEditPoint = value;
                OnPropertyChanged("NextEditPoint");
            }
        }

        /// <summary>
        /// Input type 1 is relative. With SelectedPoint at (100,50) and edit values (20,-10), the
        /// getter returns (120,40). With no selected point, the edit values are returned as they
        /// are.
        /// </summary>
        public Point EditPoint
        {
            get
            {
                if (SelectedInputPointsType == 1)
                {
                    var x = EditPointX;
                    var y = EditPointY;

                    if (SelectedPoint != null)
                    {
                        x = SelectedPoint.X + x;
                        y = SelectedPoint.Y + y;
                    }

                    return new Point(x, y);
                }

                return new Point(EditPointX, EditPointY);
            }
            set
            {
                // In relative mode the value is turned back into an offset, so (120,40) becomes
                // (20,-10) again. With no selected point the assignment is ignored.
                if (SelectedInputPointsType == 1)
                {
                    if (SelectedPoint != null)
                    {
                        // X is set before Y and each setter moves the cross, so the first move
                        // uses the old Y.
                        EditPointX = value.X - SelectedPoint.X;
                        EditPointY = value.Y - SelectedPoint.Y;

                        RaisePropertyChanged("EditPoint");
                    }
                }
                else
                {
                    EditPointX = value.X;
                    EditPointY = value.Y;
                    RaisePropertyChanged("EditPoint");
                }
            }
        }

        /// <summary>
        /// Input type 1 means relative to SelectedPoint; any other value means absolute. Changing
        /// it raises no notification.
        /// </summary>
        private int selectedInputPointsType;

        public int SelectedInputPointsType
        {
            get { return selectedInputPointsType; }
            set { selectedInputPointsType = value; }
        }

        private double editPointY;

        /// <summary>
        /// Mirrors EditPointX on the Y axis, with the same conditions and the same update order.
        /// </summary>
        public double EditPointY
        {
            get { return editPointY; }

            set {
                editPointY = value;

               // As in EditPointX, the side effects apply only while the shape modify tool is
               // current.
               if (CurrentTool is ToolShapeModify)
                {
                    var tool = (CurrentTool as ToolShapeModify);

                    Cross.MoveTo(EditPoint);

                    if (tool.TempResults.Count == 0)
                    {
                        PrevEditPoint.Y = value;
                        NextEditPoint.Y = value;
                    }

                    CrossAddLine1.UpdateVisual();
                    CrossAddLine2.UpdateVisual();

                    CrossAddLineMeasure1.UpdateVisual();
                    CrossAddLineMeasure2.UpdateVisual();

                    tool.UpdatedEditPointPosition();

                }

                OnPropertyChanged("EditPointY");
            }
        }

        public static readonly DependencyProperty ToolProperty;

        public static readonly DependencyProperty TempPointProperty;

        /// <summary>
        /// Unlike TempPointNewCoordinates, this marks the temp point as changed and recalculates
        /// right away instead of waiting for the next render.
        /// </summary>
        public void ChangeTempPoint(double X, double Y)
        {
            this.TempPoint.X = X;
            this.TempPoint.Y = Y;

            this.tempPointChanged = true;

            this.Recalculate();
        }

        /// <summary>
        /// Both zoom events are relayed from CoordinateSystem, which the constructor subscribes to.
        /// </summary>
        public event EventHandler OnZoomChanging;

        public event EventHandler OnZoomChanged;


        public Point Coordinate { get; set; }

        #region Properties

        public CoordinateSystem CoordinateSystem { get; set; }

        public GraphicsCross Cross { get; set; }

        /// <summary>
        /// The dashed lines run from the cross centre, its first dependency, to PrevEditPoint and
        /// to NextEditPoint.
        /// </summary>
        public GraphicsElement CrossAddLine1 { get; set; }
        public GraphicsElement CrossAddLine2 { get; set; }

        /// <summary>
        /// The distance labels measure the same two pairs as the dashed lines and are drawn in
        /// white.
        /// </summary>
        public GraphicsElement CrossAddLineMeasure1 { get; set; }
        public GraphicsElement CrossAddLineMeasure2 { get; set; }

     
        /// <summary>
        /// Acts only under the shape add or shape modify tool, and only for a point that is in
        /// TempResults.
        /// </summary>
        public void DeleteVisualPoint(IGraphics point)
        {
            if (((CurrentTool is ToolShapeAdd) || (CurrentTool is ToolShapeModify))) 
            {
                var isPoint = (from p in TempResults where p == point select p).FirstOrDefault();
                if (isPoint == null) return;
                
                (CurrentTool as ToolShapeModify).DeletePoint(point);

                // Dependents is read after the deletion. The first polygon found is used to
                // rebuild the list, so TempResults reflects the removal.
                var isPolygon = (from p in point.Dependents where p is GraphicsPolygon select p).FirstOrDefault();

                if (isPolygon != null)
                {
                    RebuildTmepResult(isPolygon as GraphicsPolygon);
                    RaisePropertyChanged("TempResults");
                }   
            }
        }


        /// <summary>
        /// Ordered points of the polygon being edited, or null when none is. Used for projection
        /// lines, IsLastPoint and point lookups.
        /// </summary>
        private List<IGraphics> tempResults;
        public List<IGraphics> TempResults
        {
            get { return tempResults; }
            set
            {
                tempResults = value;
                RaisePropertyChanged("TempResults");
            }
        }

        public void ClearTempResults()
        {
            // Only clears the list and notifies when a list is present.
            if (TempResults != null)
            {
                TempResults = null;
                RaisePropertyChanged("TempResults");
            }
        }

        public void RebuildTmepResult(GraphicsPolygon figure)
        {
            // ToList in GetTempResults makes a new list, so later edits to TempResults do not
            // change the polygon's own dependency collection.
            TempResults = GetTempResults(figure);
        }


        private List<IGraphics> GetTempResults(IGraphics found)
        {
            // Any graphic other than a polygon, or null, gives null rather than an empty list.
            if (found != null && found is GraphicsPolygon)
            {
                return (found as GraphicsPolygon).Dependencies.ToList();
            }
            return null;
        }

        private Point currentPositionPoint;
        public Point CurrentPositionPoint
        {
            get { return currentPositionPoint; }
            set
            {
                // Also notifies the formatted text, so bound displays refresh along with the raw
                // point.
                currentPositionPoint = value;
                RaisePropertyChanged("CurrentPositionPoint");
                RaisePropertyChanged("CurrentPositionPointFormat");
            }
        }

        public string CurrentPositionPointFormat
        {
            get { 
                var uom = Global.CurrentUserProfile != null ? Global.CurrentUserProfile.InputUom : "mm";
                // With no profile and position (12.5, 40), this gives "X: 12.5, Y: 40[mm]". The
                // numbers follow the current culture.
                return string.Format("X: {0}, Y: {1}[{2}]",
                    CurrentPositionPoint.X,
                    CurrentPositionPoint.Y,
                    uom);
            }
        }

       private GraphicsFreePoint tempPoint;

        public GraphicsFreePoint TempPoint
        {
            get
            {
                // Created lazily as a new point at the origin. If the SelectedPoint setter sets it
                // to null, the next read creates a fresh one.
                if (tempPoint == null)
                    tempPoint = new GraphicsFreePoint()
                    {
                        X = 0,
                        Y = 0,
                        Surface = this,
                        NewPoint = true
                    };

                return tempPoint;
            }
            set
            {
                tempPoint = value;
                RaisePropertyChanged("TempPoint");
            }    
        }
       

        public void SurfaceCurrentPositionChanged(Point point)
        {
            CurrentPositionPoint = new Point(point.X, point.Y);
        }

        public void SurfacePositionChanged(Point point)
        {
            // The view model gets the point, and the changed flag is reset, only when the
            // DataContext implements IDrawShapes.
            if (DemandDocumentViewModel != null)
            {
                    if (DemandDocumentViewModel != null)
                    {
                        DemandDocumentViewModel.SurfacePosition = point;
                    }

                    tempPointChanged = false;
            }
        }

        private GraphicsFreePoint foundPoint;

        public GraphicsFreePoint FoundPoint
        {
            get { return foundPoint; }
            set 
            {
                foundPoint = value;
                RaisePropertyChanged("FoundPoint");
            }
        }

        private GraphicsFreePoint selectedPoint;

        public bool IsSelectedPoint
        {
            // True whenever any point is selected, whether or not it belongs to a polygon.
            get { return selectedPoint != null;  }
        }


        /// <summary>
        /// Order matters: all temp points are deselected, then the owning polygon is selected, then
        /// the new point is marked and the projection lines move to it and the point after it, and
        /// finally TempPoint becomes this point.
        /// </summary>
        public GraphicsFreePoint SelectedPoint
        {
            get { return selectedPoint; }
            set
            {
                if (TempResults != null)
                {
                    foreach (IGraphics point in TempResults)
                    {
                        point.Selected = false;
                    }
                }

                // Uses the first polygon among the point's dependents. A point without one leaves
                // Selection unchanged.
                var isPolygon = value != null ? (from p in value.Dependents where p is GraphicsPolygon select p).FirstOrDefault() : null;

                if (isPolygon != null)
                {
                    // The check on the field skips reselecting a polygon that is already selected.
                    // Since a polygon is not a free point, the Selection setter does not call back
                    // into this setter.
                    if (selection == null || selection != isPolygon)
                    {
                        Selection = isPolygon;
                    }
                }

                selectedPoint = value;

                if (selectedPoint != null)
                {
                    selectedPoint.Selected = true;

                    var dmdPoint = selectedPoint.Data as DmdPoint;
                    if (dmdPoint != null)
                    {
                        // The projection lines are placed using the current TempResults.
                        SetCrossProjectionLines(dmdPoint.DmdPointID);
                    }
                }

                // Assigning null here clears the temp point until its getter creates a new one.
                TempPoint = selectedPoint;

                RaisePropertyChanged("SelectedPoint");
                RaisePropertyChanged("IsSelectedPoint");

               
            }
        }

        /// <summary>
        /// Reassigning the segment that is already selected works as a toggle. Its flag is cleared
        /// here, and SelectSegment then finds it in the list and removes it. A different segment is
        /// added instead.
        /// </summary>
        private GraphicsSegment selectedSegment;
        public GraphicsSegment SelectedSegment
        {
            get { return selectedSegment; }
            set
            {
                if (selectedSegment != null)
                {
                    if (selectedSegment == value)
                    {
                        selectedSegment.Selected = false;
                    }
                }

                selectedSegment = value;

                if (selectedSegment != null)
                {
                    // The flag is set only when SelectSegment reports that the segment was added.
                    if (SelectSegment(selectedSegment))
                        selectedSegment.Selected = true;
                }

                RaisePropertyChanged("SelectedSegment");
            }
        }

        /// <summary>
        /// Only clears Selection when it is a segment; a selected point or polygon stays selected.
        /// </summary>
        public void SelectedSegmentsClear()
        {
            foreach (IGraphics graphics in GraphicsList)
            {
                if (graphics is GraphicsSegment)
                {
                    graphics.Selected = false;
                }
            }

            SelectedSegments.Clear();

            if (Selection is GraphicsSegment)
            {
                Selection = null;
            }
        }

        /// <summary>
        /// Returns true only when the segment is added to SelectedSegments. Removing it, or passing
        /// something that is not a segment, returns false.
        /// </summary>
        private bool SelectSegment(IGraphics segment)
        {
            bool resultSelected = false;

            // Clears every graphic that is not a segment, so several segments can stay selected
            // while points and polygons cannot stay selected alongside them.
            foreach (IGraphics graphics in GraphicsList)
            {
                if (!(graphics is GraphicsSegment))
                {
                    graphics.Selected = false;
                }
            }

            if (segment is GraphicsSegment)
            {
                if (this.SelectedSegments.Contains(segment))
                {
                    this.SelectedSegments.Remove(segment);
                    segment.Selected = false;
                    // On removal, the flag of whatever Selection holds is cleared too, even if
                    // that is a different segment.
                    if (this.Selection != null)
                        this.Selection.Selected = false;
                }
                else
                {
                    this.SelectedSegments.Add(segment);
                    segment.Selected = true;
                    resultSelected = true;
                }
            }

            return resultSelected;
        }

        /// <summary>
        /// Every segment is marked and Selection moves through each of them, so SelectedGraphics
        /// fires once per segment and Selection ends on the last one. SelectedSegments is left
        /// empty.
        /// </summary>
        public void SelectAllSegments()
        {
            this.SelectedSegments.Clear();

            foreach (IGraphics segment in GraphicsList)
            {
                if (segment is GraphicsSegment)
                {
                    segment.Selected = true;
                    this.Selection = segment;
                }
            }
        }

        /// <summary>
        /// Starts from the last segment added to SelectedSegments, or from the last segment in
        /// GraphicsList if none is selected. That segment is swapped for its NextSegment, and any
        /// other selected segments stay. Nothing changes when there is no next segment.
        /// </summary>
        public void SelectNextSegment()
        {
            IGraphics lastSegment = null;
            if (this.SelectedSegments.Count > 0)
            {
                lastSegment = this.SelectedSegments[this.SelectedSegments.Count - 1];
            }
            else
            {
                lastSegment = (from p in GraphicsList where p is GraphicsSegment select p).LastOrDefault();
            }

            if (lastSegment is GraphicsSegment)
            {
                var segment = (lastSegment as GraphicsSegment).NextSegment;
                if (segment != null)
                {
                    segment.Selected = true;
                    lastSegment.Selected = false;
                    this.SelectedSegments.Remove(lastSegment);
                    this.SelectedSegments.Add(segment);
                    this.Selection = segment;
                }
            }
        }

        /// <summary>
        /// Works like SelectNextSegment but moves to PrevSegment.
        /// </summary>
        public void SelectPrevSegment()
        {
            IGraphics lastSegment = null;
            if (this.SelectedSegments.Count > 0)
            {
                lastSegment = this.SelectedSegments[this.SelectedSegments.Count - 1];
            }
            else
            {
                lastSegment = (from p in GraphicsList where p is GraphicsSegment select p).LastOrDefault();
            }

            if (lastSegment is GraphicsSegment)
            {
                var segment = (lastSegment as GraphicsSegment).PrevSegment;
                if (segment != null)
                {
                    segment.Selected = true;
                    lastSegment.Selected = false;
                    this.SelectedSegments.Remove(lastSegment);
                    this.SelectedSegments.Add(segment);
                    this.Selection = segment;
                }
            }
        }

        /// <summary>
        /// Adds matches to the current selection without clearing it and without updating
        /// SelectedSegments. Selection ends on the last match.
        /// </summary>
        public void SelectTypeSegments(RoofEdgeType edgeType)
        {
            foreach (IGraphics segment in GraphicsList)
            {
                if (segment is GraphicsSegment)
                {
                    var seg = segment.Data as DmdShape;
                    if (seg != null)
                    {
                        // Each segment with DmdShape data needs at least two dependencies, whose
                        // data should be the end DmdPoints.
                        var dmdPoint1 = segment.Dependencies[0].Data as DmdPoint;
                        var dmdPoint2 = segment.Dependencies[1].Data as DmdPoint;

                        if (seg.DmdOutline.CheckEdgeTypeIs(dmdPoint1, dmdPoint2, edgeType))
                        {
                            segment.Selected = true;
                            this.Selection = segment;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The last entry is the anchor used by SelectNextSegment and SelectPrevSegment.
        /// </summary>
        private List<IGraphics> selectedSegments = new List<IGraphics>();
        public List<IGraphics> SelectedSegments
        {
            get { return selectedSegments; }
            set
            {
                selectedSegments = value;
                RaisePropertyChanged("SelectedSegments");
            }
        }

        /// <summary>
        /// Matches by reference on Data. When several polygons match, Selection ends on the last
        /// one.
        /// </summary>
        public void SelectPolygon(object bizObject)
        {
            foreach (IGraphics polygon in PoligonList)
            {
                if (polygon.Data == bizObject)
                {
                    Selection = polygon;
                }
            }
        }

        /// <summary>
        /// An unknown ID leaves the current selection as it is.
        /// </summary>
        public void SelectPoint(int id)
        {
            var point = FindPointByID(id);
            if (point != null)
            {
                SelectedPoint = point as GraphicsFreePoint;
            }
        }

        /// <summary>
        /// Linear scan that returns the first free point whose DmdPoint has the ID, or null.
        /// </summary>
        public IGraphics FindPointByID(int dmdPointID)
        {
            foreach (IGraphics point in GraphicsList)
            {
                
                if (point is GraphicsFreePoint && point.Data is DmdPoint && (point.Data as DmdPoint).DmdPointID == dmdPointID)
                {
                    return point;
                }
            }

            return null;
        }

        /// <summary>
        /// True when there are no temp results, the list is empty, or TempPoint is its last entry.
        /// With [A,B,C], a TempPoint of C gives true and B gives false.
        /// </summary>
        public bool IsLastPoint()
        {
            var last = TempResults != null ? TempResults.LastOrDefault() : null;
            return (TempResults == null) || ((last == TempPoint) || (TempResults.Count == 0));
        }


        /// <summary>
        /// Returns the selection itself if it is a polygon. Otherwise it returns the selection's
        /// first dependent, but only when that dependent is a polygon; later dependents are not
        /// checked.
        /// </summary>
        public IGraphics FindSelectedPolygon
        {
            get
            {
                if (Selection != null)
                {
                    if (Selection is GraphicsPolygon)
                    {
                        return Selection;
                    }

                    if (Selection.Dependents.Count > 0)
                    {
                        if (Selection.Dependents.FirstOrDefault() is GraphicsPolygon)
                        {
                            return Selection.Dependents.FirstOrDefault();
                        }

                        return null;
                    }

                    return null;
                }

                return null;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the handler first means an unsubscribe between the check and the call cannot
            // leave a null delegate to invoke.
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged == null)
                return;
            propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Restart switches to the pointer tool and rebuilds TempResults from the selected polygon.
        /// Each point is then told its coordinates changed, so the graphics that depend on it
        /// update.
        /// </summary>
        public void RebuildOutline()
        {
            Restart();

            RaisePropertyChanged("TempResults");

            if (TempResults != null)
            {
                foreach (var point in TempResults)
                {
                    point.OnCoordinatesChanged(this);
                }
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }



        private IGraphics selection;
        /// <summary>
        /// A free point goes through SelectedPoint and does not replace the field, so Selection
        /// keeps the polygon that setter chose. SelectedGraphicsPoint fires with the point as
        /// sender, and SelectedGraphics then fires with this surface in every case.
        /// </summary>
        public IGraphics Selection
        {
            get
            {
                return selection;
            }
            set
            {
                if (value is GraphicsFreePoint)
                {
                    SelectedPoint = value as GraphicsFreePoint;
                    OnSelectedGraphicsPoint(SelectedPoint, EventArgs.Empty);
    }
                else
                {
                    selection = value;
                    RaisePropertyChanged("Selection");
                }

                OnSelectedGraphics(this, EventArgs.Empty);
            }
        }

        public ToolType tool;

        /// <summary>
        /// One tool per ToolType value, filled in by the constructor.
        /// </summary>
        private Tool[] tools;
        private bool relativeMode;

        public Tool[] Tools
        {
            get { return tools; }
            set { tools = value; }
        }

        /// <summary>
        /// Reads the Tool dependency property and indexes the tool array with it.
        /// </summary>
        public Tool CurrentTool
        {
            get { return tools[(int) Tool]; }
        }

        public CartesianGrid CoordinateGrid { get; set; }

        private bool coordinateGridVisible = true;
        public bool CoordinateGridVisible
        {
            get { return coordinateGridVisible; }
            set
            {
                // The grid is only added or removed when the value actually changes, so this
                // setter never adds it twice.
                if (coordinateGridVisible != value)
                {
                    coordinateGridVisible = value;
                    if (coordinateGridVisible)
                        GraphicsList.Add(CoordinateGrid);
                    else GraphicsList.Remove(CoordinateGrid);
                }
            }
        }

        public GraphicsList GraphicsList { get; set; }

        public List<IGraphics> AccessoryList
        {
            get
            {
                // Built anew on each read: graphics whose data is a ReqUsage and that implement
                // IGraphicsMaterial.
                return (from d in GraphicsList where d.Data is ReqUsage && d is IGraphicsMaterial select d).ToList();
            }
        }

        public List<IGraphics> SelectedAccessoryList
        {
            get
            {
                return (from p in this.AccessoryList where p.Selected == true select p).ToList();
            }
        }

        public List<IGraphics> PointsList {
            // Built anew on each read; the snap helpers scan it.
            get { return (from d in GraphicsList where d is GraphicsFreePoint select d).ToList(); }
        }

        /// <summary>
        /// Only polygons, which AddGraphics adds and RemoveGraphics removes.
        /// </summary>
        public GraphicsList PoligonList { get; set; }

        const ToolType DefaultTool = ToolType.Pointer;

        public ToolType Tool
        {
            get
            {
                return (ToolType) GetValue(ToolProperty);
            }
            set
            {
                // The old tool is stopped and detached before the range check. A value outside
                // Pointer up to Count minus one then leaves the property unchanged.
                var prevTool = tools[(int) Tool];
                tools[(int) Tool].Stopping();
                tools[(int) Tool].Surface = null;
                if (value >= ToolType.Pointer && value < ToolType.Count)
                {
                    SetValue(ToolProperty, value);
                    tools[(int) Tool].SetCursor(this);
                    tools[(int) Tool].Surface = this;

                    // ChangedTool fires with the previous tool as sender, after the new tool is
                    // set and attached but before it starts.
                    OnChangedTool(prevTool, EventArgs.Empty);

                    tools[(int) Tool].Started();
                }
            }
        }

        public StyleManager StyleManager { get; set; }

        #endregion

        static Surface()
        {
            var tooltypeMetadata = new PropertyMetadata(ToolType.Pointer);
            // Registers Tool with Pointer as its default value.
            ToolProperty = DependencyProperty.Register("Tool", typeof (ToolType), typeof (Surface), tooltypeMetadata
    );
        }

        public Surface()
        {
            MaterialStyleSettings = new MaterialStyleSettings();

            // The array must exist before anything reads Tool or CurrentTool, because both index
            // into it.
            tools = new Tool[(int)ToolType.Count];
            var pointerTool = new ToolPointer();
            var polygonTool = new ToolPolygon();
            var moveTool = new ToolMove();
            var editTool = new ToolEditShape();
            var cuttingLineTool = new ToolCuttingLine();
            var handTool = new ToolHand();
            var findPointTool = new ToolFindPoint();
            var shapeModifyTool = new ToolShapeModify();
            var shapeAddTool = new ToolShapeAdd();

            tools[(int) ToolType.Pointer] = pointerTool;
            tools[(int) ToolType.Area] = polygonTool;
            tools[(int) ToolType.Move] = moveTool;
            tools[(int) ToolType.Edit] = editTool;
            tools[(int) ToolType.CuttingLine] = cuttingLineTool;
            tools[(int) ToolType.Hand] = handTool;
            tools[(int) ToolType.FindPoint] = findPointTool;
            tools[(int) ToolType.ShapeModify] = shapeModifyTool;
            tools[(int) ToolType.ShapeAdd] = shapeAddTool;
         
            StyleManager = new StyleManager(this);

            // Both lists hold a reference back to this surface.
            GraphicsList = new RootGraphicsList {Surface = this};
            PoligonList = new GraphicsList { Surface = this };

            CoordinateSystem = new CoordinateSystem(this);
            CoordinateSystem.OnZoomChanging += this.CoordinateSystem_OnZoomChangin;

            CoordinateSystem.OnZoomChanged += this.CoordinateSystem_OnZoomChanged;

            CoordinateGrid = new CartesianGrid {Surface = this, Visible = true};
            GraphicsList.Add(CoordinateGrid);

            // The cross is built before the helper lines because each line starts at the cross's
            // first dependency. The PrevEditPoint and NextEditPoint getters create their end
            // points here.
            Cross = DemandCalculator.Core.Factory.CreateCross(this, new Point(0, 0));

            CrossAddLine1 = DemandCalculator.Core.Factory.CreateGraphicDashedLine(this, Cross.Dependencies[0] as GraphicsFixedPoint, PrevEditPoint);
            CrossAddLine2 = DemandCalculator.Core.Factory.CreateGraphicDashedLine(this, Cross.Dependencies[0] as GraphicsFixedPoint, NextEditPoint);

            CrossAddLineMeasure1 = DemandCalculator.Core.Factory.CreateDistanceMeasurement(this, Cross.Dependencies[0] as GraphicsFixedPoint, PrevEditPoint, Colors.White);
            CrossAddLineMeasure2 = DemandCalculator.Core.Factory.CreateDistanceMeasurement(this, Cross.Dependencies[0] as GraphicsFixedPoint, NextEditPoint, Colors.White);

            // The cross elements start hidden until a tool shows them.
            SetCrossVisibility(false);

        }

        /// <summary>
        /// Snaps X one step in the given direction, -1 or +1. It compares the neighbouring multiple
        /// of 10 with the first existing point within 10 units on that side and returns whichever
        /// is closer; on a tie the grid value wins.
        /// </summary>
        public double FindPointX(double inputX, int direction)
        {
            var row = inputX;
            double resultX = 0;
            double prevX = 0;

            double npb = 0;
            double npf = 0;

            // C# remainder keeps the sign of the dividend, so -23 % 10 is -3. Such inputs take the
            // full-step branch: -23 with direction +1 gives -13.
            if (row % 10 > 0)
            {
                // A positive value that is not a multiple of 10 rounds to the neighbouring
                // multiple, so 23 with +1 gives 30 and 23 with -1 gives 20.
                resultX = direction == -1 ? (Math.Floor(row / 10)) * 10 : (Math.Ceiling(row / 10)) * 10;
            }
            else
            {
                resultX = row + (10 * direction);
            }

            // The search band covers inputX and the next 10 units in the given direction, both
            // ends included.
            if (direction == -1)
            {
                npb = inputX - 10;
                npf = inputX;
            }
            else
            {
                npb = inputX;
                npf = inputX + 10;
            }

            // Takes the first match in list order, not the nearest one.
            var foundPoint = (from p in this.PointsList where (p as GraphicsFreePoint).Coordinates.X >= npb && (p as GraphicsFreePoint).Coordinates.X <= npf select p).FirstOrDefault();

            if (foundPoint == null)
            {
                prevX = resultX;
            }
            else
            {
                prevX = ((foundPoint as GraphicsFreePoint).Coordinates.X);
            }
            // With input 23 and +1, a point at 27 is 4 away against 7 for the grid, so 27 is
            // returned.
            if (Math.Abs(inputX - prevX) < Math.Abs(inputX - resultX  ))
            {
                // A point lying exactly on the input would stop the edit point from moving, so the
                // grid step is used instead. With 23 and +1, that gives 30.
                if (prevX == inputX)
                {
                    return Math.Floor(row / 10) * 10 + (10 * direction);
                }
                return prevX;
            }
            else return resultX;
        }

        /// <summary>
        /// Does the same as FindPointX on the Y axis, with the same band, tie rule and handling of
        /// negative values.
        /// </summary>
        public double FindPointY(double inputY, int direction)
        {
            var row = inputY;
            double resultY = 0;
            double prevY = 0;

            double npb = 0;
            double npf = 0;

            if (row % 10 > 0)
            {
                resultY = direction == -1 ? (Math.Floor(row / 10)) * 10 : (Math.Ceiling(row / 10)) * 10;
            }
            else
            {
                resultY = row + (10 * direction);
            }

            if (direction == -1)
            {
                npb = inputY - 10;
                npf = inputY;
            }
            else
            {
                npb = inputY;
                npf = inputY + 10;
            }

            var foundPoint = (from p in this.PointsList where (p as GraphicsFreePoint).Coordinates.Y >= npb && (p as GraphicsFreePoint).Coordinates.Y <= npf select p).FirstOrDefault();
            if (foundPoint == null)
            {
                prevY = resultY;
            }
            else
            {
                prevY = ((foundPoint as GraphicsFreePoint).Coordinates.Y);
            }

            if (Math.Abs(inputY - prevY) < Math.Abs(inputY - resultY))
            {
                if (prevY == inputY)
                {
                    return Math.Floor(row / 10) * 10 + (10 * direction);
                }
                return prevY;
            }
            else return resultY;
        }


        /// <summary>
        /// Each of these helpers writes back through the edit point setters, so the cross and
        /// projection lines update too.
        /// </summary>
        public void FindFixPositionLeft()
        {
            this.EditPointX = FindPointX(EditPointX, -1);
        }

        public void FindFixPositionRight()
        {
            this.EditPointX = FindPointX(EditPointX, +1);
        }

        /// <summary>
        /// Top steps Y by +1 and Bottom steps it by -1.
        /// </summary>
        public void FindFixPositionTop()
        {
            this.EditPointY = FindPointY(EditPointY, +1);
        }


        public void FindFixPositionBottom()
        {
            this.EditPointY = FindPointY(EditPointY, -1);
        }
        /// <summary>
        /// Passes on the sender from CoordinateSystem unchanged.
        /// </summary>
        private void CoordinateSystem_OnZoomChanged(object sender, EventArgs e)
        {
            if (OnZoomChanged != null)
            {
                OnZoomChanged(sender, e);
            }
        }

        private void CoordinateSystem_OnZoomChangin(object sender, EventArgs e)
        {
            if (OnZoomChanging != null)
            {
                OnZoomChanging(sender, e);
            }
        }

        public event EventHandler ChangedTool;

        private void OnChangedTool(object sender, EventArgs e)
        {
            if (ChangedTool != null)
            {
                ChangedTool(sender, e);
            }
        }

        public event EventHandler ChangedState;

        public void UpdateState()
        {
            if (ChangedState != null)
            {
                ChangedState(this, EventArgs.Empty);
            }
        }

        public event EventHandler StopMoving;

        /// <summary>
        /// Raises StopMoving with this surface as sender.
        /// </summary>
        public void OnStopMoving()
        {
            if (StopMoving != null) StopMoving(this, EventArgs.Empty);
        }

        public event EventHandler SelectedGraphicsPoint;

        /// <summary>
        /// Nothing is shown when the text is empty. Otherwise a yellow tooltip opens at the mouse
        /// position.
        /// </summary>
        private void ShowToolTip(IGraphics source)
        {
            var text = source.ToolTipText();

            if (text == string.Empty) return;

            ToolTip tooltip = new ToolTip();
            tooltip.Content = text;
            tooltip.Placement = System.Windows.Controls.Primitives.PlacementMode.Mouse;
            tooltip.Background = new SolidColorBrush(Colors.Yellow);
            tooltip.IsOpen = true;

            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 2);
            // After two seconds the tick closes the tooltip and clears the references held by the
            // closure.
            timer.Tick += delegate(object timerSender, EventArgs timerArgs)
            {
                if (tooltip != null) tooltip.IsOpen = false;
                tooltip = null;
                timer = null;
            };
            timer.Start();
        }

        public event EventHandler SelectedGraphics;

        private void OnSelectedGraphics(object sender, EventArgs e)
        {
            if (SelectedGraphics != null)
            {
                SelectedGraphics(sender, e);
            }
        }

        private void OnSelectedGraphicsPoint(object sender, EventArgs e)
        {
            if (SelectedGraphicsPoint != null)
            {
                SelectedGraphicsPoint(sender, e);
            }
        }

        /// <summary>
        /// Shows a tooltip only when something is selected.
        /// </summary>
        public void ShowToolTip()
        {
            if (Selection != null)
                ShowToolTip(Selection);
        }

        public event EventHandler GraphicsAdded;
        private void OnGraphicsAdded(object sender, EventArgs e)
        {
            if (GraphicsAdded != null)
            {
                GraphicsAdded(sender, e);
            }
        }
        public event EventHandler GraphicsRemoved;
        private void OnGraphicsRemoved(object sender, EventArgs e)
        {
            if (GraphicsRemoved != null)
            {
                GraphicsRemoved(sender, e);
            }
        }

        public virtual void Recalculate()
        {
            // Recalculates every graphic in GraphicsList.
            GraphicsList.Recalculate();
        }

        public void Add(params IGraphics[] graphics)
        {
            GraphicsList.Add(graphics);
        }

        /// <summary>
        /// The input is turned into a list once, so a lazy sequence is read only once, and every
        /// item goes into GraphicsList.
        /// </summary>
        public void AddGraphics(IEnumerable<IGraphics> graphics)
        {
            var resultGraphics = graphics.ToList();
            GraphicsList.AddRange(resultGraphics);


            foreach (IGraphics g in resultGraphics)
            {
                if (g is GraphicsPolygon)
                {
                    PoligonList.Add(g);

                    // Raised once per polygon, with the whole added list as sender and plain
                    // EventArgs, unlike the overload that sends SurfaceEventArgs.
                    OnGraphicsAdded(resultGraphics, EventArgs.Empty);

                    g.Selected = true;
                    // Each polygon is selected in turn, so the last polygon in the input ends as
                    // Selection.
                    Selection = g;
                }

            }


        }

        public void RemoveGraphics(IGraphics graphics)
        {
            // For a polygon, the event fires first. Then its points leave GraphicsList, it leaves
            // PoligonList, and Selection is cleared.
            if (graphics is GraphicsPolygon)
            {
                OnGraphicsRemoved(this, EventArgs.Empty); 
                foreach (var d in graphics.Dependencies)
                {
                    GraphicsList.Remove(d);
                }
                PoligonList.Remove(graphics);
                Selection = null;
            }

            
            var segments = new List<GraphicsLine>();
            // Each dependent that still lists this graphic is unlinked from it. Segments are taken
            // out and collected, and points or dependents left with at most one dependency are
            // removed.
            foreach (IGraphics d in graphics.Dependents)
            {

                if (d.Dependencies.IndexOf(graphics) >= 0)
                {

                    d.Dependencies.Remove(graphics);

                    if (d is GraphicsSegment)
                    {

                        GraphicsList.Remove(d);
                        segments.Add(d as GraphicsLine);
                    }
                    else if (d is GraphicsPoint || d.Dependencies.Count <= 1)
                    {
                        GraphicsList.Remove(d);
                    }

                }
            }

            // Rejoins the outline. Deleting P between S1(A,P) and S2(P,B) leaves S1 with [A] and
            // S2 with [B]. S1 gives A and stays removed, and S2 becomes [A,B] and is added back,
            // linking A to B.
            IGraphics prevPoint = null;

            foreach (var segment in segments)
            {
                if (prevPoint == null)
                {
                    if (segment.Dependencies.Count > 0)
                    {
                        prevPoint = segment.Dependencies[0];
                    }

                }
                else
                {
                    segment.Dependencies.Insert(0, prevPoint);
                    GraphicsList.Add(segment);
                }
            }

            GraphicsList.Remove(graphics);

            


            // Recalculates after the graphic and its detached links are gone.
            Recalculate();   
        }

        public void Add(IGraphics graphic)
        {
            GraphicsList.Add(graphic);
        }

        /// <summary>
        /// Adds or removes WPF children directly on the canvas, separate from GraphicsList.
        /// </summary>
        public void AddToCanvas(UIElement value)
        {
            this.Children.Add(value);
        }

        public void RemoveFromCanvas(UIElement value)
        {
            this.Children.Remove(value);
        }

        public void Restart()
        {
            // Assigning Tool runs the full stop, attach and start sequence for the pointer tool.
            Tool = DefaultTool;
            Refresh();
        }

        public void Refresh()
        {
            // With no selected polygon, TempResults keeps its previous value.
            var polygon = FindSelectedPolygon as GraphicsPolygon;
            if (polygon != null)
            {
                RebuildTmepResult(polygon);
            }

            
        }

        public void MeasureAll()
        {
            foreach (IGraphics graphics in GraphicsList)
            {
                var label = graphics as LabelBase;
                // Measuring with unlimited size lets each label's desired size fit its full text.
                if (label != null) label.TextBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            }
        }

        public void Clear()
        {
            // Selection state is reset first. Each of these setters raises its own notifications
            // and, for Selection, SelectedGraphics.
            Selection = null;

            SelectedPoint = null;
            SelectedSegment = null;
            SelectedSegments.Clear();

            GraphicsList.Remove(GraphicsList.AsEnumerable());

            PoligonList.Remove(PoligonList.AsEnumerable());
            

            // Adds back the grid, if visible, together with the cross and its four helper lines,
            // so they stay on an otherwise empty surface.
            if (CoordinateGridVisible)
                GraphicsList.Add(CoordinateGrid);

            GraphicsList.Add(Cross);

            GraphicsList.Add(CrossAddLine1);
            GraphicsList.Add(CrossAddLine2);

            GraphicsList.Add(CrossAddLineMeasure1);
            GraphicsList.Add(CrossAddLineMeasure2);
        }

        /// <summary>
        /// Clears the flag on every graphic and empties the segment list. Selection and
        /// SelectedPoint are left as they are.
        /// </summary>
        public void UnSelectAll()
        {
            foreach (IGraphics segment in GraphicsList)
            {
                segment.Selected = false;
            }

            selectedSegments.Clear();
        }

        /// <summary>
        /// Adds nothing to any list. It only raises GraphicsAdded with the polygon as sender and
        /// SurfaceEventArgs carrying the point and its index.
        /// </summary>
        public void AddGraphics(GraphicsPolygon polygon, int index, GraphicsFreePoint freePoint)
        {
            var se = new SurfaceEventArgs();

            se.Polygon = polygon;
            se.Point = freePoint;
            se.Index = index;

            OnGraphicsAdded(polygon, se);
        }

        public void ZoomOutFillToHeight()
        {

        }

        /// <summary>
        /// Only under the polygon tool, this acts as a click at the temp point. The result becomes
        /// SelectedPoint if it is a free point, and null otherwise.
        /// </summary>
        public void AddNewPoint()
        {
            if (CurrentTool is ToolPolygon)
            {
                SelectedPoint = CurrentTool.MouseClick(new Point(this.TempPoint.X, this.TempPoint.Y)) as GraphicsFreePoint;
            }
        }

        public bool RelativeMode
        {
            get { return relativeMode; }
            // Any assignment, even of the same value, resets the temp point offsets to zero.
            set
            {
                if (TempPoint != null)
                {
                    TempPoint.OffsetX = 0;
                    TempPoint.OffsetY = 0;
                }

                relativeMode = value;
            }
        }

      

        /// <summary>
        /// Moves the temp point without setting the changed flag or recalculating, unlike
        /// ChangeTempPoint.
        /// </summary>
        public void TempPointNewCoordinates(double x, double y)
        {
                if (this.TempPoint != null)
                {
                    this.TempPoint.X = x;
                    this.TempPoint.Y = y;
                }
        }

        /// <summary>
        /// The index must be valid in TempResults. An entry that is not a free point sets TempPoint
        /// to null.
        /// </summary>
        public void LocateTempoint(int index)
        {
            this.TempPoint = this.TempResults[index] as GraphicsFreePoint;
        }

        public void LocateSelectedPointByCoordintes(double x, double y)
        {
           // Matches exact X and Y values on each entry's DmdPoint. With no match SelectedPoint
           // becomes null, which clears the point selection.
           this.SelectedPoint =  this.TempResults.Where(p => (p.Data as DmdPoint).X == x && (p.Data as DmdPoint).Y == y).FirstOrDefault() as GraphicsFreePoint;
        }
    }
}
