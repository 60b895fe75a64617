/*
 * Models one roof edge as a pair of roof point IDs plus an edge-type byte, with a back-reference
 * to the owning roof. Endpoints are resolved on demand by searching the roof's PointsList for PID1
 * and PID2. Outline membership is derived from the References carried by those endpoint points
 * rather than stored on the edge. Geometry helpers combine the resolved points into a 3D length
 * and a plan angle with a neighbouring edge that shares a point.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// Edge of roof, bound by point1 and point2 with specific type
    /// </summary>
    [DataContract(IsReference = true)]
    public class DmdRoofEdge : Model.BaseEntityModel
    {
        #region Private Members

        /// <summary>
        /// Endpoint identifiers; they refer to DmdRoofPoint.PID values in the owning roof, not to
        /// list positions.
        /// </summary>
        private int _pID1;

        private int _pID2;

        /// <summary>
        /// Edge-type code: DmdRoofPoint compares it by exact value, while HoodOutline tests it as a
        /// bit flag.
        /// </summary>
        private byte _roofEdgeType;

        #endregion

        #region Public Properties

        [DataMember]
        [Display(Name = "PID1", ResourceType = typeof(FENRANIA.Localization.DataTranslation))]
        public int PID1
        {
            get
            {
                return _pID1;
            }
            set
            {
                SetProperty(ref _pID1, value, "PID1");
            }
        }

        [DataMember]
        [Display(Name = "PID2", ResourceType = typeof(FENRANIA.Localization.DataTranslation))]
        public int PID2
        {
            get
            {
                return _pID2;
            }
            set
            {
                SetProperty(ref _pID2, value, "PID2");
            }
        }

        [DataMember]
        [Display(Name = "ROOFEDGETYPE", ResourceType = typeof(FENRANIA.Localization.DataTranslation))]
        public byte RoofEdgeType
        {
            get
            {
                return _roofEdgeType;
            }
            set
            {
                SetProperty(ref _roofEdgeType, value, "RoofEdgeType");
            }
        }

        /// <summary>
        /// Reference to owner DmdRoof instance
        /// </summary>
        [XmlIgnore]
        public DmdObjectRoof DmdObjectRoof { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Linear search of the roof's points on every access, and the first match wins. It returns
        /// null when the edge has no roof or the PID is absent, and callers that read it repeatedly
        /// pay for a scan each time.
        /// </summary>
        public DmdRoofPoint Point1
        {
            get
            {
                if (this.DmdObjectRoof != null)
                {
                    return this.DmdObjectRoof.PointsList
                        .Where(p => p.PID == PID1).FirstOrDefault();
                        
                }
                return null;
            }
        }

        public DmdRoofPoint Point2
        {
            get
            {
                if (this.DmdObjectRoof != null)
                {
                    return this.DmdObjectRoof.PointsList
                        .Where(p => p.PID == PID2).FirstOrDefault();

                }
                return null;
            }
        }

        /// <summary>
        /// Outline IDs referenced by both endpoints; Intersect also removes duplicates. The list is
        /// empty when either endpoint cannot be resolved.
        /// </summary>
        [XmlIgnore]
        public List<Guid> ReferencedOutlineID
        {
            get
            {
                if (Point1 != null && Point2 != null)
                {
                    var p1 = Point1.References.Select(k => k.DmdOutlineID).ToList();
                    var p2 = Point2.References.Select(k => k.DmdOutlineID).ToList();

                    return p1.Intersect(p2).ToList();
                }
                return new List<Guid>();
            }
        }

        /// <summary>
        /// Union instead of intersection: every outline that either endpoint references, with
        /// duplicates removed. A missing endpoint contributes nothing.
        /// </summary>
        public List<Guid> BelongToOutlineList()
        {
            List<Guid> belongsFirst = new List<Guid>();
            var point1 = this.Point1;
            if (point1 != null)
            {
                belongsFirst.AddRange(point1.References.Select(s => s.DmdOutlineID).ToList());
            }
            var point2 = this.Point2;
            if (point2 != null)
            {
                belongsFirst.AddRange(point2.References.Select(s => s.DmdOutlineID).ToList());
            }
            return belongsFirst.Distinct().ToList();
        }

        /// <summary>
        /// True only when both endpoints reference the given outline; this is the single-ID form of
        /// ReferencedOutlineID.
        /// </summary>
        public bool BelongsToOutline(Guid dmdOutlineID)
        {
            var point1 = this.Point1;
            var point2 = this.Point2;
            if (point1 != null && point2 != null)
            {
                var c1 = point1.References.Where(p => p.DmdOutlineID == dmdOutlineID).Count();
                var c2 = point2.References.Where(p => p.DmdOutlineID == dmdOutlineID).Count();
                return (c1 > 0 && c2 > 0);
            }
            return false;
        }

        /// <summary>
        /// Get second point based 
        /// </summary>
        /// <param name="refPID"></param>
        /// <param name="points"></param>
        /// <returns></returns>
        public DmdRoofPoint GetNextPoint(int refPID, ObservableCollection<DmdRoofPoint> points)
        {
            // If refPID matches neither endpoint, PID1 is searched. The lookup uses the passed
            // collection, not the roof's PointsList.
            var searchID = PID1 == refPID ? PID2 : PID1;
            return points.Where(p => p.PID == searchID).FirstOrDefault();
        }

        /// <summary>
        /// Picks the far endpoint of each edge relative to the shared inPoint and measures the
        /// angle at inPoint on plain X and Y, rounded to whole units. When inPoint is not PID1 of
        /// an edge, that edge's Point1 is taken. Both edges need their roof set.
        /// </summary>
        public double AngleWithEdge(DmdRoofPoint inPoint, DmdRoofEdge edge)
        {
            // this point
            var point0 = PID1 == inPoint.PID ? Point2 : Point1;

            // point of given edge
            var point1 = edge.PID1 == inPoint.PID ? edge.Point2 : edge.Point1;

            return Math.Round(DemandCalculator.Core.Math.CalculateAngle(point0.X, point0.Y, inPoint.X, inPoint.Y, point1.X, point1.Y));            
        }

        /// <summary>
        /// Only for edges with the OverHood bit set: returns the outline for the first outline ID
        /// shared by both endpoints, looked up in the owning object's outlines. It returns null
        /// when the bit is clear, a link is missing or nothing is shared.
        /// </summary>
        public DmdOutline HoodOutline()
        {
            if (Enumeration.MathAlgorithms.IsBitSet(RoofEdgeType, (byte)Enumeration.RoofEdgeType.OverHood))
            {
                // find outline id
                var point1 = this.Point1;
                var point2 = this.Point2;
                if (point1 != null && point2 != null && point1.References != null && point2.References != null)
                {
                    var roofOutlinePoint1 = point1.References.Select(s => s.DmdOutlineID).ToList();
                    var roofOutlinePoint2 = point2.References.Select(s => s.DmdOutlineID).ToList();
                    var commonElements = roofOutlinePoint1.Intersect(roofOutlinePoint2).ToList();
                    if (commonElements != null && commonElements.Count > 0 && this.DmdObjectRoof != null
                        && this.DmdObjectRoof.DmdObject!=null && this.DmdObjectRoof.DmdObject.DmdOutlines!=null)
                    {
                        return this.DmdObjectRoof.DmdObject.DmdOutlines.Where(k => k.DmdOutlineID == commonElements[0]).FirstOrDefault();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Unrounded 3D Euclidean length between the endpoints: (0,0,0) to (3,4,12) gives 13.
        /// DmdObjectRoof must be set, and unresolved PIDs give 0.
        /// </summary>
        public double Distance()
        {
            var point1 = this.DmdObjectRoof.PointsList
                    .Where(p => p.PID == PID1).FirstOrDefault();
            var point2 = this.DmdObjectRoof.PointsList
                    .Where(p => p.PID == PID2).FirstOrDefault();
            if (point1 != null && point2 != null)
            {
                var array1 = new double[] { point1.X, point1.Y, point1.Z };
                var array2 = new double[] { point2.X, point2.Y, point2.Z };
                return Math.Sqrt(array1.Zip(array2, (a, b) => (a - b) * (a - b)).Sum());
            }
            return 0;
        }

        #endregion

    }
}
