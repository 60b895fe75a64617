namespace FENRANIA.Localization {
    public partial class DataTranslation {
        

        public static string PRN_XRITEMDESCRIPTION {
            get {
                return ResourceManager.GetString("PRN_XRITEMDESCRIPTION", resourceCulture);
            }
        }
        

        public static string PRN_XRITEMDISCOUNT {
            get {
                return ResourceManager.GetString("PRN_XRITEMDISCOUNT", resourceCulture);
            }
        }
        

        public static string PRN_XRITEMMANUFACTURER {
            get {
                return ResourceManager.GetString("PRN_XRITEMMANUFACTURER", resourceCulture);
            }
        }
        

        public static string PRN_XRITEMPRICE {
            get {
                return ResourceManager.GetString("PRN_XRITEMPRICE", resourceCulture);
            }
        }

        public static string PRN_XRITEMQTY {
            get {
                return ResourceManager.GetString("PRN_XRITEMQTY", resourceCulture);
            }
        }

        public static string PRN_XRITEMQUANTITY {
            get {
                return ResourceManager.GetString("PRN_XRITEMQUANTITY", resourceCulture);
            }
        }
        

        public static string PRN_XRITEMUOM {
            get {
                return ResourceManager.GetString("PRN_XRITEMUOM", resourceCulture);
            }
        }

        public static string PRN_XRITEMVALUEAFTERDISCOUNT {
            get {
                return ResourceManager.GetString("PRN_XRITEMVALUEAFTERDISCOUNT", resourceCulture);
            }
        }

        public static string PRN_XRITEMVALUEBEFOREDISCOUNT {
            get {
                return ResourceManager.GetString("PRN_XRITEMVALUEBEFOREDISCOUNT", resourceCulture);
            }
        }

        public static string PRN_XRLOCATION {
            get {
                return ResourceManager.GetString("PRN_XRLOCATION", resourceCulture);
            }
        }
        

        public static string PRN_XRMATERIAL {
            get {
                return ResourceManager.GetString("PRN_XRMATERIAL", resourceCulture);
            }
        }

        public static string PRN_XRMATERIALQTY {
            get {
                return ResourceManager.GetString("PRN_XRMATERIALQTY", resourceCulture);
            }
        }

        public static string PRN_XRMATERIALSPEC {
            get {
                return ResourceManager.GetString("PRN_XRMATERIALSPEC", resourceCulture);
            }
        }
        

        public static string PRN_XROBJECT {
            get {
                return ResourceManager.GetString("PRN_XROBJECT", resourceCulture);
            }
        }

        public static string PRN_XROFFERDATE {
            get {
                return ResourceManager.GetString("PRN_XROFFERDATE", resourceCulture);
            }
        }

        public static string PRN_XROFFERFOR {
            get {
                return ResourceManager.GetString("PRN_XROFFERFOR", resourceCulture);
            }
        }

        public static string PRN_XROFFERNO {
            get {
                return ResourceManager.GetString("PRN_XROFFERNO", resourceCulture);
            }
        }
        

        public static string PRN_XROFFERNUMBER {
            get {
                return ResourceManager.GetString("PRN_XROFFERNUMBER", resourceCulture);
            }
        }
        

        public static string PRN_XROUTLINE {
            get {
                return ResourceManager.GetString("PRN_XROUTLINE", resourceCulture);
            }
        }

        public static string PRN_XRPERFORMER {
            get {
                return ResourceManager.GetString("PRN_XRPERFORMER", resourceCulture);
            }
        }
        

        public static string PRN_XRSELLER {
            get {
                return ResourceManager.GetString("PRN_XRSELLER", resourceCulture);
            }
        }
        

        public static string PRODUCT_LOCATION {
            get {
                return ResourceManager.GetString("PRODUCT_LOCATION", resourceCulture);
            }
        }

        public static string PRODUCTBASKETS {
            get {
                return ResourceManager.GetString("PRODUCTBASKETS", resourceCulture);
            }
        }

        public static string PRODUCTGROUPID {
            get {
                return ResourceManager.GetString("PRODUCTGROUPID", resourceCulture);
            }
        }
        

        public static string PRODUCTGROUPNAME {
            get {
                return ResourceManager.GetString("PRODUCTGROUPNAME", resourceCulture);
            }
        }
        

        public static string PRODUCTIONREMARKS {
            get {
                return ResourceManager.GetString("PRODUCTIONREMARKS", resourceCulture);
            }
        }
        

        public static string PRODUCTMASK {
            get {
                return ResourceManager.GetString("PRODUCTMASK", resourceCulture);
            }
        }
        

        public static string PRODUCTNAME {
            get {
                return ResourceManager.GetString("PRODUCTNAME", resourceCulture);
            }
        }
        

        public static string PRODUCTPRICELISTID {
            get {
                return ResourceManager.GetString("PRODUCTPRICELISTID", resourceCulture);
            }
        }
        

        public static string PRODUCTPROPERTIES {
            get {
                return ResourceManager.GetString("PRODUCTPROPERTIES", resourceCulture);
            }
        }
        

        public static string PRODUCTPROPERTYCODE {
            get {
                return ResourceManager.GetString("PRODUCTPROPERTYCODE", resourceCulture);
            }
        }
        

        public static string PRODUCTPROPERTYID {
            get {
                return ResourceManager.GetString("PRODUCTPROPERTYID", resourceCulture);
            }
        }
        

        public static string PRODUCTPROPERTYNAME {
            get {
                return ResourceManager.GetString("PRODUCTPROPERTYNAME", resourceCulture);
            }
        }
        

        public static string PRODUCTS {
            get {
                return ResourceManager.GetString("PRODUCTS", resourceCulture);
            }
        }
        

        public static string PRODUCTSCHEMAS {
            get {
                return ResourceManager.GetString("PRODUCTSCHEMAS", resourceCulture);
            }
        }
        

        public static string PRODUCTSETDESCRIPTION {
            get {
                return ResourceManager.GetString("PRODUCTSETDESCRIPTION", resourceCulture);
            }
        }
        

        public static string PRODUCTSETID {
            get {
                return ResourceManager.GetString("PRODUCTSETID", resourceCulture);
            }
        }
        

        public static string PRODUCTSETNAME {
            get {
                return ResourceManager.GetString("PRODUCTSETNAME", resourceCulture);
            }
        }
        

        public static string ProductSets {
            get {
                return ResourceManager.GetString("ProductSets", resourceCulture);
            }
        }
        

        public static string PRODUCTSETTYPECODE {
            get {
                return ResourceManager.GetString("PRODUCTSETTYPECODE", resourceCulture);
            }
        }
        

        public static string PRODUCTSETTYPEID {
            get {
                return ResourceManager.GetString("PRODUCTSETTYPEID", resourceCulture);
            }
        }
        

        public static string PRODUCTSETTYPENAME {
            get {
                return ResourceManager.GetString("PRODUCTSETTYPENAME", resourceCulture);
            }
        }
        

        public static string PRODUCTSINCLUDED {
            get {
                return ResourceManager.GetString("PRODUCTSINCLUDED", resourceCulture);
            }
        }
        

        public static string PRODUCTTECHNICALSPECURL {
            get {
                return ResourceManager.GetString("PRODUCTTECHNICALSPECURL", resourceCulture);
            }
        }
        

        public static string PRODUCTTYPENAME {
            get {
                return ResourceManager.GetString("PRODUCTTYPENAME", resourceCulture);
            }
        }
        

        public static string PRODUCTVENDORID {
            get {
                return ResourceManager.GetString("PRODUCTVENDORID", resourceCulture);
            }
        }
        

        public static string PRODUCTVENDORNAME {
            get {
                return ResourceManager.GetString("PRODUCTVENDORNAME", resourceCulture);
            }
        }
        

        public static string PROJECTIONLINKS {
            get {
                return ResourceManager.GetString("PROJECTIONLINKS", resourceCulture);
            }
        }
        

        public static string PROJECTIONOUTLINELENGTH {
            get {
                return ResourceManager.GetString("PROJECTIONOUTLINELENGTH", resourceCulture);
            }
        }
        

        public static string PROPERTIESLOADED {
            get {
                return ResourceManager.GetString("PROPERTIESLOADED", resourceCulture);
            }
        }

        public static string PROPERTIESLOADINGERROR {
            get {
                return ResourceManager.GetString("PROPERTIESLOADINGERROR", resourceCulture);
            }
        }

        public static string PROPERTY1 {
            get {
                return ResourceManager.GetString("PROPERTY1", resourceCulture);
            }
        }

        public static string PROPERTY1NAME {
            get {
                return ResourceManager.GetString("PROPERTY1NAME", resourceCulture);
            }
        }

        public static string PROPERTY1SYMBOL {
            get {
                return ResourceManager.GetString("PROPERTY1SYMBOL", resourceCulture);
            }
        }
        

        public static string PROPERTY1VALUE {
            get {
                return ResourceManager.GetString("PROPERTY1VALUE", resourceCulture);
            }
        }

        public static string PROPERTY2 {
            get {
                return ResourceManager.GetString("PROPERTY2", resourceCulture);
            }
        }

        public static string PROPERTY2NAME {
            get {
                return ResourceManager.GetString("PROPERTY2NAME", resourceCulture);
            }
        }

        public static string PROPERTY2SYMBOL {
            get {
                return ResourceManager.GetString("PROPERTY2SYMBOL", resourceCulture);
            }
        }
        

        public static string PROPERTY2VALUE {
            get {
                return ResourceManager.GetString("PROPERTY2VALUE", resourceCulture);
            }
        }

        public static string PROPERTY3 {
            get {
                return ResourceManager.GetString("PROPERTY3", resourceCulture);
            }
        }

        public static string PROPERTY3NAME {
            get {
                return ResourceManager.GetString("PROPERTY3NAME", resourceCulture);
            }
        }

        public static string PROPERTY3SYMBOL {
            get {
                return ResourceManager.GetString("PROPERTY3SYMBOL", resourceCulture);
            }
        }
        

        public static string PROPERTY3VALUE {
            get {
                return ResourceManager.GetString("PROPERTY3VALUE", resourceCulture);
            }
        }

        public static string PROPERTY4 {
            get {
                return ResourceManager.GetString("PROPERTY4", resourceCulture);
            }
        }

        public static string PROPERTY4NAME {
            get {
                return ResourceManager.GetString("PROPERTY4NAME", resourceCulture);
            }
        }

        public static string PROPERTY4SYMBOL {
            get {
                return ResourceManager.GetString("PROPERTY4SYMBOL", resourceCulture);
            }
        }
        

        public static string PROPERTY4VALUE {
            get {
                return ResourceManager.GetString("PROPERTY4VALUE", resourceCulture);
            }
        }

        public static string PROPERTY5 {
            get {
                return ResourceManager.GetString("PROPERTY5", resourceCulture);
            }
        }

        public static string PROPERTY5NAME {
            get {
                return ResourceManager.GetString("PROPERTY5NAME", resourceCulture);
            }
        }

        public static string PROPERTY5SYMBOL {
            get {
                return ResourceManager.GetString("PROPERTY5SYMBOL", resourceCulture);
            }
        }
        

        public static string PROPERTY5VALUE {
            get {
                return ResourceManager.GetString("PROPERTY5VALUE", resourceCulture);
            }
        }

        public static string PROPERTYCODE {
            get {
                return ResourceManager.GetString("PROPERTYCODE", resourceCulture);
            }
        }

        public static string PROPERTYDEFCODE {
            get {
                return ResourceManager.GetString("PROPERTYDEFCODE", resourceCulture);
            }
        }

        public static string PROPERTYDEFFIELDCODES {
            get {
                return ResourceManager.GetString("PROPERTYDEFFIELDCODES", resourceCulture);
            }
        }

        public static string PROPERTYDEFFIELDVALUES {
            get {
                return ResourceManager.GetString("PROPERTYDEFFIELDVALUES", resourceCulture);
            }
        }

        public static string PROPERTYDEFID {
            get {
                return ResourceManager.GetString("PROPERTYDEFID", resourceCulture);
            }
        }
        

        public static string PROPERTYDEFNAME {
            get {
                return ResourceManager.GetString("PROPERTYDEFNAME", resourceCulture);
            }
        }

        public static string PROPERTYDEFVALUECODE {
            get {
                return ResourceManager.GetString("PROPERTYDEFVALUECODE", resourceCulture);
            }
        }

        public static string PROPERTYDEFVALUEID {
            get {
                return ResourceManager.GetString("PROPERTYDEFVALUEID", resourceCulture);
            }
        }
        

        public static string PROPERTYDEFVALUENAME {
            get {
                return ResourceManager.GetString("PROPERTYDEFVALUENAME", resourceCulture);
            }
        }

        public static string PROPERTYNAME {
            get {
                return ResourceManager.GetString("PROPERTYNAME", resourceCulture);
            }
        }

        public static string PROPERTYSCHEMAID {
            get {
                return ResourceManager.GetString("PROPERTYSCHEMAID", resourceCulture);
            }
        }

        public static string PROPERTYSCHEMANAME {
            get {
                return ResourceManager.GetString("PROPERTYSCHEMANAME", resourceCulture);
            }
        }

        public static string PROPERTYSCHEMAS {
            get {
                return ResourceManager.GetString("PROPERTYSCHEMAS", resourceCulture);
            }
        }

        public static string PROPERTYVALUE {
            get {
                return ResourceManager.GetString("PROPERTYVALUE", resourceCulture);
            }
        }

        public static string PROPERTYVALUE1 {
            get {
                return ResourceManager.GetString("PROPERTYVALUE1", resourceCulture);
            }
        }

        public static string PROPERTYVALUE2 {
            get {
                return ResourceManager.GetString("PROPERTYVALUE2", resourceCulture);
            }
        }

        public static string PROPERTYVALUE3 {
            get {
                return ResourceManager.GetString("PROPERTYVALUE3", resourceCulture);
            }
        }

        public static string PROPERTYVALUE4 {
            get {
                return ResourceManager.GetString("PROPERTYVALUE4", resourceCulture);
            }
        }

        public static string PROPERTYVALUE5 {
            get {
                return ResourceManager.GetString("PROPERTYVALUE5", resourceCulture);
            }
        }

        public static string PROPERTYVALUENAME1 {
            get {
                return ResourceManager.GetString("PROPERTYVALUENAME1", resourceCulture);
            }
        }

        public static string PROPERTYVALUENAME2 {
            get {
                return ResourceManager.GetString("PROPERTYVALUENAME2", resourceCulture);
            }
        }

        public static string PROPERTYVALUENAME3 {
            get {
                return ResourceManager.GetString("PROPERTYVALUENAME3", resourceCulture);
            }
        }
        

        public static string PROPERTYVALUENAME4 {
            get {
                return ResourceManager.GetString("PROPERTYVALUENAME4", resourceCulture);
            }
        }
        

        public static string PROPERTYVALUENAME5 {
            get {
                return ResourceManager.GetString("PROPERTYVALUENAME5", resourceCulture);
            }
        }
        

        public static string PURCHASEORDERDETAILID {
            get {
                return ResourceManager.GetString("PURCHASEORDERDETAILID", resourceCulture);
            }
        }

        public static string PURCHASEORDERHEADERID {
            get {
                return ResourceManager.GetString("PURCHASEORDERHEADERID", resourceCulture);
            }
        }

        public static string PURCHASEORDERID {
            get {
                return ResourceManager.GetString("PURCHASEORDERID", resourceCulture);
            }
        }
        

        public static string PURCHASEORDERNUMBER {
            get {
                return ResourceManager.GetString("PURCHASEORDERNUMBER", resourceCulture);
            }
        }

        public static string PURCHASEORDERSTATUSID {
            get {
                return ResourceManager.GetString("PURCHASEORDERSTATUSID", resourceCulture);
            }
        }

        public static string PURCHASERORDERDATE {
            get {
                return ResourceManager.GetString("PURCHASERORDERDATE", resourceCulture);
            }
        }

        public static string PV {
            get {
                return ResourceManager.GetString("PV", resourceCulture);
            }
        }
        

        public static string PV_MESSAGE1 {
            get {
                return ResourceManager.GetString("PV_MESSAGE1", resourceCulture);
            }
        }

        public static string PV_MESSAGE2 {
            get {
                return ResourceManager.GetString("PV_MESSAGE2", resourceCulture);
            }
        }
        

        public static string PV_PANELS_PER_FLAT_LIMIT {
            get {
                return ResourceManager.GetString("PV_PANELS_PER_FLAT_LIMIT", resourceCulture);
            }
        }
        

        public static string PV_PANELS_PER_FLAT_LIMIT_HINT {
            get {
                return ResourceManager.GetString("PV_PANELS_PER_FLAT_LIMIT_HINT", resourceCulture);
            }
        }

        public static string PVBRACKET {
            get {
                return ResourceManager.GetString("PVBRACKET", resourceCulture);
            }
        }

        public static string PVCONNECT {
            get {
                return ResourceManager.GetString("PVCONNECT", resourceCulture);
            }
        }

        public static string PVMODULESIZE {
            get {
                return ResourceManager.GetString("PVMODULESIZE", resourceCulture);
            }
        }

        public static string PVMOUNT {
            get {
                return ResourceManager.GetString("PVMOUNT", resourceCulture);
            }
        }

        public static string PVMOUNT_PLACE {
            get {
                return ResourceManager.GetString("PVMOUNT_PLACE", resourceCulture);
            }
        }

        public static string PVMOUNTINGSYSTEMS {
            get {
                return ResourceManager.GetString("PVMOUNTINGSYSTEMS", resourceCulture);
            }
        }

        public static string PVMOUNTPLACE_EDGE {
            get {
                return ResourceManager.GetString("PVMOUNTPLACE_EDGE", resourceCulture);
            }
        }

        public static string PVMOUNTPLACE_MIDDLE {
            get {
                return ResourceManager.GetString("PVMOUNTPLACE_MIDDLE", resourceCulture);
            }
        }

        public static string PVPANEL {
            get {
                return ResourceManager.GetString("PVPANEL", resourceCulture);
            }
        }
        

        public static string PVPANELASSEMBLYMODE_AUTO {
            get {
                return ResourceManager.GetString("PVPANELASSEMBLYMODE_AUTO", resourceCulture);
            }
        }
        

        public static string PVPANELASSEMBLYMODE_VERTICALROWSONLY {
            get {
                return ResourceManager.GetString("PVPANELASSEMBLYMODE_VERTICALROWSONLY", resourceCulture);
            }
        }
        

        public static string PVPANELS_ASSEMBLY_MODE {
            get {
                return ResourceManager.GetString("PVPANELS_ASSEMBLY_MODE", resourceCulture);
            }
        }

        public static string PVRAIL {
            get {
                return ResourceManager.GetString("PVRAIL", resourceCulture);
            }
        }

        public static string PVSCREWS {
            get {
                return ResourceManager.GetString("PVSCREWS", resourceCulture);
            }
        }
        

        public static string QR_ACCESSORIESCATALOG {
            get {
                return ResourceManager.GetString("QR_ACCESSORIESCATALOG", resourceCulture);
            }
        }

        public static string QR_ACCESSORIESCATALOG_TITLE {
            get {
                return ResourceManager.GetString("QR_ACCESSORIESCATALOG_TITLE", resourceCulture);
            }
        }
        

        public static string QR_ASSEMBLYMANUAL {
            get {
                return ResourceManager.GetString("QR_ASSEMBLYMANUAL", resourceCulture);
            }
        }

        public static string QR_ASSEMBLYMANUAL_TITLE {
            get {
                return ResourceManager.GetString("QR_ASSEMBLYMANUAL_TITLE", resourceCulture);
            }
        }

        public static string QR_PRODUCTSCATALOG {
            get {
                return ResourceManager.GetString("QR_PRODUCTSCATALOG", resourceCulture);
            }
        }
        

        public static string QR_PRODUCTSCATALOG_TITLE {
            get {
                return ResourceManager.GetString("QR_PRODUCTSCATALOG_TITLE", resourceCulture);
            }
        }

        public static string QTY {
            get {
                return ResourceManager.GetString("QTY", resourceCulture);
            }
        }

        public static string QTYCALCULATIONARG {
            get {
                return ResourceManager.GetString("QTYCALCULATIONARG", resourceCulture);
            }
        }
        

        public static string QTYCALCULATIONMETHOD {
            get {
                return ResourceManager.GetString("QTYCALCULATIONMETHOD", resourceCulture);
            }
        }
        

        public static string QTYOFFER {
            get {
                return ResourceManager.GetString("QTYOFFER", resourceCulture);
            }
        }

        public static string QUANTITY {
            get {
                return ResourceManager.GetString("QUANTITY", resourceCulture);
            }
        }
        

        public static string RDC_BAYRIDGEHEIGHTTOHIGHT {
            get {
                return ResourceManager.GetString("RDC_BAYRIDGEHEIGHTTOHIGHT", resourceCulture);
            }
        }

        public static string RDC_BAYWIDTHCANNOTBEGREATERTHAN {
            get {
                return ResourceManager.GetString("RDC_BAYWIDTHCANNOTBEGREATERTHAN", resourceCulture);
            }
        }

        public static string RDC_L_CANNOTBELESSTHAN {
            get {
                return ResourceManager.GetString("RDC_L_CANNOTBELESSTHAN", resourceCulture);
            }
        }
        

        public static string RDC_PAR1CANNOTBELESSTHANPAR2 {
            get {
                return ResourceManager.GetString("RDC_PAR1CANNOTBELESSTHANPAR2", resourceCulture);
            }
        }
        

        public static string RDC_ROOFHOODLENGTHCANNOTBEMORETHAN {
            get {
                return ResourceManager.GetString("RDC_ROOFHOODLENGTHCANNOTBEMORETHAN", resourceCulture);
            }
        }
        

        public static string RDC_SLOPEMUSTBELESSTHEN65 {
            get {
                return ResourceManager.GetString("RDC_SLOPEMUSTBELESSTHEN65", resourceCulture);
            }
        }
        

        public static string RDC_VALUEMUSTBEPOSITIVE {
            get {
                return ResourceManager.GetString("RDC_VALUEMUSTBEPOSITIVE", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNE_A {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNE_A", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNE_ALFAANGLE {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNE_ALFAANGLE", resourceCulture);
            }
        }
        

        public static string RDD_ROOFDESIGNE_ALFAPERCENT {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNE_ALFAPERCENT", resourceCulture);
            }
        }
        

        public static string RDD_ROOFDESIGNE_B {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNE_B", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNE_C {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNE_C", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNE_D {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNE_D", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNE_E {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNE_E", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNE_F {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNE_F", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNE_G {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNE_G", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNE_H {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNE_H", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNE_HE {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNE_HE", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNE_I {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNE_I", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNE_J {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNE_J", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNE_L {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNE_L", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNE_XE {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNE_XE", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNE_XE1 {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNE_XE1", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNG_A {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNG_A", resourceCulture);
            }
        }
        

        public static string RDD_ROOFDESIGNG_ALFAANGLE {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNG_ALFAANGLE", resourceCulture);
            }
        }
        

        public static string RDD_ROOFDESIGNG_ALFAPERCENT {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNG_ALFAPERCENT", resourceCulture);
            }
        }
        

        public static string RDD_ROOFDESIGNG_B {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNG_B", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNG_C {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNG_C", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNG_D {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNG_D", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNG_E {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNG_E", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNG_ED {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNG_ED", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNG_EH {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNG_EH", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNG_EL {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNG_EL", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNG_EX {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNG_EX", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNG_F {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNG_F", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNG_FD {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNG_FD", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNG_FH {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNG_FH", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNG_FL {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNG_FL", resourceCulture);
            }
        }
        

        public static string RDD_ROOFDESIGNG_FX {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNG_FX", resourceCulture);
            }
        }
        

        public static string RDD_ROOFDESIGNG_HE {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNG_HE", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNG_L {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNG_L", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNG_XE {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNG_XE", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNG_XE1 {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNG_XE1", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNL_A {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNL_A", resourceCulture);
            }
        }
        

        public static string RDD_ROOFDESIGNL_ALFAANGLE {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNL_ALFAANGLE", resourceCulture);
            }
        }
        

        public static string RDD_ROOFDESIGNL_ALFAPERCENT {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNL_ALFAPERCENT", resourceCulture);
            }
        }
        

        public static string RDD_ROOFDESIGNL_B {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNL_B", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNL_C {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNL_C", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNL_D {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNL_D", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNL_E {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNL_E", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNL_F {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNL_F", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNL_HE {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNL_HE", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNL_L {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNL_L", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNL_XE {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNL_XE", resourceCulture);
            }
        }
        

        public static string RDD_ROOFDESIGNL_XE1 {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNL_XE1", resourceCulture);
            }
        }
        

        public static string RDD_ROOFDESIGNONESIDE_A {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNONESIDE_A", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNONESIDE_ALFAANGLE {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNONESIDE_ALFAANGLE", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNONESIDE_ALFAPERCENT {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNONESIDE_ALFAPERCENT", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNONESIDE_B {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNONESIDE_B", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNONESIDE_HE {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNONESIDE_HE", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNONESIDE_XE {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNONESIDE_XE", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNP_A {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNP_A", resourceCulture);
            }
        }

        public static string RDD_ROOFDESIGNP_ALFAANGLE {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNP_ALFAANGLE", resourceCulture);
            }
        }
        

        public static string RDD_ROOFDESIGNP_ALFAPERCENT {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNP_ALFAPERCENT", resourceCulture);
            }
        }
    }
}
