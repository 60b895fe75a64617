/*
 * Data shapes for a roof material calculation. A request carries the roof, the candidate product
 * systems with their models and model categories, and the user's property selections. A response
 * returns a tree of ProductNode items plus error messages. These classes hold no logic. Only the
 * response constructor creates its lists, so every other list property stays null until a caller
 * assigns it. Nullable IDs mark links that may be absent, such as a model's category or schema
 * filter.
 */
using System;
using System.Collections.Generic;

namespace FENRANIA.WCFDomain.Core.ModernRoofLib
{
    public class ModernProductSystem
    {
        public int ProductSystemID { get; set; }
        public string ProductSystemCode { get; set; }
        public int ProductSystemCategoryID { get; set; }
        public string ProductSystemName { get; set; }
        public int? MaterialSchemaFilterID { get; set; }
        public Guid? ProductSetID { get; set; }
        public int? WarrantyClassID { get; set; }
        /// <summary>
        /// Neither list is created here, so both are null until assigned.
        /// </summary>
        public List<ModernProductModel> ProductModels { get; set; }
        public List<ModernProductModelCategory> ProductModelCategories { get; set; }
    }

    public class ModernProductModelCategory
    {
        public int ProductModelCategoryID { get; set; }
        public string ProductModelCategoryCode { get; set; }
        /// <summary>
        /// Null marks a category that has no parent category ID.
        /// </summary>
        public int? ParentProductModelCategoryID { get; set; }
        public string ProductModelCategoryName { get; set; }
    }

    public class ModernProductModel
    {
        public int ProductModelID { get; set; }
        public string ProductModelCode { get; set; }
        public Guid? OptimizingProductID { get; set; }
        public bool Active { get; set; }
        public int ProductGroupID { get; set; }
        public int DimensionXTop { get; set; }
        public int DimensionXBottom { get; set; }
        public int Sequence { get; set; }
        public string ProductModelName { get; set; }
        public int ProductModelTypeID { get; set; }
        public string ProductModelTypeCode { get; set; }
        public string ProductModelTypeName { get; set; }
        public bool Selected { get; set; }
        /// <summary>
        /// Quantity is a double, while the money-related fields below (VatRate, Discount,
        /// NetPricePerUnit) use decimal.
        /// </summary>
        public double Quantity { get; set; }
        public string Uom { get; set; }
        public int? ProductModelCategoryID { get; set; }
        public int? ParentProductModelCategoryID { get; set; }
        public decimal VatRate { get; set; }
        public decimal Discount { get; set; }
        public decimal NetPricePerUnit { get; set; }
        public string CurrencyID { get; set; }
        public int? ProductSystemID { get; set; }
        public int? MaterialSchemaFilterID { get; set; }
    }

    public class ModernCalculationRequestJS
    {
        public ModernRoof Roof { get; set; }
        public List<ModernProductSystem> ProductSystems { get; set; }
        public List<SystemSelection> SelectedProperties { get; set; }
    }

    public class ProductSpec
    {
        public double Width { get; set; }
        public double Height { get; set; }
        public double Qty { get; set; }
    }

    public class PropSpec
    {
        public int MaterialPropertyID { get; set; }
        public int MaterialPropertyValueID { get; set; }
    }

    /// <summary>
    /// Recursive result node: Items holds child nodes of the same type, so a result can nest to any
    /// depth. Specs lists width, height and quantity entries, and PropertySpecs lists property and
    /// value ID pairs.
    /// </summary>
    public class ProductNode
    {
        public int DataID { get; set; }
        public int? SystemID { get; set; }
        public string NodeCaption { get; set; }
        public string NodeCode { get; set; }
        public string NodeDescription { get; set; }
        public int? MaterialSchemaFilterID { get; set; }
        public List<PropSpec> PropertySpecs { get; set; }
        public Guid? RefererenceID { get; set; }
        public int NodeType { get; set; }
        public double TotalQty { get; set; }
        public string TotalUom { get; set; }
        public decimal NetPricePerUnit { get; set; }
        public decimal VatRate { get; set; }
        public decimal Discount { get; set; }
        public string CurrencyID { get; set; }
        public List<ProductNode> Items { get; set; }
        public List<ProductSpec> Specs { get; set; }
    }

    public class ProductCalculationResponseJS
    {
        /// <summary>
        /// Both lists start empty rather than null, so callers can add items and errors right away.
        /// </summary>
        public ProductCalculationResponseJS()
        {
            Errors = new List<String>();
            Items = new List<ProductNode>();
        }
        public List<ProductNode> Items { get; set; }
        public List<string> Errors { get; set; }
    }
}
