/*
 * Plain property classes describe a roof calculation: a shape built from points and edges,
 * products and product sets, a project that gathers them, a calculation result and an SVG result.
 * Only three types carry behaviour. ProductSetJS and CalculationJS create some of their lists in
 * their constructors. RoofSVGResultJS builds a display string from its own values. Every other
 * list property stays null until a caller assigns it, so reading code has to check for null first.
 */
using System;
using System.Collections.Generic;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// Has no constructor, so points and edges are null on a new instance. Nothing here checks that
    /// an edge's point ids match ids in points; any such matching is done by the code that reads
    /// the shape.
    /// </summary>
    public class ShapeJS
    {
        public double scale { get; set; }
        /// <summary>
        /// PointJS is a struct, so points[i] returns a copy and points[i].x = 1 does not compile.
        /// To change a point, read it, change the copy, then store it back at the same index.
        /// </summary>
        public List<PointJS> points { get; set; }
        public List<EdgeJS> edges { get; set; }
    }

    /// <summary>
    /// Holds the same five kinds of value as EdgeJKS under different property names. The two types
    /// share no base type or interface, so converting between them means copying each property by
    /// hand, for example pointAId to id1.
    /// </summary>
    public class EdgeJS
    {
        public int pointAId { get; set; }
        public int pointBId { get; set; }
        public double slope { get; set; }
        public double height { get; set; }
        public double eavesDepht { get; set; }
    }

    public class EdgeJKS
    {
        public int id1 { get; set; }
        public int id2 { get; set; }
        public double slope { get; set; }
        public double height { get; set; }
        public double eavesDepth { get; set; }
    }

    public class ParameterGroupJS
    {
        public int GroupNum { get; set; }
        public string GroupName { get; set; }
        public string GroupCode { get; set; }
        public bool GroupVisible { get; set; }
        public int GroupType { get; set; }
        public List<ParameterJS> Parameters { get; set; }
    }

    public class ProductJS
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Url { get; set; }
        public double Qty { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// Discount and Price are decimal while Qty is double, so an expression such as Qty * Price
        /// needs an explicit cast before it compiles.
        /// </summary>
        public decimal Discount { get; set; }
        public decimal Price { get; set; }        
        public bool DefaultIncluded { get; set; }
        public double MinSlope { get; set; }
        public bool ExceptionExists { get; set; }
        public bool B0H0 { get; set; }
        public bool B1H1 { get; set; }
        public bool B1H0 { get; set; }
        public bool B0H1 { get; set; }
        public bool CoverProduct { get; set; }
        public int DmdMaterialDefinionID { get; set; }
        public string PropertyValue1 { get; set; }
        public string PropertyValue2 { get; set; }
        public string PropertyValueName1 { get; set; }
        public string PropertyValueName2 { get; set; }
        public string CalibrationParams { get; set; }        
    }

    public class ProductSetJS
    {
        /// <summary>
        /// Products starts as an empty list, so adding to it right after construction is fine; the
        /// other properties start null.
        /// </summary>
        public ProductSetJS()
        {
            Products = new List<ProductJS>();
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public int? ProductSetTypeId { get; set; }
        public string Feature1 { get; set; }
        public string Size1 { get; set; }
        public string Size2 { get; set; }
        public string SchemaID { get; set; }
        public string TechLink { get; set; }
        public List<ProductJS> Products { get; set; }
    }

    public class GroupsJS
    {
        public string Id { get; set; }        

        public string Name { get; set; }

        public GroupsJS()
        {            
        }
    }

    /// <summary>
    /// No constructor, so Products, ProductSets, ProductLimits, Flats, PanelsToDelete, Roof, Client
    /// and Shape are all null until assigned.
    /// </summary>
    public class ProjectJS
    {   
        public string OfferName { get; set; }
        public string Email { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
        public string Id { get; set; }
       
        public RoofTypeJS Roof { get; set; }
        public List<ProductJS> Products { get; set; }
        public List<ProductSetJS> ProductSets { get; set; }
        public ClientJS Client { get; set; }
        public string SVG { get; set; }
        public ShapeJS Shape { get; set; }
        public bool PrintCuttingList { get; set; }
        public bool PrintOffer { get; set; }
        public bool PrintAssemblyDrawings { get; set; }
        public bool PrintDrawing2d { get; set; }
        public string LangID { get; set; }
        public List<ProductLimitJS> ProductLimits { get; set; }
        public List<FlatJS> Flats { get; set; }
        public List<string> PanelsToDelete { get; set; }
    }

    public class CalculationJS
    {
        /// <summary>
        /// Only Products and Items are created here; Flats and FlatResults stay null until a caller
        /// sets them.
        /// </summary>
        public CalculationJS()
        {
            Products = new List<ProductJS>();
            Items = new List<CalculationItemJS>();
        }
        
        public List<ProductJS> Products { get; set; }
         
        public List<CalculationItemJS> Items { get; set; }
         
        public List<FlatJS> Flats { get; set; }
         
        public List<FlatResultJS> FlatResults { get; set; }
         
        public string Id { get; set; }
         
        public string FileName { get; set; }
         
        public string FullName { get; set; }
         
        public string Storage { get; set; }
         
        public string FileFormat { get; set; }
         
        public string SVG { get; set; }
         
        public bool FullFeatures { get; set; }
         
        public string CurrencyID { get; set; }
    }

    public class RoofSVGResultJS
    {
        public string ParamName { get; set; }
        public string SVG { get; set; }
        public string ErrorMessage { get; set; }
        public int Error { get; set; }
        public double RoofArea { get; set; }
        public string RoofAreaUom { get; set; }
        public double RoofSlope { get; set; }
        public string RoofSlopeUom { get; set; }

        /// <summary>
        /// Computed again on each read from the current values; nothing is cached. Area is written
        /// as stored, but slope is first rounded to two decimals with Math.Round's default to-even
        /// rule. Example: RoofArea 120.5, RoofAreaUom "m2", RoofSlope 35.456, RoofSlopeUom "°"
        /// gives the AREA label + "=120.5m2, " + the SLOPE label + "=35.46°". String.Format gets no
        /// format provider here, so the decimal separator follows the current culture.
        /// </summary>
        public string RoofDescription
        {
            get
            {
                return String.Format("{0}={1}{2}, {3}={4}{5}",
                    FENRANIA.Localization.DataTranslation.AREA,
                    RoofArea,
                    RoofAreaUom,
                    FENRANIA.Localization.DataTranslation.SLOPE,
                    Math.Round(RoofSlope, 2),
                    RoofSlopeUom);
            }
        }
    }

    public class MenuCaptionsJS
    {
        public int ID { get; set; }
        public string Caption { get; set; }
    }

    public class CompanyRegionJS
    {
        public int CompanyRegionID { get; set; }        
        public string RegionName { get; set; }
        public string RegionManagerUserName { get; set; }
        public string RegionAssistantsUserName { get; set; }
        public string RegionAssistantTel { get; set; }
    }

    /// <summary>
    /// A struct, so MetadataOperation.MovePointJS takes it by ref to change the caller's point.
    /// </summary>
    public struct PointJS
    {
        /// <summary>
        /// The default value of this struct has id 0 and all three coordinates at 0.
        /// </summary>
        public int id { get; set; }
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
    }

    /// <summary>
    /// ParameterGroups is null on a new instance because there is no constructor to create it.
    /// </summary>
    public class RoofTypeJS
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string ClassName { get; set; }
        public string Url { get; set; }
        public List<ParameterGroupJS> ParameterGroups { get; set; }
    }

    public class ParameterJS
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
        public double Value { get; set; }
        public string Description { get; set; }
        public string Url { get; set; }
        public string Uom { get; set; }
    }

    public class FlatJS { }

    public class CalculationItemJS { }

    public class FlatResultJS { }

    public class ClientJS { }

}
