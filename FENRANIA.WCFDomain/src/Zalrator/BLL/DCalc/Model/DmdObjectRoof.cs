using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Xml.Serialization;
using FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// The roof of one DmdObject: the points its outlines share in 3D and the edges between them.
    /// The lists are persisted only as the XML strings Points and Edges; Update writes them and
    /// AfterLoad links edges and points up again.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(DmdObject))]
    public class DmdObjectRoof : BaseEntityModel, IAdvancedEntity, IExtendedEntity
    {
        /// <summary>
        /// Space left between the flats that ArrangeFlatsInGrid lays out.
        /// </summary>
        private const double FlatsGap = 1000;

        private Guid _dmdObjectRoofID;

        private Guid _dmdObjectID;

        private string _points;

        private string _edges;

        private ObservableCollection<DmdRoofPoint> _pointsList;

        private ObservableCollection<DmdRoofEdge> _edgeList;

        [DataMember]
        public Guid DmdObjectRoofID
        {
            get { return _dmdObjectRoofID; }
            set { SetProperty(ref _dmdObjectRoofID, value); }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDOBJECTID")]
        public Guid DmdObjectID
        {
            get { return _dmdObjectID; }
            set { SetProperty(ref _dmdObjectID, value); }
        }

        [DataMember]
        public string Points
        {
            get { return _points; }
            set { SetProperty(ref _points, value); }
        }

        [DataMember]
        public string Edges
        {
            get { return _edges; }
            set { SetProperty(ref _edges, value); }
        }

        [DataMember]
        public virtual DmdObject DmdObject { get; set; }

        /// <summary>
        /// Read from Points on first use and then kept.
        /// </summary>
        [DataMember]
        public ObservableCollection<DmdRoofPoint> PointsList
        {
            get { return _pointsList ?? (_pointsList = FromXml<DmdRoofPoint>(Points)); }
            set { _pointsList = value; }
        }

        /// <summary>
        /// Read from Edges on first use and then kept.
        /// </summary>
        [DataMember]
        public ObservableCollection<DmdRoofEdge> EdgeList
        {
            get { return _edgeList ?? (_edgeList = FromXml<DmdRoofEdge>(Edges)); }
            set { _edgeList = value; }
        }

        /// <summary>
        /// Reads what XmlExtensions2.SerializeToXml writes.
        /// </summary>
        private static ObservableCollection<T> FromXml<T>(string xml)
        {
            if (string.IsNullOrEmpty(xml))
                return new ObservableCollection<T>();
            return (ObservableCollection<T>)new XmlSerializer(typeof(ObservableCollection<T>)).Deserialize(new StringReader(xml));
        }

        public void Update()
        {
            Points = FENRANIA.Domain.Helpers.XmlExtensions2.SerializeToXml(PointsList);
            Edges = FENRANIA.Domain.Helpers.XmlExtensions2.SerializeToXml(EdgeList);
        }

        /// <summary>
        /// The XML keeps neither the edges' roof nor the points' edges, so both are set again here.
        /// </summary>
        public void AfterLoad()
        {
            foreach (var edge in EdgeList)
                edge.DmdObjectRoof = this;
            foreach (var point in PointsList)
                point.RefEdges = EdgeList.Where(e => e.PID1 == point.PID || e.PID2 == point.PID).ToList();
        }

        public void BeforeUpdate()
        {

        }

        /// <summary>
        /// The roof edge between two points of the outline, in either direction, or null. The roof
        /// points are found by their references to the outline, shape and point.
        /// </summary>
        public DmdRoofEdge GetEdge(DmdPoint p1, DmdPoint p2, DmdOutline outline)
        {
            var r1 = GetRoofPoint(p1, outline);
            var r2 = GetRoofPoint(p2, outline);
            if (r1 == null || r2 == null)
                return null;
            return EdgeList.Where(e => (e.PID1 == r1.PID && e.PID2 == r2.PID) || (e.PID1 == r2.PID && e.PID2 == r1.PID)).FirstOrDefault();
        }

        private DmdRoofPoint GetRoofPoint(DmdPoint point, DmdOutline outline)
        {
            return PointsList.Where(p => p.References.Any(r => r.DmdOutlineID == outline.DmdOutlineID && r.DmdShapeID == point.DmdShapeID && r.DmdPointID == point.DmdPointID)).FirstOrDefault();
        }

        /// <summary>
        /// The points round the outer edge of the roof, in order, starting at the lowest PID. An
        /// edge lies on the outer edge when its two points share one outline only; ridges, hips and
        /// valleys join two. The walk ends back at the start or where it cannot go on, so of a roof
        /// in separate parts only the part of the first point is given.
        /// </summary>
        public List<DmdRoofPoint> GetContourPoints()
        {
            var contourEdges = EdgeList.Where(e => e.ReferencedOutlineID.Count == 1).ToList();
            var points = new List<DmdRoofPoint>();
            var point = PointsList.Where(p => contourEdges.Any(e => e.PID1 == p.PID || e.PID2 == p.PID)).OrderBy(p => p.PID).FirstOrDefault();
            while (point != null && !points.Contains(point))
            {
                points.Add(point);
                var edge = contourEdges.Where(e => e.PID1 == point.PID || e.PID2 == point.PID).FirstOrDefault();
                if (edge == null)
                    break;
                contourEdges.Remove(edge);
                point = edge.GetNextPoint(point.PID, PointsList);
            }
            return points;
        }

        /// <summary>
        /// The outer edge of the roof seen from above (X, Y), as GetContourPoints orders it.
        /// </summary>
        public Point[] GetPolygon()
        {
            return GetContourPoints().Select(p => new Point(p.X, p.Y)).ToArray();
        }

        /// <summary>
        /// Lays the flats (outlines) of the object side by side in a square grid, filled row by row,
        /// by setting their offsets, so that the points of different flats do not fall together on
        /// the roof. Every cell is as big as the largest flat, as turned by its angle, plus FlatsGap.
        /// </summary>
        public void ArrangeFlatsInGrid()
        {
            var outlines = DmdObject.DmdOutlines.Where(o => o.ContourShape != null && o.ContourShape.DmdPoints.Count > 0).ToList();
            if (outlines.Count == 0)
                return;

            var flats = outlines.Select(o => o.ContourShape.DmdPoints
                .Select(p => p.RoofRotatedPoint(o.Angle, 0, 0, o.ContourShape.DmdPoints[0])).ToList()).ToList();
            double cellWidth = flats.Max(f => f.Max(p => p.X) - f.Min(p => p.X)) + FlatsGap;
            double cellHeight = flats.Max(f => f.Max(p => p.Y) - f.Min(p => p.Y)) + FlatsGap;
            int columns = (int)Math.Ceiling(Math.Sqrt(outlines.Count));

            for (int i = 0; i < outlines.Count; i++)
            {
                outlines[i].OffsetX = (decimal)((i % columns) * cellWidth - flats[i].Min(p => p.X));
                outlines[i].OffsetY = (decimal)((i / columns) * cellHeight - flats[i].Min(p => p.Y));
            }
        }
    }
}
