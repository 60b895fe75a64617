namespace FENRANIA.Localization {
    public partial class DataTranslation {
        
        public static string DECLARED_NORM_M2 {
            get {
                return ResourceManager.GetString("DECLARED_NORM_M2", resourceCulture);
            }
        }
        
        public static string DEFAULT {
            get {
                return ResourceManager.GetString("DEFAULT", resourceCulture);
            }
        }
        
        public static string DEFAULTCURRENCYID {
            get {
                return ResourceManager.GetString("DEFAULTCURRENCYID", resourceCulture);
            }
        }
        
        public static string DEFAULTPRODUCTSETTYPEID {
            get {
                return ResourceManager.GetString("DEFAULTPRODUCTSETTYPEID", resourceCulture);
            }
        }
        
        public static string DEG_SLOPE_RANGE {
            get {
                return ResourceManager.GetString("DEG_SLOPE_RANGE", resourceCulture);
            }
        }
        
        public static string DELETEALLPOINTS {
            get {
                return ResourceManager.GetString("DELETEALLPOINTS", resourceCulture);
            }
        }
        
        public static string DELETED {
            get {
                return ResourceManager.GetString("DELETED", resourceCulture);
            }
        }
        
        public static string DELETEPOINT {
            get {
                return ResourceManager.GetString("DELETEPOINT", resourceCulture);
            }
        }
        
        public static string DELETEVARIANT {
            get {
                return ResourceManager.GetString("DELETEVARIANT", resourceCulture);
            }
        }
        
        public static string DELIVERYREMARKS {
            get {
                return ResourceManager.GetString("DELIVERYREMARKS", resourceCulture);
            }
        }
        
        public static string DEMANDOFFERLINEID {
            get {
                return ResourceManager.GetString("DEMANDOFFERLINEID", resourceCulture);
            }
        }
        
        public static string DESCRIPTION {
            get {
                return ResourceManager.GetString("DESCRIPTION", resourceCulture);
            }
        }
        
        public static string DETACH_FROM_ROOF {
            get {
                return ResourceManager.GetString("DETACH_FROM_ROOF", resourceCulture);
            }
        }
        
        public static string DEVELOPERUSER {
            get {
                return ResourceManager.GetString("DEVELOPERUSER", resourceCulture);
            }
        }
        
        public static string DF_DOCUMENT {
            get {
                return ResourceManager.GetString("DF_DOCUMENT", resourceCulture);
            }
        }
        
        public static string DF_OBJECT {
            get {
                return ResourceManager.GetString("DF_OBJECT", resourceCulture);
            }
        }
        
        public static string DF_OUTLINE {
            get {
                return ResourceManager.GetString("DF_OUTLINE", resourceCulture);
            }
        }
        
        public static string DF_SHAPECONTOUR {
            get {
                return ResourceManager.GetString("DF_SHAPECONTOUR", resourceCulture);
            }
        }
        
        public static string DF_SHAPEGAP {
            get {
                return ResourceManager.GetString("DF_SHAPEGAP", resourceCulture);
            }
        }
        
        public static string DIAMOND {
            get {
                return ResourceManager.GetString("DIAMOND", resourceCulture);
            }
        }
        
        public static string DIAMONDTILEASSEMBLY_FILLSPACE {
            get {
                return ResourceManager.GetString("DIAMONDTILEASSEMBLY_FILLSPACE", resourceCulture);
            }
        }
        
        public static string DIAMONDTILEASSEMBLY_WHOLETILESONLY {
            get {
                return ResourceManager.GetString("DIAMONDTILEASSEMBLY_WHOLETILESONLY", resourceCulture);
            }
        }
        
        public static string DIFFERENTCURRENCY {
            get {
                return ResourceManager.GetString("DIFFERENTCURRENCY", resourceCulture);
            }
        }
        
        public static string DIMENSION {
            get {
                return ResourceManager.GetString("DIMENSION", resourceCulture);
            }
        }
        
        public static string DIMENSIONCODE {
            get {
                return ResourceManager.GetString("DIMENSIONCODE", resourceCulture);
            }
        }
        
        public static string DIMENSIONING {
            get {
                return ResourceManager.GetString("DIMENSIONING", resourceCulture);
            }
        }
        
        public static string DIMENSIONINGID {
            get {
                return ResourceManager.GetString("DIMENSIONINGID", resourceCulture);
            }
        }
        
        public static string DIMENSIONROUNDINGMETHOD_GROUPINGLENGTH {
            get {
                return ResourceManager.GetString("DIMENSIONROUNDINGMETHOD_GROUPINGLENGTH", resourceCulture);
            }
        }
        
        public static string DIMENSIONROUNDINGMETHOD_REALLENGTH {
            get {
                return ResourceManager.GetString("DIMENSIONROUNDINGMETHOD_REALLENGTH", resourceCulture);
            }
        }
        
        public static string DIMENSIONROUNDINGMETHOD_ROUNDINGLENGTH {
            get {
                return ResourceManager.GetString("DIMENSIONROUNDINGMETHOD_ROUNDINGLENGTH", resourceCulture);
            }
        }
        
        public static string DISABLEDIMENSIONS {
            get {
                return ResourceManager.GetString("DISABLEDIMENSIONS", resourceCulture);
            }
        }
        
        public static string DISABLEOUTLINEFORM {
            get {
                return ResourceManager.GetString("DISABLEOUTLINEFORM", resourceCulture);
            }
        }
        
        public static string DISABLEPOINTFORM {
            get {
                return ResourceManager.GetString("DISABLEPOINTFORM", resourceCulture);
            }
        }
        
        public static string DISCOUNT {
            get {
                return ResourceManager.GetString("DISCOUNT", resourceCulture);
            }
        }
        
        public static string DiscountCoupon {
            get {
                return ResourceManager.GetString("DiscountCoupon", resourceCulture);
            }
        }
        
        public static string DIVISOR {
            get {
                return ResourceManager.GetString("DIVISOR", resourceCulture);
            }
        }
        
        public static string DMDDOCUMENTID {
            get {
                return ResourceManager.GetString("DMDDOCUMENTID", resourceCulture);
            }
        }
        
        public static string DMDMATERIALDEFINITIONID {
            get {
                return ResourceManager.GetString("DMDMATERIALDEFINITIONID", resourceCulture);
            }
        }
        
        public static string DMDMATERIALDEFINITIONTYPECODE {
            get {
                return ResourceManager.GetString("DMDMATERIALDEFINITIONTYPECODE", resourceCulture);
            }
        }
        
        public static string DMDMATERIALDEFINITIONTYPEID {
            get {
                return ResourceManager.GetString("DMDMATERIALDEFINITIONTYPEID", resourceCulture);
            }
        }
        
        public static string DMDMATERIALSYSTEMID {
            get {
                return ResourceManager.GetString("DMDMATERIALSYSTEMID", resourceCulture);
            }
        }
        
        public static string DMDNUMBER {
            get {
                return ResourceManager.GetString("DMDNUMBER", resourceCulture);
            }
        }
        
        public static string DMDOBJECTID {
            get {
                return ResourceManager.GetString("DMDOBJECTID", resourceCulture);
            }
        }
        
        public static string DMDOBJECTMATERIALID {
            get {
                return ResourceManager.GetString("DMDOBJECTMATERIALID", resourceCulture);
            }
        }
        
        public static string DMDOBJECTPROJECTIONID {
            get {
                return ResourceManager.GetString("DMDOBJECTPROJECTIONID", resourceCulture);
            }
        }
        
        public static string DMDOUTLINEID {
            get {
                return ResourceManager.GetString("DMDOUTLINEID", resourceCulture);
            }
        }
        
        public static string DMDOUTLINELAYERID {
            get {
                return ResourceManager.GetString("DMDOUTLINELAYERID", resourceCulture);
            }
        }
        
        public static string DMDOUTLINESLAYERID {
            get {
                return ResourceManager.GetString("DMDOUTLINESLAYERID", resourceCulture);
            }
        }
        
        public static string DMDPOINT1ID {
            get {
                return ResourceManager.GetString("DMDPOINT1ID", resourceCulture);
            }
        }
        
        public static string DMDPOINT2ID {
            get {
                return ResourceManager.GetString("DMDPOINT2ID", resourceCulture);
            }
        }
        
        public static string DMDPOINTID {
            get {
                return ResourceManager.GetString("DMDPOINTID", resourceCulture);
            }
        }
        
        public static string DMDSHAPEID {
            get {
                return ResourceManager.GetString("DMDSHAPEID", resourceCulture);
            }
        }
        
        public static string DMDSYSDATE {
            get {
                return ResourceManager.GetString("DMDSYSDATE", resourceCulture);
            }
        }
        
        public static string DMDSYSNUMBERINT {
            get {
                return ResourceManager.GetString("DMDSYSNUMBERINT", resourceCulture);
            }
        }
        
        public static string DMDSYSYEAR {
            get {
                return ResourceManager.GetString("DMDSYSYEAR", resourceCulture);
            }
        }
        
        public static string DOCDATE {
            get {
                return ResourceManager.GetString("DOCDATE", resourceCulture);
            }
        }
        
        public static string DOCNUMBER {
            get {
                return ResourceManager.GetString("DOCNUMBER", resourceCulture);
            }
        }
        
        public static string DOCSTATUSNEW {
            get {
                return ResourceManager.GetString("DOCSTATUSNEW", resourceCulture);
            }
        }
        
        public static string DOCSTATUSNOTSOLD {
            get {
                return ResourceManager.GetString("DOCSTATUSNOTSOLD", resourceCulture);
            }
        }
        
        public static string DOCSTATUSSENT {
            get {
                return ResourceManager.GetString("DOCSTATUSSENT", resourceCulture);
            }
        }
        
        public static string DOCSTATUSSOLD {
            get {
                return ResourceManager.GetString("DOCSTATUSSOLD", resourceCulture);
            }
        }
        
        public static string DOCSTATUSTRASH {
            get {
                return ResourceManager.GetString("DOCSTATUSTRASH", resourceCulture);
            }
        }
        
        public static string DOCUMENTNUMBER {
            get {
                return ResourceManager.GetString("DOCUMENTNUMBER", resourceCulture);
            }
        }
        
        public static string DOCUMENTSTATUSCODE {
            get {
                return ResourceManager.GetString("DOCUMENTSTATUSCODE", resourceCulture);
            }
        }
        
        public static string DOCUMENTSTATUSID {
            get {
                return ResourceManager.GetString("DOCUMENTSTATUSID", resourceCulture);
            }
        }
        
        public static string DOCUMENTVERSION {
            get {
                return ResourceManager.GetString("DOCUMENTVERSION", resourceCulture);
            }
        }
        
        public static string DOWNLOADOFFER {
            get {
                return ResourceManager.GetString("DOWNLOADOFFER", resourceCulture);
            }
        }
        
        public static string DOWNPOINT1 {
            get {
                return ResourceManager.GetString("DOWNPOINT1", resourceCulture);
            }
        }
        
        public static string DOWNPOINT10 {
            get {
                return ResourceManager.GetString("DOWNPOINT10", resourceCulture);
            }
        }
        
        public static string DRAFTVIEW_REAL {
            get {
                return ResourceManager.GetString("DRAFTVIEW_REAL", resourceCulture);
            }
        }
        
        public static string DRAFTVIEW_WITHSLOPE {
            get {
                return ResourceManager.GetString("DRAFTVIEW_WITHSLOPE", resourceCulture);
            }
        }
        
        public static string DRAWING2D {
            get {
                return ResourceManager.GetString("DRAWING2D", resourceCulture);
            }
        }
        
        public static string DRAWROOFINFOB1 {
            get {
                return ResourceManager.GetString("DRAWROOFINFOB1", resourceCulture);
            }
        }
        
        public static string DRAWROOFINFOG1 {
            get {
                return ResourceManager.GetString("DRAWROOFINFOG1", resourceCulture);
            }
        }
        
        public static string DRAWROOFINFOG2 {
            get {
                return ResourceManager.GetString("DRAWROOFINFOG2", resourceCulture);
            }
        }
        
        public static string DRAWROOFINFOS1 {
            get {
                return ResourceManager.GetString("DRAWROOFINFOS1", resourceCulture);
            }
        }
        
        public static string DRAWROOFINFOS2 {
            get {
                return ResourceManager.GetString("DRAWROOFINFOS2", resourceCulture);
            }
        }
        
        public static string DRAWROOFINFOS3 {
            get {
                return ResourceManager.GetString("DRAWROOFINFOS3", resourceCulture);
            }
        }
        
        public static string DRAWROOFINFOS4 {
            get {
                return ResourceManager.GetString("DRAWROOFINFOS4", resourceCulture);
            }
        }
        
        public static string DRAWROOFINFOS5 {
            get {
                return ResourceManager.GetString("DRAWROOFINFOS5", resourceCulture);
            }
        }
        
        public static string DROPDOWNCONNECTORTYPE {
            get {
                return ResourceManager.GetString("DROPDOWNCONNECTORTYPE", resourceCulture);
            }
        }
        
        public static string DROPDOWNPIPECONNECTORTYPE_BOTTOM {
            get {
                return ResourceManager.GetString("DROPDOWNPIPECONNECTORTYPE_BOTTOM", resourceCulture);
            }
        }
        
        public static string DROPDOWNPIPECONNECTORTYPE_ELBOW {
            get {
                return ResourceManager.GetString("DROPDOWNPIPECONNECTORTYPE_ELBOW", resourceCulture);
            }
        }
        
        public static string DROPDOWNPIPECONNECTORTYPE_SIMPLE {
            get {
                return ResourceManager.GetString("DROPDOWNPIPECONNECTORTYPE_SIMPLE", resourceCulture);
            }
        }
        
        public static string DURATION {
            get {
                return ResourceManager.GetString("DURATION", resourceCulture);
            }
        }
        
        public static string E1DMDOUTLINEID {
            get {
                return ResourceManager.GetString("E1DMDOUTLINEID", resourceCulture);
            }
        }
        
        public static string E1DMDPOINT1ID {
            get {
                return ResourceManager.GetString("E1DMDPOINT1ID", resourceCulture);
            }
        }
        
        public static string E1DMDPOINT2ID {
            get {
                return ResourceManager.GetString("E1DMDPOINT2ID", resourceCulture);
            }
        }
        
        public static string E1DMDSHAPEID {
            get {
                return ResourceManager.GetString("E1DMDSHAPEID", resourceCulture);
            }
        }
        
        public static string E2DMDOUTLINEID {
            get {
                return ResourceManager.GetString("E2DMDOUTLINEID", resourceCulture);
            }
        }
        
        public static string E2DMDPOINT1ID {
            get {
                return ResourceManager.GetString("E2DMDPOINT1ID", resourceCulture);
            }
        }
        
        public static string E2DMDPOINT2ID {
            get {
                return ResourceManager.GetString("E2DMDPOINT2ID", resourceCulture);
            }
        }
        
        public static string E2DMDSHAPEID {
            get {
                return ResourceManager.GetString("E2DMDSHAPEID", resourceCulture);
            }
        }
        
        public static string EAVEDEPTH_NOT_DEFINED {
            get {
                return ResourceManager.GetString("EAVEDEPTH_NOT_DEFINED", resourceCulture);
            }
        }
        
        public static string EAVES {
            get {
                return ResourceManager.GetString("EAVES", resourceCulture);
            }
        }
        
        public static string EAVESDEPTH {
            get {
                return ResourceManager.GetString("EAVESDEPTH", resourceCulture);
            }
        }
        
        public static string EDGE {
            get {
                return ResourceManager.GetString("EDGE", resourceCulture);
            }
        }
        
        public static string EDGELENGTH {
            get {
                return ResourceManager.GetString("EDGELENGTH", resourceCulture);
            }
        }
        
        public static string EDGELENGTH1 {
            get {
                return ResourceManager.GetString("EDGELENGTH1", resourceCulture);
            }
        }
        
        public static string EDGELENGTH2 {
            get {
                return ResourceManager.GetString("EDGELENGTH2", resourceCulture);
            }
        }
        
        public static string EDGESPACING {
            get {
                return ResourceManager.GetString("EDGESPACING", resourceCulture);
            }
        }
        
        public static string EDGETYPE {
            get {
                return ResourceManager.GetString("EDGETYPE", resourceCulture);
            }
        }
        
        public static string EDGEWITHSLOPE {
            get {
                return ResourceManager.GetString("EDGEWITHSLOPE", resourceCulture);
            }
        }
        
        public static string EDITPRIVILEGES {
            get {
                return ResourceManager.GetString("EDITPRIVILEGES", resourceCulture);
            }
        }
        
        public static string EFFECTIVE_LENGTH {
            get {
                return ResourceManager.GetString("EFFECTIVE_LENGTH", resourceCulture);
            }
        }
        
        public static string EFFECTIVE_WIDTH {
            get {
                return ResourceManager.GetString("EFFECTIVE_WIDTH", resourceCulture);
            }
        }
        
        public static string ELEVATION {
            get {
                return ResourceManager.GetString("ELEVATION", resourceCulture);
            }
        }
        
        public static string ELEVATIONHEIGHT {
            get {
                return ResourceManager.GetString("ELEVATIONHEIGHT", resourceCulture);
            }
        }
        
        public static string ELEVATIONINSULATION {
            get {
                return ResourceManager.GetString("ELEVATIONINSULATION", resourceCulture);
            }
        }
        
        public static string ELEVATIONS {
            get {
                return ResourceManager.GetString("ELEVATIONS", resourceCulture);
            }
        }
        
        public static string EMAIL {
            get {
                return ResourceManager.GetString("EMAIL", resourceCulture);
            }
        }
        
        public static string EMAILCONFIRMED {
            get {
                return ResourceManager.GetString("EMAILCONFIRMED", resourceCulture);
            }
        }
        
        public static string EMAILREQUIRED {
            get {
                return ResourceManager.GetString("EMAILREQUIRED", resourceCulture);
            }
        }
        
        public static string EMAILSAGREEMENT {
            get {
                return ResourceManager.GetString("EMAILSAGREEMENT", resourceCulture);
            }
        }
        
        public static string EMAILSUBJECTCUSTOMER {
            get {
                return ResourceManager.GetString("EMAILSUBJECTCUSTOMER", resourceCulture);
            }
        }
        
        public static string en_US {
            get {
                return ResourceManager.GetString("en-US", resourceCulture);
            }
        }
        
        public static string ENTRYNAME {
            get {
                return ResourceManager.GetString("ENTRYNAME", resourceCulture);
            }
        }
        
        public static string ENVELOPEROOF1 {
            get {
                return ResourceManager.GetString("ENVELOPEROOF1", resourceCulture);
            }
        }
        
        public static string ENVELOPEROOF2 {
            get {
                return ResourceManager.GetString("ENVELOPEROOF2", resourceCulture);
            }
        }
        
        public static string ENVELOPEROOF3 {
            get {
                return ResourceManager.GetString("ENVELOPEROOF3", resourceCulture);
            }
        }
        
        public static string ENVELOPEROOF4 {
            get {
                return ResourceManager.GetString("ENVELOPEROOF4", resourceCulture);
            }
        }
        
        public static string ERROR_ONLY2_SPECIALPANELS_ALLOWED {
            get {
                return ResourceManager.GetString("ERROR_ONLY2_SPECIALPANELS_ALLOWED", resourceCulture);
            }
        }
        
        public static string ERROR_SELECTION_FROM_CURRLAYER_ONLY {
            get {
                return ResourceManager.GetString("ERROR_SELECTION_FROM_CURRLAYER_ONLY", resourceCulture);
            }
        }
        
        public static string ERROR_TRAPEZPANEL_MISMATCH {
            get {
                return ResourceManager.GetString("ERROR_TRAPEZPANEL_MISMATCH", resourceCulture);
            }
        }
        
        public static string ERRORINPARAMETERS {
            get {
                return ResourceManager.GetString("ERRORINPARAMETERS", resourceCulture);
            }
        }
        
        public static string ERRORMESSAGE {
            get {
                return ResourceManager.GetString("ERRORMESSAGE", resourceCulture);
            }
        }
        
        public static string EW_TH_SQ_M {
            get {
                return ResourceManager.GetString("EW_TH_SQ_M", resourceCulture);
            }
        }
        
        public static string EXPIRATIONDATE {
            get {
                return ResourceManager.GetString("EXPIRATIONDATE", resourceCulture);
            }
        }
        
        public static string EXPIRESATUTC {
            get {
                return ResourceManager.GetString("EXPIRESATUTC", resourceCulture);
            }
        }
        
        public static string EXPORTED {
            get {
                return ResourceManager.GetString("EXPORTED", resourceCulture);
            }
        }
        
        public static string EXPORTEDDATE {
            get {
                return ResourceManager.GetString("EXPORTEDDATE", resourceCulture);
            }
        }
        
        public static string EXTERNALSHARINGID {
            get {
                return ResourceManager.GetString("EXTERNALSHARINGID", resourceCulture);
            }
        }
        
        public static string FEATURE1 {
            get {
                return ResourceManager.GetString("FEATURE1", resourceCulture);
            }
        }
        
        public static string FIELDREQUIRED {
            get {
                return ResourceManager.GetString("FIELDREQUIRED", resourceCulture);
            }
        }
        
        public static string FILEFORMAT {
            get {
                return ResourceManager.GetString("FILEFORMAT", resourceCulture);
            }
        }
        
        public static string FILENAME {
            get {
                return ResourceManager.GetString("FILENAME", resourceCulture);
            }
        }
        
        public static string FILEPATH {
            get {
                return ResourceManager.GetString("FILEPATH", resourceCulture);
            }
        }
        
        public static string FILEWITHNAMEALREADYEXISTS {
            get {
                return ResourceManager.GetString("FILEWITHNAMEALREADYEXISTS", resourceCulture);
            }
        }
        
        public static string FILLFORMANDWAITFORCONTACT {
            get {
                return ResourceManager.GetString("FILLFORMANDWAITFORCONTACT", resourceCulture);
            }
        }
        
        public static string FILLINDEXES {
            get {
                return ResourceManager.GetString("FILLINDEXES", resourceCulture);
            }
        }
        
        public static string FIRST_ROW_POSITION {
            get {
                return ResourceManager.GetString("FIRST_ROW_POSITION", resourceCulture);
            }
        }
        
        public static string FIRSTNAME {
            get {
                return ResourceManager.GetString("FIRSTNAME", resourceCulture);
            }
        }
        
        public static string FLAG {
            get {
                return ResourceManager.GetString("FLAG", resourceCulture);
            }
        }
        
        public static string FLASHING {
            get {
                return ResourceManager.GetString("FLASHING", resourceCulture);
            }
        }
        
        public static string FLASHINGASSEMBLYMODE_SHAREDELEMENTS {
            get {
                return ResourceManager.GetString("FLASHINGASSEMBLYMODE_SHAREDELEMENTS", resourceCulture);
            }
        }
        
        public static string FLASHINGASSEMBLYMODE_WHOLEELEMENTS {
            get {
                return ResourceManager.GetString("FLASHINGASSEMBLYMODE_WHOLEELEMENTS", resourceCulture);
            }
        }
        
        public static string FOOTERTEXT {
            get {
                return ResourceManager.GetString("FOOTERTEXT", resourceCulture);
            }
        }
        
        public static string FOREIGNPURCHASEORDERNUMBER {
            get {
                return ResourceManager.GetString("FOREIGNPURCHASEORDERNUMBER", resourceCulture);
            }
        }
        
        public static string FORMDATA {
            get {
                return ResourceManager.GetString("FORMDATA", resourceCulture);
            }
        }
        
        public static string FROM {
            get {
                return ResourceManager.GetString("FROM", resourceCulture);
            }
        }
        
        public static string FROMDIM {
            get {
                return ResourceManager.GetString("FROMDIM", resourceCulture);
            }
        }
        
        public static string FROMINQUIRY {
            get {
                return ResourceManager.GetString("FROMINQUIRY", resourceCulture);
            }
        }
        
        public static string FROMLEFT {
            get {
                return ResourceManager.GetString("FROMLEFT", resourceCulture);
            }
        }
        
        public static string FULL_MODULES_ONLY {
            get {
                return ResourceManager.GetString("FULL_MODULES_ONLY", resourceCulture);
            }
        }
        
        public static string FULLNAME {
            get {
                return ResourceManager.GetString("FULLNAME", resourceCulture);
            }
        }
        
        public static string FULLVERSION {
            get {
                return ResourceManager.GetString("FULLVERSION", resourceCulture);
            }
        }
        
        public static string FUNCTIONNOTAVAILABLEFORGANIZATION {
            get {
                return ResourceManager.GetString("FUNCTIONNOTAVAILABLEFORGANIZATION", resourceCulture);
            }
        }
        
        public static string GENERATEROOF {
            get {
                return ResourceManager.GetString("GENERATEROOF", resourceCulture);
            }
        }
        
        public static string GROSSDISCOUNTTOTAL {
            get {
                return ResourceManager.GetString("GROSSDISCOUNTTOTAL", resourceCulture);
            }
        }
        
        public static string GROSSPRICE {
            get {
                return ResourceManager.GetString("GROSSPRICE", resourceCulture);
            }
        }
        
        public static string GROSSVALUE {
            get {
                return ResourceManager.GetString("GROSSVALUE", resourceCulture);
            }
        }
        
        public static string GSDCONNECT {
            get {
                return ResourceManager.GetString("GSDCONNECT", resourceCulture);
            }
        }
        
        public static string GSDENDING {
            get {
                return ResourceManager.GetString("GSDENDING", resourceCulture);
            }
        }
        
        public static string GSDMOUNT {
            get {
                return ResourceManager.GetString("GSDMOUNT", resourceCulture);
            }
        }
        
        public static string GSDOTHER {
            get {
                return ResourceManager.GetString("GSDOTHER", resourceCulture);
            }
        }
        
        public static string GSDOWNPIPE {
            get {
                return ResourceManager.GetString("GSDOWNPIPE", resourceCulture);
            }
        }
        
        public static string GSDROPOUTL {
            get {
                return ResourceManager.GetString("GSDROPOUTL", resourceCulture);
            }
        }
        
        public static string GSGCONNECT {
            get {
                return ResourceManager.GetString("GSGCONNECT", resourceCulture);
            }
        }
        
        public static string GSGENDING {
            get {
                return ResourceManager.GetString("GSGENDING", resourceCulture);
            }
        }
        
        public static string GSGMOUNT {
            get {
                return ResourceManager.GetString("GSGMOUNT", resourceCulture);
            }
        }
        
        public static string GSGUTTER {
            get {
                return ResourceManager.GetString("GSGUTTER", resourceCulture);
            }
        }
        
        public static string GUTTERENDINGTYPE {
            get {
                return ResourceManager.GetString("GUTTERENDINGTYPE", resourceCulture);
            }
        }
        
        public static string GUTTERENDINGTYPE_INNERCORNER90 {
            get {
                return ResourceManager.GetString("GUTTERENDINGTYPE_INNERCORNER90", resourceCulture);
            }
        }
        
        public static string GUTTERENDINGTYPE_INNERCORNERCUSTOM {
            get {
                return ResourceManager.GetString("GUTTERENDINGTYPE_INNERCORNERCUSTOM", resourceCulture);
            }
        }
        
        public static string GUTTERENDINGTYPE_LEFTCAP {
            get {
                return ResourceManager.GetString("GUTTERENDINGTYPE_LEFTCAP", resourceCulture);
            }
        }
        
        public static string GUTTERENDINGTYPE_NONE {
            get {
                return ResourceManager.GetString("GUTTERENDINGTYPE_NONE", resourceCulture);
            }
        }
        
        public static string GUTTERENDINGTYPE_OUTERCORNER90 {
            get {
                return ResourceManager.GetString("GUTTERENDINGTYPE_OUTERCORNER90", resourceCulture);
            }
        }
        
        public static string GUTTERENDINGTYPE_OUTERCORNERCUSTOM {
            get {
                return ResourceManager.GetString("GUTTERENDINGTYPE_OUTERCORNERCUSTOM", resourceCulture);
            }
        }
        
        public static string GUTTERENDINGTYPE_RIGHTCAP {
            get {
                return ResourceManager.GetString("GUTTERENDINGTYPE_RIGHTCAP", resourceCulture);
            }
        }
        
        public static string GUTTERING {
            get {
                return ResourceManager.GetString("GUTTERING", resourceCulture);
            }
        }
        
        public static string HANDTOOL_STATUSDESCRIPTION {
            get {
                return ResourceManager.GetString("HANDTOOL_STATUSDESCRIPTION", resourceCulture);
            }
        }
        
        public static string HEAVYCOVER {
            get {
                return ResourceManager.GetString("HEAVYCOVER", resourceCulture);
            }
        }
        
        public static string HEIGHT {
            get {
                return ResourceManager.GetString("HEIGHT", resourceCulture);
            }
        }
        
        public static string HOLE {
            get {
                return ResourceManager.GetString("HOLE", resourceCulture);
            }
        }
        
        public static string HORIZONTAL {
            get {
                return ResourceManager.GetString("HORIZONTAL", resourceCulture);
            }
        }
        
        public static string HORIZONTAL_ASSEMBLY_DIRECTION {
            get {
                return ResourceManager.GetString("HORIZONTAL_ASSEMBLY_DIRECTION", resourceCulture);
            }
        }
        
        public static string hu_HU {
            get {
                return ResourceManager.GetString("hu-HU", resourceCulture);
            }
        }
        
        public static string HUMANADJUSTMENT {
            get {
                return ResourceManager.GetString("HUMANADJUSTMENT", resourceCulture);
            }
        }
        
        public static string ICONFILENAME {
            get {
                return ResourceManager.GetString("ICONFILENAME", resourceCulture);
            }
        }
        
        public static string ID {
            get {
                return ResourceManager.GetString("ID", resourceCulture);
            }
        }
        
        public static string IDENTATIONDEPTH {
            get {
                return ResourceManager.GetString("IDENTATIONDEPTH", resourceCulture);
            }
        }
        
        public static string IDENTATIONWIDTH {
            get {
                return ResourceManager.GetString("IDENTATIONWIDTH", resourceCulture);
            }
        }
        
        public static string IMPERIALUNITS_FOOT {
            get {
                return ResourceManager.GetString("IMPERIALUNITS_FOOT", resourceCulture);
            }
        }
        
        public static string IMPERIALUNITS_INCH {
            get {
                return ResourceManager.GetString("IMPERIALUNITS_INCH", resourceCulture);
            }
        }
        
        public static string IMPERIALUNITS_YARD {
            get {
                return ResourceManager.GetString("IMPERIALUNITS_YARD", resourceCulture);
            }
        }
        
        public static string INDEXPART {
            get {
                return ResourceManager.GetString("INDEXPART", resourceCulture);
            }
        }
        
        public static string INDIVIDUALSUBSCRIPTIONPRICE {
            get {
                return ResourceManager.GetString("INDIVIDUALSUBSCRIPTIONPRICE", resourceCulture);
            }
        }
        
        public static string INPUTKEYBOARD1 {
            get {
                return ResourceManager.GetString("INPUTKEYBOARD1", resourceCulture);
            }
        }
        
        public static string INPUTKEYBOARD2 {
            get {
                return ResourceManager.GetString("INPUTKEYBOARD2", resourceCulture);
            }
        }
        
        public static string INPUTMOUSE {
            get {
                return ResourceManager.GetString("INPUTMOUSE", resourceCulture);
            }
        }
        
        public static string INPUTUOM {
            get {
                return ResourceManager.GetString("INPUTUOM", resourceCulture);
            }
        }
        
        public static string INSULPANEL {
            get {
                return ResourceManager.GetString("INSULPANEL", resourceCulture);
            }
        }
        
        public static string INSULROLL {
            get {
                return ResourceManager.GetString("INSULROLL", resourceCulture);
            }
        }
        
        public static string INTERSTICE {
            get {
                return ResourceManager.GetString("INTERSTICE", resourceCulture);
            }
        }
        
        public static string INVALID_USER {
            get {
                return ResourceManager.GetString("INVALID_USER", resourceCulture);
            }
        }
        
        public static string INVIES {
            get {
                return ResourceManager.GetString("INVIES", resourceCulture);
            }
        }
        
        public static string IP {
            get {
                return ResourceManager.GetString("IP", resourceCulture);
            }
        }
        
        public static string IPADDRESS {
            get {
                return ResourceManager.GetString("IPADDRESS", resourceCulture);
            }
        }
        
        public static string ISCURRENTLY {
            get {
                return ResourceManager.GetString("ISCURRENTLY", resourceCulture);
            }
        }
        
        public static string ISINCLUDED {
            get {
                return ResourceManager.GetString("ISINCLUDED", resourceCulture);
            }
        }
        
        public static string ISREVOKED {
            get {
                return ResourceManager.GetString("ISREVOKED", resourceCulture);
            }
        }
        
        public static string ITM_GRID_CURRENCY {
            get {
                return ResourceManager.GetString("ITM_GRID_CURRENCY", resourceCulture);
            }
        }
        
        public static string ITM_GRID_DISCOUNT {
            get {
                return ResourceManager.GetString("ITM_GRID_DISCOUNT", resourceCulture);
            }
        }
    }
}
