/*
 * Represents one vertex of a 2D building outline shape and derives from it the values that views
 * and the demand calculation read. Stored X and Y are interpreted through the back-reference chain
 * DmdShape → DmdOutline → DmdObject → DmdDocument. That chain supplies the slope settings that
 * turn Y into the projected YCalc and back, the unit for display values, and the sibling points
 * used for neighbours, edge lengths and the corner angle. Roof coordinates come from rotating (X,
 * -YCalc) around the shape's first point by the outline angle, shifting by the outline offsets and
 * snapping to multiples of 2. When the back-references are unset, most derived members fall back
 * to raw values, zero or null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Xml.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// Punkt obrysu obiektu zapotrzebowania budynku 2D.
    /// </summary>
    [DataContract(IsReference = true)]
    public class DmdPoint : Model.BaseEntityModel
    {

        #region Public Properties




        /// <summary>
        /// Identifier of the vertex; PointonRoofRef matches it against roof point references
        /// together with the shape and outline IDs.
        /// </summary>
        private int _dmdPointID;
        [DataMember]
        [Display(Name = "DMDPOINTID", ResourceType = typeof(FENRANIA.Localization.DataTranslation))]
        public int DmdPointID
        {
            get
            {
                return _dmdPointID;
            }
            set
            {
                SetProperty(ref _dmdPointID, value, "DmdPointID");
            }
        }
        /// <summary>
        /// Stored X; no slope conversion is applied to X anywhere in this class, so rotation, edge
        /// lengths and angles use it as is.
        /// </summary>
        private double _x;
        [DataMember]
        [Display(Name = "X", ResourceType = typeof(FENRANIA.Localization.DataTranslation))]
        public double X
        {
            get
            {
                return _x;
            }
            set
            {
                SetProperty(ref _x, value, "X");
            }
        }
        /// <summary>
        /// Stored Y, kept on the sloped face: the YCalc getter derives the plan projection from it
        /// using the outline slope, and the YCalc setter writes back into this field.
        /// </summary>
        private double _y;
        [DataMember]
        [Display(Name = "Y", ResourceType = typeof(FENRANIA.Localization.DataTranslation))]
        public double Y
        {
            get
            {
                return _y;
            }
            set
            {
                SetProperty(ref _y, value, "Y");
            }
        }
        /// <summary>
        /// Owning shape ID, serialized on its own because the DmdShape back-reference below is not.
        /// </summary>
        private int _dmdShapeID;
        [DataMember]
        [Display(Name = "DMDSHAPEID", ResourceType = typeof(FENRANIA.Localization.DataTranslation))]
        public int DmdShapeID
        {
            get
            {
                return _dmdShapeID;
            }
            set
            {
                SetProperty(ref _dmdShapeID, value, "DmdShapeID");
            }
        }

        [IgnoreDataMember]
        [XmlIgnore]
        public double Y_PercentSlope
        {
            get
            {
                var newY = 0;
                return (double)newY;
            }
        }

        /// <summary>
        /// Back-reference to the owning shape, excluded from both serializers. While it is null,
        /// members that walk from it return raw values, 0 or null, and GetZ, IsLowerestY and
        /// LowerestPointByY cannot run.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public DmdShape DmdShape { get; set; }


        [IgnoreDataMember]
        [XmlIgnore]
        public double Y_DegreeSlope
        {
            get
            {
                var newY = 0;
                return (double)newY;
            }
        }

        /// <summary>
        /// Outline that supplies SlopeType and Slope; null when the shape is unset, which makes
        /// YCalc equal plain Y.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        private DmdOutline RefDmdOultline
        {
            get
            {
                return DmdShape != null ? DmdShape.DmdOutline : null;
            }
        }

        /// <summary>
        /// Converts a millimetre value into the document unit, rounded to 2 decimals: 1234 becomes
        /// 123.4 for "cm" and 48.58 for "inch". Any other code, including null, shares the "mm"
        /// branch and returns the value unrounded.
        /// </summary>
        private double ConvertFromBase(double value, string inputUom)
        {
            switch (inputUom)
            {
                case "cm": return System.Math.Round(value / 10.0, 2);
                case "inch": return System.Math.Round(value / 25.4, 2);
                default:
                case "mm": return value;

            }
        }

        /// <summary>
        /// Display X in the document unit; every link down to DmdDocument must be present,
        /// otherwise the millimetre value is returned.
        /// </summary>
        public double XinUserUom
        {
            get
            {
                if (this.DmdShape != null
                            && this.DmdShape.DmdOutline != null
                            && this.DmdShape.DmdOutline.DmdObject != null
                            && this.DmdShape.DmdOutline.DmdObject.DmdDocument != null)
                {
                    return ConvertFromBase(X,
                        DmdShape.DmdOutline.DmdObject.DmdDocument.UomID);
                }
                return X;
            }
        }

        /// <summary>
        /// Same conversion for the stored Y, with the same fallback to the millimetre value.
        /// </summary>
        public double YinUserUom
        {
            get
            {
                if (this.DmdShape != null
                            && this.DmdShape.DmdOutline != null
                            && this.DmdShape.DmdOutline.DmdObject != null
                            && this.DmdShape.DmdOutline.DmdObject.DmdDocument != null)
                {
                    return ConvertFromBase(Y,
                        DmdShape.DmdOutline.DmdObject.DmdDocument.UomID);
                }
                return Y;
            }
        }

        /// <summary>
        /// Converts the projected YCalc rather than the stored Y, so the displayed value follows
        /// the slope setting.
        /// </summary>
        public double YCalcinUserUom
        {
            get
            {
                if (this.DmdShape != null
                            && this.DmdShape.DmdOutline != null
                            && this.DmdShape.DmdOutline.DmdObject != null
                            && this.DmdShape.DmdOutline.DmdObject.DmdDocument != null)
                {
                    return ConvertFromBase(YCalc,
                        DmdShape.DmdOutline.DmdObject.DmdDocument.UomID);
                }
                return Y;
            }
        }

        /// <summary>
        /// Scans every roof of the owning object and every roof point, returning the first point
        /// whose References hold an entry with this outline's ID, this shape's ID and this point's
        /// ID. It returns null when the chain or roof list is missing or nothing matches;
        /// PointsList and References of each roof must be non-null.
        /// </summary>
        public DmdRoofPoint PointonRoofRef
        {
            get
            {
                if (this.DmdShape != null
                    && this.DmdShape.DmdOutline != null
                    && this.DmdShape.DmdOutline.DmdObject != null)
                {
                    var outlineIDnull = this.DmdShape.DmdOutline.DmdOutlineID;
                    var shapeIDnull = this.DmdShape.DmdShapeID;

                    var roofs = this.DmdShape.DmdOutline.DmdObject.DmdObjectRoofs;
                    if (roofs != null)
                    {
                        foreach (var r in roofs)
                        {
                            foreach (var point in r.PointsList)
                            {
                                var ref1 = point.References.Where(k => k.DmdOutlineID == outlineIDnull
                                    && k.DmdShapeID == shapeIDnull && k.DmdPointID == this.DmdPointID).FirstOrDefault();
                                if (ref1 != null)
                                {
                                    return point;
                                }
                            }
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Returns point with X and Y coordinates from view, rounded to nearest 2
        /// </summary>
        /// <param name="outline"></param>
        /// <param name="firstPoint"></param>
        /// <returns></returns>
        public DmdRoofPoint GetRoofPoint2D(DmdOutline outline, DmdPoint firstPoint)
        {
            // Without an outline the angle and offsets stay zero, so the result is just (X,
            // -YCalc) snapped to even values.
            double angle = 0.0;
            double offsetX = 0.0; double offsetY = 0.0;
            if (outline != null)
            {
                angle = DemandCalculator.Core.Math.ToRadians(Convert.ToDouble(outline.Angle));
                offsetX = Convert.ToDouble(outline.OffsetX);
                offsetY = Convert.ToDouble(outline.OffsetY);
            }
            // Y is negated for this point and for the pivot alike, so both sit in the same frame
            // before rotating about the shape's first point; firstPoint must not be null.
            var rotatedPoint = DemandCalculator.Core.Math.RotatePoint(new System.Windows.Point(X, -YCalc), new System.Windows.Point(firstPoint.X, -firstPoint.YCalc), angle);
            rotatedPoint = DemandCalculator.Core.Math.MovePoint(rotatedPoint, offsetX, offsetY);

            // Math.Round(v / 2) * 2 snaps to the nearest even number with the default
            // midpoint-to-even rule: 103.4 gives 104, 101 gives 100 (50.5 rounds to 50), and 103
            // gives 104 (51.5 rounds to 52).
            return new DmdRoofPoint() { X = Math.Round(rotatedPoint.X / 2, 0) * 2, Y = Math.Round(rotatedPoint.Y / 2, 0) * 2 };
        }

        /// <summary>
        /// Returns point with X, Y and Z coordinates from view, rounded to nearest 2
        /// </summary>
        /// <param name="outline"></param>
        /// <param name="firstPoint"></param>
        /// <returns></returns>
        public DmdRoofPoint GetRoofPoint(DmdOutline outline, DmdPoint firstPoint)
        {
            double angle = 0.0;
            double offsetX = 0.0; double offsetY = 0.0;
            if (outline != null)
            {
                angle = DemandCalculator.Core.Math.ToRadians(Convert.ToDouble(outline.Angle));
                offsetX = Convert.ToDouble(outline.OffsetX);
                offsetY = Convert.ToDouble(outline.OffsetY);
            }
            var rotatedPoint = DemandCalculator.Core.Math.RotatePoint(new System.Windows.Point(X, -YCalc), new System.Windows.Point(firstPoint.X, -firstPoint.YCalc), angle);
            rotatedPoint = DemandCalculator.Core.Math.MovePoint(rotatedPoint, offsetX, offsetY);

            // The outline argument only drives rotation and offset; Z comes from GetZ, which reads
            // this point's own shape outline, so DmdShape and its DmdOutline must be set.
            return new DmdRoofPoint() { X = Math.Round(rotatedPoint.X / 2, 0) * 2, Y = Math.Round(rotatedPoint.Y / 2, 0) * 2, Z = Math.Round(GetZ() / 2, 0) * 2};
        }

        /// <summary>
        /// Same transform with the angle in degrees and the offsets passed directly as decimals,
        /// returning a plain Point without Z and with no null-outline path.
        /// </summary>
        public Point RoofRotatedPoint(decimal outlineAngle, decimal outlineOffsetX, decimal outlineOffsetY, DmdPoint firstPoint)
        {
            double angle = DemandCalculator.Core.Math.ToRadians(Convert.ToDouble(outlineAngle));
            double offsetX = Convert.ToDouble(outlineOffsetX);
            double offsetY = Convert.ToDouble(outlineOffsetY);
            var rotatedPoint = DemandCalculator.Core.Math.RotatePoint(new System.Windows.Point(X, -YCalc), new System.Windows.Point(firstPoint.X, -firstPoint.YCalc), angle);
            rotatedPoint = DemandCalculator.Core.Math.MovePoint(rotatedPoint, offsetX, offsetY);
            return new Point(Math.Round(rotatedPoint.X / 2, 0) * 2, Math.Round(rotatedPoint.Y / 2, 0) * 2);
        }

        public DmdRoofPoint PointonRoof
        {
            get
            {
                if (this.DmdShape != null
                            && this.DmdShape.DmdOutline != null)
                {
                    // The shape's first vertex is the rotation pivot, so it maps onto itself
                    // before the offset; an empty DmdPoints list makes this index fail.
                    var  firstPoint = this.DmdShape.DmdPoints[0];

                    return GetRoofPoint(this.DmdShape.DmdOutline, firstPoint);
                }
                return null;
            }
        }

        /// <summary>
        /// Plan length of the edge from the previous vertex, measured on X and YCalc and rounded to
        /// a whole number. It is 0 without a shape, and also for a one-point shape, whose vertex is
        /// its own neighbour.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public double Edge1Length
        {
            get
            {
                var prevPoint = PrevPoint;
                if (prevPoint != null)
                {
                    return Math.Round(DemandCalculator.Core.Math.Distance(prevPoint.X, prevPoint.YCalc, X, YCalc));
                }
                return 0;
            }
        }

        /// <summary>
        /// Same measure towards the next vertex, so a vertex's Edge2Length equals the next vertex's
        /// Edge1Length.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public double Edge2Length
        {
            get
            {
                var nextPoint = NextPoint;
                if (nextPoint != null)
                {
                    return Math.Round(DemandCalculator.Core.Math.Distance(nextPoint.X, nextPoint.YCalc, X, YCalc));
                }
                return 0;
            }
        }

        /// <summary>
        /// Angle rounded to 2 decimals; String.Format without a provider uses the current culture's
        /// decimal separator.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public string AngleString
        {
            get
            {
                return String.Format("∡ {0}°", Math.Round(this.Angle, 2));
            }
        }

        /// <summary>
        /// Treats DmdPoints as a closed ring, so the first vertex's predecessor is the last. A
        /// point missing from its shape's list gets index -1, reads index -2 and fails.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public DmdPoint PrevPoint
        {
            get
            {
                if (this.DmdShape != null)
                {
                    int index = this.DmdShape.DmdPoints.IndexOf(this);

                    if (index == 0)
                    {
                        return this.DmdShape.DmdPoints[this.DmdShape.DmdPoints.Count - 1];
                    }

                    return this.DmdShape.DmdPoints[index - 1];
                }
                return null;
            }
        }

        /// <summary>
        /// Wraps the other way: the last vertex's successor is the first. A point missing from the
        /// list gets index -1 and so returns the first vertex.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public DmdPoint NextPoint
        {
            get
            {
                if (this.DmdShape != null)
                {
                    int index = this.DmdShape.DmdPoints.IndexOf(this);

                    if (index == this.DmdShape.DmdPoints.Count - 1)
                    {
                        return this.DmdShape.DmdPoints[0];
                    }
                    return this.DmdShape.DmdPoints[index + 1];
                }
                return null;
            }
        }

        /// <summary>
        /// Calculates angle defined by this point, previous point and next point
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public double Angle
        {
            get
            {
                // Uses YCalc, so the corner is measured in the plan projection, not on the sloped
                // face; 0 when there is no shape.
                var prevPoint = PrevPoint;
                var nextPoint = NextPoint;
                if (nextPoint != null && prevPoint != null)
                {
                    return DemandCalculator.Core.Math.CalculateAngle(prevPoint.X, prevPoint.YCalc, X, YCalc, nextPoint.X, nextPoint.YCalc);
                }
                return 0;
            }
        }

        /// <summary>
        /// Projects orgY with a caller-supplied slope instead of the outline's own, using the YCalc
        /// formulas. A null slope counts as 0, an unknown or null type leaves orgY as is, and Real
        /// ignores orgY and returns the current YCalc. Without an outline the input is only
        /// rounded. Example: orgY 2000 at Degree 60 gives 1000.
        /// </summary>
        public double GetCalculatedYByScope(double orgY, int? newSlopeType, decimal? newSlope)
        {
            if (RefDmdOultline != null)
            {
                var scope = Convert.ToDouble(newSlope ?? default(decimal));

                switch (newSlopeType)
                {
                    case (int)Enumeration.SlopeType.Real:
                        {
                            orgY = YCalc;
                            break;
                        }
                    // Example: orgY 1000 at 100% gives round(sqrt(10,000,000,000 / 20,000)) = 707;
                    // the sign is reapplied because the square root drops it.
                    case (int)Enumeration.SlopeType.Percent:
                        {
                            // Y = b * sin(alfa)
                            // b = sqrt(a^2 + h^2), where a = 1m
                            orgY = Math.Round(
                                 Math.Sqrt(
                                     (10000 * orgY * orgY) / ((scope * scope) + 10000)
                                    )
                                , 0) * (orgY < 0 ? -1 : 1);

                            break;
                        }
                    case (int)Enumeration.SlopeType.Degree:
                        {
                            orgY = Math.Round(orgY * Math.Cos((Math.PI * scope) / 180), 0);

                            break;
                        }
                }
            }
            return Math.Round(orgY, 0);
        }

        /// <summary>
        /// Exact equality with the shape's minimum stored Y; several vertices may share that
        /// minimum.
        /// </summary>
        private bool IsLowerestY()
        {
            var minY = this.DmdShape.DmdPoints.Min(r => r.Y);

            return this.Y == minY;
        }

        /// <summary>
        /// Strict comparison means that on a tie the later point in the list wins. Both this helper
        /// and IsLowerestY throw on an empty list.
        /// </summary>
        private DmdPoint LowerestPointByY()
        {
            return this.DmdShape.DmdPoints.Aggregate((u, v) => u.Y < v.Y ? u : v);
        }

        /// <summary>
        /// Example: OffsetZ 500, this Y 3000, lowest Y 1000 and ALFA_rad 0.5236 (30°) give 500 +
        /// 2000 × 0.5 = 1500. The calculation uses stored Y, not YCalc. The lowest vertex gets only
        /// the base height, which is 0 when OffsetZ is null.
        /// </summary>
        public double GetZ()
        {
            // distance in height = distance between current point Y and lowerest Y in shape
            // Z = bottom point z + distance between this.Y and lowerst point in shape * sin(roof.Alfa)
            var bottomPoint = this.DmdShape.DmdOutline.OffsetZ;
            double initZ = bottomPoint != null ? (double)bottomPoint.Value : 0.0;
            var alfa = this.DmdShape.DmdOutline.ALFA_rad;

            if (!IsLowerestY())
            {
                // find lowest y
                var lowY = LowerestPointByY();
                if (lowY != null)
                {
                    // current distance
                    double len = Math.Abs(this.Y - lowY.Y);

                    return initZ + (len * Math.Sin(alfa));
                }

            }

            return initZ;

        }

        /// <summary>
        /// Inclusive test on stored X: points exactly 50 apart still count as equal.
        /// </summary>
        public bool AlmostEqualX(DmdPoint point, double tolerance)
        {
            // 50mm tolerance
            return Math.Abs(point.X - this.X) <= 50;
        }

        /// <summary>
        /// Same inclusive test on stored Y, not on YCalc.
        /// </summary>
        public bool AlmostEqualY(DmdPoint point, double tolerance)
        {
            // 50mm tolerance
            return Math.Abs(point.Y - this.Y) <= 50;
        }

        /// <summary>
        /// With realDim the value is taken as already on the slope and written straight to the
        /// field, rounded, with no conversion and no notification. Otherwise it goes through the
        /// YCalc setter, which converts it back to slope length and raises the Y change.
        /// </summary>
        public void SetYCalc(double newY, bool realDim)
        {
            if (realDim)
            {
                this._y = Math.Round(newY, 0);
            }
            else
            {
                this.YCalc = newY;
            }
        }

        /// <summary>
        /// With realDim the assignment happens only when an outline is reachable and is skipped
        /// silently otherwise; without realDim Y is always assigned. Neither branch converts the
        /// value.
        /// </summary>
        public void SetY(double newY, bool realDim)
        {
            if (realDim)
            {
                if (RefDmdOultline != null)
                {
                    this.Y = newY;
                }
            }
            else
            {
                this.Y = newY;
            }
        }

        /// <summary>
        /// Lets collaborators raise a change for any property name, including computed properties
        /// that have no setter.
        /// </summary>
        public void RaisePropertyChanged(string property)
        {
            OnPropertyChanged(property);
        }

        /// <summary>
        /// The unit-converted values have no setters, so bindings see them change only through
        /// these explicit notifications; YCalc itself is not among the names raised.
        /// </summary>
        public void RaisePointDimensionsChanged()
        {
            RaisePropertyChanged(nameof(X));
            RaisePropertyChanged(nameof(Y));
            RaisePropertyChanged(nameof(XinUserUom));
            RaisePropertyChanged(nameof(YinUserUom));
            RaisePropertyChanged(nameof(YCalcinUserUom));
        }

        /// <summary>
        /// Y depend on Slope selected
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public double YCalc
        {
            // Example at Degree 60: Y 1000 gives round(1000 × cos 60°) = 500. Real, an unknown
            // type or a null outline return Y unchanged, and a null Slope counts as 0, which gives
            // back the rounded Y in both formulas.
            get
            {
                var newY = Y;

                var it = RefDmdOultline;
                if (it != null)
                {

                    var scope = (double)it.Slope.GetValueOrDefault();

                    switch (it.SlopeType)
                    {
                        case (int)Enumeration.SlopeType.Real:
                            {
                                break;
                            }
                        case (int)Enumeration.SlopeType.Percent:
                            {

                                newY = Math.Round(Math.Sqrt((10000 * Y * Y) / ((scope * scope) + 10000)), 0) * (Y < 0 ? -1 : 1);

                                break;
                            }
                        case (int)Enumeration.SlopeType.Degree:
                            {

                                newY = Math.Round(Y * Math.Cos((Math.PI * scope) / 180), 0);

                                break;
                            }
                    }
                }

                return newY;
            }
            // Inverse of the getter: at 100% a projection of 707 becomes sqrt(707² + 707²) ≈
            // 999.8, stored as 1000; at 60° a value of 500 becomes 1000. Writing _y directly skips
            // SetProperty, so the Y notification below is raised by hand.
            set
            {
                var newY = value;

                var it = RefDmdOultline;
                if (it != null)
                {

                    var scope = (double)it.Slope.GetValueOrDefault();

                    switch (it.SlopeType)
                    {
                        case (int)Enumeration.SlopeType.Real:
                            {
                                break;
                            }
                        case (int)Enumeration.SlopeType.Percent:
                            {
                                // b = tg alfa * a
                                var b = (value * scope) / 100;

                                // b = sqrt(a^2 + h^2)
                                newY = Math.Sqrt(b * b + value * value) * (value < 0 ? -1 : 1);
                                break;
                            }
                        case (int)Enumeration.SlopeType.Degree:
                            {
                                newY = value / Math.Cos((scope * Math.PI) / 180);
                                break;
                            }
                    }
                }


                this._y = Math.Round(newY, 0);

                this.OnPropertyChanged("Y");
            }
        }
        #endregion
    }

}
