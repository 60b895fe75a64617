/*
 * Holds one demand-calculation object as a WCF data contract: persisted columns, navigation
 * collections of outlines, materials, parameters and roofs, and the roof geometry built from the
 * outlines. Area and product helpers read the outline layers. The delete helpers also remove
 * matching offer lines from the parent document and then call RefreshOfferVariants. Roof building
 * works on the first roof only. It merges the roof positions of all outline shape points into
 * shared roof points by a coordinate tolerance, links them by edges taken from each outline's
 * contour, types those edges, and then assigns corner types at hood points. Outlines must exist
 * first, and AnalyseEdges rebuilds points and edges from scratch, while BuildPointListForRoof
 * appends to the current point list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Windows;
using DemandCalcLib.Core;
using DemandCalcLib.Core.ObjectRepository;
using FENRANIA.Localization;
using Zalrator.BLL.DCalc.Enumeration;
using FENRANIA.WCFDomain.Helpers;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// Дм обект
    /// Таблица Дм обектов :DmdObject
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(DmdMaterialSystem))]
    [KnownType(typeof(DmdObjectProjection))]
    [KnownType(typeof(DmdOutline))]
    [KnownType(typeof(DmdObjectMaterial))]
    [KnownType(typeof(DmdObjectParameter))]
    [KnownType(typeof(DmdDocument))]
    [KnownType(typeof(DmdObjectRoof))]
    public class DmdObject : BaseEntityModel
    {
        #region Columns of DmdObject

        /// <summary>
        /// Backing fields for the persisted columns; every setter goes through SetProperty from
        /// BaseEntityModel with the property name passed as a literal string, so that string is the
        /// only link between a field and its property name there.
        /// </summary>
        private System.Guid _dmdObjectID;
        private System.Guid _dmdDocumentID;
        private int _dmdMaterialSystemID;
        private string _objectDescription;
        private string _objectLocation;
        private Nullable<System.Guid> _createUserID;
        private Nullable<System.DateTime> _createDate;
        private Nullable<System.Guid> _modifyUserID;
        private Nullable<System.DateTime> _modifyDate;
        private string _objectName;
        private Nullable<int> _roofProjectID;

        #region Primitive Properties

        /// <summary>
        /// Key of the object; CreateRoof, AnalyseEdges, BuildOutlineFromSkeleton and
        /// DmdObjectMaterialByID copy its current value into the records they create, so it should
        /// be assigned before those helpers run.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDOBJECTID")]
        public System.Guid DmdObjectID
        {
            get { return _dmdObjectID; }
            set { SetProperty(ref _dmdObjectID, value, "DmdObjectID"); }
        }

        /// <summary>
        /// Foreign key of the owning document; the helpers below reach the document through the
        /// DmdDocument navigation property, not through this value.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDDOCUMENTID")]
        public System.Guid DmdDocumentID
        {
            get { return _dmdDocumentID; }
            set { SetProperty(ref _dmdDocumentID, value, "DmdDocumentID"); }
        }

        /// <summary>
        /// Non-nullable int key of the material system, unlike RoofProjectID below, which may be
        /// absent.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDMATERIALSYSTEMID")]
        public int DmdMaterialSystemID
        {
            get { return _dmdMaterialSystemID; }
            set { SetProperty(ref _dmdMaterialSystemID, value, "DmdMaterialSystemID"); }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OBJECTDESCRIPTION")]
        public string ObjectDescription
        {
            get { return _objectDescription; }
            set { SetProperty(ref _objectDescription, value, "ObjectDescription"); }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OBJECTLOCATION")]
        public string ObjectLocation
        {
            get { return _objectLocation; }
            set { SetProperty(ref _objectLocation, value, "ObjectLocation"); }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CREATEUSERID")]
        public Nullable<System.Guid> CreateUserID
        {
            get { return _createUserID; }
            set { SetProperty(ref _createUserID, value, "CreateUserID"); }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CREATEDATE")]
        public Nullable<System.DateTime> CreateDate
        {
            get { return _createDate; }
            set { SetProperty(ref _createDate, value, "CreateDate"); }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "MODIFYUSERID")]
        public Nullable<System.Guid> ModifyUserID
        {
            get { return _modifyUserID; }
            set { SetProperty(ref _modifyUserID, value, "ModifyUserID"); }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "MODIFYDATE")]
        public Nullable<System.DateTime> ModifyDate
        {
            get { return _modifyDate; }
            set { SetProperty(ref _modifyDate, value, "ModifyDate"); }
        }

        /// <summary>
        /// EmptyObject overwrites this with a localized prefix followed by a running number.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OBJECTNAME")]
        public string ObjectName
        {
            get { return _objectName; }
            set { SetProperty(ref _objectName, value, "ObjectName"); }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "ROOFPROJECTID")]
        public Nullable<int> RoofProjectID
        {
            get { return _roofProjectID; }
            set { SetProperty(ref _roofProjectID, value, "RoofProjectID"); }
        }

        #endregion

        #region Navigation Properties
        /// <summary>
        /// Navigation properties are serialized as data members; with IsReference set on the
        /// contract, shared instances keep their identity across the service boundary.
        /// </summary>
        [DataMember]
        public virtual DmdMaterialSystem DmdMaterialSystem { get; set; }
        [DataMember]
        public virtual ICollection<DmdObjectProjection> DmdObjectProjections { get; set; }
        /// <summary>
        /// Read by the area properties, the product lists and all roof building; those members
        /// iterate it without a null check.
        /// </summary>
        [DataMember]
        public virtual ICollection<DmdOutline> DmdOutlines { get; set; }
        [DataMember]
        public virtual ICollection<DmdObjectMaterial> DmdObjectMaterials { get; set; }
        [DataMember]
        public virtual ICollection<DmdObjectParameter> DmdObjectParameters { get; set; }
        /// <summary>
        /// Parent document; GetObjectArea, DeleteObjectMaterial, DeleteOutline and EmptyObject
        /// dereference it, so it must be loaded before they are called.
        /// </summary>
        [DataMember]
        public virtual DmdDocument DmdDocument { get; set; }
        /// <summary>
        /// Roof helpers use only the first entry, through GetDefaultObjectRoof or FirstOrDefault.
        /// </summary>
        [DataMember]
        public virtual ICollection<DmdObjectRoof> DmdObjectRoofs { get; set; }

        #endregion

        #endregion

        #region ToList methods

        /// <summary>
        /// Runs after DataContractSerializer fills the members; that serializer does not run the
        /// constructor, so a collection absent from the message stays null and is skipped here.
        /// Outlines become a plain List, while materials, parameters and roofs are copied into
        /// ObservableCollection; projections are left as they arrived.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMehtod(StreamingContext context)
        {
            // It is necesary to ToList() because m2m entity bug in EF otherwise is list empty
            if (DmdOutlines != null)
                DmdOutlines = DmdOutlines.ToList();
            // Wrapping these in ObservableCollection lets later Add and Remove calls raise
            // collection-change notifications, which the plain List given to outlines does not.
            if (DmdObjectMaterials != null)
                DmdObjectMaterials = new ObservableCollection<DmdObjectMaterial>(DmdObjectMaterials.ToList());
            if (DmdObjectParameters != null)
                DmdObjectParameters = new ObservableCollection<DmdObjectParameter>(DmdObjectParameters.ToList());
            if (DmdObjectRoofs != null)
                DmdObjectRoofs = new ObservableCollection<DmdObjectRoof>(DmdObjectRoofs.ToList());
        }

        #endregion

        #region Navigation or Calculated Properties

        /// <summary>
        /// Untyped slot for a calculator instance; it has no DataMember attribute, so it is not
        /// serialized and is null on the other side of the service.
        /// </summary>
        private object calculator;

        public object Calculator
        {
            get { return calculator; }
            set { calculator = value; }
        }

        /// <summary>
        /// BeforeInitialize from the base class runs before the collections are assigned; each
        /// collection then starts empty, so a locally constructed object never has null
        /// collections, unlike a deserialized one.
        /// </summary>
        public DmdObject()
        {
            BeforeInitialize();
            DmdObjectProjections = new DataCollection<DmdObjectProjection>();
            DmdOutlines = new DataCollection<DmdOutline>();
            DmdObjectMaterials = new DataCollection<DmdObjectMaterial>();
            DmdObjectParameters = new DataCollection<DmdObjectParameter>();
            DmdObjectRoofs = new DataCollection<DmdObjectRoof>();
        }

        /// <summary>
        /// Returns the first material whose OptimizationProductID equals the layer's. When none
        /// exists and the layer has a product reference, it builds a new material with that product
        /// ID, the product's UomID, SnapSheet set, a fresh Guid and a back-reference to this
        /// object. The new material is not added to DmdObjectMaterials; the caller decides that.
        /// With no match and no product reference, the result is null.
        /// </summary>
        public DmdObjectMaterial DmdObjectMaterialByID(DmdOutlinesLayer layer)
        {
            var material = DmdObjectMaterials.Where(p => p.OptimizationProductID == layer.OptimizationProductID).FirstOrDefault();
            if (material == null && layer.OptimizingProductRef != null)
            {
                material = new DmdObjectMaterial()
                {
                    OptimizationProductID = layer.OptimizationProductID,
                    DmdObject = this,
                    UomID = layer.OptimizingProductRef.UomID,
                    SnapSheet = true,
                    DmdObjectID = this.DmdObjectID
                };
                material.DmdObjectMaterialID = Guid.NewGuid();
            }

            return material;
        }

        /// <summary>
        /// Collects the product reference of every layer in every outline whose material definition
        /// type is Edge. Distinct runs once per outline and again over the combined list, so a
        /// product used by several outlines appears once: outline A with P1 and P2 plus outline B
        /// with P2 yields P1 and P2. Every layer must have OptimizingProductRef set, because the
        /// where clause reads it directly. The list is rebuilt on each get.
        /// </summary>
        public IList<OptimizingProduct> RecentEdgeOptimizingProducts
        {
            get
            {
                List<OptimizingProduct> products = new List<OptimizingProduct>();
                
                foreach (DmdOutline dmdOutline in this.DmdOutlines)
                {
                    IEnumerable<OptimizingProduct> productsEnumerable =
                        (from p in dmdOutline.DmdOutlinesLayers
                        where p.OptimizingProductRef.DmdMaterialDefinitionTypeID == ((int) DmdMaterialDefinitionTypeEnum.Edge)
                        select p.OptimizingProductRef).Distinct();

                    products.AddRange(productsEnumerable);
                }

                // Second Distinct removes products repeated across outlines; the per-outline
                // Distinct above only removes repeats within one outline.
                var valueList =
                    (from item in products
                             select item).Distinct().ToList();

                return valueList;
            }
        }

        /// <summary>
        /// Same gathering as the Edge list, filtered on the Plane material definition type.
        /// </summary>
        public IList<OptimizingProduct> RecentAreaOptimizingProducts
        {
            get
            {
                List<OptimizingProduct> products = new List<OptimizingProduct>();
                
                foreach (DmdOutline dmdOutline in this.DmdOutlines)
                {
                    IEnumerable<OptimizingProduct> productsEnumerable = 
                        (from p in dmdOutline.DmdOutlinesLayers
                        where p.OptimizingProductRef.DmdMaterialDefinitionTypeID == ((int)DmdMaterialDefinitionTypeEnum.Plane)
                        select p.OptimizingProductRef).Distinct();

                    products.AddRange(productsEnumerable);
                }

                var valueList =
                    (from item in products
                     select item).Distinct().ToList(); 
                
                return valueList;
            }
        }

        /// <summary>
        /// Only the name DimensionsChanged has an effect; it raises change notifications for the
        /// two computed area properties, which have no setters of their own. Any other name does
        /// nothing, and sender is not used.
        /// </summary>
        public void RaiseChange(string property, object sender)
        {
            if (property == "DimensionsChanged")
            {
                OnPropertyChanged("ObjectArea");
                OnPropertyChanged("TotalObjectArea");
            }
        }

        /// <summary>
        /// Same gathering as the Edge list, filtered on the HighPlane material definition type.
        /// </summary>
        public IList<OptimizingProduct> RecentPintOptimizingProducts
        {
            get
            {
                List<OptimizingProduct> products = new List<OptimizingProduct>();
                
                foreach (DmdOutline dmdOutline in this.DmdOutlines)
                {
                    IEnumerable<OptimizingProduct> productsEnumerable =
                        (from p in dmdOutline.DmdOutlinesLayers
                        where p.OptimizingProductRef.DmdMaterialDefinitionTypeID == ((int) DmdMaterialDefinitionTypeEnum.HighPlane)
                        select p.OptimizingProductRef).Distinct();

                    products.AddRange(productsEnumerable);
                }

                var myProducts =
                    from item in products
                    select item;

                var valueList = myProducts.Distinct().ToList();
                
                return valueList;
            }
        }

        /// <summary>
        /// Sums OutlineArea over all outlines and appends a fixed m² label without any unit
        /// conversion; outlines of 12.5 and 7.5 give "20 m²", and no outlines give "0 m²". The
        /// number is formatted with the current culture.
        /// </summary>
        public string ObjectArea
        {
            get
            {
                var area = DmdOutlines.Sum(p => p.OutlineArea);
                return String.Format("{0} m²", area);
            }
        }

        /// <summary>
        /// Passes TotalObjectArea, the same sum that ObjectArea labels in m², to
        /// MeasureSystemConverts together with the requested measure system and the document's
        /// UomID.
        /// </summary>
        public string GetObjectArea(string measureSystem)
        {
            return MeasureSystemConverts.ConvertFromM2Formated(measureSystem, DmdDocument.UomID, TotalObjectArea);
        }

        /// <summary>
        /// Numeric form of the same sum; 0 when there are no outlines.
        /// </summary>
        public double TotalObjectArea
        {
            get { return DmdOutlines.Sum(p => p.OutlineArea); }
        }

        /// <summary>
        /// Flattens the matching layers of all outlines into one new list; it is empty when no
        /// layer uses the product.
        /// </summary>
        public List<DmdOutlinesLayer> OutlineLayerByOptimizationProductID(Guid optimizationProductID)
        {
            List<DmdOutlinesLayer> result = new List<DmdOutlinesLayer>();

            foreach (var outline in DmdOutlines)
                result.AddRange(outline.DmdOutlinesLayers.Where(p => p.OptimizationProductID == optimizationProductID).ToList());

            return result;
        }

        /// <summary>
        /// In each offer variant of the document, removes the first offer line that points at this
        /// material, then removes the material and refreshes the variants. Removing the lines
        /// before the refresh keeps the refreshed totals from counting the deleted material; if a
        /// variant holds several lines for the same material, only the first goes.
        /// </summary>
        public void DeleteObjectMaterial(DmdObjectMaterial mat)
        {
            foreach (var variant in DmdDocument.DmdOfferVariants)
            {
                var line = variant.DmdOfferLines.Where(k => k.DmdObjectMaterialID == mat.DmdObjectMaterialID).FirstOrDefault();
                if (line != null)
                {
                    variant.DmdOfferLines.Remove(line);
                }
            }
            DmdObjectMaterials.Remove(mat);
            DmdDocument.RefreshOfferVariants();
        }

        /// <summary>
        /// Deletes the layers from a snapshot made by ToList, so DeleteLayer can change
        /// DmdOutlinesLayers while the loop runs; the outline is removed only after its layers, and
        /// the document is refreshed last.
        /// </summary>
        public void DeleteOutline(DmdOutline outline)
        {
            foreach (var layer in outline.DmdOutlinesLayers.ToList())
                outline.DeleteLayer(layer);
            
            DmdOutlines.Remove(outline);
            DmdDocument.RefreshOfferVariants();
        }

        /// <summary>
        /// Returns null when no outline has the given ID.
        /// </summary>
        public DmdOutline GetOutlineByID(Guid outlineID)
        {
            return DmdOutlines.Where(p => p.DmdOutlineID == outlineID).FirstOrDefault();
        }

        /// <summary>
        /// Scans the points of every roof and keeps those whose BelongsToOutline accepts the
        /// outline ID; the result is empty when nothing matches.
        /// </summary>
        public List<DmdRoofPoint> GetRoofPointsByOutlines(Guid outlineID)
        {
            List<DmdRoofPoint> pointList = new List<DmdRoofPoint>();

            foreach (var roof in DmdObjectRoofs)
                foreach (var point in roof.PointsList)
                {
                    if (point.BelongsToOutline(outlineID))
                        pointList.Add(point);
                }
            return pointList;
        }
        
        /// <summary>
        /// Edge counterpart of GetRoofPointsByOutlines over every roof's EdgeList.
        /// </summary>
        public List<DmdRoofEdge> GetEdgesByOutlines(Guid outlineID)
        {
            List<DmdRoofEdge> edgeList = new List<DmdRoofEdge>();

            foreach (var roof in DmdObjectRoofs)
                foreach (var edge in roof.EdgeList)
                {
                    if (edge.BelongsToOutline(outlineID))
                        edgeList.Add(edge);
                }
            return edgeList;
        }

        /// <summary>
        /// True when a roof already exists or when any outline has a positive Angle. For example,
        /// with no roof and outline angles 0 and 30 the result is true. AnalyseEdges does nothing
        /// while this is false.
        /// </summary>
        public bool IsConectedIntoRoof
        {
            get 
            {
                if (DmdObjectRoofs.Count > 0)
                    return true;
                else
                    return this.DmdOutlines.Where(p => p.Angle > 0).Count() > 0;
            }
        }

        /// <summary>
        /// Unlike IsConectedIntoRoof, this ignores outline angles and only checks whether a roof
        /// record exists.
        /// </summary>
        public bool IsCreatedRoof
        {
            get{ return (DmdObjectRoofs.Count > 0); }
        }

        /// <summary>
        /// Returns the first roof, or null when the collection is null or empty; the point-building
        /// helpers work only on this roof.
        /// </summary>
        public DmdObjectRoof GetDefaultObjectRoof()
        {
            if (this.DmdObjectRoofs != null)
                return this.DmdObjectRoofs.FirstOrDefault();

            return null;
        }

        /// <summary>
        /// Passes a band of 5 either side of the pattern to IsWithin; for a pattern of 90 the
        /// bounds are 85 and 95.
        /// </summary>
        private bool NearRightAngle(double angle, double patternAngle)
        {
            double tolerance = 5;

            return angle.IsWithin(patternAngle - tolerance, patternAngle + tolerance);
        }

        /// <summary>
        /// Tests two bands beside the ±5 band, each reaching 55 further; for a pattern of 90 the
        /// bounds passed to IsWithin are 85 and 30, then 95 and 150, both with false as the third
        /// argument.
        /// </summary>
        private bool OutsideRightAngle(double angle, double patternAngle)
        {
            double tolerance1 = 5;
            double tolerance2 = 55;

            return angle.IsWithin(patternAngle - tolerance1, patternAngle - tolerance1 - tolerance2, false) ||
                   angle.IsWithin(patternAngle + tolerance1, patternAngle + tolerance1 + tolerance2, false);
        }

        /// <summary>
        /// Handles only points with exactly two hood edges; any other count gives CornerType.None.
        /// For each hood edge it takes the far endpoint, calls PointFromDist from the point toward
        /// that neighbour with distance 100 and flag true, and tests the midpoint of the two
        /// results against the roof polygon. Outside gives OutsideCorner90, and any other
        /// PolygonLocation gives InsideCorner90. Only X and Y are used; Z plays no part.
        /// </summary>
        private CornerType AnalyseCornerTypeNew(DmdRoofPoint point, DmdObjectRoof roof)
        {
            var hoodEdgeList = point.RefEdges.Where(p => p.RoofEdgeType == (byte)RoofEdgeType.Hood).ToList();
            
            if (hoodEdgeList.Count() == 2)
            {
                DmdRoofEdge hoodEdge1 = hoodEdgeList[0];
                DmdRoofEdge hoodEdge2 = hoodEdgeList[1];

                DmdRoofPoint pointN1 = hoodEdge1.Point1 == point ? hoodEdge1.Point2 : hoodEdge1.Point1;
                DmdRoofPoint pointN2 = hoodEdge2.Point1 == point ? hoodEdge2.Point2 : hoodEdge2.Point1;

                Point pointOut1 = MathAlgorithms.PointFromDist(new Point(point.X, point.Y), new Point(pointN1.X, pointN1.Y), 100, true);
                Point pointOut2 = MathAlgorithms.PointFromDist(new Point(point.X, point.Y), new Point(pointN2.X, pointN2.Y), 100, true);

                Point pointMidOut = MathAlgorithms.LineMidPoint(pointOut1, pointOut2);

                Point[] polygon = roof.GetPolygon();

                var res = MathAlgorithms.PointInPolygon(pointMidOut, polygon);
                if (res == PolygonLocation.Outside)
                    return CornerType.OutsideCorner90;
                else
                    return CornerType.InsideCorner90;
            }

            return CornerType.None;
        }
        
        /// <summary>
        /// Returns null when there are no outlines or when a roof already exists, so only the first
        /// call on an object creates anything. A new roof gets a fresh Guid, this object's ID and
        /// back-reference, and an empty PointsList, and is added to DmdObjectRoofs before it is
        /// returned.
        /// </summary>
        public DmdObjectRoof CreateRoof()
        {
            DmdObjectRoof roof = null;
            if (this.DmdOutlines.Count == 0)
                return roof;

            if (this.IsCreatedRoof == false)
            {
                if (DmdObjectRoofs == null)
                    DmdObjectRoofs = new ObservableCollection<DmdObjectRoof>();

                if (DmdObjectRoofs.Count == 0)
                {
                    roof = new DmdObjectRoof();
                    roof.DmdObject = this;
                    roof.DmdObjectID = this.DmdObjectID;
                    roof.DmdObjectRoofID = Guid.NewGuid();
                    this.DmdObjectRoofs.Add(roof);
                }
                else roof = this.DmdObjectRoofs.FirstOrDefault();

                roof.PointsList = new ObservableCollection<DmdRoofPoint>();
            }
            
            return roof;
        }

        /// <summary>
        /// Because CreateRoof returns null once a roof exists, this only acts on an object without
        /// a roof; it then arranges the flats in the grid before merging the points of every
        /// outline into the new roof. To refill an existing roof, use BuildPointListForRoof or
        /// AnalyseEdges.
        /// </summary>
        public void InitializeRoof()
        {
            if (this.DmdOutlines.Count == 0)
                return;

            DmdObjectRoof roof = CreateRoof();
            if (roof != null)
            {
                // Arrange FLATS in Grid
                roof.ArrangeFlatsInGrid();

                foreach (var outline in this.DmdOutlines)
                {
                    BuildPointListForOutline(outline);
                }
            }
        }

        /// <summary>
        /// Appends to the current point list of the default roof without clearing it. Calling it
        /// twice on the same outlines adds a second reference for every shape point to the points
        /// found the first time, because each position matches its earlier point within the
        /// tolerance.
        /// </summary>
        public void BuildPointListForRoof()
        {
            foreach (var outline in this.DmdOutlines)
            {
                BuildPointListForOutline(outline);
            }
        }

        /// <summary>
        /// Merges the roof position of every point of every shape of the outline into the default
        /// roof's point list, so corners shared by neighbouring outlines become one roof point that
        /// carries a reference to each source point by outline, shape and point ID. New points get
        /// empty RefEdges; only AnalyseEdges fills edges. Without a roof nothing happens.
        /// </summary>
        private void BuildPointListForOutline(DmdOutline outline)
        {
            DmdObjectRoof roof = GetDefaultObjectRoof();

            if (roof == null)
                return;

            // Continues numbering after the highest existing PID: with PIDs 0, 1 and 4 the next is
            // 5, and DefaultIfEmpty(-1) makes an empty list start at 0.
            int newID = roof.PointsList.Select(x => x.PID).DefaultIfEmpty(-1).Max()+1;

            foreach (var shape in outline.DmdShapes)
                foreach (var dmdPoint in shape.DmdPoints)
                {
                    var pointR = dmdPoint.PointonRoof;
                    // Two positions count as the same point when X, Y and Z each differ by less
                    // than 5, with strict inequality; the first stored point that qualifies wins.
                    // Matching is always against stored points, so positions at X 100, 104.9 and
                    // 108 produce two points: 104.9 joins the point at 100, but 108 is compared
                    // with 100 and starts a new one.
                    var point = roof.PointsList.Where(
                        k => (k.X > pointR.X - 5) && (k.X < pointR.X + 5) && 
                             (k.Y > pointR.Y - 5) && (k.Y < pointR.Y + 5) &&
                             (k.Z > pointR.Z - 5) && (k.Z < pointR.Z + 5)).FirstOrDefault();

                    if (point == null)
                    {
                        DmdRoofPoint newPoint = new DmdRoofPoint()
                        {
                            PID = newID++,
                            X = pointR.X,
                            Y = pointR.Y,
                            Z = pointR.Z,
                            References = new List<DmdRoofPointRef>(),
                            RefEdges = new List<DmdRoofEdge>()
                        };
                        newPoint.References.Add(new DmdRoofPointRef() {
                            DmdOutlineID = outline.DmdOutlineID,
                            DmdShapeID = shape.DmdShapeID,
                            DmdPointID = dmdPoint.DmdPointID
                        });
                        roof.PointsList.Add(newPoint);
                    }
                    else
                    {
                        point.References.Add(new DmdRoofPointRef() {
                            DmdOutlineID = outline.DmdOutlineID,
                            DmdShapeID = shape.DmdShapeID,
                            DmdPointID = dmdPoint.DmdPointID
                        });
                    }
                }
        }

        /// <summary>
        /// Full rebuild of the default roof, creating it if needed. It rebuilds the points from all
        /// shapes of all outlines, then the edges from each outline's contour, types the edges from
        /// contour geometry, resolves the untyped ones from the angles at their ends, and finally
        /// sets corner types and labels on hood points. Each step reads what the previous one
        /// produced, so the order must stay as it is.
        /// </summary>
        public void AnalyseEdges()
        {
            // Numbering restarts at 0 because the point list is replaced below, not appended to.
            int pID = 0;
            if (!IsConectedIntoRoof)
                return;

            if (DmdObjectRoofs == null)
                DmdObjectRoofs = new ObservableCollection<DmdObjectRoof>();
            
            DmdObjectRoof roof = null;
            if (DmdObjectRoofs.Count == 0)
            {
                roof = new DmdObjectRoof();
                roof.DmdObject = this;
                roof.DmdObjectID = this.DmdObjectID;
                roof.DmdObjectRoofID = Guid.NewGuid();
                this.DmdObjectRoofs.Add(roof);
            }
            else roof = this.DmdObjectRoofs.FirstOrDefault();

            // Replacing the list drops the old points together with their RefEdges, so nothing
            // from an earlier run survives.
            roof.PointsList = new ObservableCollection<DmdRoofPoint>();

            // Same merge rule as BuildPointListForOutline, with the 5-unit tolerance on each axis,
            // applied to every shape of every outline in visit order.
            foreach (var outline in this.DmdOutlines)
                foreach (var shape in outline.DmdShapes)
                    foreach (var dmdPoint in shape.DmdPoints)
                    {
                        var pointR = dmdPoint.PointonRoof;
                        var point = roof.PointsList.Where(
                            k => (k.X > pointR.X - 5) && (k.X < pointR.X + 5) &&
                                 (k.Y > pointR.Y - 5) && (k.Y < pointR.Y + 5) &&
                                 (k.Z > pointR.Z - 5) && (k.Z < pointR.Z + 5)).FirstOrDefault();

                        if (point == null)
                        {
                            DmdRoofPoint newPoint = new DmdRoofPoint()
                            {
                                PID = pID++,
                                X = pointR.X,
                                Y = pointR.Y,
                                Z = pointR.Z,
                                References = new List<DmdRoofPointRef>(),
                                RefEdges = new List<DmdRoofEdge>()
                            };
                            newPoint.References.Add(new DmdRoofPointRef()
                            {
                                DmdOutlineID = outline.DmdOutlineID,
                                DmdShapeID = shape.DmdShapeID,
                                DmdPointID = dmdPoint.DmdPointID
                            });
                            roof.PointsList.Add(newPoint);
                        }
                        else
                        {
                            point.References.Add(new DmdRoofPointRef()
                            {
                                DmdOutlineID = outline.DmdOutlineID,
                                DmdShapeID = shape.DmdShapeID,
                                DmdPointID = dmdPoint.DmdPointID
                            });
                        }
                    }
            // Edges are rebuilt from scratch; they come only from contour shapes, never from the
            // other shapes whose points were merged above.
            roof.EdgeList = new ObservableCollection<DmdRoofEdge>();

            foreach (var outline in this.DmdOutlines)
            {
                // Walks the contour as a closed polygon: k runs up to Count, and at k equal to
                // Count the last point pairs with the first, so four points give edges 0-1, 1-2,
                // 2-3 and 3-0. The contour needs at least one point, because the first one is read
                // by index.
                var shape = outline.ContourShape;
                DmdRoofPoint pointP1 = shape.DmdPoints[0].PointonRoof; 
                for (int k = 1; k <= shape.DmdPoints.Count; k++)
                {
                    DmdRoofPoint pointP2 = null;
                    if (k == shape.DmdPoints.Count)
                        pointP2 = shape.DmdPoints[0].PointonRoof;
                    else
                        pointP2 = shape.DmdPoints[k].PointonRoof;

                    // Each contour corner is mapped back to its merged roof point with the same
                    // tolerance; an edge is made only when both ends are found.
                    DmdRoofPoint point1 = roof.PointsList.Where(
                            j => (j.X > pointP1.X - 5) && (j.X < pointP1.X + 5) &&
                                 (j.Y > pointP1.Y - 5) && (j.Y < pointP1.Y + 5) &&
                                 (j.Z > pointP1.Z - 5) && (j.Z < pointP1.Z + 5)).FirstOrDefault();

                    DmdRoofPoint point2 = roof.PointsList.Where(
                            j => (j.X > pointP2.X - 5) && (j.X < pointP2.X + 5) &&
                                 (j.Y > pointP2.Y - 5) && (j.Y < pointP2.Y + 5) &&
                                 (j.Z > pointP2.Z - 5) && (j.Z < pointP2.Z + 5)).FirstOrDefault();


                    if ((point1 != null) && (point2 != null))
                    {
                        // Matches an existing edge in either direction, so an edge shared by two
                        // outlines is created and typed once, by the first outline that reaches
                        // it.
                        var edge = roof.EdgeList.Where(p => ((p.PID1 == point1.PID) && (p.PID2 == point2.PID)) ||
                                                            ((p.PID1 == point2.PID) && (p.PID2 == point1.PID))).FirstOrDefault();
                        if (edge == null)
                        {
                            DmdRoofEdge newEdge = new DmdRoofEdge();
                            newEdge.DmdObjectRoof = roof;

                            if (point1 != null)
                            {
                                newEdge.PID1 = point1.PID;
                                // Registering the edge on both endpoints is what the later passes
                                // use to count and inspect the edges meeting at a point.
                                point1.RefEdges.Add(newEdge);
                            }
                            if (point2 != null)
                            {
                                newEdge.PID2 = point2.PID;
                                point2.RefEdges.Add(newEdge);
                            }
                            
                            // Typing uses the geometry of the outline that created the edge,
                            // before the edge is added to the list.
                            newEdge.RoofEdgeType = FindRoofEdgeType(roof, newEdge, outline);
                            roof.EdgeList.Add(newEdge);
                        }
                    }
                    pointP1 = pointP2;
                }
            }

            // All edges that has no type - set them as Hip or Valley
            foreach (DmdRoofEdge dmdEdge in roof.EdgeList.Where(p => p.RoofEdgeType == (byte)RoofEdgeType.None).ToList())
            {
                // Endpoints are found again by PID; the loop runs over a ToList snapshot of the
                // untyped edges, so assigning types inside it does not change what is iterated.
                DmdRoofPoint pointD1 = roof.PointsList.Where(p => p.PID == dmdEdge.PID1).FirstOrDefault();
                DmdRoofPoint pointD2 = roof.PointsList.Where(p => p.PID == dmdEdge.PID2).FirstOrDefault();

                // Counts edges at this end whose type is exactly Hood, Slope, SlopeLeft,
                // SlopeRight, Slope with SlopeRight, or Slope with SlopeLeft; other combinations
                // of bits are not counted.
                int hood1 = pointD1.RefEdges.Where(p => p.RoofEdgeType == (byte)RoofEdgeType.Hood || 
                                                        p.RoofEdgeType == (byte)RoofEdgeType.Slope ||
                                                        p.RoofEdgeType == (byte)RoofEdgeType.SlopeLeft ||
                                                        p.RoofEdgeType == (byte)RoofEdgeType.SlopeRight ||
                                                        p.RoofEdgeType == (byte)(RoofEdgeType.Slope | RoofEdgeType.SlopeRight) ||
                                                        p.RoofEdgeType == (byte)(RoofEdgeType.Slope | RoofEdgeType.SlopeLeft)).Count();
                int hood2 = pointD2.RefEdges.Where(p => p.RoofEdgeType == (byte)RoofEdgeType.Hood ||
                                                        p.RoofEdgeType == (byte)RoofEdgeType.Slope ||
                                                        p.RoofEdgeType == (byte)RoofEdgeType.SlopeLeft ||
                                                        p.RoofEdgeType == (byte)RoofEdgeType.SlopeRight ||
                                                        p.RoofEdgeType == (byte)(RoofEdgeType.Slope | RoofEdgeType.SlopeRight) ||
                                                        p.RoofEdgeType == (byte)(RoofEdgeType.Slope | RoofEdgeType.SlopeLeft)).Count();
                // When neither end touches a hood or slope edge, the edge is taken as a hip
                // without any angle check.
                if (hood1+hood2 == 0)
                {
                    dmdEdge.RoofEdgeType = (byte)RoofEdgeType.HipRafterAngle;
                    continue;
                }

                // At pointD1 with at least two other edges, it measures the angles from the edge's
                // far end through pointD1 to the far ends of the first two other edges. A rounded
                // sum above 180 makes a Valley, and anything else a HipRafterAngle: 100 plus 95
                // gives 195, a valley, while 80 plus 90 gives 170, a hip. With fewer than two
                // other edges the result is a hip.
                if (hood1 > 0)
                {
                    var listEdgesP1 = pointD1.RefEdges.Where(k => k != dmdEdge).ToList();

                    if (listEdgesP1.Count > 1)
                    {
                        var nextPoint1 = listEdgesP1[0].GetNextPoint(pointD1.PID, roof.PointsList);
                        double angleW = DemandCalculator.Core.Math.CalculateAngle(pointD2.X, pointD2.Y, pointD1.X, pointD1.Y, nextPoint1.X, nextPoint1.Y);

                        var nextPoint2 = listEdgesP1[1].GetNextPoint(pointD1.PID, roof.PointsList);
                        double angleE = DemandCalculator.Core.Math.CalculateAngle(pointD2.X, pointD2.Y, pointD1.X, pointD1.Y, nextPoint2.X, nextPoint2.Y);

                        // Rounding happens before the comparison, so a sum of 180.4 rounds to 180
                        // and still counts as a hip.
                        if (Math.Round(angleW + angleE) > 180)
                            dmdEdge.RoofEdgeType = (byte)RoofEdgeType.Valley;

                        if (Math.Round(angleW + angleE) <= 180)
                            dmdEdge.RoofEdgeType = (byte)RoofEdgeType.HipRafterAngle;
                    }
                    else
                    {
                        dmdEdge.RoofEdgeType = (byte)RoofEdgeType.HipRafterAngle;
                    }
                }

                // Same test from the pointD2 end. It runs after the pointD1 block, so when both
                // ends touch hood or slope edges, the type chosen here is the one kept.
                if (hood2 > 0)
                {
                    var listEdgesP1 = pointD2.RefEdges.Where(k => k != dmdEdge).ToList();

                    if (listEdgesP1.Count > 1)
                    {
                        var nextPoint1 = listEdgesP1[0].GetNextPoint(pointD2.PID, roof.PointsList);
                        double angleW = DemandCalculator.Core.Math.CalculateAngle(pointD1.X, pointD1.Y, pointD2.X, pointD2.Y, nextPoint1.X, nextPoint1.Y);

                        var nextPoint2 = listEdgesP1[1].GetNextPoint(pointD2.PID, roof.PointsList);
                        double angleE = DemandCalculator.Core.Math.CalculateAngle(pointD1.X, pointD1.Y, pointD2.X, pointD2.Y, nextPoint2.X, nextPoint2.Y);

                        if (Math.Round(angleW + angleE) > 180)
                            dmdEdge.RoofEdgeType = (byte)RoofEdgeType.Valley;

                        if (Math.Round(angleW + angleE) <= 180)
                            dmdEdge.RoofEdgeType = (byte)RoofEdgeType.HipRafterAngle;
                    }
                    else
                    {
                        dmdEdge.RoofEdgeType = (byte)RoofEdgeType.HipRafterAngle;
                    }
                }
            }


            // Analyse corner types
            var hoodPoints = roof.PointsList.Where(k => k.BelongsToEdgeOfType(RoofEdgeType.Hood)).OrderBy(m => m.PID).ToList();

            // hoodPoints holds the points lying on a hood edge, sorted by PID; a point's position
            // i in this list decides how its two neighbours are ordered below.
            for (int i = 0; i < hoodPoints.Count(); i++)
            {
                DmdRoofPoint hoodPoint = hoodPoints[i];
                
                // Two or more hood edges at a point take the two-neighbour branch; exactly one
                // marks the end of a hood run and goes to the end-cap branch; zero leaves the
                // point unchanged.
                int hoodCnt1 = hoodPoint.RefEdges.Where(p => p.RoofEdgeType == (byte)RoofEdgeType.Hood).Count();
                if (hoodCnt1 > 1)   // oblúk
                {
                    var otherHoodEdge1 = hoodPoint.RefEdges.Where(p => p.RoofEdgeType == (byte)RoofEdgeType.Hood).FirstOrDefault();
                    if (otherHoodEdge1 != null)
                    {
                        var otherHoodEdge2 = hoodPoint.RefEdges.Where(p => p.RoofEdgeType == (byte)RoofEdgeType.Hood  && p != otherHoodEdge1).FirstOrDefault();
                        if (otherHoodEdge2 != null)
                        {
                            // The far ends of the first two hood edges, with their positions in
                            // hoodPoints, which IndexOf reports as -1 for a point not in that
                            // list.
                            DmdRoofPoint otherPoint = otherHoodEdge1.GetNextPoint(hoodPoint.PID, roof.PointsList);
                            var otherPoint1 = otherHoodEdge2.GetNextPoint(hoodPoint.PID, roof.PointsList);

                            int otherIndex = hoodPoints.IndexOf(otherPoint);
                            int otherIndex1 = hoodPoints.IndexOf(otherPoint1);
                            DmdRoofPoint pxA;
                            DmdRoofPoint pxB;
                            // The first and the last hood point use the neighbour with the higher
                            // index as pxA, while middle points use the lower one. For example, i
                            // 0 with neighbours at 1 and 5 takes 5, a middle i 3 with neighbours
                            // at 2 and 4 takes 2, and a last i 5 with neighbours at 0 and 4 takes
                            // 4.
                            if (i == 0)
                            {
                                if (otherIndex > otherIndex1)
                                {
                                    pxA = otherPoint;
                                    pxB = otherPoint1;
                                }
                                else
                                {
                                    pxA = otherPoint1;
                                    pxB = otherPoint;
                                }
                            }
                            else if (i == hoodPoints.Count - 1)
                            {
                                if (otherIndex < otherIndex1)
                                {
                                    pxA = otherPoint1;
                                    pxB = otherPoint;
                                }
                                else
                                {
                                    pxA = otherPoint;
                                    pxB = otherPoint1;
                                }
                            }
                            else
                            {
                                if (otherIndex > otherIndex1)
                                {
                                    pxA = otherPoint1;
                                    pxB = otherPoint;
                                }
                                else
                                {
                                    pxA = otherPoint;
                                    pxB = otherPoint1;
                                }
                            }


                            // The angle at the hood point between pxA and pxB is used only for the
                            // label, which reads PID, slash, rounded angle and "st": PID 7 at 89.6
                            // gives "7/90st".
                            double angle = DemandCalculator.Core.Math.CalculateAngle2(pxA.X, pxA.Y, hoodPoint.X, hoodPoint.Y, pxB.X, pxB.Y);

                            // The corner type comes from the polygon test, which itself requires
                            // exactly two hood edges; a point with three or more gets None.
                            hoodPoint.CornerType = AnalyseCornerTypeNew(hoodPoint, roof);
                                
                                
                            hoodPoint.Text = String.Format("{0}/{1}st", hoodPoint.PID, Math.Round(angle));    
                        }
                    }
                }
                else
                {
                    // A single hood edge marks the end of a hood run. The point then gets
                    // EndCapRight or EndCapLeft unless the opposing edge shows that no cap is
                    // needed.
                    if (hoodCnt1 == 1) // rovina + konec - cap
                    {
                        var hoodEdge = hoodPoint.RefEdges.Where(p => p.RoofEdgeType == (byte)RoofEdgeType.Hood).FirstOrDefault();
                        if (hoodEdge != null)
                        {
                            DmdOutline hoodOutline = hoodEdge.HoodOutline();

                            if (hoodOutline != null)
                            {
                                // Get the opposite edge of hoodEdge
                                DmdRoofEdge opposingEdge = hoodPoint.RefEdges.Where(p => p.PID1 != hoodEdge.PID1 && p.PID2 != hoodEdge.PID2).FirstOrDefault();
                       
                                if (opposingEdge != null)
                                {
                                    // Opposite edge is Valley or none - no need for End Cap
                                    if (opposingEdge.RoofEdgeType == (byte)RoofEdgeType.Valley ||
                                        opposingEdge.RoofEdgeType == (byte)RoofEdgeType.None)
                                    {
                                        hoodPoint.CornerType = CornerType.None;
                                        continue;
                                    }

                                    // Opposite edge (slope edge which is no Hood) is paralell to hoodEdge - no need for End Cap
                                    if (MathAlgorithms.IsBitSet(opposingEdge.RoofEdgeType, (int)RoofEdgeType.Slope) && 
                                         hoodEdge.AngleWithEdge(hoodPoint, opposingEdge) == 180)
                                    {
                                        hoodPoint.CornerType = CornerType.None;
                                        continue;
                                    }
                                }

                                // Both ends of the hood edge are traced back to their original
                                // points in the hood's outline, and the X values in that outline's
                                // own coordinates decide the side. For example, X 500 against 200
                                // gives EndCapRight, and equal X gives EndCapLeft. If either
                                // reference is missing, the corner type is left as it was.
                                DmdRoofPoint otherHoodPoint = hoodEdge.PID1 == hoodPoint.PID ? hoodEdge.Point2 : hoodEdge.Point1;
                                DmdRoofPointRef refHood1 = hoodPoint.References.Where(p => p.DmdOutlineID == hoodOutline.DmdOutlineID).FirstOrDefault();
                                DmdRoofPointRef refHood2 = otherHoodPoint.References.Where(p => p.DmdOutlineID == hoodOutline.DmdOutlineID).FirstOrDefault();
                            
                                if (refHood1 != null && refHood2 != null)
                                {
                                    DmdPoint point1 = hoodOutline.GetPointByID(refHood1.DmdPointID);
                                    DmdPoint point2 = hoodOutline.GetPointByID(refHood2.DmdPointID);
                                        
                                    if (point1.X > point2.X )
                                        hoodPoint.CornerType = CornerType.EndCapRight;
                                    else
                                        hoodPoint.CornerType = CornerType.EndCapLeft;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies pointArray so the caller's array is untouched, then scales every coordinate, and
        /// also the offsets, eave and height, by 10; slope and rotation angle are not scaled. It
        /// builds one contour shape, adds it, calls Update on the outline and appends the outline,
        /// but does not rebuild the roof.
        /// </summary>
        public DmdOutline BuildOutlineFromSkeleton(double slope, double[] pointArray, double rotationAngle, double offsetX, double offsetY, double offsetZ, double eave, double height)
        {
            double[] newArray = new double[pointArray.Length];
            pointArray.CopyTo(newArray, 0);
            for(int i=0; i < newArray.Length;i++)            
            {
                newArray[i] *= 10;                       
            }

            // Name, shape ID and hue all come from the current outline count plus one: with two
            // outlines the new one is "P3" with shape ID 3 and hue 2, and an even count gives hue
            // 1. After a deletion the count drops, so a name already in use can be produced again.
            int cnt = this.DmdOutlines.Count + 1;
            DmdOutline outline =
                new DmdOutline()
                {
                    Slope = (decimal)slope,
                    SlopeType = (int)SlopeType.SkeletonToRidge,
                    OutlineName = "P" + cnt.ToString(),
                    DmdObject = this
                };
            // Starts with an empty layer collection, a fresh Guid and this object's ID, so the
            // outline can be used before it is persisted.
            outline.DmdOutlinesLayers = new ObservableCollection<DmdOutlinesLayer>();
            outline.DmdOutlineID = Guid.NewGuid(); 
            outline.DmdObjectID = this.DmdObjectID;
 

            DmdShape shape =
                new DmdShape()
                {
                    DmdShapeID = cnt,
                    DmdOutline = outline,
                    ShapeName = "Kontur"
                };

            // The shape is filled from the scaled copy, not from the caller's array.
            shape.BuildFromPointsArray(newArray, (decimal)slope);

            outline.OutlineHue = (byte)((cnt % 2) == 0? 1 : 2);
            outline.Angle = (decimal)rotationAngle;
            outline.OffsetX = (decimal)offsetX * 10;
            outline.OffsetY = (decimal)offsetY * 10;
            outline.OffsetZ = (decimal)offsetZ * 10;
            outline.Eave = (decimal)eave * 10;
            outline.Height = (decimal)height * 10;

            outline.DmdShapes.Add(shape);
            // Update runs after the contour shape is attached, so it sees the finished shape.
            outline.Update();

            this.DmdOutlines.Add(outline);

            return outline;
        }

        /// <summary>
        /// Types an edge from the outline's own contour coordinates rather than roof coordinates.
        /// It looks up both roof points by PID, their references to this outline's contour shape,
        /// and then the original points; if any of these is missing the result is None. For
        /// example, (0,0)-(0,300) is a slope, (0,0)-(400,0) is a hood or hip, and (0,0)-(200,300)
        /// is None, which AnalyseEdges resolves later.
        /// </summary>
        private byte FindRoofEdgeType(DmdObjectRoof roof, DmdRoofEdge edge, DmdOutline outline) 
        {
            byte edgeType = (byte)RoofEdgeType.None;
            DmdRoofPoint point1 = roof.PointsList.Where(p => p.PID == edge.PID1).FirstOrDefault();
            DmdRoofPoint point2 = roof.PointsList.Where(p => p.PID == edge.PID2).FirstOrDefault();

            if (point1 == null || point2 == null)
                return (byte)RoofEdgeType.None;

            DmdRoofPointRef pid1 = point1.References.Where(r => (r.DmdOutlineID == outline.DmdOutlineID) && (r.DmdShapeID == outline.ContourShape.DmdShapeID)).FirstOrDefault(); 
            DmdRoofPointRef pid2 = point2.References.Where(r => (r.DmdOutlineID == outline.DmdOutlineID) && (r.DmdShapeID == outline.ContourShape.DmdShapeID)).FirstOrDefault();

            if (pid1 == null || pid2 == null)
                return (byte)RoofEdgeType.None;

            DmdPoint refP1 = outline.ContourShape.DmdPoints.Where(p => p.DmdPointID == pid1.DmdPointID).FirstOrDefault();
            DmdPoint refP2 = outline.ContourShape.DmdPoints.Where(p => p.DmdPointID == pid2.DmdPointID).FirstOrDefault();

            if (refP1 == null || refP2 == null)
                return (byte)RoofEdgeType.None;

            // Left or Right slopes
            if (Math.Abs(refP1.X - refP2.X) < 0.1)
            {
                // A vertical edge, with X equal within 0.1, gets the Slope bit, plus the SlopeLeft
                // and SlopeRight bits as IsLeft and IsRight decide; both side bits can be set
                // together.
                edgeType = MathAlgorithms.SetBitOn(edgeType, (int)RoofEdgeType.Slope);

                if (outline.IsLeft(refP1.X, refP1.Y, refP2.X, refP2.Y))
                    edgeType = MathAlgorithms.SetBitOn(edgeType, (int)RoofEdgeType.SlopeLeft);

                if (outline.IsRight(refP1.X, refP1.Y, refP2.X, refP2.Y))
                    edgeType = MathAlgorithms.SetBitOn(edgeType, (int)RoofEdgeType.SlopeRight);
            }
            

            // Hood edge
            if (Math.Abs(refP1.Y - refP2.Y) < 0.1)
            {
                // A horizontal edge, with Y equal within 0.1, returns Hood or HipRafterAngle
                // outright and drops any slope bits set above, so an edge with both differences
                // under 0.1 ends up here too.
                if (outline.IsHood(refP1, refP2))
                    return (byte)RoofEdgeType.Hood;
                else
                    return (byte)RoofEdgeType.HipRafterAngle;
            }
            return edgeType;
        }

        #endregion

        #region Clear Dm Object and delete it to Recyclebin
        /// <summary>
        /// To Empty Dm Object
        /// </summary>
        public void EmptyObject()
        {
            // The new name is the localized DF_OBJECT text followed by the document's object count
            // plus one; with three objects the suffix is 4. Offer lines of every material are then
            // removed from each variant, the first match per variant, but the materials themselves
            // stay in DmdObjectMaterials.
            this.ObjectName = LocalizedStrings.GetGlobalResourceString("DF_OBJECT") + (this.DmdDocument.DmdObjects.Count() + 1).ToString();
            //Пройти по всем материалам

            foreach (DmdObjectMaterial mat in this.DmdObjectMaterials.ToList())
            {
                foreach (var variant in this.DmdDocument.DmdOfferVariants)
                {
                    var line = variant.DmdOfferLines.Where(k => k.DmdObjectMaterialID == mat.DmdObjectMaterialID).FirstOrDefault();
                    if (line != null)
                    {
                        variant.DmdOfferLines.Remove(line);
                    }
                }
            }
            //Пройти по всем обрисовкам
            foreach (var outline in this.DmdOutlines.ToList())
            {
                //Пройти по всем слоям обрисовки
                foreach (var layer in outline.DmdOutlinesLayers.ToList())
                    //Удалить слой обрисовки
                    outline.DeleteLayer(layer);
                //Удалить обрисовку
                this.DmdOutlines.Remove(outline);
            }

            // Roof points lose their edge and reference lists before the point lists and then the
            // roofs collection are emptied; the refresh comes last so the document totals reflect
            // every removal above.
            if (DmdObjectRoofs != null)
            {
                foreach (var objectRoof in DmdObjectRoofs)
                {
                    foreach (var point in objectRoof.PointsList)
                    {
                        point.RefEdges.Clear();
                        point.References.Clear();
                    }
                    objectRoof.PointsList.Clear();
                }
                DmdObjectRoofs.Clear();
            }
            
            //To change total sumary of Dm Document
            this.DmdDocument.RefreshOfferVariants();
        }
        #endregion

        #region SVG generation

        /// <summary>
        /// Delegates all drawing to SVGCreator, passing this object, the builder and the screen
        /// width.
        /// </summary>
        public string GenerateSVG(IObjectBuilder builder, int screenWidth)
        {
            return SVGCreator.CreateSvgDoccument(this, builder, screenWidth);
        }
        #endregion

        #region SVG rendering for MvvM
        /// <summary>
        /// Renders only the supplied roof design, never this object, with the fixed arguments true,
        /// an empty string and null after the pattern type.
        /// </summary>
        public string ObjectSVG(string index, FENRANIA.WCFDomain.Core.RoofRepository.RoofDesign roof, int screenWidth, string selectedOutlineName, FENRANIA.WCFDomain.Core.PatternType patternType)
        {
            return SVGCreator2.SvgRoofDesignToString(index, roof, screenWidth, selectedOutlineName, true, patternType,"",null);
        }

        /// <summary>
        /// Passes this object and the pattern type cast to byte to SVGCreator2.
        /// </summary>
        public string DmdObjectSVG(string index, int screenWidth, int screenHeight, FENRANIA.WCFDomain.Core.PatternType patternType)
        {
            return SVGCreator2.SvgDmdObjectToString(index, this, screenWidth,screenHeight, (byte)patternType);
        }

        /// <summary>
        /// Same arguments as DmdObjectSVG, sent to the SvgDmdObjectPVToString renderer instead.
        /// </summary>
        public string DmdObjectPV_SVG(string index, int screenWidth, int screenHeight, FENRANIA.WCFDomain.Core.PatternType patternType)
        {
            return SVGCreator2.SvgDmdObjectPVToString(index, this, screenWidth,screenHeight, (byte)patternType);
        }
        #endregion
    }
}
