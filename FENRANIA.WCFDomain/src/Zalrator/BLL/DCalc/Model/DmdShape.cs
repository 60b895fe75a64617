/*
 * Models one polygon of an outline as an observable list of points, with helpers to build, number,
 * move, measure and edit it. The DmdPoints getter creates the collection lazily. The setter and
 * the collection handler keep this shape subscribed to PropertyChanged on every point, so adding,
 * removing or editing any point makes the owning DmdOutline raise "DimensionsChanged". The
 * DmdOutline back-reference is not a DataMember. It must be assigned before CreatePoint,
 * SetShapeLocation, the slope overload of BuildFromPointsArray, or GetShapeLocation on a non-empty
 * shape is called.
 */
using Newtonsoft.Json;
using FENRANIA.Localization;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Xml.Serialization;
using Zalrator.BLL.DCalc.Enumeration;

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    public class DmdShape : BaseEntityModel
    {
        #region Scalar Porperties


        private int _dmdShapeID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDSHAPEID")]
        public int DmdShapeID
        {
            get { return _dmdShapeID; }
            set { SetProperty(ref _dmdShapeID, value, () => DmdShapeID); }
        }

        private Guid _dmdOutlineID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDOUTLINEID")]
        public Guid DmdOutlineID
        {
            get { return _dmdOutlineID; }
            set { SetProperty(ref _dmdOutlineID, value, () => DmdOutlineID); }
        }

        private string _shapeName;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SHAPENAME")]
        public string ShapeName
        {
            get { return _shapeName; }
            set { SetProperty(ref _shapeName, value, () => ShapeName); ; }
        }

        private byte _shapeTypeID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SHAPETYPEID")]
        public byte ShapeTypeID
        {
            get { return _shapeTypeID; }
            set { SetProperty(ref _shapeTypeID, value, () => ShapeTypeID); }
        }
        private bool visible;

        private ObservableCollection<DmdPoint> _dmdPoints;
        /// <summary>
        /// Shapes built by the constructor start locked. Neither locked nor visible is a
        /// DataMember, and data-contract deserialization skips field initializers, so a
        /// deserialized shape starts with Locked and Visible both false.
        /// </summary>
        private bool locked = true;

        [XmlIgnore]
        public bool Visible
        {
            set
            {
                this.visible = value;
                OnPropertyChanged("Visible");
            }
            get
            {
                return this.visible;
            }
        }



        /// <summary>
        /// Returns the first point matching the predicate, or null when none match.
        /// </summary>
        public DmdPoint Find<T>(Func<DmdPoint, bool> whereClause)
        {
            return this.DmdPoints.Where(whereClause).FirstOrDefault();
        }

        /// <summary>
        /// With no points the result is (0,0) whatever start is. Otherwise X is start.X and Y is
        /// start.Y passed through the outline's RealtoY; start is not checked to be one of this
        /// shape's points.
        /// </summary>
        public System.Windows.Point GetShapeLocation(DmdPoint start)
        {
            Point point = new Point() { X = 0, Y = 0 };
            if (DmdPoints.Count > 0)
            {
                point.X = start.X;
                point.Y = DmdOutline.RealtoY(start.Y);

            }
            return point;
        }


        //Posotion by X=Length Y-HEight M

        public void SetShapeLocation(double x, double y, DmdPoint start)
        {
            // Moves every point by one offset so that start lands at (x, y). The X offset is
            // direct: start.X = 2 and x = 5 give dx = 3, which is added to each X. The Y offset is
            // measured against start.YCalc and converted by the outline's YtoReal before being
            // added to each Y.
            if (DmdPoints.Count > 0)
            {
                double currentx = start.X;
                double currenty = start.YCalc;
                double dx = x - currentx;
                double dy = DmdOutline.YtoReal(y - currenty);
                foreach (DmdPoint point in DmdPoints)
                {
                    point.X += dx;
                    point.Y += dy;
                }

            }

        }

        /// <summary>
        /// Notifies DmdPoints first, then asks each point to raise its own dimension notifications.
        /// </summary>
        public void RaiseDimensionChanged()
        {
            this.OnPropertyChanged("DmdPoints");
            foreach (DmdPoint point in this.DmdPoints)
            {
                point.RaisePointDimensionsChanged();
            }

        }

        /// <summary>
        /// True only when this shape is first in its outline's DmdShapes; a shape without an
        /// outline is never the contour.
        /// </summary>
        public bool IsContour
        {
            get
            {
                return (DmdOutline != null && DmdOutline.DmdShapes.IndexOf(this) == 0 ? true : false);
            }
        }
        /// <summary>
        /// Converts x and y from uom to base units with DipHelper, and lets SetYCalc apply the
        /// realMeasurment flag to y, before appending the point.
        /// </summary>
        public DmdPoint NewPoint(double x, double y, string uom, bool realMeasurment)
        {
            DmdPoint point = new DmdPoint() { DmdShape = this, X = DipHelper.ConvertToBase(x, uom), DmdShapeID = this.DmdShapeID };
            double calcy = DipHelper.ConvertToBase(y, uom);
            point.SetYCalc(calcy, realMeasurment);
            int i = DmdOutline == null ? 0 : DmdOutline.DmdShapes.IndexOf(this);

            DmdPoints.Add(point);

            // Renumbers every point as shape index × 100 + position + 1. For the shape at index 2
            // holding four points the IDs become 201 to 204; without an outline i is 0, giving 1,
            // 2, 3 and so on.
            foreach (DmdPoint p in this.DmdPoints)
            {
                p.DmdPointID = ((i) * 100) + DmdPoints.IndexOf(p) + 1;
            }
            return point;
        }
        /// <summary>
        /// Replaces all points with pairs read from a flat x, y array and numbers them 1, 2, 3
        /// without regard to shape index, unlike NewPoint. For example, [0, 0, 4, 0, 4, 3] gives
        /// (0,0), (4,0) and (4,3). An odd length throws IndexOutOfRangeException on the last pair.
        /// </summary>
        public void BuildFromPointsArray(double[] parameters)
        {
            this.DmdPoints.Clear();
            int i = 1;
            for (int idx = 0; idx < parameters.Length; idx += 2)
            {
                this.DmdPoints.Add(new DmdPoint() { DmdPointID = i++, DmdShape = this, DmdShapeID = DmdShapeID, X = parameters[idx], Y = parameters[idx + 1] });
            }
        }

        /// <summary>
        /// Pairs the values the same way, but first sets the outline's slope to degrees and
        /// slopeDeg, and assigns each second value to YCalc instead of Y. DmdOutline must not be
        /// null.
        /// </summary>
        public void BuildFromPointsArray(double[] parameters, decimal slopeDeg)
        {

            this.DmdOutline.SlopeType = (byte)SlopeType.Deg;
            this.DmdOutline.Slope = slopeDeg;
            this.DmdPoints.Clear();
            int i = 1;
            for (int idx = 0; idx < parameters.Length; idx += 2)
            {
                this.DmdPoints.Add(new DmdPoint() { DmdPointID = i++, DmdShape = this, DmdShapeID = DmdShapeID, X = parameters[idx], YCalc = parameters[idx + 1] });
            }
        }


        /// <summary>
        /// With an outline, outline "A" and shape "S1" give "A.S1 " followed by the slope
        /// description; without an outline the result is just ShapeName.
        /// </summary>
        [XmlIgnore]
        public string ExtendedShapeName
        {
            get
            {
                return DmdOutline == null ? ShapeName : DmdOutline.OutlineName + "." + ShapeName + " " + DmdOutline.SlopeDescription;
            }
        }


        [XmlIgnore]
        public bool Locked
        {
            // Also notifies LockedIcon, because that value is computed from Locked and has no
            // setter of its own.
            set
            {
                this.locked = value;
                OnPropertyChanged("Locked");
                OnPropertyChanged("LockedIcon");
            }
            get
            {
                return this.locked;
            }
        }

        public String LockedIcon
        {
            get
            {
                if (Locked)
                {
                    return "/DemandCalculator;component/Icons/16/locked.png";
                }
                else
                {
                    return "/DemandCalculator;component/Icons/16/unlocked.png";
                }
            }
        }

        /// <summary>
        /// The largest X and Y are tracked while the loop runs. They become sizes only
        /// after the subtractions at the end. With no points this is a zero-size rect at (0,0).
        /// </summary>
        public Rect ShapeBoundary
        {
            get
            {
                Rect rect = new Rect();
                if (this.DmdPoints.Count > 0)
                {
                    rect.X = this.DmdPoints[0].X;
                    rect.Y = this.DmdPoints[0].Y;
                    double maxX = this.DmdPoints[0].X;
                    double maxY = this.DmdPoints[0].Y;
                    foreach (DmdPoint point in this.DmdPoints)
                    {
                        if (rect.X > point.X)
                        {
                            rect.X = point.X;
                        }
                        if (rect.Y > point.Y)
                        {
                            rect.Y = point.Y;
                        }
                        if (maxX < point.X)
                        {
                            maxX = point.X;
                        }
                        if (maxY < point.Y)
                        {
                            maxY = point.Y;
                        }
                    }
                    // Points (1,5) and (4,2) give X = 1, Y = 2, maxX = 4 and maxY = 5, so Width =
                    // 3 and Height = 3.
                    rect.Width = maxX - rect.X;
                    rect.Height = maxY - rect.Y;
                }
                return rect;
            }
        }
        #endregion
        #region Navigation Properties
        [DataMember]
        public ObservableCollection<DmdPoint> DmdPoints
        {
            // Creates the collection on first read and hooks its change handler, so the getter
            // never returns null.
            get
            {
                if (_dmdPoints == null)
                {
                    _dmdPoints = new ObservableCollection<DmdPoint>();
                    _dmdPoints.CollectionChanged += _dmdPoints_CollectionChanged;
                }
                return _dmdPoints;
            }
            set
            {
                // The reference check stops a repeat assignment of the same collection from
                // subscribing twice. Handlers are removed from the old collection and its points
                // before the new ones are hooked, so replaced points stop notifying this shape.
                // After null is assigned, the next read creates a fresh empty list.
                if (!ReferenceEquals(_dmdPoints, value))
                {
                    if (_dmdPoints != null)
                    {
                        _dmdPoints.CollectionChanged -= _dmdPoints_CollectionChanged;
                        foreach (object dmdPoint in _dmdPoints)
                        {
                            (dmdPoint as System.ComponentModel.INotifyPropertyChanged).PropertyChanged -= DmdShape_PropertyChanged;
                        }
                    }
                    _dmdPoints = value;
                    if (_dmdPoints != null)
                    {
                        _dmdPoints.CollectionChanged += _dmdPoints_CollectionChanged;
                        foreach (object dmdPoint in _dmdPoints)
                        {
                            (dmdPoint as System.ComponentModel.INotifyPropertyChanged).PropertyChanged += DmdShape_PropertyChanged;
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Keeps the per-point subscriptions in step with the collection by hooking added points
        /// and unhooking removed ones, then reports a dimension change to the outline. Without an
        /// outline only the subscriptions change.
        /// </summary>
        private void _dmdPoints_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (object dmdPoint in e.NewItems)
                {
                    (dmdPoint as System.ComponentModel.INotifyPropertyChanged).PropertyChanged += DmdShape_PropertyChanged;
                }
            }
            if (e.OldItems != null)
            {
                foreach (object dmdPoint in e.OldItems)
                {
                    (dmdPoint as System.ComponentModel.INotifyPropertyChanged).PropertyChanged -= DmdShape_PropertyChanged;
                }
            }

            if (this.DmdOutline != null)
            {
                this.DmdOutline.RaiseChange("DimensionsChanged", this.DmdOutline);
            }

        }

        /// <summary>
        /// Any property change on any point is reported to the outline as a dimension change.
        /// </summary>
        private void DmdShape_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (this.DmdOutline != null)
            {
                this.DmdOutline.RaiseChange("DimensionsChanged", this.DmdOutline);
            }

        }

        /// <summary>
        /// Refuses removal unless more than three points exist, so this method never takes a shape
        /// below three points. It returns true whenever the count allows removal, even if point was
        /// not in the list.
        /// </summary>
        public bool DeletePoint(DmdPoint point)
        {
            if (DmdPoints.Count > 3)
            {
                DmdPoints.Remove(point);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Matches X and Y by exact double equality, ignoring YCalc, and returns the first match or
        /// null.
        /// </summary>
        public DmdPoint FindPointByCoordinates(double x, double y)
        {
            foreach (DmdPoint point in DmdPoints)
            {
                if (point.X == x && point.Y == y)
                {
                    return point;
                }
            }
            return null;
        }

        /// <summary>
        /// The outline supplies the ID, so DmdOutline must be set. The point is completely filled
        /// in, at X 0 and YCalc 0, before it is added, so the collection handler sees the finished
        /// point.
        /// </summary>
        public DmdPoint CreatePoint()
        {
            DmdPoint point = new DmdPoint();
            point.DmdPointID = DmdOutline.GetNewPointID(this);
            point.DmdShapeID = this.DmdShapeID;
            point.DmdShape = this;
            point.X = 0.0;
            point.YCalc = 0;
            this.DmdPoints.Add(point);
            return point;
        }

        /// <summary>
        /// Span of X over all points, or 0 when there are none; this equals ShapeBoundary.Width.
        /// </summary>
        public double  Width(){
           if (this.DmdPoints.Count > 0) { 
            double min = this.DmdPoints.Min((g) => g.X);
            double max = this.DmdPoints.Max((g) => g.X);
            return max - min;
            }
           return 0;
        }
        /// <summary>
        /// Span of raw Y rather than YCalc, or 0 when there are none; this equals
        /// ShapeBoundary.Height.
        /// </summary>
        public double  Height()
        {
            if (this.DmdPoints.Count > 0)
            {
                double min = this.DmdPoints.Min((g) => g.Y);
                double max = this.DmdPoints.Max((g) => g.Y);
                return max - min;
            }
            return 0;
        }



        #endregion
        /// <summary>
        /// Not a DataMember, so after deserialization it stays null until it is assigned.
        /// </summary>
        [XmlIgnore]
        public DmdOutline DmdOutline
        {
            get; set;
        }
        public int Z { get; set; }
    }
}
