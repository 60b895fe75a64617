namespace FENRANIA.Localization {
    public partial class DataTranslation {
        
        public static string SELECTGUTTERING {
            get {
                return ResourceManager.GetString("SELECTGUTTERING", resourceCulture);
            }
        }
        
        public static string SELECTINSULATION {
            get {
                return ResourceManager.GetString("SELECTINSULATION", resourceCulture);
            }
        }
        
        public static string SELECTPRODUCT {
            get {
                return ResourceManager.GetString("SELECTPRODUCT", resourceCulture);
            }
        }
        
        public static string SELECTREGION {
            get {
                return ResourceManager.GetString("SELECTREGION", resourceCulture);
            }
        }
        
        public static string SELECTROOF {
            get {
                return ResourceManager.GetString("SELECTROOF", resourceCulture);
            }
        }
        
        public static string SELECTROOFDESIGN {
            get {
                return ResourceManager.GetString("SELECTROOFDESIGN", resourceCulture);
            }
        }
        
        public static string SELECTROOFINGSYSTEM {
            get {
                return ResourceManager.GetString("SELECTROOFINGSYSTEM", resourceCulture);
            }
        }
        
        public static string SELECTROOFPRODUCTTYPE {
            get {
                return ResourceManager.GetString("SELECTROOFPRODUCTTYPE", resourceCulture);
            }
        }
        
        public static string SELECTTHERMOINSULATION {
            get {
                return ResourceManager.GetString("SELECTTHERMOINSULATION", resourceCulture);
            }
        }
        
        public static string SENDDATE {
            get {
                return ResourceManager.GetString("SENDDATE", resourceCulture);
            }
        }
        
        public static string SENTDATE {
            get {
                return ResourceManager.GetString("SENTDATE", resourceCulture);
            }
        }
        
        public static string SEQUENCE {
            get {
                return ResourceManager.GetString("SEQUENCE", resourceCulture);
            }
        }
        
        public static string SERVICE {
            get {
                return ResourceManager.GetString("SERVICE", resourceCulture);
            }
        }
        
        public static string SETPROPERTIES {
            get {
                return ResourceManager.GetString("SETPROPERTIES", resourceCulture);
            }
        }
        
        public static string SETTINGNAME {
            get {
                return ResourceManager.GetString("SETTINGNAME", resourceCulture);
            }
        }
        
        public static string SETTINGS {
            get {
                return ResourceManager.GetString("SETTINGS", resourceCulture);
            }
        }
        
        public static string SETTINGVALUE {
            get {
                return ResourceManager.GetString("SETTINGVALUE", resourceCulture);
            }
        }
        
        public static string SHAPENAME {
            get {
                return ResourceManager.GetString("SHAPENAME", resourceCulture);
            }
        }
        
        public static string SHAPETYPEID {
            get {
                return ResourceManager.GetString("SHAPETYPEID", resourceCulture);
            }
        }
        
        public static string SHAREDBY {
            get {
                return ResourceManager.GetString("SHAREDBY", resourceCulture);
            }
        }
        
        public static string SHAREDCOUNT {
            get {
                return ResourceManager.GetString("SHAREDCOUNT", resourceCulture);
            }
        }
        
        public static string SHAREPRICELIST {
            get {
                return ResourceManager.GetString("SHAREPRICELIST", resourceCulture);
            }
        }
        
        public static string SHAREWITHDIFFERENTUSER {
            get {
                return ResourceManager.GetString("SHAREWITHDIFFERENTUSER", resourceCulture);
            }
        }
        
        public static string SHEET_LENGTH {
            get {
                return ResourceManager.GetString("SHEET_LENGTH", resourceCulture);
            }
        }
        
        public static string SHEETROUNDINGMETHOD_FULLMODULESONLY {
            get {
                return ResourceManager.GetString("SHEETROUNDINGMETHOD_FULLMODULESONLY", resourceCulture);
            }
        }
        
        public static string SHEETROUNDINGMETHOD_GROUPINGLENGTH {
            get {
                return ResourceManager.GetString("SHEETROUNDINGMETHOD_GROUPINGLENGTH", resourceCulture);
            }
        }
        
        public static string SHEETROUNDINGMETHOD_ROUNDINGLENGTHS {
            get {
                return ResourceManager.GetString("SHEETROUNDINGMETHOD_ROUNDINGLENGTHS", resourceCulture);
            }
        }
        
        public static string SHELLANDCOLORS {
            get {
                return ResourceManager.GetString("SHELLANDCOLORS", resourceCulture);
            }
        }
        
        public static string SHIFT_HV {
            get {
                return ResourceManager.GetString("SHIFT_HV", resourceCulture);
            }
        }
        
        public static string SHIFT_HV_INFOR {
            get {
                return ResourceManager.GetString("SHIFT_HV_INFOR", resourceCulture);
            }
        }
        
        public static string SHORTERTHANMIN {
            get {
                return ResourceManager.GetString("SHORTERTHANMIN", resourceCulture);
            }
        }
        
        public static string SHOULDBEAFTERSLOPECHANGE {
            get {
                return ResourceManager.GetString("SHOULDBEAFTERSLOPECHANGE", resourceCulture);
            }
        }
        
        public static string SHOULDBEOUTLINEAREA {
            get {
                return ResourceManager.GetString("SHOULDBEOUTLINEAREA", resourceCulture);
            }
        }
        
        public static string SHOULDBEOUTLINEHEIGHT {
            get {
                return ResourceManager.GetString("SHOULDBEOUTLINEHEIGHT", resourceCulture);
            }
        }
        
        public static string SHOULDBEPROJECTIONOUTLINELENGTH {
            get {
                return ResourceManager.GetString("SHOULDBEPROJECTIONOUTLINELENGTH", resourceCulture);
            }
        }
        
        public static string SHOULDBEREALOUTLINELENGTH {
            get {
                return ResourceManager.GetString("SHOULDBEREALOUTLINELENGTH", resourceCulture);
            }
        }
        
        public static string SHOULDBESLOPE {
            get {
                return ResourceManager.GetString("SHOULDBESLOPE", resourceCulture);
            }
        }
        
        public static string SHOWPOINTSID {
            get {
                return ResourceManager.GetString("SHOWPOINTSID", resourceCulture);
            }
        }
        
        public static string SIZE {
            get {
                return ResourceManager.GetString("SIZE", resourceCulture);
            }
        }
        
        public static string SIZE1 {
            get {
                return ResourceManager.GetString("SIZE1", resourceCulture);
            }
        }
        
        public static string SIZE2 {
            get {
                return ResourceManager.GetString("SIZE2", resourceCulture);
            }
        }
        
        public static string SIZEINKB {
            get {
                return ResourceManager.GetString("SIZEINKB", resourceCulture);
            }
        }
        
        public static string sk_SK {
            get {
                return ResourceManager.GetString("sk-SK", resourceCulture);
            }
        }
        
        public static string SKIP {
            get {
                return ResourceManager.GetString("SKIP", resourceCulture);
            }
        }
        
        public static string SKIPANDGOTOTHERMOINSULATION {
            get {
                return ResourceManager.GetString("SKIPANDGOTOTHERMOINSULATION", resourceCulture);
            }
        }
        
        public static string SLOPE {
            get {
                return ResourceManager.GetString("SLOPE", resourceCulture);
            }
        }
        
        public static string SLOPEDESCRIPTION {
            get {
                return ResourceManager.GetString("SLOPEDESCRIPTION", resourceCulture);
            }
        }
        
        public static string SLOPEONDOWN {
            get {
                return ResourceManager.GetString("SLOPEONDOWN", resourceCulture);
            }
        }
        
        public static string SLOPEONLEFT {
            get {
                return ResourceManager.GetString("SLOPEONLEFT", resourceCulture);
            }
        }
        
        public static string SLOPEONRIGHT {
            get {
                return ResourceManager.GetString("SLOPEONRIGHT", resourceCulture);
            }
        }
        
        public static string SLOPES_REPOSITORY {
            get {
                return ResourceManager.GetString("SLOPES_REPOSITORY", resourceCulture);
            }
        }
        
        public static string SLOPETYPE {
            get {
                return ResourceManager.GetString("SLOPETYPE", resourceCulture);
            }
        }
        
        public static string SLOPETYPE_DEGREE {
            get {
                return ResourceManager.GetString("SLOPETYPE_DEGREE", resourceCulture);
            }
        }
        
        public static string SLOPETYPE_LENGTH {
            get {
                return ResourceManager.GetString("SLOPETYPE_LENGTH", resourceCulture);
            }
        }
        
        public static string SLOPETYPE_PERCENT {
            get {
                return ResourceManager.GetString("SLOPETYPE_PERCENT", resourceCulture);
            }
        }
        
        public static string SLOPETYPE_REAL {
            get {
                return ResourceManager.GetString("SLOPETYPE_REAL", resourceCulture);
            }
        }
        
        public static string SLOT_LENGTH {
            get {
                return ResourceManager.GetString("SLOT_LENGTH", resourceCulture);
            }
        }
        
        public static string SLOT_WIDTH {
            get {
                return ResourceManager.GetString("SLOT_WIDTH", resourceCulture);
            }
        }
        
        public static string SLOTX {
            get {
                return ResourceManager.GetString("SLOTX", resourceCulture);
            }
        }
        
        public static string SLOTY {
            get {
                return ResourceManager.GetString("SLOTY", resourceCulture);
            }
        }
        
        public static string SMALLCOMPANYLOGOURL {
            get {
                return ResourceManager.GetString("SMALLCOMPANYLOGOURL", resourceCulture);
            }
        }
        
        public static string SMALLIMAGE {
            get {
                return ResourceManager.GetString("SMALLIMAGE", resourceCulture);
            }
        }
        
        public static string SNAPTOGRID {
            get {
                return ResourceManager.GetString("SNAPTOGRID", resourceCulture);
            }
        }
        
        public static string SOFFIT {
            get {
                return ResourceManager.GetString("SOFFIT", resourceCulture);
            }
        }
        
        public static string SOFFITAREA {
            get {
                return ResourceManager.GetString("SOFFITAREA", resourceCulture);
            }
        }
        
        public static string SOFFITBORDERTYPE_COMMON {
            get {
                return ResourceManager.GetString("SOFFITBORDERTYPE_COMMON", resourceCulture);
            }
        }
        
        public static string SOFFITBORDERTYPE_CORNER {
            get {
                return ResourceManager.GetString("SOFFITBORDERTYPE_CORNER", resourceCulture);
            }
        }
        
        public static string SOFFITBORDERTYPE_OUTER {
            get {
                return ResourceManager.GetString("SOFFITBORDERTYPE_OUTER", resourceCulture);
            }
        }
        
        public static string SOFFITBRD {
            get {
                return ResourceManager.GetString("SOFFITBRD", resourceCulture);
            }
        }
        
        public static string SOFFITMOUNTINGPLANE_PARALLELTOSLOPE {
            get {
                return ResourceManager.GetString("SOFFITMOUNTINGPLANE_PARALLELTOSLOPE", resourceCulture);
            }
        }
        
        public static string SOFFITMOUNTINGPLANE_PERPENDICULARTOFACADE {
            get {
                return ResourceManager.GetString("SOFFITMOUNTINGPLANE_PERPENDICULARTOFACADE", resourceCulture);
            }
        }
        
        public static string SOLDDATE {
            get {
                return ResourceManager.GetString("SOLDDATE", resourceCulture);
            }
        }
        
        public static string SPACING {
            get {
                return ResourceManager.GetString("SPACING", resourceCulture);
            }
        }
        
        public static string SPECIAL_DISCOUNT {
            get {
                return ResourceManager.GetString("SPECIAL_DISCOUNT", resourceCulture);
            }
        }
        
        public static string SPECIAL_DISCOUNT_AMOUNT {
            get {
                return ResourceManager.GetString("SPECIAL_DISCOUNT_AMOUNT", resourceCulture);
            }
        }
        
        public static string SPECIALDISCOUNTAMOUNT {
            get {
                return ResourceManager.GetString("SPECIALDISCOUNTAMOUNT", resourceCulture);
            }
        }
        
        public static string SPECIFICATION {
            get {
                return ResourceManager.GetString("SPECIFICATION", resourceCulture);
            }
        }
        
        public static string SPLIT {
            get {
                return ResourceManager.GetString("SPLIT", resourceCulture);
            }
        }
        
        public static string SQ_M {
            get {
                return ResourceManager.GetString("SQ_M", resourceCulture);
            }
        }
        
        public static string SR_SHAPEDIAMOND1 {
            get {
                return ResourceManager.GetString("SR_SHAPEDIAMOND1", resourceCulture);
            }
        }
        
        public static string SR_SHAPEDIAMOND2 {
            get {
                return ResourceManager.GetString("SR_SHAPEDIAMOND2", resourceCulture);
            }
        }
        
        public static string SR_SHAPEDIAMOND3 {
            get {
                return ResourceManager.GetString("SR_SHAPEDIAMOND3", resourceCulture);
            }
        }
        
        public static string SR_SHAPEEQUILATERALTRIANGLE1 {
            get {
                return ResourceManager.GetString("SR_SHAPEEQUILATERALTRIANGLE1", resourceCulture);
            }
        }
        
        public static string SR_SHAPEISOSCELESTRIANGLE1 {
            get {
                return ResourceManager.GetString("SR_SHAPEISOSCELESTRIANGLE1", resourceCulture);
            }
        }
        
        public static string SR_SHAPEISOSCELESTRIANGLEWITHDORMER1 {
            get {
                return ResourceManager.GetString("SR_SHAPEISOSCELESTRIANGLEWITHDORMER1", resourceCulture);
            }
        }
        
        public static string SR_SHAPERECTANGLE1 {
            get {
                return ResourceManager.GetString("SR_SHAPERECTANGLE1", resourceCulture);
            }
        }
        
        public static string SR_SHAPERECTANGLECUTCORNERS1 {
            get {
                return ResourceManager.GetString("SR_SHAPERECTANGLECUTCORNERS1", resourceCulture);
            }
        }
        
        public static string SR_SHAPERECTANGLECUTCORNERS2 {
            get {
                return ResourceManager.GetString("SR_SHAPERECTANGLECUTCORNERS2", resourceCulture);
            }
        }
        
        public static string SR_SHAPERECTANGLEWITHDORMER1 {
            get {
                return ResourceManager.GetString("SR_SHAPERECTANGLEWITHDORMER1", resourceCulture);
            }
        }
        
        public static string SR_SHAPERECTANGLEWITHDORMER1A {
            get {
                return ResourceManager.GetString("SR_SHAPERECTANGLEWITHDORMER1A", resourceCulture);
            }
        }
        
        public static string SR_SHAPERECTANGLEWITHDORMER2 {
            get {
                return ResourceManager.GetString("SR_SHAPERECTANGLEWITHDORMER2", resourceCulture);
            }
        }
        
        public static string SR_SHAPERECTANGLEWITHDORMER2A {
            get {
                return ResourceManager.GetString("SR_SHAPERECTANGLEWITHDORMER2A", resourceCulture);
            }
        }
        
        public static string SR_SHAPERECTANGLEWITHDORMER3 {
            get {
                return ResourceManager.GetString("SR_SHAPERECTANGLEWITHDORMER3", resourceCulture);
            }
        }
        
        public static string SR_SHAPERECTANGLEWITHDORMER3A {
            get {
                return ResourceManager.GetString("SR_SHAPERECTANGLEWITHDORMER3A", resourceCulture);
            }
        }
        
        public static string SR_SHAPETRAPEZIUM1 {
            get {
                return ResourceManager.GetString("SR_SHAPETRAPEZIUM1", resourceCulture);
            }
        }
        
        public static string SR_SHAPETRAPEZIUM2 {
            get {
                return ResourceManager.GetString("SR_SHAPETRAPEZIUM2", resourceCulture);
            }
        }
        
        public static string SR_SHAPETRAPEZIUM3 {
            get {
                return ResourceManager.GetString("SR_SHAPETRAPEZIUM3", resourceCulture);
            }
        }
        
        public static string SR_SHAPETRAPEZIUM4 {
            get {
                return ResourceManager.GetString("SR_SHAPETRAPEZIUM4", resourceCulture);
            }
        }
        
        public static string SR_SHAPETRAPEZIUM5 {
            get {
                return ResourceManager.GetString("SR_SHAPETRAPEZIUM5", resourceCulture);
            }
        }
        
        public static string SR_SHAPETRAPEZIUM6 {
            get {
                return ResourceManager.GetString("SR_SHAPETRAPEZIUM6", resourceCulture);
            }
        }
        
        public static string SR_SHAPETRIAGLE1 {
            get {
                return ResourceManager.GetString("SR_SHAPETRIAGLE1", resourceCulture);
            }
        }
        
        public static string SR_SHAPETRIAGLE2 {
            get {
                return ResourceManager.GetString("SR_SHAPETRIAGLE2", resourceCulture);
            }
        }
        
        public static string STARTENDPOSITION {
            get {
                return ResourceManager.GetString("STARTENDPOSITION", resourceCulture);
            }
        }
        
        public static string STATDATE {
            get {
                return ResourceManager.GetString("STATDATE", resourceCulture);
            }
        }
        
        public static string STORAGETYPE {
            get {
                return ResourceManager.GetString("STORAGETYPE", resourceCulture);
            }
        }
        
        public static string SUBJECT {
            get {
                return ResourceManager.GetString("SUBJECT", resourceCulture);
            }
        }
        
        public static string SUCCESSFULYSAVED {
            get {
                return ResourceManager.GetString("SUCCESSFULYSAVED", resourceCulture);
            }
        }
        
        public static string SUMMARY {
            get {
                return ResourceManager.GetString("SUMMARY", resourceCulture);
            }
        }
        
        public static string SVGCONTENT {
            get {
                return ResourceManager.GetString("SVGCONTENT", resourceCulture);
            }
        }
        
        public static string SYSTEMID {
            get {
                return ResourceManager.GetString("SYSTEMID", resourceCulture);
            }
        }
        
        public static string SYSTEMPARAMETERCODE {
            get {
                return ResourceManager.GetString("SYSTEMPARAMETERCODE", resourceCulture);
            }
        }
        
        public static string SYSTEMPARAMETERVALUE {
            get {
                return ResourceManager.GetString("SYSTEMPARAMETERVALUE", resourceCulture);
            }
        }
        
        public static string SYSTEMPARAMS {
            get {
                return ResourceManager.GetString("SYSTEMPARAMS", resourceCulture);
            }
        }
        
        public static string SYSTEMUPDATES {
            get {
                return ResourceManager.GetString("SYSTEMUPDATES", resourceCulture);
            }
        }
        
        public static string szt {
            get {
                return ResourceManager.GetString("szt", resourceCulture);
            }
        }
        
        public static string TAGS {
            get {
                return ResourceManager.GetString("TAGS", resourceCulture);
            }
        }
        
        public static string TECHLINK {
            get {
                return ResourceManager.GetString("TECHLINK", resourceCulture);
            }
        }
        
        public static string TELEPHONE {
            get {
                return ResourceManager.GetString("TELEPHONE", resourceCulture);
            }
        }
        
        public static string TERMSOFDELIVERYID {
            get {
                return ResourceManager.GetString("TERMSOFDELIVERYID", resourceCulture);
            }
        }
        
        public static string TESTCHILDID {
            get {
                return ResourceManager.GetString("TESTCHILDID", resourceCulture);
            }
        }
        
        public static string TESTCHILDNAME {
            get {
                return ResourceManager.GetString("TESTCHILDNAME", resourceCulture);
            }
        }
        
        public static string TESTMASTERID {
            get {
                return ResourceManager.GetString("TESTMASTERID", resourceCulture);
            }
        }
        
        public static string TESTMASTERNAME {
            get {
                return ResourceManager.GetString("TESTMASTERNAME", resourceCulture);
            }
        }
        
        public static string TEXTURES {
            get {
                return ResourceManager.GetString("TEXTURES", resourceCulture);
            }
        }
        
        public static string THERMOINSULATIONLAYER1 {
            get {
                return ResourceManager.GetString("THERMOINSULATIONLAYER1", resourceCulture);
            }
        }
        
        public static string THERMOINSULATIONLAYER2 {
            get {
                return ResourceManager.GetString("THERMOINSULATIONLAYER2", resourceCulture);
            }
        }
        
        public static string THERMOINSULATIONTHICKNESSLIMIT {
            get {
                return ResourceManager.GetString("THERMOINSULATIONTHICKNESSLIMIT", resourceCulture);
            }
        }
        
        public static string THICKNESS {
            get {
                return ResourceManager.GetString("THICKNESS", resourceCulture);
            }
        }
        
        public static string TILE_SIZE {
            get {
                return ResourceManager.GetString("TILE_SIZE", resourceCulture);
            }
        }
        
        public static string TILES {
            get {
                return ResourceManager.GetString("TILES", resourceCulture);
            }
        }
        
        public static string TO {
            get {
                return ResourceManager.GetString("TO", resourceCulture);
            }
        }
        
        public static string TODIM {
            get {
                return ResourceManager.GetString("TODIM", resourceCulture);
            }
        }
        
        public static string TOKENHASH {
            get {
                return ResourceManager.GetString("TOKENHASH", resourceCulture);
            }
        }
        
        public static string TOP_ENDING_METHOD {
            get {
                return ResourceManager.GetString("TOP_ENDING_METHOD", resourceCulture);
            }
        }
        
        public static string TOP_FINISH_LENGTH {
            get {
                return ResourceManager.GetString("TOP_FINISH_LENGTH", resourceCulture);
            }
        }
        
        public static string TOTAL {
            get {
                return ResourceManager.GetString("TOTAL", resourceCulture);
            }
        }
        
        public static string TOTAL_LENGTH {
            get {
                return ResourceManager.GetString("TOTAL_LENGTH", resourceCulture);
            }
        }
        
        public static string TOTAL_WIDTH {
            get {
                return ResourceManager.GetString("TOTAL_WIDTH", resourceCulture);
            }
        }
        
        public static string TRANSLATEOFFERLINES {
            get {
                return ResourceManager.GetString("TRANSLATEOFFERLINES", resourceCulture);
            }
        }
        
        public static string TRAPEZ {
            get {
                return ResourceManager.GetString("TRAPEZ", resourceCulture);
            }
        }
        
        public static string TRAPEZ2 {
            get {
                return ResourceManager.GetString("TRAPEZ2", resourceCulture);
            }
        }
        
        public static string TRAPEZOIDALBASE {
            get {
                return ResourceManager.GetString("TRAPEZOIDALBASE", resourceCulture);
            }
        }
        
        public static string TRAPEZOIDALHEIGHT {
            get {
                return ResourceManager.GetString("TRAPEZOIDALHEIGHT", resourceCulture);
            }
        }
        
        public static string TRAPEZOIDCOVERPATTERN_ALLCOVERED {
            get {
                return ResourceManager.GetString("TRAPEZOIDCOVERPATTERN_ALLCOVERED", resourceCulture);
            }
        }
        
        public static string TRAPEZOIDCOVERPATTERN_ALLEXCEPTMIDDLE {
            get {
                return ResourceManager.GetString("TRAPEZOIDCOVERPATTERN_ALLEXCEPTMIDDLE", resourceCulture);
            }
        }
        
        public static string TRAPEZOIDCOVERPATTERN_ONLYLEFT {
            get {
                return ResourceManager.GetString("TRAPEZOIDCOVERPATTERN_ONLYLEFT", resourceCulture);
            }
        }
        
        public static string TRAPEZOIDCOVERPATTERN_ONLYLEFTANDRIGHT {
            get {
                return ResourceManager.GetString("TRAPEZOIDCOVERPATTERN_ONLYLEFTANDRIGHT", resourceCulture);
            }
        }
        
        public static string TRAPEZOIDCOVERPATTERN_ONLYMIDDLE {
            get {
                return ResourceManager.GetString("TRAPEZOIDCOVERPATTERN_ONLYMIDDLE", resourceCulture);
            }
        }
        
        public static string TRAPEZOIDCOVERPATTERN_ONLYRIGHT {
            get {
                return ResourceManager.GetString("TRAPEZOIDCOVERPATTERN_ONLYRIGHT", resourceCulture);
            }
        }
        
        public static string TRAPEZOIDCOVERPATTERN_USERCUSTOM {
            get {
                return ResourceManager.GetString("TRAPEZOIDCOVERPATTERN_USERCUSTOM", resourceCulture);
            }
        }
        
        public static string TRAPEZP {
            get {
                return ResourceManager.GetString("TRAPEZP", resourceCulture);
            }
        }
        
        public static string TRAPEZPANELPATTERNRECOMMENDATION {
            get {
                return ResourceManager.GetString("TRAPEZPANELPATTERNRECOMMENDATION", resourceCulture);
            }
        }
        
        public static string TRAPEZS {
            get {
                return ResourceManager.GetString("TRAPEZS", resourceCulture);
            }
        }
        
        public static string TRIANGLEBASE {
            get {
                return ResourceManager.GetString("TRIANGLEBASE", resourceCulture);
            }
        }
        
        public static string TRIANGLEHEIGHT {
            get {
                return ResourceManager.GetString("TRIANGLEHEIGHT", resourceCulture);
            }
        }
        
        public static string TW_TH_SQ_M {
            get {
                return ResourceManager.GetString("TW_TH_SQ_M", resourceCulture);
            }
        }
        
        public static string TWOFACTORENABLED {
            get {
                return ResourceManager.GetString("TWOFACTORENABLED", resourceCulture);
            }
        }
        
        public static string UNDOPOINT {
            get {
                return ResourceManager.GetString("UNDOPOINT", resourceCulture);
            }
        }
        
        public static string UNIT {
            get {
                return ResourceManager.GetString("UNIT", resourceCulture);
            }
        }
        
        public static string UNIT_WEIGHT {
            get {
                return ResourceManager.GetString("UNIT_WEIGHT", resourceCulture);
            }
        }
        
        public static string UNITPRICE {
            get {
                return ResourceManager.GetString("UNITPRICE", resourceCulture);
            }
        }
        
        public static string UNITS {
            get {
                return ResourceManager.GetString("UNITS", resourceCulture);
            }
        }
        
        public static string UNITS_PER_BRACKET {
            get {
                return ResourceManager.GetString("UNITS_PER_BRACKET", resourceCulture);
            }
        }
        
        public static string UNLOCKED_SHAPE {
            get {
                return ResourceManager.GetString("UNLOCKED_SHAPE", resourceCulture);
            }
        }
        
        public static string UOM {
            get {
                return ResourceManager.GetString("UOM", resourceCulture);
            }
        }
        
        public static string UOMID {
            get {
                return ResourceManager.GetString("UOMID", resourceCulture);
            }
        }
        
        public static string UPDATEAPLIED {
            get {
                return ResourceManager.GetString("UPDATEAPLIED", resourceCulture);
            }
        }
        
        public static string UPDATEDXFROMY {
            get {
                return ResourceManager.GetString("UPDATEDXFROMY", resourceCulture);
            }
        }
        
        public static string UPDATEINDEXCLICK {
            get {
                return ResourceManager.GetString("UPDATEINDEXCLICK", resourceCulture);
            }
        }
        
        public static string UPDATEINFO {
            get {
                return ResourceManager.GetString("UPDATEINFO", resourceCulture);
            }
        }
        
        public static string UPDATINGVERSION {
            get {
                return ResourceManager.GetString("UPDATINGVERSION", resourceCulture);
            }
        }
        
        public static string UPPER_MARGIN {
            get {
                return ResourceManager.GetString("UPPER_MARGIN", resourceCulture);
            }
        }
        
        public static string UPPER_MARGIN_HINT {
            get {
                return ResourceManager.GetString("UPPER_MARGIN_HINT", resourceCulture);
            }
        }
        
        public static string UPPOINT1 {
            get {
                return ResourceManager.GetString("UPPOINT1", resourceCulture);
            }
        }
        
        public static string UPPOINT10 {
            get {
                return ResourceManager.GetString("UPPOINT10", resourceCulture);
            }
        }
        
        public static string URL {
            get {
                return ResourceManager.GetString("URL", resourceCulture);
            }
        }
        
        public static string USAGE {
            get {
                return ResourceManager.GetString("USAGE", resourceCulture);
            }
        }
        
        public static string USE_WASTE {
            get {
                return ResourceManager.GetString("USE_WASTE", resourceCulture);
            }
        }
        
        public static string USENEWBROWSER {
            get {
                return ResourceManager.GetString("USENEWBROWSER", resourceCulture);
            }
        }
        
        public static string USENEWBROWSER2 {
            get {
                return ResourceManager.GetString("USENEWBROWSER2", resourceCulture);
            }
        }
        
        public static string USEREMAIL {
            get {
                return ResourceManager.GetString("USEREMAIL", resourceCulture);
            }
        }
        
        public static string USEREXPIRATION {
            get {
                return ResourceManager.GetString("USEREXPIRATION", resourceCulture);
            }
        }
        
        public static string USERID {
            get {
                return ResourceManager.GetString("USERID", resourceCulture);
            }
        }
        
        public static string USERINCOMPANYNOTEXIST {
            get {
                return ResourceManager.GetString("USERINCOMPANYNOTEXIST", resourceCulture);
            }
        }
        
        public static string USERNAME {
            get {
                return ResourceManager.GetString("USERNAME", resourceCulture);
            }
        }
        
        public static string USERPARAMETERCODE {
            get {
                return ResourceManager.GetString("USERPARAMETERCODE", resourceCulture);
            }
        }
        
        public static string USERPARAMETERVALUE {
            get {
                return ResourceManager.GetString("USERPARAMETERVALUE", resourceCulture);
            }
        }
        
        public static string USEWASTE_NO {
            get {
                return ResourceManager.GetString("USEWASTE_NO", resourceCulture);
            }
        }
        
        public static string USEWASTE_YES {
            get {
                return ResourceManager.GetString("USEWASTE_YES", resourceCulture);
            }
        }
        
        public static string USEWASTE_YESSPLITINTO2PARTS {
            get {
                return ResourceManager.GetString("USEWASTE_YESSPLITINTO2PARTS", resourceCulture);
            }
        }
        
        public static string USING_BOTTOM_FINISH {
            get {
                return ResourceManager.GetString("USING_BOTTOM_FINISH", resourceCulture);
            }
        }
        
        public static string USING_LEFT_FINISH {
            get {
                return ResourceManager.GetString("USING_LEFT_FINISH", resourceCulture);
            }
        }
        
        public static string USING_RIGHT_FINISH {
            get {
                return ResourceManager.GetString("USING_RIGHT_FINISH", resourceCulture);
            }
        }
        
        public static string USING_TOP_FINISH {
            get {
                return ResourceManager.GetString("USING_TOP_FINISH", resourceCulture);
            }
        }
        
        public static string VALIDFROM {
            get {
                return ResourceManager.GetString("VALIDFROM", resourceCulture);
            }
        }
        
        public static string VALIDTO {
            get {
                return ResourceManager.GetString("VALIDTO", resourceCulture);
            }
        }
        
        public static string VALUENOTGREATERTHAN {
            get {
                return ResourceManager.GetString("VALUENOTGREATERTHAN", resourceCulture);
            }
        }
        
        public static string VALUENOTLOWERTHAN {
            get {
                return ResourceManager.GetString("VALUENOTLOWERTHAN", resourceCulture);
            }
        }
        
        public static string VALUEOFFER {
            get {
                return ResourceManager.GetString("VALUEOFFER", resourceCulture);
            }
        }
        
        public static string VARIANT {
            get {
                return ResourceManager.GetString("VARIANT", resourceCulture);
            }
        }
        
        public static string VATID {
            get {
                return ResourceManager.GetString("VATID", resourceCulture);
            }
        }
        
        public static string VATPERCENT {
            get {
                return ResourceManager.GetString("VATPERCENT", resourceCulture);
            }
        }
        
        public static string VATRATE {
            get {
                return ResourceManager.GetString("VATRATE", resourceCulture);
            }
        }
        
        public static string VATRATEOF {
            get {
                return ResourceManager.GetString("VATRATEOF", resourceCulture);
            }
        }
        
        public static string VENDORPRICELIST {
            get {
                return ResourceManager.GetString("VENDORPRICELIST", resourceCulture);
            }
        }
        
        public static string VERTICAL {
            get {
                return ResourceManager.GetString("VERTICAL", resourceCulture);
            }
        }
        
        public static string VERTICAL_ASSEMBLY_DIRECTION {
            get {
                return ResourceManager.GetString("VERTICAL_ASSEMBLY_DIRECTION", resourceCulture);
            }
        }
        
        public static string VERTICAL_ASSEMBLY_MODE {
            get {
                return ResourceManager.GetString("VERTICAL_ASSEMBLY_MODE", resourceCulture);
            }
        }
        
        public static string VIDEO {
            get {
                return ResourceManager.GetString("VIDEO", resourceCulture);
            }
        }
        
        public static string VIEW100 {
            get {
                return ResourceManager.GetString("VIEW100", resourceCulture);
            }
        }
        
        public static string VIEWTYPE {
            get {
                return ResourceManager.GetString("VIEWTYPE", resourceCulture);
            }
        }
    }
}
