namespace FENRANIA.Localization {
    public partial class DataTranslation {
        
        public static string ITM_GRID_GROSSSALESVALUE {
            get {
                return ResourceManager.GetString("ITM_GRID_GROSSSALESVALUE", resourceCulture);
            }
        }
        
        public static string ITM_GRID_LINEDESCRIPTION {
            get {
                return ResourceManager.GetString("ITM_GRID_LINEDESCRIPTION", resourceCulture);
            }
        }
        
        public static string ITM_GRID_MARKUP {
            get {
                return ResourceManager.GetString("ITM_GRID_MARKUP", resourceCulture);
            }
        }
        
        public static string ITM_GRID_NETPROFIT {
            get {
                return ResourceManager.GetString("ITM_GRID_NETPROFIT", resourceCulture);
            }
        }
        
        public static string ITM_GRID_PURCHASEVALUE {
            get {
                return ResourceManager.GetString("ITM_GRID_PURCHASEVALUE", resourceCulture);
            }
        }
        
        public static string ITM_GRID_QUANTITY {
            get {
                return ResourceManager.GetString("ITM_GRID_QUANTITY", resourceCulture);
            }
        }
        
        public static string ITM_GRID_RETAILPRICE {
            get {
                return ResourceManager.GetString("ITM_GRID_RETAILPRICE", resourceCulture);
            }
        }
        
        public static string ITM_GRID_SALESPRICE {
            get {
                return ResourceManager.GetString("ITM_GRID_SALESPRICE", resourceCulture);
            }
        }
        
        public static string ITM_GRID_SALESVALUE {
            get {
                return ResourceManager.GetString("ITM_GRID_SALESVALUE", resourceCulture);
            }
        }
        
        public static string ITM_GRID_SALESVALUEBEFORESPECIALDISCOUNT {
            get {
                return ResourceManager.GetString("ITM_GRID_SALESVALUEBEFORESPECIALDISCOUNT", resourceCulture);
            }
        }
        
        public static string ITM_GRID_UOM {
            get {
                return ResourceManager.GetString("ITM_GRID_UOM", resourceCulture);
            }
        }
        
        public static string ITM_GRID_VATRATE {
            get {
                return ResourceManager.GetString("ITM_GRID_VATRATE", resourceCulture);
            }
        }
        
        public static string ITM_OFFERSUMMARY {
            get {
                return ResourceManager.GetString("ITM_OFFERSUMMARY", resourceCulture);
            }
        }
        
        public static string ITM_PURCHASEVALUE {
            get {
                return ResourceManager.GetString("ITM_PURCHASEVALUE", resourceCulture);
            }
        }
        
        public static string ITM_SALESVALUE {
            get {
                return ResourceManager.GetString("ITM_SALESVALUE", resourceCulture);
            }
        }
        
        public static string ITM_SALESVALUEBEFOREDISCOUNT {
            get {
                return ResourceManager.GetString("ITM_SALESVALUEBEFOREDISCOUNT", resourceCulture);
            }
        }
        
        public static string ITM_TOPAY {
            get {
                return ResourceManager.GetString("ITM_TOPAY", resourceCulture);
            }
        }
        
        public static string ITM_TOPAYROUNDED {
            get {
                return ResourceManager.GetString("ITM_TOPAYROUNDED", resourceCulture);
            }
        }
        
        public static string ITM_TOTALDISCOUNT {
            get {
                return ResourceManager.GetString("ITM_TOTALDISCOUNT", resourceCulture);
            }
        }
        
        public static string ITM_TOTALDISCOUNT_WITH_SPECIAL {
            get {
                return ResourceManager.GetString("ITM_TOTALDISCOUNT_WITH_SPECIAL", resourceCulture);
            }
        }
        
        public static string ITM_TOTALPROFIT {
            get {
                return ResourceManager.GetString("ITM_TOTALPROFIT", resourceCulture);
            }
        }
        
        public static string ITM_TOTALVAT {
            get {
                return ResourceManager.GetString("ITM_TOTALVAT", resourceCulture);
            }
        }
        
        public static string JOINEDOUTLINES {
            get {
                return ResourceManager.GetString("JOINEDOUTLINES", resourceCulture);
            }
        }
        
        public static string KEEPPROPORTIONS {
            get {
                return ResourceManager.GetString("KEEPPROPORTIONS", resourceCulture);
            }
        }
        
        public static string KEYWORDS {
            get {
                return ResourceManager.GetString("KEYWORDS", resourceCulture);
            }
        }
        
        public static string KNOWMORE {
            get {
                return ResourceManager.GetString("KNOWMORE", resourceCulture);
            }
        }
        
        public static string LANGUAGEID {
            get {
                return ResourceManager.GetString("LANGUAGEID", resourceCulture);
            }
        }
        
        public static string LAST12M {
            get {
                return ResourceManager.GetString("LAST12M", resourceCulture);
            }
        }
        
        public static string LAST3M {
            get {
                return ResourceManager.GetString("LAST3M", resourceCulture);
            }
        }
        
        public static string LASTADDED {
            get {
                return ResourceManager.GetString("LASTADDED", resourceCulture);
            }
        }
        
        public static string LASTMODDATE {
            get {
                return ResourceManager.GetString("LASTMODDATE", resourceCulture);
            }
        }
        
        public static string LASTMODIFIEDOFFERS {
            get {
                return ResourceManager.GetString("LASTMODIFIEDOFFERS", resourceCulture);
            }
        }
        
        public static string LASTMODUSERID {
            get {
                return ResourceManager.GetString("LASTMODUSERID", resourceCulture);
            }
        }
        
        public static string LASTNAME {
            get {
                return ResourceManager.GetString("LASTNAME", resourceCulture);
            }
        }
        
        public static string LAYERNO {
            get {
                return ResourceManager.GetString("LAYERNO", resourceCulture);
            }
        }
        
        public static string LAYEROFFSETX {
            get {
                return ResourceManager.GetString("LAYEROFFSETX", resourceCulture);
            }
        }
        
        public static string LAYEROFFSETY {
            get {
                return ResourceManager.GetString("LAYEROFFSETY", resourceCulture);
            }
        }
        
        public static string LAYERS_COUNT {
            get {
                return ResourceManager.GetString("LAYERS_COUNT", resourceCulture);
            }
        }
        
        public static string LAYERSCOUNT_ONE {
            get {
                return ResourceManager.GetString("LAYERSCOUNT_ONE", resourceCulture);
            }
        }
        
        public static string LAYERSCOUNT_TWO {
            get {
                return ResourceManager.GetString("LAYERSCOUNT_TWO", resourceCulture);
            }
        }
        
        public static string LEAFLENGTH {
            get {
                return ResourceManager.GetString("LEAFLENGTH", resourceCulture);
            }
        }
        
        public static string LEAFWIDTH {
            get {
                return ResourceManager.GetString("LEAFWIDTH", resourceCulture);
            }
        }
        
        public static string LEFT_ENDING_METHOD {
            get {
                return ResourceManager.GetString("LEFT_ENDING_METHOD", resourceCulture);
            }
        }
        
        public static string LEFT_FINISH_WIDTH {
            get {
                return ResourceManager.GetString("LEFT_FINISH_WIDTH", resourceCulture);
            }
        }
        
        public static string LEFT_MARGIN {
            get {
                return ResourceManager.GetString("LEFT_MARGIN", resourceCulture);
            }
        }
        
        public static string LEFT_MARGIN_HINT {
            get {
                return ResourceManager.GetString("LEFT_MARGIN_HINT", resourceCulture);
            }
        }
        
        public static string LEFTPOINT1 {
            get {
                return ResourceManager.GetString("LEFTPOINT1", resourceCulture);
            }
        }
        
        public static string LEFTPOINT10 {
            get {
                return ResourceManager.GetString("LEFTPOINT10", resourceCulture);
            }
        }
        
        public static string LENGTH {
            get {
                return ResourceManager.GetString("LENGTH", resourceCulture);
            }
        }
        
        public static string LENGTH_RM {
            get {
                return ResourceManager.GetString("LENGTH_RM", resourceCulture);
            }
        }
        
        public static string LENGTH_ROUNDING {
            get {
                return ResourceManager.GetString("LENGTH_ROUNDING", resourceCulture);
            }
        }
        
        public static string LENGTH_TYPE {
            get {
                return ResourceManager.GetString("LENGTH_TYPE", resourceCulture);
            }
        }
        
        public static string LENGTH1 {
            get {
                return ResourceManager.GetString("LENGTH1", resourceCulture);
            }
        }
        
        public static string LENGTH2 {
            get {
                return ResourceManager.GetString("LENGTH2", resourceCulture);
            }
        }
        
        public static string LENGTHPERUNIT {
            get {
                return ResourceManager.GetString("LENGTHPERUNIT", resourceCulture);
            }
        }
        
        public static string LENGTHTYPE_ROLL {
            get {
                return ResourceManager.GetString("LENGTHTYPE_ROLL", resourceCulture);
            }
        }
        
        public static string LENGTHTYPE_SHEET {
            get {
                return ResourceManager.GetString("LENGTHTYPE_SHEET", resourceCulture);
            }
        }
        
        public static string LICCOUNT {
            get {
                return ResourceManager.GetString("LICCOUNT", resourceCulture);
            }
        }
        
        public static string LICENCETYPE {
            get {
                return ResourceManager.GetString("LICENCETYPE", resourceCulture);
            }
        }
        
        public static string LINEDESCRIPTION {
            get {
                return ResourceManager.GetString("LINEDESCRIPTION", resourceCulture);
            }
        }
        
        public static string LINETYPE {
            get {
                return ResourceManager.GetString("LINETYPE", resourceCulture);
            }
        }
        
        public static string LOCATIONPARAMS {
            get {
                return ResourceManager.GetString("LOCATIONPARAMS", resourceCulture);
            }
        }
        
        public static string LOCKOUTENABLED {
            get {
                return ResourceManager.GetString("LOCKOUTENABLED", resourceCulture);
            }
        }
        
        public static string LOCKOUTENDDATEUTC {
            get {
                return ResourceManager.GetString("LOCKOUTENDDATEUTC", resourceCulture);
            }
        }
        
        public static string LOGGEDUSER {
            get {
                return ResourceManager.GetString("LOGGEDUSER", resourceCulture);
            }
        }
        
        public static string LONGERTHANMAX {
            get {
                return ResourceManager.GetString("LONGERTHANMAX", resourceCulture);
            }
        }
        
        public static string lt_LT {
            get {
                return ResourceManager.GetString("lt-LT", resourceCulture);
            }
        }
        
        public static string lv_LV {
            get {
                return ResourceManager.GetString("lv-LV", resourceCulture);
            }
        }
        
        public static string m_2 {
            get {
                return ResourceManager.GetString("m 2", resourceCulture);
            }
        }
        
        public static string m_b {
            get {
                return ResourceManager.GetString("m b", resourceCulture);
            }
        }
        
        public static string m2 {
            get {
                return ResourceManager.GetString("m2", resourceCulture);
            }
        }
        
        public static string MANUFACTURER {
            get {
                return ResourceManager.GetString("MANUFACTURER", resourceCulture);
            }
        }
        
        public static string MARKUP {
            get {
                return ResourceManager.GetString("MARKUP", resourceCulture);
            }
        }
        
        public static string MASKPART {
            get {
                return ResourceManager.GetString("MASKPART", resourceCulture);
            }
        }
        
        public static string MATERIALDEFINITIONCODE {
            get {
                return ResourceManager.GetString("MATERIALDEFINITIONCODE", resourceCulture);
            }
        }
        
        public static string MATERIALDEFINITIONCODE1_TEXT {
            get {
                return ResourceManager.GetString("MATERIALDEFINITIONCODE1_TEXT", resourceCulture);
            }
        }
        
        public static string MATERIALDEFINITIONCODE10_TEXT {
            get {
                return ResourceManager.GetString("MATERIALDEFINITIONCODE10_TEXT", resourceCulture);
            }
        }
        
        public static string MATERIALDEFINITIONCODE11_TEXT {
            get {
                return ResourceManager.GetString("MATERIALDEFINITIONCODE11_TEXT", resourceCulture);
            }
        }
        
        public static string MATERIALDEFINITIONCODE12_TEXT {
            get {
                return ResourceManager.GetString("MATERIALDEFINITIONCODE12_TEXT", resourceCulture);
            }
        }
        
        public static string MATERIALDEFINITIONCODE13_TEXT {
            get {
                return ResourceManager.GetString("MATERIALDEFINITIONCODE13_TEXT", resourceCulture);
            }
        }
        
        public static string MATERIALDEFINITIONCODE14_TEXT {
            get {
                return ResourceManager.GetString("MATERIALDEFINITIONCODE14_TEXT", resourceCulture);
            }
        }
        
        public static string MATERIALDEFINITIONCODE15_TEXT {
            get {
                return ResourceManager.GetString("MATERIALDEFINITIONCODE15_TEXT", resourceCulture);
            }
        }
        
        public static string MATERIALDEFINITIONCODE16_TEXT {
            get {
                return ResourceManager.GetString("MATERIALDEFINITIONCODE16_TEXT", resourceCulture);
            }
        }
        
        public static string MATERIALDEFINITIONCODE17_TEXT {
            get {
                return ResourceManager.GetString("MATERIALDEFINITIONCODE17_TEXT", resourceCulture);
            }
        }
        
        public static string MATERIALDEFINITIONCODE18_TEXT {
            get {
                return ResourceManager.GetString("MATERIALDEFINITIONCODE18_TEXT", resourceCulture);
            }
        }
        
        public static string MATERIALDEFINITIONCODE2_TEXT {
            get {
                return ResourceManager.GetString("MATERIALDEFINITIONCODE2_TEXT", resourceCulture);
            }
        }
        
        public static string MATERIALDEFINITIONCODE20_TEXT {
            get {
                return ResourceManager.GetString("MATERIALDEFINITIONCODE20_TEXT", resourceCulture);
            }
        }
        
        public static string MATERIALDEFINITIONCODE21_TEXT {
            get {
                return ResourceManager.GetString("MATERIALDEFINITIONCODE21_TEXT", resourceCulture);
            }
        }
        
        public static string MATERIALDEFINITIONCODE3_TEXT {
            get {
                return ResourceManager.GetString("MATERIALDEFINITIONCODE3_TEXT", resourceCulture);
            }
        }
        
        public static string MATERIALDEFINITIONCODE33_TEXT {
            get {
                return ResourceManager.GetString("MATERIALDEFINITIONCODE33_TEXT", resourceCulture);
            }
        }
        
        public static string MATERIALDEFINITIONCODE4_TEXT {
            get {
                return ResourceManager.GetString("MATERIALDEFINITIONCODE4_TEXT", resourceCulture);
            }
        }
        
        public static string MATERIALDEFINITIONCODE5_TEXT {
            get {
                return ResourceManager.GetString("MATERIALDEFINITIONCODE5_TEXT", resourceCulture);
            }
        }
        
        public static string MATERIALDEFINITIONCODE6_TEXT {
            get {
                return ResourceManager.GetString("MATERIALDEFINITIONCODE6_TEXT", resourceCulture);
            }
        }
        
        public static string MATERIALDEFINITIONCODE7_TEXT {
            get {
                return ResourceManager.GetString("MATERIALDEFINITIONCODE7_TEXT", resourceCulture);
            }
        }
        
        public static string MATERIALDEFINITIONCODE8_TEXT {
            get {
                return ResourceManager.GetString("MATERIALDEFINITIONCODE8_TEXT", resourceCulture);
            }
        }
        
        public static string MATERIALDEFINITIONCODE9_TEXT {
            get {
                return ResourceManager.GetString("MATERIALDEFINITIONCODE9_TEXT", resourceCulture);
            }
        }
        
        public static string MATERIALSYSTEMCODE {
            get {
                return ResourceManager.GetString("MATERIALSYSTEMCODE", resourceCulture);
            }
        }
        
        public static string MAX_EFFECTIVE_LENGTH {
            get {
                return ResourceManager.GetString("MAX_EFFECTIVE_LENGTH", resourceCulture);
            }
        }
        
        public static string MAX_EFFECTIVE_WIDTH {
            get {
                return ResourceManager.GetString("MAX_EFFECTIVE_WIDTH", resourceCulture);
            }
        }
        
        public static string MAX_LENGTH {
            get {
                return ResourceManager.GetString("MAX_LENGTH", resourceCulture);
            }
        }
        
        public static string MAXLENGHTEXCEEDED {
            get {
                return ResourceManager.GetString("MAXLENGHTEXCEEDED", resourceCulture);
            }
        }
        
        public static string mb {
            get {
                return ResourceManager.GetString("mb", resourceCulture);
            }
        }
        
        public static string MEASURE1 {
            get {
                return ResourceManager.GetString("MEASURE1", resourceCulture);
            }
        }
        
        public static string MEASURE2 {
            get {
                return ResourceManager.GetString("MEASURE2", resourceCulture);
            }
        }
        
        public static string MEASURE3 {
            get {
                return ResourceManager.GetString("MEASURE3", resourceCulture);
            }
        }
        
        public static string MEASUREMENTSYSTEM_IMPERIAL {
            get {
                return ResourceManager.GetString("MEASUREMENTSYSTEM_IMPERIAL", resourceCulture);
            }
        }
        
        public static string MEASUREMENTSYSTEM_METRIC {
            get {
                return ResourceManager.GetString("MEASUREMENTSYSTEM_METRIC", resourceCulture);
            }
        }
        
        public static string MEASURESYSTEM {
            get {
                return ResourceManager.GetString("MEASURESYSTEM", resourceCulture);
            }
        }
        
        public static string MEASURESYSTEM1 {
            get {
                return ResourceManager.GetString("MEASURESYSTEM1", resourceCulture);
            }
        }
        
        public static string MERGE {
            get {
                return ResourceManager.GetString("MERGE", resourceCulture);
            }
        }
        
        public static string MESSAGE {
            get {
                return ResourceManager.GetString("MESSAGE", resourceCulture);
            }
        }
        
        public static string META_DESCRIPTION {
            get {
                return ResourceManager.GetString("META_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string METRICUNITS_CM {
            get {
                return ResourceManager.GetString("METRICUNITS_CM", resourceCulture);
            }
        }
        
        public static string METRICUNITS_M {
            get {
                return ResourceManager.GetString("METRICUNITS_M", resourceCulture);
            }
        }
        
        public static string METRICUNITS_MM {
            get {
                return ResourceManager.GetString("METRICUNITS_MM", resourceCulture);
            }
        }
        
        public static string MIN_EFFECTIVE_LENGTH {
            get {
                return ResourceManager.GetString("MIN_EFFECTIVE_LENGTH", resourceCulture);
            }
        }
        
        public static string MIN_EFFECTIVE_WIDTH {
            get {
                return ResourceManager.GetString("MIN_EFFECTIVE_WIDTH", resourceCulture);
            }
        }
        
        public static string MIN_LENGTH {
            get {
                return ResourceManager.GetString("MIN_LENGTH", resourceCulture);
            }
        }
        
        public static string MIN_SLOPE {
            get {
                return ResourceManager.GetString("MIN_SLOPE", resourceCulture);
            }
        }
        
        public static string MIN_SLOPE_WARNING {
            get {
                return ResourceManager.GetString("MIN_SLOPE_WARNING", resourceCulture);
            }
        }
        
        public static string MINDISTANCE {
            get {
                return ResourceManager.GetString("MINDISTANCE", resourceCulture);
            }
        }
        
        public static string MINDISTANCE_HINT {
            get {
                return ResourceManager.GetString("MINDISTANCE_HINT", resourceCulture);
            }
        }
        
        public static string MINIMUM_COVERAGE {
            get {
                return ResourceManager.GetString("MINIMUM_COVERAGE", resourceCulture);
            }
        }
        
        public static string MINSCRAPUSAGE {
            get {
                return ResourceManager.GetString("MINSCRAPUSAGE", resourceCulture);
            }
        }
        
        public static string MISSINGCONTOUR {
            get {
                return ResourceManager.GetString("MISSINGCONTOUR", resourceCulture);
            }
        }
        
        public static string MISSINGSCHEMASFORPRODUCTS {
            get {
                return ResourceManager.GetString("MISSINGSCHEMASFORPRODUCTS", resourceCulture);
            }
        }
        
        public static string mm {
            get {
                return ResourceManager.GetString("mm", resourceCulture);
            }
        }
        
        public static string mm2 {
            get {
                return ResourceManager.GetString("mm2", resourceCulture);
            }
        }
        
        public static string MN_ACCESSORIES {
            get {
                return ResourceManager.GetString("MN_ACCESSORIES", resourceCulture);
            }
        }
        
        public static string MN_ACCESSORY {
            get {
                return ResourceManager.GetString("MN_ACCESSORY", resourceCulture);
            }
        }
        
        public static string MN_ACCESSORY_LIBMATERIAL {
            get {
                return ResourceManager.GetString("MN_ACCESSORY_LIBMATERIAL", resourceCulture);
            }
        }
        
        public static string MN_ADDWINDOWHOLES {
            get {
                return ResourceManager.GetString("MN_ADDWINDOWHOLES", resourceCulture);
            }
        }
        
        public static string MN_APISENDOPTION {
            get {
                return ResourceManager.GetString("MN_APISENDOPTION", resourceCulture);
            }
        }
        
        public static string MN_ARRANGEMENT {
            get {
                return ResourceManager.GetString("MN_ARRANGEMENT", resourceCulture);
            }
        }
        
        public static string MN_ASSEMBLY {
            get {
                return ResourceManager.GetString("MN_ASSEMBLY", resourceCulture);
            }
        }
        
        public static string MN_BANDSX_ADD {
            get {
                return ResourceManager.GetString("MN_BANDSX_ADD", resourceCulture);
            }
        }
        
        public static string MN_BANDSX_CREATE {
            get {
                return ResourceManager.GetString("MN_BANDSX_CREATE", resourceCulture);
            }
        }
        
        public static string MN_BANDSX_DELETE {
            get {
                return ResourceManager.GetString("MN_BANDSX_DELETE", resourceCulture);
            }
        }
        
        public static string MN_BANDSY_ADD {
            get {
                return ResourceManager.GetString("MN_BANDSY_ADD", resourceCulture);
            }
        }
        
        public static string MN_BANDSY_CREATE {
            get {
                return ResourceManager.GetString("MN_BANDSY_CREATE", resourceCulture);
            }
        }
        
        public static string MN_BANDSY_DELETE {
            get {
                return ResourceManager.GetString("MN_BANDSY_DELETE", resourceCulture);
            }
        }
        
        public static string MN_CL_EXPORTRSD4XML {
            get {
                return ResourceManager.GetString("MN_CL_EXPORTRSD4XML", resourceCulture);
            }
        }
        
        public static string MN_CL_EXPORTXLS {
            get {
                return ResourceManager.GetString("MN_CL_EXPORTXLS", resourceCulture);
            }
        }
        
        public static string MN_CL_EXPORTXML {
            get {
                return ResourceManager.GetString("MN_CL_EXPORTXML", resourceCulture);
            }
        }
        
        public static string MN_CORNER_LIBMATERIAL {
            get {
                return ResourceManager.GetString("MN_CORNER_LIBMATERIAL", resourceCulture);
            }
        }
        
        public static string MN_CUTTINGLIST {
            get {
                return ResourceManager.GetString("MN_CUTTINGLIST", resourceCulture);
            }
        }
        
        public static string MN_DIAMONDTILE {
            get {
                return ResourceManager.GetString("MN_DIAMONDTILE", resourceCulture);
            }
        }
        
        public static string MN_DOCUMENT_METRIC {
            get {
                return ResourceManager.GetString("MN_DOCUMENT_METRIC", resourceCulture);
            }
        }
        
        public static string MN_DRAWINGMODE_DEPLOY {
            get {
                return ResourceManager.GetString("MN_DRAWINGMODE_DEPLOY", resourceCulture);
            }
        }
        
        public static string MN_DRAWINGMODE_DRAFT {
            get {
                return ResourceManager.GetString("MN_DRAWINGMODE_DRAFT", resourceCulture);
            }
        }
        
        public static string MN_FILE {
            get {
                return ResourceManager.GetString("MN_FILE", resourceCulture);
            }
        }
        
        public static string MN_FILE_CLOSE {
            get {
                return ResourceManager.GetString("MN_FILE_CLOSE", resourceCulture);
            }
        }
        
        public static string MN_FILE_EXPORT {
            get {
                return ResourceManager.GetString("MN_FILE_EXPORT", resourceCulture);
            }
        }
        
        public static string MN_FILE_EXPORT_OFFER {
            get {
                return ResourceManager.GetString("MN_FILE_EXPORT_OFFER", resourceCulture);
            }
        }
        
        public static string MN_FILE_NEW {
            get {
                return ResourceManager.GetString("MN_FILE_NEW", resourceCulture);
            }
        }
        
        public static string MN_FILE_OPEN {
            get {
                return ResourceManager.GetString("MN_FILE_OPEN", resourceCulture);
            }
        }
        
        public static string MN_FILE_OPENWORKCOPY {
            get {
                return ResourceManager.GetString("MN_FILE_OPENWORKCOPY", resourceCulture);
            }
        }
        
        public static string MN_FILE_PRINT {
            get {
                return ResourceManager.GetString("MN_FILE_PRINT", resourceCulture);
            }
        }
        
        public static string MN_FILE_SAVE {
            get {
                return ResourceManager.GetString("MN_FILE_SAVE", resourceCulture);
            }
        }
        
        public static string MN_FILE_SAVEAS {
            get {
                return ResourceManager.GetString("MN_FILE_SAVEAS", resourceCulture);
            }
        }
        
        public static string MN_FILE_SAVEWORKCOPY {
            get {
                return ResourceManager.GetString("MN_FILE_SAVEWORKCOPY", resourceCulture);
            }
        }
        
        public static string MN_FITTING {
            get {
                return ResourceManager.GetString("MN_FITTING", resourceCulture);
            }
        }
        
        public static string MN_HANDTOOL {
            get {
                return ResourceManager.GetString("MN_HANDTOOL", resourceCulture);
            }
        }
        
        public static string MN_ITEM_DELETE {
            get {
                return ResourceManager.GetString("MN_ITEM_DELETE", resourceCulture);
            }
        }
        
        public static string MN_ITEM_DELETEALL {
            get {
                return ResourceManager.GetString("MN_ITEM_DELETEALL", resourceCulture);
            }
        }
        
        public static string MN_ITEM_DESELECTALL {
            get {
                return ResourceManager.GetString("MN_ITEM_DESELECTALL", resourceCulture);
            }
        }
        
        public static string MN_ITEM_DUPLICATE {
            get {
                return ResourceManager.GetString("MN_ITEM_DUPLICATE", resourceCulture);
            }
        }
        
        public static string MN_ITEM_ENLARGE {
            get {
                return ResourceManager.GetString("MN_ITEM_ENLARGE", resourceCulture);
            }
        }
        
        public static string MN_ITEM_ENLARGE_MODULE {
            get {
                return ResourceManager.GetString("MN_ITEM_ENLARGE_MODULE", resourceCulture);
            }
        }
        
        public static string MN_ITEM_MERGE {
            get {
                return ResourceManager.GetString("MN_ITEM_MERGE", resourceCulture);
            }
        }
        
        public static string MN_ITEM_MOVE {
            get {
                return ResourceManager.GetString("MN_ITEM_MOVE", resourceCulture);
            }
        }
        
        public static string MN_ITEM_REDUCE {
            get {
                return ResourceManager.GetString("MN_ITEM_REDUCE", resourceCulture);
            }
        }
        
        public static string MN_ITEM_REDUCE_MODULE {
            get {
                return ResourceManager.GetString("MN_ITEM_REDUCE_MODULE", resourceCulture);
            }
        }
        
        public static string MN_ITEM_SELECTALL {
            get {
                return ResourceManager.GetString("MN_ITEM_SELECTALL", resourceCulture);
            }
        }
        
        public static string MN_ITEM_SELECTCOLUMN {
            get {
                return ResourceManager.GetString("MN_ITEM_SELECTCOLUMN", resourceCulture);
            }
        }
        
        public static string MN_ITEM_SELECTED {
            get {
                return ResourceManager.GetString("MN_ITEM_SELECTED", resourceCulture);
            }
        }
        
        public static string MN_ITEM_SELECTROW {
            get {
                return ResourceManager.GetString("MN_ITEM_SELECTROW", resourceCulture);
            }
        }
        
        public static string MN_ITEMS_REPLACE_MATERIAL {
            get {
                return ResourceManager.GetString("MN_ITEMS_REPLACE_MATERIAL", resourceCulture);
            }
        }
        
        public static string MN_ITEMS_REPLACE_RESET {
            get {
                return ResourceManager.GetString("MN_ITEMS_REPLACE_RESET", resourceCulture);
            }
        }
        
        public static string MN_ITM_ADD {
            get {
                return ResourceManager.GetString("MN_ITM_ADD", resourceCulture);
            }
        }
        
        public static string MN_ITM_ADD_CALC {
            get {
                return ResourceManager.GetString("MN_ITM_ADD_CALC", resourceCulture);
            }
        }
        
        public static string MN_ITM_ADD_OTH {
            get {
                return ResourceManager.GetString("MN_ITM_ADD_OTH", resourceCulture);
            }
        }
        
        public static string MN_ITM_DELETE {
            get {
                return ResourceManager.GetString("MN_ITM_DELETE", resourceCulture);
            }
        }
        
        public static string MN_ITM_EDIT {
            get {
                return ResourceManager.GetString("MN_ITM_EDIT", resourceCulture);
            }
        }
        
        public static string MN_ITM_UPDATEPRICES {
            get {
                return ResourceManager.GetString("MN_ITM_UPDATEPRICES", resourceCulture);
            }
        }
        
        public static string MN_MATERIAL {
            get {
                return ResourceManager.GetString("MN_MATERIAL", resourceCulture);
            }
        }
        
        public static string MN_MATERIAL_DELETE {
            get {
                return ResourceManager.GetString("MN_MATERIAL_DELETE", resourceCulture);
            }
        }
        
        public static string MN_MATERIALS {
            get {
                return ResourceManager.GetString("MN_MATERIALS", resourceCulture);
            }
        }
        
        public static string MN_MATERIALSEGMENT {
            get {
                return ResourceManager.GetString("MN_MATERIALSEGMENT", resourceCulture);
            }
        }
        
        public static string MN_MATERIALSHAPE {
            get {
                return ResourceManager.GetString("MN_MATERIALSHAPE", resourceCulture);
            }
        }
        
        public static string MN_METALTILE {
            get {
                return ResourceManager.GetString("MN_METALTILE", resourceCulture);
            }
        }
        
        public static string MN_MODE {
            get {
                return ResourceManager.GetString("MN_MODE", resourceCulture);
            }
        }
        
        public static string MN_MODIFYPOINTS {
            get {
                return ResourceManager.GetString("MN_MODIFYPOINTS", resourceCulture);
            }
        }
        
        public static string MN_MODULARMETALTILE {
            get {
                return ResourceManager.GetString("MN_MODULARMETALTILE", resourceCulture);
            }
        }
        
        public static string MN_OBJECT {
            get {
                return ResourceManager.GetString("MN_OBJECT", resourceCulture);
            }
        }
        
        public static string MN_OBJECT_COPY {
            get {
                return ResourceManager.GetString("MN_OBJECT_COPY", resourceCulture);
            }
        }
        
        public static string MN_OBJECT_DELETE {
            get {
                return ResourceManager.GetString("MN_OBJECT_DELETE", resourceCulture);
            }
        }
        
        public static string MN_OBJECT_IMPORTEAGLEVIEWJSON {
            get {
                return ResourceManager.GetString("MN_OBJECT_IMPORTEAGLEVIEWJSON", resourceCulture);
            }
        }
        
        public static string MN_OBJECT_IMPORTRSD4 {
            get {
                return ResourceManager.GetString("MN_OBJECT_IMPORTRSD4", resourceCulture);
            }
        }
        
        public static string MN_OBJECT_LIB {
            get {
                return ResourceManager.GetString("MN_OBJECT_LIB", resourceCulture);
            }
        }
        
        public static string MN_OBJECT_LIBOUTLINE {
            get {
                return ResourceManager.GetString("MN_OBJECT_LIBOUTLINE", resourceCulture);
            }
        }
        
        public static string MN_OBJECT_NEW {
            get {
                return ResourceManager.GetString("MN_OBJECT_NEW", resourceCulture);
            }
        }
        
        public static string MN_OBJECT_NEWOUTLINE {
            get {
                return ResourceManager.GetString("MN_OBJECT_NEWOUTLINE", resourceCulture);
            }
        }
        
        public static string MN_OBJECTPROJECTION {
            get {
                return ResourceManager.GetString("MN_OBJECTPROJECTION", resourceCulture);
            }
        }
        
        public static string MN_OBJECTS {
            get {
                return ResourceManager.GetString("MN_OBJECTS", resourceCulture);
            }
        }
    }
}
