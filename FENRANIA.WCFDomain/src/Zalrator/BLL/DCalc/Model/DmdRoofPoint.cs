/*
 * Holds one roof vertex in 3D together with its links. The References entries carry the outline,
 * shape and 2D point IDs that DmdPoint matches against, and RefEdges lists the roof edges meeting
 * at this vertex. The query methods answer outline membership and edge-type filters from these two
 * lists. PID, X, Y and Z are assigned through SetProperty, whereas CornerType, References and
 * RefEdges are plain field assignments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// Point of roof
    /// </summary>
    [DataContract(IsReference = true)]
    public class DmdRoofPoint : Model.BaseEntityModel
    {

        #region Private Members

        /// <summary>
        /// Identifier that DmdRoofEdge.PID1 and PID2 point at.
        /// </summary>
        private int _pID;

        private double _x;

        private double _y;

        private double _z;

        /// <summary>
        /// Backing fields whose properties assign without raising any change notification.
        /// </summary>
        Enumeration.CornerType cornerType;

        List<DmdRoofPointRef> references;

        List<DmdRoofEdge> refEdges;

        #endregion


        #region Public Properties

        [DataMember]
        [Display(Name = "PID", ResourceType = typeof(FENRANIA.Localization.DataTranslation))]
        public int PID
        {
            get
            {
                return _pID;
            }

            set
            {
                SetProperty(ref _pID, value, "PID");
            }
        }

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

        [DataMember]
        [Display(Name = "Z", ResourceType = typeof(FENRANIA.Localization.DataTranslation))]
        public double Z
        {
            get
            {
                return _z;
            }

            set
            {
                SetProperty(ref _z, value, "Z");
            }
        }

        /// <summary>
        /// Not a DataMember, so the data contract serializer does not carry it.
        /// </summary>
        public string Text { get; set; }

        [DataMember]
        public Enumeration.CornerType CornerType
        {
            get
            {
                return cornerType;
            }

            set
            {
                cornerType = value;
            }
        }

        [DataMember]
        public List<DmdRoofPointRef> References
        {
            get
            {
                return references;
            }

            set
            {
                references = value;
            }
        }
                
         /// <summary>
         /// Excluded from XML serialization but kept in the data contract; IsReference on both
         /// classes lets the point-edge cycle be written once per object.
         /// </summary>
         [XmlIgnore]
         [DataMember]
        public List<DmdRoofEdge> RefEdges
        {
            get
            {
                return refEdges;
            }

            set
            {
                refEdges = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Checks if point belongs to outline in (x,y,z) coordinates
        /// </summary>
        /// <param name="dmdOutlineID"></param>
        /// <returns></returns>
        public bool BelongsToOutline(Guid dmdOutlineID)
        {
            // References must be non-null; a single entry for the outline is enough, whichever
            // shape or point it names.
            var c1 = this.References.Where(p => p.DmdOutlineID == dmdOutlineID).Count();
            if (c1 > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Counts distinct outline IDs, so several references into the same outline count once.
        /// </summary>
        public int NumberOfOutlinesConected()
        {
            return this.References.Select(p => p.DmdOutlineID).Distinct().Count();
        }

        /// <summary>
        /// Checks if point belongs to edges with given edge type
        /// </summary>
        /// <param name="edgeType"></param>
        /// <returns></returns>
        public bool BelongsToEdgeOfType(Enumeration.RoofEdgeType edgeType)
        {
            // Exact byte comparison, so an edge whose type has additional bits set does not match
            // here.
            return this.RefEdges.Where(p => p.RoofEdgeType == (byte)edgeType).Count() > 0;
        }

        /// <summary>
        /// Edges with type RIDGING and CONTOUR and OTHER
        /// </summary>
        /// <returns></returns>
        public List<DmdRoofEdge> ContourEdges()
        {
            // Six codes count as contour: CONTOUR, FLOOR_FROM_DATUM, RIDGING, SNOW_BARRIER,
            // SNOW_GUARD and OTHER, taken from DemandCalculator.Core.RoofEdgeType rather than
            // Enumeration.RoofEdgeType.
            byte[] contourTypes = { (byte)DemandCalculator.Core.RoofEdgeType.CONTOUR, (byte)DemandCalculator.Core.RoofEdgeType.FLOOR_FROM_DATUM, (byte)DemandCalculator.Core.RoofEdgeType.RIDGING, (byte)DemandCalculator.Core.RoofEdgeType.SNOW_BARRIER, (byte)DemandCalculator.Core.RoofEdgeType.SNOW_GUARD, (byte)DemandCalculator.Core.RoofEdgeType.OTHER };

            return this.RefEdges.Where(p => contourTypes.Contains(p.RoofEdgeType)).ToList();
        }

        /// <summary>
        /// Same filter as ContourEdges with caller-chosen type codes; RefEdges must be set.
        /// </summary>
        public List<DmdRoofEdge> EdgesOfType(byte[] edgesTypes)
        {
            return this.RefEdges.Where(p => edgesTypes.Contains(p.RoofEdgeType)).ToList();
        }

        #endregion

    }
}
