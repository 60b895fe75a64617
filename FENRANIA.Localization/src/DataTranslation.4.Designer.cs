namespace FENRANIA.Localization {
    public partial class DataTranslation {
        
        public static string MN_OFFERVARIANTS {
            get {
                return ResourceManager.GetString("MN_OFFERVARIANTS", resourceCulture);
            }
        }
        
        public static string MN_OPTIMIZATION {
            get {
                return ResourceManager.GetString("MN_OPTIMIZATION", resourceCulture);
            }
        }
        
        public static string MN_OUTLINE_COPY {
            get {
                return ResourceManager.GetString("MN_OUTLINE_COPY", resourceCulture);
            }
        }
        
        public static string MN_OUTLINE_DELETE {
            get {
                return ResourceManager.GetString("MN_OUTLINE_DELETE", resourceCulture);
            }
        }
        
        public static string MN_OUTLINE_DRAWSHAPE {
            get {
                return ResourceManager.GetString("MN_OUTLINE_DRAWSHAPE", resourceCulture);
            }
        }
        
        public static string MN_OUTLINE_FLIPH {
            get {
                return ResourceManager.GetString("MN_OUTLINE_FLIPH", resourceCulture);
            }
        }
        
        public static string MN_OUTLINE_FLIPV {
            get {
                return ResourceManager.GetString("MN_OUTLINE_FLIPV", resourceCulture);
            }
        }
        
        public static string MN_OUTLINE_LIBSHAPE {
            get {
                return ResourceManager.GetString("MN_OUTLINE_LIBSHAPE", resourceCulture);
            }
        }
        
        public static string MN_OUTLINE_OPTIMIZE {
            get {
                return ResourceManager.GetString("MN_OUTLINE_OPTIMIZE", resourceCulture);
            }
        }
        
        public static string MN_OUTLINE_PITCH {
            get {
                return ResourceManager.GetString("MN_OUTLINE_PITCH", resourceCulture);
            }
        }
        
        public static string MN_OUTLINE_ROTATE {
            get {
                return ResourceManager.GetString("MN_OUTLINE_ROTATE", resourceCulture);
            }
        }
        
        public static string MN_OUTLINE_SELECTION {
            get {
                return ResourceManager.GetString("MN_OUTLINE_SELECTION", resourceCulture);
            }
        }
        
        public static string MN_OUTLINES {
            get {
                return ResourceManager.GetString("MN_OUTLINES", resourceCulture);
            }
        }
        
        public static string MN_POINT_DELETE {
            get {
                return ResourceManager.GetString("MN_POINT_DELETE", resourceCulture);
            }
        }
        
        public static string MN_POINT_DOWN {
            get {
                return ResourceManager.GetString("MN_POINT_DOWN", resourceCulture);
            }
        }
        
        public static string MN_POINT_UP {
            get {
                return ResourceManager.GetString("MN_POINT_UP", resourceCulture);
            }
        }
        
        public static string MN_POINTS {
            get {
                return ResourceManager.GetString("MN_POINTS", resourceCulture);
            }
        }
        
        public static string MN_PROJECT {
            get {
                return ResourceManager.GetString("MN_PROJECT", resourceCulture);
            }
        }
        
        public static string MN_PROJECTION_DELETE {
            get {
                return ResourceManager.GetString("MN_PROJECTION_DELETE", resourceCulture);
            }
        }
        
        public static string MN_PROJECTION_NEW {
            get {
                return ResourceManager.GetString("MN_PROJECTION_NEW", resourceCulture);
            }
        }
        
        public static string MN_PROJECTION_NEWLINK {
            get {
                return ResourceManager.GetString("MN_PROJECTION_NEWLINK", resourceCulture);
            }
        }
        
        public static string MN_PROPERTIES {
            get {
                return ResourceManager.GetString("MN_PROPERTIES", resourceCulture);
            }
        }
        
        public static string MN_QUIT {
            get {
                return ResourceManager.GetString("MN_QUIT", resourceCulture);
            }
        }
        
        public static string MN_RESULTS {
            get {
                return ResourceManager.GetString("MN_RESULTS", resourceCulture);
            }
        }
        
        public static string MN_SEGMENT_LIBMATERIAL {
            get {
                return ResourceManager.GetString("MN_SEGMENT_LIBMATERIAL", resourceCulture);
            }
        }
        
        public static string MN_SEGMENT_NEXT {
            get {
                return ResourceManager.GetString("MN_SEGMENT_NEXT", resourceCulture);
            }
        }
        
        public static string MN_SEGMENT_PREV {
            get {
                return ResourceManager.GetString("MN_SEGMENT_PREV", resourceCulture);
            }
        }
        
        public static string MN_SEGMENTS {
            get {
                return ResourceManager.GetString("MN_SEGMENTS", resourceCulture);
            }
        }
        
        public static string MN_SHAPE_COPY {
            get {
                return ResourceManager.GetString("MN_SHAPE_COPY", resourceCulture);
            }
        }
        
        public static string MN_SHAPE_DELETE {
            get {
                return ResourceManager.GetString("MN_SHAPE_DELETE", resourceCulture);
            }
        }
        
        public static string MN_SHAPE_FLIPH {
            get {
                return ResourceManager.GetString("MN_SHAPE_FLIPH", resourceCulture);
            }
        }
        
        public static string MN_SHAPE_FLIPV {
            get {
                return ResourceManager.GetString("MN_SHAPE_FLIPV", resourceCulture);
            }
        }
        
        public static string MN_SHAPE_LIBMATERIAL {
            get {
                return ResourceManager.GetString("MN_SHAPE_LIBMATERIAL", resourceCulture);
            }
        }
        
        public static string MN_SHAPE_LIBPRODUCTSET {
            get {
                return ResourceManager.GetString("MN_SHAPE_LIBPRODUCTSET", resourceCulture);
            }
        }
        
        public static string MN_SHAPE_MODIFY {
            get {
                return ResourceManager.GetString("MN_SHAPE_MODIFY", resourceCulture);
            }
        }
        
        public static string MN_SHAPE_MOVEPOINT {
            get {
                return ResourceManager.GetString("MN_SHAPE_MOVEPOINT", resourceCulture);
            }
        }
        
        public static string MN_SHAPE_PRODUCTSET {
            get {
                return ResourceManager.GetString("MN_SHAPE_PRODUCTSET", resourceCulture);
            }
        }
        
        public static string MN_SHAPE_ROTATE {
            get {
                return ResourceManager.GetString("MN_SHAPE_ROTATE", resourceCulture);
            }
        }
        
        public static string MN_SHAPEMATERIAL_CUTLINE {
            get {
                return ResourceManager.GetString("MN_SHAPEMATERIAL_CUTLINE", resourceCulture);
            }
        }
        
        public static string MN_SHAPEMATERIAL_DELETE {
            get {
                return ResourceManager.GetString("MN_SHAPEMATERIAL_DELETE", resourceCulture);
            }
        }
        
        public static string MN_SHAPEMATERIAL_SPLIT {
            get {
                return ResourceManager.GetString("MN_SHAPEMATERIAL_SPLIT", resourceCulture);
            }
        }
        
        public static string MN_SHAPEPOSITION {
            get {
                return ResourceManager.GetString("MN_SHAPEPOSITION", resourceCulture);
            }
        }
        
        public static string MN_SHAPES {
            get {
                return ResourceManager.GetString("MN_SHAPES", resourceCulture);
            }
        }
        
        public static string MN_SOFFIT {
            get {
                return ResourceManager.GetString("MN_SOFFIT", resourceCulture);
            }
        }
        
        public static string MN_SOFFIT_LIBMATERIAL {
            get {
                return ResourceManager.GetString("MN_SOFFIT_LIBMATERIAL", resourceCulture);
            }
        }
        
        public static string MN_SOFFITBORDER {
            get {
                return ResourceManager.GetString("MN_SOFFITBORDER", resourceCulture);
            }
        }
        
        public static string MN_SPECIAL_OPTIONS {
            get {
                return ResourceManager.GetString("MN_SPECIAL_OPTIONS", resourceCulture);
            }
        }
        
        public static string MN_TILE {
            get {
                return ResourceManager.GetString("MN_TILE", resourceCulture);
            }
        }
        
        public static string MN_TRAPEZ {
            get {
                return ResourceManager.GetString("MN_TRAPEZ", resourceCulture);
            }
        }
        
        public static string MN_VARIANT_DELETE {
            get {
                return ResourceManager.GetString("MN_VARIANT_DELETE", resourceCulture);
            }
        }
        
        public static string MN_VARIANT_NEW {
            get {
                return ResourceManager.GetString("MN_VARIANT_NEW", resourceCulture);
            }
        }
        
        public static string MNITEMCREATEORDER {
            get {
                return ResourceManager.GetString("MNITEMCREATEORDER", resourceCulture);
            }
        }
        
        public static string MODIFIEDDATE {
            get {
                return ResourceManager.GetString("MODIFIEDDATE", resourceCulture);
            }
        }
        
        public static string MODIFYDATE {
            get {
                return ResourceManager.GetString("MODIFYDATE", resourceCulture);
            }
        }
        
        public static string MODIFYLENGTH {
            get {
                return ResourceManager.GetString("MODIFYLENGTH", resourceCulture);
            }
        }
        
        public static string MODIFYLENGTH_TOOLTIP {
            get {
                return ResourceManager.GetString("MODIFYLENGTH_TOOLTIP", resourceCulture);
            }
        }
        
        public static string MODIFYPOINT {
            get {
                return ResourceManager.GetString("MODIFYPOINT", resourceCulture);
            }
        }
        
        public static string MODIFYUSERID {
            get {
                return ResourceManager.GetString("MODIFYUSERID", resourceCulture);
            }
        }
        
        public static string MODULAR {
            get {
                return ResourceManager.GetString("MODULAR", resourceCulture);
            }
        }
        
        public static string MODULAR2 {
            get {
                return ResourceManager.GetString("MODULAR2", resourceCulture);
            }
        }
        
        public static string MODULE_LENGTH {
            get {
                return ResourceManager.GetString("MODULE_LENGTH", resourceCulture);
            }
        }
        
        public static string MODULES_ASSEMBLY_METHOD {
            get {
                return ResourceManager.GetString("MODULES_ASSEMBLY_METHOD", resourceCulture);
            }
        }
        
        public static string MODULES_COUNT {
            get {
                return ResourceManager.GetString("MODULES_COUNT", resourceCulture);
            }
        }
        
        public static string MODULESASSEMBLYMETHOD_PARALLELBOND {
            get {
                return ResourceManager.GetString("MODULESASSEMBLYMETHOD_PARALLELBOND", resourceCulture);
            }
        }
        
        public static string MODULESASSEMBLYMETHOD_STRETCHERBOND {
            get {
                return ResourceManager.GetString("MODULESASSEMBLYMETHOD_STRETCHERBOND", resourceCulture);
            }
        }
        
        public static string MONTH {
            get {
                return ResourceManager.GetString("MONTH", resourceCulture);
            }
        }
        
        public static string MORETHANONEPRICE {
            get {
                return ResourceManager.GetString("MORETHANONEPRICE", resourceCulture);
            }
        }
        
        public static string MOUNTING_METHOD {
            get {
                return ResourceManager.GetString("MOUNTING_METHOD", resourceCulture);
            }
        }
        
        public static string MOUNTING_PLANE {
            get {
                return ResourceManager.GetString("MOUNTING_PLANE", resourceCulture);
            }
        }
        
        public static string MSG_BOARDING {
            get {
                return ResourceManager.GetString("MSG_BOARDING", resourceCulture);
            }
        }
        
        public static string MSG_DRAWING {
            get {
                return ResourceManager.GetString("MSG_DRAWING", resourceCulture);
            }
        }
        
        public static string MSG_DRAWING_MODIFY {
            get {
                return ResourceManager.GetString("MSG_DRAWING_MODIFY", resourceCulture);
            }
        }
        
        public static string MSG_DRAWING_NEW {
            get {
                return ResourceManager.GetString("MSG_DRAWING_NEW", resourceCulture);
            }
        }
        
        public static string MSG_HEAVYCOVER {
            get {
                return ResourceManager.GetString("MSG_HEAVYCOVER", resourceCulture);
            }
        }
        
        public static string MSG_ROOFNOTCONNECTED {
            get {
                return ResourceManager.GetString("MSG_ROOFNOTCONNECTED", resourceCulture);
            }
        }
        
        public static string MULTIPLIER {
            get {
                return ResourceManager.GetString("MULTIPLIER", resourceCulture);
            }
        }
        
        public static string MVC_ABOUT {
            get {
                return ResourceManager.GetString("MVC_ABOUT", resourceCulture);
            }
        }
        
        public static string MVC_ACCEPTEMAILING {
            get {
                return ResourceManager.GetString("MVC_ACCEPTEMAILING", resourceCulture);
            }
        }
        
        public static string MVC_ACCEPTRULES {
            get {
                return ResourceManager.GetString("MVC_ACCEPTRULES", resourceCulture);
            }
        }
        
        public static string MVC_ACCOUNT {
            get {
                return ResourceManager.GetString("MVC_ACCOUNT", resourceCulture);
            }
        }
        
        public static string MVC_ACCOUNTCOMMERCIAL {
            get {
                return ResourceManager.GetString("MVC_ACCOUNTCOMMERCIAL", resourceCulture);
            }
        }
        
        public static string MVC_ACCOUNTINFORMATION {
            get {
                return ResourceManager.GetString("MVC_ACCOUNTINFORMATION", resourceCulture);
            }
        }
        
        public static string MVC_ACCOUNTMAINUSER {
            get {
                return ResourceManager.GetString("MVC_ACCOUNTMAINUSER", resourceCulture);
            }
        }
        
        public static string MVC_ACCOUNTOPEN {
            get {
                return ResourceManager.GetString("MVC_ACCOUNTOPEN", resourceCulture);
            }
        }
        
        public static string MVC_ACCOUNTUSER {
            get {
                return ResourceManager.GetString("MVC_ACCOUNTUSER", resourceCulture);
            }
        }
        
        public static string MVC_ACTIONS {
            get {
                return ResourceManager.GetString("MVC_ACTIONS", resourceCulture);
            }
        }
        
        public static string MVC_ACTIVATESUBSCRIPTION {
            get {
                return ResourceManager.GetString("MVC_ACTIVATESUBSCRIPTION", resourceCulture);
            }
        }
        
        public static string MVC_ACTIVE {
            get {
                return ResourceManager.GetString("MVC_ACTIVE", resourceCulture);
            }
        }
        
        public static string MVC_ACTIVESUBSCRIPTIONS {
            get {
                return ResourceManager.GetString("MVC_ACTIVESUBSCRIPTIONS", resourceCulture);
            }
        }
        
        public static string MVC_ADDINGREGISTRATIONCODE {
            get {
                return ResourceManager.GetString("MVC_ADDINGREGISTRATIONCODE", resourceCulture);
            }
        }
        
        public static string MVC_ADMINISTRATION {
            get {
                return ResourceManager.GetString("MVC_ADMINISTRATION", resourceCulture);
            }
        }
        
        public static string MVC_ALREADYHAVESUBSCRIPTION {
            get {
                return ResourceManager.GetString("MVC_ALREADYHAVESUBSCRIPTION", resourceCulture);
            }
        }
        
        public static string MVC_AMOUNT {
            get {
                return ResourceManager.GetString("MVC_AMOUNT", resourceCulture);
            }
        }
        
        public static string MVC_ARCHIVEDITEMS {
            get {
                return ResourceManager.GetString("MVC_ARCHIVEDITEMS", resourceCulture);
            }
        }
        
        public static string MVC_ASK1 {
            get {
                return ResourceManager.GetString("MVC_ASK1", resourceCulture);
            }
        }
        
        public static string MVC_ASK10 {
            get {
                return ResourceManager.GetString("MVC_ASK10", resourceCulture);
            }
        }
        
        public static string MVC_ASK11 {
            get {
                return ResourceManager.GetString("MVC_ASK11", resourceCulture);
            }
        }
        
        public static string MVC_ASK12 {
            get {
                return ResourceManager.GetString("MVC_ASK12", resourceCulture);
            }
        }
        
        public static string MVC_ASK13 {
            get {
                return ResourceManager.GetString("MVC_ASK13", resourceCulture);
            }
        }
        
        public static string MVC_ASK14 {
            get {
                return ResourceManager.GetString("MVC_ASK14", resourceCulture);
            }
        }
        
        public static string MVC_ASK15 {
            get {
                return ResourceManager.GetString("MVC_ASK15", resourceCulture);
            }
        }
        
        public static string MVC_ASK16 {
            get {
                return ResourceManager.GetString("MVC_ASK16", resourceCulture);
            }
        }
        
        public static string MVC_ASK2 {
            get {
                return ResourceManager.GetString("MVC_ASK2", resourceCulture);
            }
        }
        
        public static string MVC_ASK3 {
            get {
                return ResourceManager.GetString("MVC_ASK3", resourceCulture);
            }
        }
        
        public static string MVC_ASK4 {
            get {
                return ResourceManager.GetString("MVC_ASK4", resourceCulture);
            }
        }
        
        public static string MVC_ASK5 {
            get {
                return ResourceManager.GetString("MVC_ASK5", resourceCulture);
            }
        }
        
        public static string MVC_ASK6 {
            get {
                return ResourceManager.GetString("MVC_ASK6", resourceCulture);
            }
        }
        
        public static string MVC_ASK7 {
            get {
                return ResourceManager.GetString("MVC_ASK7", resourceCulture);
            }
        }
        
        public static string MVC_ASK8 {
            get {
                return ResourceManager.GetString("MVC_ASK8", resourceCulture);
            }
        }
        
        public static string MVC_ASK9 {
            get {
                return ResourceManager.GetString("MVC_ASK9", resourceCulture);
            }
        }
        
        public static string MVC_AVAILABLE_ONLY_FULL_VER {
            get {
                return ResourceManager.GetString("MVC_AVAILABLE_ONLY_FULL_VER", resourceCulture);
            }
        }
        
        public static string MVC_AVAILABLELENGTHS {
            get {
                return ResourceManager.GetString("MVC_AVAILABLELENGTHS", resourceCulture);
            }
        }
        
        public static string MVC_BACK {
            get {
                return ResourceManager.GetString("MVC_BACK", resourceCulture);
            }
        }
        
        public static string MVC_CLOSE {
            get {
                return ResourceManager.GetString("MVC_CLOSE", resourceCulture);
            }
        }
        
        public static string MVC_COMMERCIAL {
            get {
                return ResourceManager.GetString("MVC_COMMERCIAL", resourceCulture);
            }
        }
        
        public static string MVC_COMPANIES {
            get {
                return ResourceManager.GetString("MVC_COMPANIES", resourceCulture);
            }
        }
        
        public static string MVC_COMPANYEXISTS {
            get {
                return ResourceManager.GetString("MVC_COMPANYEXISTS", resourceCulture);
            }
        }
        
        public static string MVC_COMPAREVERSIONS {
            get {
                return ResourceManager.GetString("MVC_COMPAREVERSIONS", resourceCulture);
            }
        }
        
        public static string MVC_CONFIRM {
            get {
                return ResourceManager.GetString("MVC_CONFIRM", resourceCulture);
            }
        }
        
        public static string MVC_CONFIRMATIONEMAIL {
            get {
                return ResourceManager.GetString("MVC_CONFIRMATIONEMAIL", resourceCulture);
            }
        }
        
        public static string MVC_CONFIRMATIONTHANKYOU {
            get {
                return ResourceManager.GetString("MVC_CONFIRMATIONTHANKYOU", resourceCulture);
            }
        }
        
        public static string MVC_CONTACT {
            get {
                return ResourceManager.GetString("MVC_CONTACT", resourceCulture);
            }
        }
        
        public static string MVC_CONTACT_US {
            get {
                return ResourceManager.GetString("MVC_CONTACT_US", resourceCulture);
            }
        }
        
        public static string MVC_CONTACTFORM {
            get {
                return ResourceManager.GetString("MVC_CONTACTFORM", resourceCulture);
            }
        }
        
        public static string MVC_COPY {
            get {
                return ResourceManager.GetString("MVC_COPY", resourceCulture);
            }
        }
        
        public static string MVC_COPYRANGE {
            get {
                return ResourceManager.GetString("MVC_COPYRANGE", resourceCulture);
            }
        }
        
        public static string MVC_CREATE {
            get {
                return ResourceManager.GetString("MVC_CREATE", resourceCulture);
            }
        }
        
        public static string MVC_CREATOREXTENSION {
            get {
                return ResourceManager.GetString("MVC_CREATOREXTENSION", resourceCulture);
            }
        }
        
        public static string MVC_CUSTOMERCITY {
            get {
                return ResourceManager.GetString("MVC_CUSTOMERCITY", resourceCulture);
            }
        }
        
        public static string MVC_CUSTOMERDATA {
            get {
                return ResourceManager.GetString("MVC_CUSTOMERDATA", resourceCulture);
            }
        }
        
        public static string MVC_CUSTOMEREMAIL {
            get {
                return ResourceManager.GetString("MVC_CUSTOMEREMAIL", resourceCulture);
            }
        }
        
        public static string MVC_CUSTOMERNAME {
            get {
                return ResourceManager.GetString("MVC_CUSTOMERNAME", resourceCulture);
            }
        }
        
        public static string MVC_CUSTOMERPOSTALCODE {
            get {
                return ResourceManager.GetString("MVC_CUSTOMERPOSTALCODE", resourceCulture);
            }
        }
        
        public static string MVC_CUSTOMERSTREET {
            get {
                return ResourceManager.GetString("MVC_CUSTOMERSTREET", resourceCulture);
            }
        }
        
        public static string MVC_CUSTOMERTEL {
            get {
                return ResourceManager.GetString("MVC_CUSTOMERTEL", resourceCulture);
            }
        }
        
        public static string MVC_DASHBOARD_CAPTION {
            get {
                return ResourceManager.GetString("MVC_DASHBOARD_CAPTION", resourceCulture);
            }
        }
        
        public static string MVC_DAYSTOEXPIREOFFER {
            get {
                return ResourceManager.GetString("MVC_DAYSTOEXPIREOFFER", resourceCulture);
            }
        }
        
        public static string MVC_DEFAULTDISCOUNT {
            get {
                return ResourceManager.GetString("MVC_DEFAULTDISCOUNT", resourceCulture);
            }
        }
        
        public static string MVC_DEFAULTVAT {
            get {
                return ResourceManager.GetString("MVC_DEFAULTVAT", resourceCulture);
            }
        }
        
        public static string MVC_DELETE {
            get {
                return ResourceManager.GetString("MVC_DELETE", resourceCulture);
            }
        }
        
        public static string MVC_DELETE_IT {
            get {
                return ResourceManager.GetString("MVC_DELETE_IT", resourceCulture);
            }
        }
        
        public static string MVC_DELETEALL {
            get {
                return ResourceManager.GetString("MVC_DELETEALL", resourceCulture);
            }
        }
        
        public static string MVC_DELETEPVPANEL {
            get {
                return ResourceManager.GetString("MVC_DELETEPVPANEL", resourceCulture);
            }
        }
        
        public static string MVC_DELETEPVPANELS {
            get {
                return ResourceManager.GetString("MVC_DELETEPVPANELS", resourceCulture);
            }
        }
        
        public static string MVC_DETAILS {
            get {
                return ResourceManager.GetString("MVC_DETAILS", resourceCulture);
            }
        }
        
        public static string MVC_DETAILS_OF_OFFER {
            get {
                return ResourceManager.GetString("MVC_DETAILS_OF_OFFER", resourceCulture);
            }
        }
        
        public static string MVC_DIMENSION_FROM_TO {
            get {
                return ResourceManager.GetString("MVC_DIMENSION_FROM_TO", resourceCulture);
            }
        }
        
        public static string MVC_DISCOUNT {
            get {
                return ResourceManager.GetString("MVC_DISCOUNT", resourceCulture);
            }
        }
        
        public static string MVC_DISCOVER_DRARIRO5 {
            get {
                return ResourceManager.GetString("MVC_DISCOVER_DRARIRO5", resourceCulture);
            }
        }
        
        public static string MVC_DLASTLOGIN {
            get {
                return ResourceManager.GetString("MVC_DLASTLOGIN", resourceCulture);
            }
        }
        
        public static string MVC_DLOGINCOUNT {
            get {
                return ResourceManager.GetString("MVC_DLOGINCOUNT", resourceCulture);
            }
        }
        
        public static string MVC_DOWNLOAD {
            get {
                return ResourceManager.GetString("MVC_DOWNLOAD", resourceCulture);
            }
        }
        
        public static string MVC_DOWNLOADED {
            get {
                return ResourceManager.GetString("MVC_DOWNLOADED", resourceCulture);
            }
        }
        
        public static string MVC_DVERSION {
            get {
                return ResourceManager.GetString("MVC_DVERSION", resourceCulture);
            }
        }
        
        public static string MVC_EDIT {
            get {
                return ResourceManager.GetString("MVC_EDIT", resourceCulture);
            }
        }
        
        public static string MVC_EDITINRSD5 {
            get {
                return ResourceManager.GetString("MVC_EDITINRSD5", resourceCulture);
            }
        }
        
        public static string MVC_EMAILCONFIRMATION {
            get {
                return ResourceManager.GetString("MVC_EMAILCONFIRMATION", resourceCulture);
            }
        }
        
        public static string MVC_ENTER_YOUR_EMAIL {
            get {
                return ResourceManager.GetString("MVC_ENTER_YOUR_EMAIL", resourceCulture);
            }
        }
        
        public static string MVC_ENTER_YOUR_EMAIL_TO_RESET_PASS {
            get {
                return ResourceManager.GetString("MVC_ENTER_YOUR_EMAIL_TO_RESET_PASS", resourceCulture);
            }
        }
        
        public static string MVC_EXPIREDSUBSCRIPTIONS {
            get {
                return ResourceManager.GetString("MVC_EXPIREDSUBSCRIPTIONS", resourceCulture);
            }
        }
        
        public static string MVC_EXTERNALLOGIN {
            get {
                return ResourceManager.GetString("MVC_EXTERNALLOGIN", resourceCulture);
            }
        }
        
        public static string MVC_FAQ {
            get {
                return ResourceManager.GetString("MVC_FAQ", resourceCulture);
            }
        }
        
        public static string MVC_FILLORDERFORM {
            get {
                return ResourceManager.GetString("MVC_FILLORDERFORM", resourceCulture);
            }
        }
        
        public static string MVC_FORGOTPASS {
            get {
                return ResourceManager.GetString("MVC_FORGOTPASS", resourceCulture);
            }
        }
        
        public static string MVC_FORGOTPASSWORDCHECKEMAIL {
            get {
                return ResourceManager.GetString("MVC_FORGOTPASSWORDCHECKEMAIL", resourceCulture);
            }
        }
        
        public static string MVC_FREEREGISTRATIONCODES {
            get {
                return ResourceManager.GetString("MVC_FREEREGISTRATIONCODES", resourceCulture);
            }
        }
        
        public static string MVC_GOODMORNING {
            get {
                return ResourceManager.GetString("MVC_GOODMORNING", resourceCulture);
            }
        }
        
        public static string MVC_HELP {
            get {
                return ResourceManager.GetString("MVC_HELP", resourceCulture);
            }
        }
        
        public static string MVC_HOME {
            get {
                return ResourceManager.GetString("MVC_HOME", resourceCulture);
            }
        }
        
        public static string MVC_HOWTOBUY1 {
            get {
                return ResourceManager.GetString("MVC_HOWTOBUY1", resourceCulture);
            }
        }
        
        public static string MVC_HOWTOBUY2 {
            get {
                return ResourceManager.GetString("MVC_HOWTOBUY2", resourceCulture);
            }
        }
        
        public static string MVC_HOWTOBUY3 {
            get {
                return ResourceManager.GetString("MVC_HOWTOBUY3", resourceCulture);
            }
        }
        
        public static string MVC_IMPORT {
            get {
                return ResourceManager.GetString("MVC_IMPORT", resourceCulture);
            }
        }
        
        public static string MVC_IMPORTPRODUCTSETS {
            get {
                return ResourceManager.GetString("MVC_IMPORTPRODUCTSETS", resourceCulture);
            }
        }
        
        public static string MVC_IMPORTPRODUCTSETSTEXT {
            get {
                return ResourceManager.GetString("MVC_IMPORTPRODUCTSETSTEXT", resourceCulture);
            }
        }
        
        public static string MVC_INACTIVE {
            get {
                return ResourceManager.GetString("MVC_INACTIVE", resourceCulture);
            }
        }
        
        public static string MVC_INFORMATION {
            get {
                return ResourceManager.GetString("MVC_INFORMATION", resourceCulture);
            }
        }
        
        public static string MVC_LANGUAGE {
            get {
                return ResourceManager.GetString("MVC_LANGUAGE", resourceCulture);
            }
        }
        
        public static string MVC_LASTLOGIN {
            get {
                return ResourceManager.GetString("MVC_LASTLOGIN", resourceCulture);
            }
        }
        
        public static string MVC_LINK {
            get {
                return ResourceManager.GetString("MVC_LINK", resourceCulture);
            }
        }
        
        public static string MVC_LOADFILE {
            get {
                return ResourceManager.GetString("MVC_LOADFILE", resourceCulture);
            }
        }
        
        public static string MVC_LOGIN {
            get {
                return ResourceManager.GetString("MVC_LOGIN", resourceCulture);
            }
        }
        
        public static string MVC_LOGINCOUNT {
            get {
                return ResourceManager.GetString("MVC_LOGINCOUNT", resourceCulture);
            }
        }
        
        public static string MVC_LOGININCORRECT {
            get {
                return ResourceManager.GetString("MVC_LOGININCORRECT", resourceCulture);
            }
        }
        
        public static string MVC_LOGINING {
            get {
                return ResourceManager.GetString("MVC_LOGINING", resourceCulture);
            }
        }
        
        public static string MVC_MANAGEREGIONS {
            get {
                return ResourceManager.GetString("MVC_MANAGEREGIONS", resourceCulture);
            }
        }
        
        public static string MVC_MANAGESUBSCRIPTIONS {
            get {
                return ResourceManager.GetString("MVC_MANAGESUBSCRIPTIONS", resourceCulture);
            }
        }
        
        public static string MVC_MANUFACTURER {
            get {
                return ResourceManager.GetString("MVC_MANUFACTURER", resourceCulture);
            }
        }
        
        public static string MVC_MANUFACTUREROFFER {
            get {
                return ResourceManager.GetString("MVC_MANUFACTUREROFFER", resourceCulture);
            }
        }
        
        public static string MVC_MANUFACTUREROFFERTEXT {
            get {
                return ResourceManager.GetString("MVC_MANUFACTUREROFFERTEXT", resourceCulture);
            }
        }
        
        public static string MVC_MODIFY {
            get {
                return ResourceManager.GetString("MVC_MODIFY", resourceCulture);
            }
        }
        
        public static string MVC_MODIFYPRODUCT {
            get {
                return ResourceManager.GetString("MVC_MODIFYPRODUCT", resourceCulture);
            }
        }
        
        public static string MVC_MODULE {
            get {
                return ResourceManager.GetString("MVC_MODULE", resourceCulture);
            }
        }
        
        public static string MVC_MORE {
            get {
                return ResourceManager.GetString("MVC_MORE", resourceCulture);
            }
        }
        
        public static string MVC_MOVETO {
            get {
                return ResourceManager.GetString("MVC_MOVETO", resourceCulture);
            }
        }
        
        public static string MVC_MUSTHAVECONFIRMEDEMAIL {
            get {
                return ResourceManager.GetString("MVC_MUSTHAVECONFIRMEDEMAIL", resourceCulture);
            }
        }
        
        public static string MVC_MYREGISTRATIONCODES {
            get {
                return ResourceManager.GetString("MVC_MYREGISTRATIONCODES", resourceCulture);
            }
        }
        
        public static string MVC_MYVALUATIONS {
            get {
                return ResourceManager.GetString("MVC_MYVALUATIONS", resourceCulture);
            }
        }
        
        public static string MVC_NAME {
            get {
                return ResourceManager.GetString("MVC_NAME", resourceCulture);
            }
        }
        
        public static string MVC_NEED_HELP {
            get {
                return ResourceManager.GetString("MVC_NEED_HELP", resourceCulture);
            }
        }
        
        public static string MVC_NEWFEATURE {
            get {
                return ResourceManager.GetString("MVC_NEWFEATURE", resourceCulture);
            }
        }
        
        public static string MVC_NEWPRODUCT {
            get {
                return ResourceManager.GetString("MVC_NEWPRODUCT", resourceCulture);
            }
        }
        
        public static string MVC_NEWPRODUCTSET {
            get {
                return ResourceManager.GetString("MVC_NEWPRODUCTSET", resourceCulture);
            }
        }
        
        public static string MVC_NEWRANGE {
            get {
                return ResourceManager.GetString("MVC_NEWRANGE", resourceCulture);
            }
        }
        
        public static string MVC_NEWREGION {
            get {
                return ResourceManager.GetString("MVC_NEWREGION", resourceCulture);
            }
        }
    }
}
