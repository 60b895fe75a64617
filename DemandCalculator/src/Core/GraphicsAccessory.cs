/*
 * Defines the drawable elements of a surface as nodes in a dependency graph. Each GraphicsElement
 * reads its geometry from the IPoint or GraphicsLine elements in its Dependencies list and adds
 * itself to their Dependents. Subclasses turn those logical coordinates into WPF shapes through
 * the surface's CoordinateSystem in UpdateVisual, answer HitTest in logical coordinates, and
 * recompute derived positions in Recalculate. GraphicsComposite passes surface attachment,
 * recalculation, visual updates and styling on to its Children, and GraphicsFramePoint builds on
 * it to draw a border around a set of free points, with dependent points and distance measurements
 * along each edge. Free and fixed points ask their surface to recalculate whenever their X or Y
 * changes.
 */
namespace DemandCalculator.Core
{
    using FENRANIA.Common;
    using DemandCalculator.Helpers;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System;
    /// <summary>
    /// Accessory
    /// </summary>
    public class GraphicsAccessory : GraphicsShape<Polygon>, IMovable, IGraphicsMaterial
    {
        protected override int DefaultZOrder() { return 200; }

        /// <summary>
        /// Constant ordering value for accessories among IGraphicsMaterial types; GraphicsCorner
        /// reports 3.
        /// </summary>
        public int MaterialOrder
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// The polygon is filled with the packaged ACCESSORY image and given a white stroke of
        /// thickness 1; its vertices are set later by UpdateVisual.
        /// </summary>
        protected override Polygon CreateShape()
        {
            return Factory.CreatePolygonShape(
                new ImageBrush() { ImageSource = new BitmapImage(new Uri("/DemandCalculator;component/Images/ACCESSORY.png", UriKind.Relative)) }, new SolidColorBrush(Colors.White), 1);
        }

        public override IGraphics HitTest(Point point)
        {
            // The incoming point is logical; it is converted to pixels because the WPF visual hit
            // test works on the shape's rendered geometry.
            point = ToPhysical(point);
            Shape.TransformToVisual(RootWindow.RootVisual).Transform(point);
            List<UIElement> hitList = new List<UIElement>();
            // The callback collects every visual hit and keeps going, so all overlapping parts
            // land in hitList; only whether the list is empty matters.
            VisualTreeHelper.HitTest(Shape, null, hit =>
            {
                hitList.Add((UIElement)hit.VisualHit);
                return HitTestResultBehavior.Continue;
            }, new PointHitTestParameters(point));
            // Null when nothing is hit, otherwise this accessory.
            return hitList.Count > 0 ? this : null;
        }

        public override void UpdateVisual()
        {
            // Without dependencies there is no corner to draw from, and Point(0) would only yield
            // (0,0).
            if (Dependencies.Count == 0)
            {
                return;
            }
            Coordinates = Point(0);

            // Each dependency must be an IPoint, since the Points iterator casts them; their
            // logical coordinates are gathered and converted in one call, so the polygon's vertex
            // order follows the Dependencies order.
            List<Point> pointList = new List<Point>();
            foreach (IPoint p in Points)
            {
                pointList.Add(p.Coordinates);
            }

            Shape.Points = Surface.CoordinateSystem.ToPhysical(pointList).ToPointCollection();
        }

        public override void Recalculate()
        {
            // Recalculates the points this accessory is drawn from rather than anything of its
            // own.
            foreach (IGraphics graphics in Dependencies)
            {
                graphics.Recalculate();
            }
        }

        /// <summary>
        /// Reports the first dependency's position; assignments are ignored, so the accessory moves
        /// only when its points move.
        /// </summary>
        public Point Coordinates
        {
            get { return Point(0); }
            set
            {
            }
        }
    }

    /// <summary>
    /// Area
    /// </summary>
    public class GraphicsArea : GraphicsShape<Polygon>
    {
        protected override int DefaultZOrder() { return (int)ZOrder.Areas; }

        protected override Polygon CreateShape()
        {
            return Factory.CreateAreaShape();
        }
        /// <summary>
        /// raums
        /// </summary>
        public override void UpdateVisual()
        {
            // Converts the dependencies to logical points and then to pixels in one step; vertex
            // order follows the Dependencies order, and there is no early return for an empty
            // list.
            Shape.Points = Surface.CoordinateSystem.ToPhysical(Dependencies.ToPoints()).ToPointCollection();
        }
    }

    /// <summary>
    /// An element that doesn't draw anything by itself, but contains essential graphics elements
    /// whose visibility is controlled together.
    /// </summary>
    public class GraphicsComposite : GraphicsElement
    {
        /// <summary>
        /// Children receive surface attachment, surface assignment, recalculation, visual updates
        /// and style application from this composite, which draws nothing itself.
        /// </summary>
        public CollectionWithEvents<IGraphics> Children { get; private set; }

        public GraphicsComposite()
            : base()
        {
            Children = new CollectionWithEvents<IGraphics>();
        }

        /// <summary>
        /// Always null, so the composite itself is never picked.
        /// </summary>
        public override IGraphics HitTest(Point point)
        {
            return null;
        }

        public override void OnAddingToSurface(ISurface surface)
        {
            // The base call assigns this composite's style before each child is attached.
            base.OnAddingToSurface(surface);
            foreach (IGraphics graphics in Children)
            {
                graphics.OnAddingToSurface(surface);
            }
        }

        public override void OnRemovingFromSurface(ISurface surface)
        {
            base.OnRemovingFromSurface(surface);
            foreach (IGraphics graphics in Children)
            {
                graphics.OnRemovingFromSurface(surface);
            }
        }

        public override void Recalculate()
        {
            foreach (IGraphics graphics in Children)
            {
                graphics.Recalculate();
            }
        }

        public override ISurface Surface
        {
            get
            {
                return base.Surface;
            }
            set
            {
                // Setting the surface also sets it on each current child; children added later
                // keep whatever surface they were created with.
                base.Surface = value;
                foreach (IGraphics graphics in Children)
                {
                    graphics.Surface = value;
                }
            }
        }
        public override void UpdateVisual()
        {
            // A hidden composite skips all child updates, so its children are not redrawn until it
            // is visible again.
            if (!Visible)
                return;
            foreach (IGraphics child in Children)
            {
                child.UpdateVisual();
            }
        }

        public override void ApplyStyle()
        {
            // Styles are applied to the children only; the composite has no shape of its own.
            Children.ForEach(f => f.ApplyStyle());
        }
    }

    /// <summary>
    /// Base class for graphics shapes with coordinates which are defined in the logical coordinate system by INotifyPropertyChanged::Coordinates.
    /// </summary>
    /// <typeparam name="TShape"></typeparam>

    public abstract class GraphicsCoordinatesShape<TShape> : GraphicsShape<TShape>, System.ComponentModel.INotifyPropertyChanged where TShape : FrameworkElement
    {
        /// <summary>
        /// Plain logical position; setting it directly raises no change notification, whereas
        /// MoveToCore does.
        /// </summary>
        public Point Coordinates { get; set; }

        public override void MoveToCore(Point newLocation)
        {
            // Notifies "X" and "Y" rather than "Coordinates", so bindings to X and Y refresh after
            // a move.
            Coordinates = newLocation;
            OnPropertyChanged("X");
            OnPropertyChanged("Y");
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
    /// <summary>
    /// Croner point
    /// </summary>

    public class GraphicsCorner : GraphicsPoint, IMovable, IGraphicsMaterial
    {
        protected override int DefaultZOrder() { return (int)ZOrder.Corner; }

        /// <summary>
        /// Material order 3, after GraphicsAccessory's 1.
        /// </summary>
        public int MaterialOrder
        {
            get
            {
                return 3;
            }
        }

        protected override System.Windows.Shapes.Shape CreateShape()
        {
            return Factory.CreateCronerShape();
        }

        public override void UpdateVisual()
        {
            // A corner with no dependency has no position to show and stays where it was last
            // drawn.
            if (Dependencies.Count == 0)
            {
                return;
            }
            // Centers the marker on the first dependency's pixel position.
            Shape.CenterAt(ToPhysical(Point(0)));
        }

        private double PointSize
        {
            get
            {
                // Half the rendered width in pixels; it is zero until the shape has been laid out.
                return Shape.ActualWidth / 2;
            }
        }

        public override IGraphics HitTest(Point point)
        {
            if (Dependencies.Count == 0)
            {
                return null;
            }
            Point p = Point(0);
            // A shape marked not hit-test-visible makes the corner unpickable.
            if (Shape != null && !Shape.IsHitTestVisible)
            {
                return null;
            }
            // Half-width of the square pick box in logical units: cursor tolerance plus the marker
            // radius. Example: with CursorTolerance 0.5 and a 10-pixel marker whose 5-pixel radius
            // converts to 0.25, a click within 0.75 of the corner on both axes returns it.
            double pixelSize = CursorTolerance + ToLogical(PointSize);
            // A square test, not a circular one: the box's corners also count as hits, and the
            // bounds are inclusive.
            if (point.X >= p.X - pixelSize && point.X <= p.X + pixelSize &&
            point.Y >= p.Y - pixelSize && point.Y <= p.Y + pixelSize)
                return this;
            return null;
        }
    }

    /// <summary>
    /// A Rootpoint with X and Y are Independent, the results point are Dependent on Mouse
    /// </summary>
    public class GraphicsDependentPoint : GraphicsPoint, IMovable
    {
        /// <summary>
        /// Chooses which coordinate Recalculate keeps from the root point and which one it snaps to
        /// the nearer candidate.
        /// </summary>
        public DependentPointType DependentType { get; set; }

        public override void Recalculate()
        // Coordinates 0 & 1 sind die Koordinaten, 1 erstes rootPoint, 2 das letzte Ergebnisspunkt
        {
            // Needs at least three dependencies. Index 0 is the root point, which must be a
            // GraphicsFreePoint because it is cast for the comparison; indices 1 and 2 are the two
            // candidates.
            base.Recalculate();
            IPoint rootPointY = Dependencies[0] as IPoint;
            IPoint secondHighestPoint = Dependencies[1] as IPoint;
            IPoint highestPoint = Dependencies[2] as IPoint;
            //wenn DependentPointType.DependentPointX dann höhe errechnen
            if (DependentType == DependentPointType.DependentPointX)
            {
                // Keeps the root's X and takes the Y of whichever candidate is closer to the
                // root's Y, with ties going to the third dependency. Example: root Y 3, second Y
                // 10, third Y 0 give distances 7 and 3, so Y becomes 0.
                double y2 = System.Math.Abs(rootPointY.Y - secondHighestPoint.Y) < System.Math.Abs(highestPoint.Y - (rootPointY as GraphicsFreePoint).Y) ? secondHighestPoint.Y : highestPoint.Y;
                MoveTo(new Point(rootPointY.X, y2));
            }

            if (DependentType == DependentPointType.DependentPointY)
            {
                // Mirror of the X case: keeps the root's Y and snaps X to the nearer candidate's
                // X, ties again going to the third dependency.
                double x2 = System.Math.Abs(rootPointY.X - secondHighestPoint.X) < System.Math.Abs(highestPoint.X - (rootPointY as GraphicsFreePoint).X) ? secondHighestPoint.X : highestPoint.X;
                MoveTo(new Point(x2, rootPointY.Y));
            }


        }

    }

    /// <summary>
    /// A graphics element that forms a node in the graphics dependency directed graph.
    /// </summary>
    public abstract class GraphicsElement : DependencyObject, IGraphics, IEquatable<IGraphics>
    {
        /// <summary>
        /// Visible defaults to true; any change calls UpdateGraphicsVisibility, which is an empty
        /// hook at this level.
        /// </summary>
        public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register(
            "Visible", typeof(bool), typeof(GraphicsElement), new PropertyMetadata(true, OnVisibleChanged));

        /// <summary>
        /// Selected defaults to false; a change reaches ApplyStyle through UpdateShapeAppearance,
        /// so selecting an element restyles it.
        /// </summary>
        public static readonly DependencyProperty SelectedProperty = DependencyProperty.Register(
            "Selected", typeof(bool), typeof(GraphicsElement), new PropertyMetadata(false, OnSelectedChanged));

        protected const double HitTestWidth = 8;
        protected const double HandleSize = 12;

        private ISurface surface;
        /// <summary>
        /// Created once in the constructor and never replaced, because the Dependencies setter only
        /// clears and refills it.
        /// </summary>
        protected ObservableCollection<IGraphics> dependencies;
        /// <summary>
        /// Created on first access by Dependents; other elements add themselves to it from their
        /// Dependencies setters.
        /// </summary>
        private ICollection<IGraphics> mDependents;
        private ICollection<IGraphics> mAdditionals;
        private bool selected = false;
        private Styles.IGraphicsStyle style;

        public GraphicsElement()
        {
            dependencies = new ObservableCollection<IGraphics>();
        }

        private static void OnVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as GraphicsElement).UpdateGraphicsVisibility();
        }

        private static void OnSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as GraphicsElement).UpdateShapeAppearance();
        }

        public System.Windows.Data.BindingExpressionBase SetBinding(DependencyProperty dp, System.Windows.Data.BindingBase binding)
        {
            return System.Windows.Data.BindingOperations.SetBinding(this, dp, binding);
        }

        public virtual void OnCoordinatesChanged(ISurface surface)
        { }

        /// <summary>
        /// Binds dp two-way to path on source, so changes on either side are carried to the other.
        /// </summary>
        public System.Windows.Data.BindingExpressionBase SetBinding(DependencyProperty dp, string path, object source)
        {
            var b = new System.Windows.Data.Binding(path);
            b.Source = source;
            b.Mode = System.Windows.Data.BindingMode.TwoWay;
            return SetBinding(dp, b);
        }

        public abstract IGraphics HitTest(Point point);

        /// <summary>
        /// Static, so one value is shared by every graphics element rather than held per instance.
        /// </summary>
        public static int ID { get; set; }

        public virtual string Caption { get; set; }

        /// <summary>
        /// To store any user objects
        /// </summary>
        public object Tag { get; set; }
        /// <summary>
        /// To store raum Data entity
        /// </summary>
        public object Data { get; set; }
        /// <summary>
        /// To store zeichnung Data entity
        /// </summary>
        public object ParentData { get; set; }

        public virtual string ToolTipText()
        {
            return String.Empty;
        }

        public virtual ISurface Surface
        {
            get
            {
                return surface;
            }
            set
            {
                // Assigning the same surface again does nothing; GraphicsComposite overrides this
                // property to pass the value on to its children.
                if (surface == value)
                    return;

                surface = value;
            }
        }

        /// <summary>
        /// A virtual method which is called, when Dependencies are modified.
        /// </summary>
        public virtual void DependenciesCollectionChanged()
        {
        }

        private void dependencies_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            DependenciesCollectionChanged();
        }

        public IList<IGraphics> Dependencies
        {
            get
            {
                return dependencies;
            }
            set
            {
                // Replacing the list clears the old entries first; a null or empty value leaves
                // the element with no dependencies and skips DependenciesCollectionChanged.
                dependencies.Clear();
                if (value == null || value.Count == 0)
                    return;

                dependencies.AddRange(value);

                // This element is added to each new dependency's Dependents only when the first
                // entry is non-null.
                if (value[0] != null)
                    foreach (IGraphics dependency in value)
                        dependency.Dependents.Add(this);

                // The hook runs once, after the whole list is in place; GraphicsFramePoint uses it
                // to rebuild its measurement points.
                DependenciesCollectionChanged();
            }
        }

        public ICollection<IGraphics> Dependents
        {
            get
            {
                // Created on first access, so elements that nothing depends on never allocate the
                // collection.
                if (mDependents == null)
                    mDependents = new ObservableCollection<IGraphics>();

                return mDependents;
            }
        }

        public ICollection<IGraphics> Additionals
        {
            get
            {
                if (mAdditionals == null)
                    mAdditionals = new ObservableCollection<IGraphics>();

                return mAdditionals;
            }
        }

        public virtual int ZIndex { get; set; }

        protected PointPair CanvasLogicalBorders
        {
            get
            {
                // Requires the surface to be a FrameworkElement; its pixel border rectangle is
                // converted into logical coordinates.
                return ToLogical((Surface as FrameworkElement).GetBorderRectangle());
            }
        }

        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        /// <summary>
        /// Exists is a flag separate from Visible; GraphicsDashedLine draws only when both are
        /// true.
        /// </summary>
        protected bool mExists = true;
        public virtual bool Exists { get { return mExists; } set { mExists = value; } }

        protected virtual void UpdateGraphicsVisibility()
        {
        }

        public virtual bool Selected
        {
            get { return (bool)GetValue(SelectedProperty); }
            set { SetValue(SelectedProperty, value); }
        }

        /// <summary>
        ///  indicates whether the element can be selected or moved.
        /// </summary>
        public virtual bool Locked { get; set; }

        /// <summary>
        /// indicates whether the element can be visited by HitTest
        /// </summary>
        public virtual bool Enabled { get; set; }

        public Styles.IGraphicsStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                // Reassigning the same style does nothing, which avoids subscribing twice to its
                // PropertyChanged.
                if (style == value)
                    return;

                // Detaches from the old style so that its changes no longer trigger ApplyStyle on
                // this element.
                if (style != null)
                    style.PropertyChanged -= StylePropertyChanged;

                style = value;

                if (style != null)
                {
                    style.PropertyChanged += StylePropertyChanged;

                    // A style assigned before the element has a surface gets it later in
                    // EnsureStyleAssigned.
                    if (Surface != null)
                        style.Surface = Surface;
                }

                // ApplyStyle also runs when the new style is null, which is the path ClearElement
                // takes.
                ApplyStyle();
            }
        }

        private void StylePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            ApplyStyle();
        }

        /// <summary>
        /// Point wird los gelöst hier wird dependency genommen, d.h. die Koordinaten der Punkte werden geholt,
        /// hole die Koordinaten eines IPoints aus der Punktkonfiguration
        /// </summary>
        /// <param name="index">The index of the point</param>
        /// <returns>The coordinates of a point</returns>
        public Point Point(int index)
        {
            // Indices past the end yield (0,0) instead of throwing; any dependency read here must
            // be an IPoint.
            if (index < Dependencies.Count)
                return (Dependencies.ElementAt(index) as IPoint).Coordinates;
            else
                return new Point(0, 0);
        }

        //hole die Koordinaten eines IPoints aus der Punktkonfiguration
        public IEnumerable<IPoint> Points { get { return GetPoints(); } }

        //hole die Koordinaten eines IPoints aus der Punktkonfiguration
        protected IEnumerable<IPoint> GetPoints()
        {
            // Lazy: the cast runs as the caller enumerates, so a dependency that is not an IPoint
            // throws InvalidCastException at that moment, not when Points is read.
            foreach (IPoint point in Dependencies)
            {
                yield return point;
            }
        }

        public PointPair Line(int index)
        {
            // The dependency at index must exist and be a GraphicsLine; unlike Point, there is no
            // fallback value.
            return (Dependencies.ElementAt(index) as GraphicsLine).Coordinates;
        }

        protected double ToLogical(double pixelLength)
        {
            // These conversions require a surface; only ToPhysical(Point) has a fallback when
            // Surface is null.
            return Surface.CoordinateSystem.ToLogical(pixelLength);
        }

        protected Point ToLogical(Point pixel)
        {
            return Surface.CoordinateSystem.ToLogical(pixel);
        }

        protected PointPair ToLogical(PointPair pointPair)
        {
            return Surface.CoordinateSystem.ToLogical(pointPair);
        }


        protected Point ToPhysical(Point point)
        {
            // Without a surface every point maps to the pixel origin (0,0).
            if (Surface != null)
                return Surface.CoordinateSystem.ToPhysical(point);
            else
                return new Point(0, 0);
        }

        protected PointPair ToPhysical(PointPair pointPair)
        {
            return Surface.CoordinateSystem.ToPhysical(pointPair);
        }

        /// <summary>
        /// this prop hole sich den wert den mann in der eigenschaftsleiste eingetragen hat z.B. 3 m bekommt anhand : Surface.CoordinateSystem.CursorTolerance somit können wir unsere selectableshape verbreitern
        /// </summary>
        protected double CursorTolerance
        {
            get
            {
                // Read from the surface's coordinate system; HitTest overrides add it to their
                // geometric tolerance to widen pick areas.
                return Surface.CoordinateSystem.CursorTolerance;
            }
        }

        #region IEquatable<IGraphics> Members

        public bool Equals(IGraphics other)
        {
            // Reference equality: two elements are equal only when they are the same object.
            return (this == other);
        }

        #endregion
        /// <summary>
        /// Wird aufgerufen, wenn das Element der Surface hinzugefügt wird
        /// </summary>
        public virtual void OnAddingToSurface(ISurface surface)
        {
            // An element without a style gets the surface's default style as soon as it is
            // attached.
            EnsureStyleAssigned();
        }

        /// <summary>
        /// Überschreibe
        /// </summary>
        public virtual void OnRemovingFromSurface(ISurface surface)
        {
        }

        public void ClearElement()
        {
            // Clearing the style unsubscribes from its change events and then applies the empty
            // style.
            Style = null;
        }

        public virtual void UpdateVisual()
        {
        }

        public virtual void Recalculate()
        {
            //This method should be overridden to implement the recalculation of dependent coordinates.
        }

        protected virtual void UpdateShapeAppearance()
        {
            ApplyStyle();
        }

        public void EnsureStyleAssigned()
        {
            // There are three cases. With no style but a surface, the StyleManager supplies a
            // default. An existing style is given the current surface, which may be null. With no
            // style and no surface, nothing changes.
            if (Style == null && Surface != null)
                Style = Surface.StyleManager.AssignDefaultStyle(this);
            else if (Style != null)
                Style.Surface = Surface;
        }

        public virtual void ApplyStyle()
        {
        }
    }

    /// <summary>
    /// A Rootpoint with X and Y are Independent, updates the result always fixed
    /// </summary>
    public class GraphicsFixedPoint : GraphicsPoint
    {

        public override double X
        {
            get
            {
                return base.X;
            }
            set
            {
                // Moves only X and then asks the surface to recalculate; unlike GraphicsFreePoint,
                // it raises no property change and has no surface check.
                MoveTo(new Point(value, Y));
                RecalculateAllDependents();
                
            }
        }

        public override double Y
        {
            get
            {
                return base.Y;
            }
            set
            {
                MoveTo(new Point(X, value));
                RecalculateAllDependents();
            }
        }

        private void RecalculateAllDependents()
        {
            // Surface must be set here; a point with no surface throws on any X or Y assignment.
            Surface.Recalculate();
        }
    }

    public class CoordinatesXComparer : IComparer<IPoint>
    {
        #region IComparer<IPoint> Members

        /// <summary>
        /// Orders by X, then by Y when X is equal, using exact double comparison. Example: (1,5)
        /// against (1,2) returns 1, and (0,9) against (1,2) returns -1.
        /// </summary>
        public int Compare(IPoint A, IPoint B)
        {
            if (A.X == B.X && A.Y == B.Y)
                return 0;
            if (A.X < B.X || (A.X == B.X && A.Y < B.Y))
                return -1;
            return 1;
        }

        #endregion
    }

    public class CoordinatesYComparer : IComparer<IPoint>
    {
        #region IComparer<IPoint> Members

        /// <summary>
        /// The same scheme with Y first: (5,1) against (2,1) returns 1, and (9,0) against (2,1)
        /// returns -1.
        /// </summary>
        public int Compare(IPoint A, IPoint B)
        {
            if (A.X == B.X && A.Y == B.Y)
                return 0;
            if (A.Y < B.Y || (A.Y == B.Y && A.X < B.X))
                return -1;
            return 1;
        }

        #endregion
    }

    /// <summary>
    /// Class for a frame with its four corner points
    /// </summary>
    public class GraphicsFramePoint : GraphicsComposite
    {
        /// <summary>
        /// Margin in logical units that Recalculate adds on every side of the bounding box of the
        /// dependencies.
        /// </summary>
        public double Distance { get; set; }

        // edge points of the frame
        public GraphicsMeasurementPoint PointTopLeft;
        public GraphicsMeasurementPoint PointTopRight;
        public GraphicsMeasurementPoint PointBottomLeft;
        public GraphicsMeasurementPoint PointBottomRight;

        //edge lines
        public GraphicsLine XTopLine;
        public GraphicsLine XBottomLine;
        public GraphicsLine YLeftLine;
        public GraphicsLine YRightLine;

        //list of all graphics points
        public List<GraphicsPoint> points;

        //size of the frame
        private double minX = Int32.MaxValue;
        /// <summary>
        /// Bounds from the last Recalculate, including the Distance margin.
        /// </summary>
        private double minY = Int32.MaxValue;
        private double maxX = 0;
        private double maxY = 0;

        private List<Line> Lines = new List<Line>();

        public GraphicsFramePoint(double distance)
            : base()
        {
            this.Distance = distance;


            //create four measurepoints
            PointTopLeft = new GraphicsMeasurementPoint { Surface = Surface };
            // Inside the constructor the composite has no surface yet, so the corners and lines
            // are created with a null surface; the composite's Surface setter later passes the
            // real surface on to these children.
            PointTopRight = new GraphicsMeasurementPoint { Surface = Surface };
            PointBottomLeft = new GraphicsMeasurementPoint { Surface = Surface };
            PointBottomRight = new GraphicsMeasurementPoint { Surface = Surface };
            //connect them together with four lines

            XTopLine = Factory.CreateGraphicsLine(Surface, PointTopLeft, PointTopRight);
            // Each edge line is built from two of the corners.
            XBottomLine = Factory.CreateGraphicsLine(Surface, PointBottomLeft, PointBottomRight);
            YLeftLine = Factory.CreateGraphicsLine(Surface, PointTopLeft, PointBottomLeft);
            YRightLine = Factory.CreateGraphicsLine(Surface, PointTopRight, PointBottomRight);

            XTopLine.Selected = false;

            //Add them to the children of this composite

            Children.Add(PointTopLeft);
            Children.Add(PointTopRight);
            Children.Add(PointBottomLeft);
            Children.Add(PointBottomRight);
            Children.Add(XTopLine);
            Children.Add(XBottomLine);
            Children.Add(YLeftLine);
            Children.Add(YRightLine);

            // Will hold the dependent points generated from the current dependencies, two per
            // dependency; DependenciesCollectionChanged rebuilds it.
            points = new List<GraphicsPoint>();
        }

        /// <summary>
        /// Runs after the whole Dependencies list is assigned. Every dependency must be a
        /// GraphicsFreePoint, because Recalculate casts each one. Points and measurements from an
        /// earlier call are removed from points and Children before a new set is built.
        /// </summary>
        public override void DependenciesCollectionChanged()
        {
            // Removes the previous dependent points and every DistanceMeasurement child. The
            // ToList snapshot is needed because Children changes while the loop runs.
            foreach (var old in points)
                Children.Remove(old);
            foreach (var old in Children.OfType<DistanceMeasurement>().ToList())
                Children.Remove(old);
            points.Clear();

            //recalculate the framesize
            Recalculate();

            //build a dependentpoint for every dependent point in the list
            //dependentpoints depend on the four corners and on the given point
            //so they are placed on the corresponding frame line depending on the given point
            List<IPoint> pointsNorth = new List<IPoint>();
            // Each list collects the points on one frame edge: pointsNorth runs from TopLeft to
            // TopRight, pointsSouth from BottomLeft to BottomRight, pointsEast from TopLeft to
            // BottomLeft, and pointsWest from TopRight to BottomRight.
            List<IPoint> pointsSouth = new List<IPoint>();
            List<IPoint> pointsEast = new List<IPoint>();
            List<IPoint> pointsWest = new List<IPoint>();

            //if any point has a negative coordinate, add a GraphicsFreePoint at (0,0) to the list of dependents
            IList<IGraphics> hilfslist = Dependencies;
            // hilfslist is the same list as Dependencies, so the origin point stays among the
            // dependencies. It is added after this call's Recalculate, so it affects the frame
            // bounds only from the next Recalculate on.
            if (Dependencies.Where(p => (p is IPoint && ((p as IPoint).X < 0 || (p as IPoint).Y < 0))).Count() > 0)
            {
                hilfslist.Add(new GraphicsFreePoint { X = 0, Y = 0 });
            }
            //create a pair of dependentpoints with the given point (vierpaer)
            foreach (var item in (hilfslist))
            {

                // The X-type point gets TopLeft and BottomLeft as candidates, whose Y values are
                // the top and bottom edges. The Y-type point gets TopLeft and BottomRight, whose X
                // values are the left and right edges.
                var TempDepPointX = Factory.CreateGraphicsMeasurementDependentPoint(
                    Surface, item as IPoint, PointTopLeft, PointBottomLeft, DependentPointType.DependentPointX);

                var TempDepPointY = Factory.CreateGraphicsMeasurementDependentPoint(
                    Surface, item as IPoint, PointTopLeft, PointBottomRight, DependentPointType.DependentPointY);

                points.Add(TempDepPointX);
                points.Add(TempDepPointY);
            }
            //recalculate the position of the dependentsboint
            foreach (var item in points)
            {
                (item as GraphicsDependentPoint).Recalculate();
            }

            //make a measure line from corner 1 through all points on the axis to corner 2
            //the axes are represented by lists of points, which are sorted by further comparer classes
            CoordinatesXComparer comparerx = new CoordinatesXComparer();
            CoordinatesYComparer comparery = new CoordinatesYComparer();


            // Each edge list starts with one corner and gets the opposite corner after the loop;
            // as the extremes, the corners sort to the two ends.
            pointsNorth.Add(PointTopLeft);
            pointsSouth.Add(PointBottomLeft);
            pointsEast.Add(PointTopLeft);
            pointsWest.Add(PointTopRight);

            //iteriere über alle Punkte die Anfängiche übergeben wurden
            foreach (GraphicsDependentPoint item in points)
            {
                // Every dependent point becomes a child, including any that match no edge.
                Children.Add(item);
                //if dependent depend on X, check if they should be added to north or south point list
                //depends on the height of the intersection points of the frame with the given point
                if (item.DependentType == DependentPointType.DependentPointX)
                {
                    // Exact double comparison works here because Recalculate copies the candidate
                    // corner's Y value unchanged into the dependent point.
                    if (item.Y == PointTopLeft.Y)
                    {
                        pointsNorth.Add(item);
                    }
                    else if (item.Y == PointBottomLeft.Y)
                    {
                        pointsSouth.Add(item);
                    }
                }
                //if depedent points depend on Y, check if the should be added to east or west
                else if (item.DependentType == DependentPointType.DependentPointY)
                {
                    //use a pair of check axis and a pair of lists of points (north/south or east/west)
                    if (item.X == PointTopLeft.X)
                    {
                        pointsEast.Add(item);
                    }
                    //second check axis and corresponding points
                    else if (item.X == PointBottomRight.X)
                    {
                        pointsWest.Add(item);
                    }
                }
            }
            pointsEast.Add(PointBottomLeft);
            pointsWest.Add(PointBottomRight);
            pointsNorth.Add(PointTopRight);
            pointsSouth.Add(PointBottomRight);

            //now, the lists of points are complete, sort them

            pointsEast.Sort(comparery);
            pointsWest.Sort(comparery);
            pointsNorth.Sort(comparerx);
            pointsSouth.Sort(comparerx);

            //dissolve the lists pairwise and create corresponding measurelines between the points

            //first eastwest

            IPoint tmp = null;

            // Links each consecutive pair with a DistanceMeasurement, so an edge list of n points
            // yields n-1 measurements. Example: north points at X -1, 3, 7 and 11 give
            // measurements -1 to 3, 3 to 7 and 7 to 11.
            foreach (var item in pointsEast)
            {
                if (tmp != null)
                {
                    DistanceMeasurement distancemeasure = Factory.CreateDistanceMeasurement(Surface, tmp, item);
                    Children.Add(distancemeasure);
                }
                tmp = item;
            }

            // tmp is reset between edges so that no measurement joins the end of one edge to the
            // start of the next.
            tmp = null;

            foreach (var item in pointsWest)
            {
                if (tmp != null)
                {
                    DistanceMeasurement distancemeasure = Factory.CreateDistanceMeasurement(Surface, tmp, item);
                    Children.Add(distancemeasure);
                }
                tmp = item;
            }

            tmp = null;

            //second northsouth

            foreach (var item in pointsNorth)
            {
                if (tmp != null)
                {
                    DistanceMeasurement distancemeasure = Factory.CreateDistanceMeasurement(Surface, tmp, item);
                    Children.Add(distancemeasure);
                }
                tmp = item;
            }

            tmp = null;

            foreach (var item in pointsSouth)
            {
                if (tmp != null)
                {
                    DistanceMeasurement distancemeasure = Factory.CreateDistanceMeasurement(Surface, tmp, item);
                    Children.Add(distancemeasure);
                }
                tmp = item;
            }
        }

        /// <summary>
        /// Always null; only the children can be picked.
        /// </summary>
        public override IGraphics HitTest(Point point)
        {
            return null;
        }

        /// <summary>
        /// recalculate all points, takes the dependent points and recalcultes their position
        /// on the four corner axes
        /// </summary>
        public override void Recalculate()
        {
            // The bounds are reset before each scan; the minimums start at Int32.MaxValue so that
            // the first dependency replaces them.
            minX = Int32.MaxValue;
            minY = Int32.MaxValue;
            maxX = Int32.MinValue;
            maxY = 0;

            //fidn max and minimum points of all dependents
            foreach (var item in Dependencies)
            {
                // Every dependency must be a GraphicsFreePoint, as the casts require.
                maxX = System.Math.Max((item as GraphicsFreePoint).X, maxX);
                minX = System.Math.Min((item as GraphicsFreePoint).X, minX);
                maxY = System.Math.Max((item as GraphicsFreePoint).Y, maxY);
                minY = System.Math.Min((item as GraphicsFreePoint).Y, minY);
            }

            //expand the minimal searchdistance of the outmost measurepoint by the prespecified border distance
            minX -= Distance;
            minY -= Distance;
            maxX += Distance;
            maxY += Distance;

            //update start and stop of all frame lines
            PointTopLeft.MoveTo(new Point(minX, maxY));
            PointTopRight.MoveTo(new Point(maxX, maxY));
            PointBottomLeft.MoveTo(new Point(minX, minY));
            PointBottomRight.MoveTo(new Point(maxX, minY));

            //recalculate points
            foreach (GraphicsDependentPoint item in points)
            {
                item.Recalculate();
            }
        }
    }

    public class GraphicsFrameTopLeftPoint : GraphicsFramePoint
    {
        /// <summary>
        /// Adds nothing to GraphicsFramePoint; the margin is passed straight through.
        /// </summary>
        public GraphicsFrameTopLeftPoint(double distance)
            : base(distance)
        {
        }
    }

    public class PointChangedEventArgs : EventArgs
    {
        public PointChangedEventArgs(double x, double y)
        {
            X = x;
            Y = y;
        }

        public bool Handled { get; set; }

        public double X { get; set; }
        public double Y { get; set; }
    }
    /// <summary>
    /// Class with its own x and y, no dependency
    /// </summary>
    public class GraphicsFreePoint : GraphicsPoint, IMovable
    {

        /// <summary>
        /// Raised only by the Y setter, after the move and the surface recalculation, carrying the
        /// point's X and the new Y.
        /// </summary>
        public event PointChangedEventHandler YChanged;

        private void OnYChanged(double value)
        {
            if (YChanged != null)
            {
                YChanged(new PointChangedEventArgs(X, value));
            }
        }

        public override double X
        {
            get
            {
                return base.X;
            }
            set
            {
                // Moves only X, asks the surface to recalculate if there is one, and then notifies
                // "X".
                MoveTo(new Point(value, Y));
                RecalculateAllDependents();
                OnPropertyChanged("X");
            }
        }

        public override double Y
        {
            get
            {
                return base.Y;
            }
            set
            {
                MoveTo(new Point(X, value));
                RecalculateAllDependents();
                OnYChanged(value);
                OnPropertyChanged("Y");
            }
        }

        public bool NewPoint { get; set; }
        /// <summary>
        /// Offsets currently applied on top of the base position; InputX and InputY write to them
        /// in relative mode.
        /// </summary>
        double offsetX = 0;
        double offsetY = 0;

        public double OffsetX
        {
            get
            {
                return offsetX;
            }
            // The net move is the difference between the new and old offsets. Example: X 10 with
            // offset 2, set to 5, goes to 8 and then to 13. The surface is recalculated after each
            // step, and no change is raised for X.
            set
            {
                // remove the old offset
                MoveTo(new Point(X - offsetX, Y));
                RecalculateAllDependents();
                // The field must change between the two moves; otherwise the same offset would be
                // removed and added back.
                offsetX = value;
                // add the new offset
                MoveTo(new Point(X + offsetX, Y));
                RecalculateAllDependents();
            }
        }

        public double OffsetY
        {
            get
            {
                return offsetY;
            }
            // The same two-step update as OffsetX, applied to the Y axis.
            set
            {
                // remove the old offset
                MoveTo(new Point(X, Y - offsetY));
                RecalculateAllDependents();
                offsetY = value;
                // add the new offset
                MoveTo(new Point(X, Y + offsetY));
                RecalculateAllDependents();
            }
        }

        public double InputX
        {
            get
            {
                // In relative mode the input shows 0, so a typed value is read as an offset rather
                // than an absolute position.
                if (Surface != null && Surface.RelativeMode)
                    return 0;
                else
                    return X;
            }
            set
            {
                // Relative mode sends the value to OffsetX; otherwise X is set directly.
                if ((Surface != null && Surface.RelativeMode))
                {
                    OffsetX = value;
                }
                else
                {
                    X = value;
                }
                // The surface must be set at this point even though the branch above checks it;
                // the zoom scope is fitted to the resulting position.
                Surface.CoordinateSystem.AdaptZoomScope(X, Y);
                // InputX is notified only in absolute mode, so the 0 shown in relative mode stays
                // in place.
                if (!Surface.RelativeMode)
                    OnPropertyChanged("InputX");
            }
        }

        public double InputY
        {
            get
            {
                if (Surface != null && Surface.RelativeMode)
                    return 0;
                else
                    return Y;
            }
            set
            {

                if (Surface != null && Surface.RelativeMode)
                {
                    OffsetY = value;
                }
                else
                {
                    Y = value;
                }
                Surface.CoordinateSystem.AdaptZoomScope(X, Y);
                if (!Surface.RelativeMode)
                    OnPropertyChanged("InputY");
            }
        }

        public void RaiseInput()
        {
            // Forces bindings on both input properties to read their values again.
            OnPropertyChanged("InputY");
            OnPropertyChanged("InputX");
        }

        private void RecalculateAllDependents()
        {
            // Unlike GraphicsFixedPoint, a point without a surface moves without triggering any
            // recalculation.
            if (Surface != null)
                Surface.Recalculate();
        }
    }

    /// <summary>
    /// Gestrichelte Linie
    /// </summary>
    public class GraphicsDashedLine : GraphicsShape<System.Windows.Shapes.Line>
    {
        public GraphicsDashedLine() : base()
        {
            // The dashed style is set before the element has a surface; EnsureStyleAssigned passes
            // the surface on when it is attached.
            Style = new Styles.GraphicsDashedLineStyle();
        }

        protected override System.Windows.Shapes.Line CreateShape()
        {
            return Factory.CreateLineShape();
        }

        protected override int DefaultZOrder() { return 60; }

        /// <summary>
        /// The endpoints are the first two dependencies; a missing one falls back to (0,0) through
        /// Point.
        /// </summary>
        public virtual PointPair Coordinates { get { return new PointPair(Point(0), Point(1)); } }

        public override IGraphics HitTest(Point point)
        {
            // Tolerance in logical units: half the stroke thickness converted from pixels, plus
            // the cursor tolerance. Example: a 2-pixel stroke at 0.1 units per pixel with a
            // tolerance of 0.5 gives 0.6.
            double tolerance = ToLogical(Shape.StrokeThickness) / 2 + CursorTolerance;
            if (Math.IsPointOnLine(Coordinates, point, tolerance))
                return this;
            else
                return null;
        }
        /// <summary>
        /// Virtual, so a subclass can draw endpoints other than the logical ones; UpdateVisual
        /// draws these.
        /// </summary>
        public virtual PointPair OnScreenCoordinates { get { return Coordinates; } }

        public override void UpdateVisual()
        {
            // The shape is hidden rather than collapsed when Exists or Visible is false, and its
            // endpoints are updated only while it is shown.
            if (Exists && Visible)
            {
                Shape.Set(ToPhysical(OnScreenCoordinates));
                Shape.Visibility = System.Windows.Visibility.Visible;
            }
            else
                Shape.Visibility = System.Windows.Visibility.Hidden;
        }
    }

}
