#pragma warning disable 1591

namespace FENRANIA.Localization {
    
    
    public partial class DataTranslation {
        
        public static string RDD_ROOFDESIGNP_B {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNP_B", resourceCulture);
            }
        }
        
        public static string RDD_ROOFDESIGNP_C {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNP_C", resourceCulture);
            }
        }
        
        public static string RDD_ROOFDESIGNP_D {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNP_D", resourceCulture);
            }
        }
        
        public static string RDD_ROOFDESIGNP_HE {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNP_HE", resourceCulture);
            }
        }
        
        public static string RDD_ROOFDESIGNP_L {
            get {
                return ResourceManager.GetString("RDD_ROOFDESIGNP_L", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNE_A {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNE_A", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNE_ALFAANGLE {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNE_ALFAANGLE", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNE_ALFAPERCENT {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNE_ALFAPERCENT", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNE_B {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNE_B", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNE_C {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNE_C", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNE_D {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNE_D", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNE_E {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNE_E", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNE_F {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNE_F", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNE_G {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNE_G", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNE_H {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNE_H", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNE_HE {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNE_HE", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNE_I {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNE_I", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNE_J {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNE_J", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNE_L {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNE_L", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNE_XE {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNE_XE", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNG_A {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNG_A", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNG_ALFAANGLE {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNG_ALFAANGLE", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNG_ALFAPERCENT {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNG_ALFAPERCENT", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNG_B {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNG_B", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNG_C {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNG_C", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNG_D {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNG_D", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNG_E {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNG_E", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNG_ED {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNG_ED", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNG_EH {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNG_EH", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNG_EL {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNG_EL", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNG_EX {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNG_EX", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNG_F {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNG_F", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNG_FD {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNG_FD", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNG_FH {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNG_FH", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNG_FL {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNG_FL", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNG_FX {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNG_FX", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNG_HE {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNG_HE", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNG_L {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNG_L", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNG_XE {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNG_XE", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNL_A {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNL_A", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNL_ALFAANGLE {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNL_ALFAANGLE", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNL_ALFAPERCENT {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNL_ALFAPERCENT", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNL_B {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNL_B", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNL_C {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNL_C", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNL_D {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNL_D", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNL_E {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNL_E", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNL_F {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNL_F", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNL_HE {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNL_HE", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNL_L {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNL_L", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNL_XE {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNL_XE", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNONESIDE_A {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNONESIDE_A", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNONESIDE_ALFAANGLE {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNONESIDE_ALFAANGLE", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNONESIDE_ALFAPERCENT {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNONESIDE_ALFAPERCENT", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNONESIDE_B {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNONESIDE_B", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNONESIDE_HE {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNONESIDE_HE", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNONESIDE_XE {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNONESIDE_XE", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNP_A {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNP_A", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNP_ALFAANGLE {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNP_ALFAANGLE", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNP_ALFAPERCENT {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNP_ALFAPERCENT", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNP_B {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNP_B", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNP_C {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNP_C", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNP_D {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNP_D", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNP_HE {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNP_HE", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNP_L {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNP_L", resourceCulture);
            }
        }
        
        public static string RDE_ROOFDESIGNP_XE {
            get {
                return ResourceManager.GetString("RDE_ROOFDESIGNP_XE", resourceCulture);
            }
        }
        
        public static string READONLY {
            get {
                return ResourceManager.GetString("READONLY", resourceCulture);
            }
        }
        
        public static string REALOUTLINELENGTH {
            get {
                return ResourceManager.GetString("REALOUTLINELENGTH", resourceCulture);
            }
        }
        
        public static string REFRESH {
            get {
                return ResourceManager.GetString("REFRESH", resourceCulture);
            }
        }
        
        public static string REGION {
            get {
                return ResourceManager.GetString("REGION", resourceCulture);
            }
        }
        
        public static string REGIONASSISTANTSUSERNAME {
            get {
                return ResourceManager.GetString("REGIONASSISTANTSUSERNAME", resourceCulture);
            }
        }
        
        public static string REGIONASSISTANTTEL {
            get {
                return ResourceManager.GetString("REGIONASSISTANTTEL", resourceCulture);
            }
        }
        
        public static string REGIONMANAGERUSERNAME {
            get {
                return ResourceManager.GetString("REGIONMANAGERUSERNAME", resourceCulture);
            }
        }
        
        public static string REGIONNAME {
            get {
                return ResourceManager.GetString("REGIONNAME", resourceCulture);
            }
        }
        
        public static string REGISTRATIONCODE {
            get {
                return ResourceManager.GetString("REGISTRATIONCODE", resourceCulture);
            }
        }
        
        public static string REGISTRATIONCODE1 {
            get {
                return ResourceManager.GetString("REGISTRATIONCODE1", resourceCulture);
            }
        }
        
        public static string REGISTRATIONCODENOTVALID {
            get {
                return ResourceManager.GetString("REGISTRATIONCODENOTVALID", resourceCulture);
            }
        }
        
        public static string REMEMBERME {
            get {
                return ResourceManager.GetString("REMEMBERME", resourceCulture);
            }
        }
        
        public static string REMOVE_ROOF_2D {
            get {
                return ResourceManager.GetString("REMOVE_ROOF_2D", resourceCulture);
            }
        }
        
        public static string REQTRANSPORTID {
            get {
                return ResourceManager.GetString("REQTRANSPORTID", resourceCulture);
            }
        }
        
        public static string REQTYPE {
            get {
                return ResourceManager.GetString("REQTYPE", resourceCulture);
            }
        }
        
        public static string RESTARTAFTERUPDATE {
            get {
                return ResourceManager.GetString("RESTARTAFTERUPDATE", resourceCulture);
            }
        }
        
        public static string RESTARTAPP {
            get {
                return ResourceManager.GetString("RESTARTAPP", resourceCulture);
            }
        }
        
        public static string RESULT {
            get {
                return ResourceManager.GetString("RESULT", resourceCulture);
            }
        }
        
        public static string RESULTAREA {
            get {
                return ResourceManager.GetString("RESULTAREA", resourceCulture);
            }
        }
        
        public static string RESULTCLASSNAME {
            get {
                return ResourceManager.GetString("RESULTCLASSNAME", resourceCulture);
            }
        }
        
        public static string RESULTS {
            get {
                return ResourceManager.GetString("RESULTS", resourceCulture);
            }
        }
        
        public static string RESULTSIZE {
            get {
                return ResourceManager.GetString("RESULTSIZE", resourceCulture);
            }
        }
        
        public static string RESULTSSHEET {
            get {
                return ResourceManager.GetString("RESULTSSHEET", resourceCulture);
            }
        }
        
        public static string RETAILPRICE {
            get {
                return ResourceManager.GetString("RETAILPRICE", resourceCulture);
            }
        }
        
        public static string RIDGE {
            get {
                return ResourceManager.GetString("RIDGE", resourceCulture);
            }
        }
        
        public static string RIGHT_ENDING_METHOD {
            get {
                return ResourceManager.GetString("RIGHT_ENDING_METHOD", resourceCulture);
            }
        }
        
        public static string RIGHT_FINISH_WIDTH {
            get {
                return ResourceManager.GetString("RIGHT_FINISH_WIDTH", resourceCulture);
            }
        }
        
        public static string RIGHT_MARGIN {
            get {
                return ResourceManager.GetString("RIGHT_MARGIN", resourceCulture);
            }
        }
        
        public static string RIGHT_MARGIN_HINT {
            get {
                return ResourceManager.GetString("RIGHT_MARGIN_HINT", resourceCulture);
            }
        }
        
        public static string RIGHTPOINT1 {
            get {
                return ResourceManager.GetString("RIGHTPOINT1", resourceCulture);
            }
        }
        
        public static string RIGHTPOINT10 {
            get {
                return ResourceManager.GetString("RIGHTPOINT10", resourceCulture);
            }
        }
        
        public static string RM {
            get {
                return ResourceManager.GetString("RM", resourceCulture);
            }
        }
        
        public static string ro_RO {
            get {
                return ResourceManager.GetString("ro-RO", resourceCulture);
            }
        }
        
        public static string ROOF {
            get {
                return ResourceManager.GetString("ROOF", resourceCulture);
            }
        }
        
        public static string ROOF_TILE_TYPE {
            get {
                return ResourceManager.GetString("ROOF_TILE_TYPE", resourceCulture);
            }
        }
        
        public static string ROOFANGLE {
            get {
                return ResourceManager.GetString("ROOFANGLE", resourceCulture);
            }
        }
        
        public static string ROOFB1 {
            get {
                return ResourceManager.GetString("ROOFB1", resourceCulture);
            }
        }
        
        public static string ROOFBACKGROUND {
            get {
                return ResourceManager.GetString("ROOFBACKGROUND", resourceCulture);
            }
        }
        
        public static string ROOFDEFINEERROR {
            get {
                return ResourceManager.GetString("ROOFDEFINEERROR", resourceCulture);
            }
        }
        
        public static string ROOFDESCRIPTION_ROOFDESIGNE {
            get {
                return ResourceManager.GetString("ROOFDESCRIPTION_ROOFDESIGNE", resourceCulture);
            }
        }
        
        public static string ROOFDESCRIPTION_ROOFDESIGNG {
            get {
                return ResourceManager.GetString("ROOFDESCRIPTION_ROOFDESIGNG", resourceCulture);
            }
        }
        
        public static string ROOFDESCRIPTION_ROOFDESIGNL {
            get {
                return ResourceManager.GetString("ROOFDESCRIPTION_ROOFDESIGNL", resourceCulture);
            }
        }
        
        public static string ROOFEDGETYPE_ALL {
            get {
                return ResourceManager.GetString("ROOFEDGETYPE_ALL", resourceCulture);
            }
        }
        
        public static string ROOFEDGETYPE_BASKET {
            get {
                return ResourceManager.GetString("ROOFEDGETYPE_BASKET", resourceCulture);
            }
        }
        
        public static string ROOFEDGETYPE_HOOD {
            get {
                return ResourceManager.GetString("ROOFEDGETYPE_HOOD", resourceCulture);
            }
        }
        
        public static string ROOFEDGETYPE_NONE {
            get {
                return ResourceManager.GetString("ROOFEDGETYPE_NONE", resourceCulture);
            }
        }
        
        public static string ROOFEDGETYPE_RIDGE {
            get {
                return ResourceManager.GetString("ROOFEDGETYPE_RIDGE", resourceCulture);
            }
        }
        
        public static string ROOFEDGETYPE_SIDELEFT {
            get {
                return ResourceManager.GetString("ROOFEDGETYPE_SIDELEFT", resourceCulture);
            }
        }
        
        public static string ROOFEDGETYPE_SIDERIGHT {
            get {
                return ResourceManager.GetString("ROOFEDGETYPE_SIDERIGHT", resourceCulture);
            }
        }
        
        public static string ROOFEDGETYPE_VERGE {
            get {
                return ResourceManager.GetString("ROOFEDGETYPE_VERGE", resourceCulture);
            }
        }
        
        public static string ROOFEDGETYPE_VERGELEFT {
            get {
                return ResourceManager.GetString("ROOFEDGETYPE_VERGELEFT", resourceCulture);
            }
        }
        
        public static string ROOFEDGETYPE_VERGERIGHT {
            get {
                return ResourceManager.GetString("ROOFEDGETYPE_VERGERIGHT", resourceCulture);
            }
        }
        
        public static string ROOFEDGEUNIFIEDTYPE_ALL {
            get {
                return ResourceManager.GetString("ROOFEDGEUNIFIEDTYPE_ALL", resourceCulture);
            }
        }
        
        public static string ROOFG1 {
            get {
                return ResourceManager.GetString("ROOFG1", resourceCulture);
            }
        }
        
        public static string ROOFG2 {
            get {
                return ResourceManager.GetString("ROOFG2", resourceCulture);
            }
        }
        
        public static string ROOFG3 {
            get {
                return ResourceManager.GetString("ROOFG3", resourceCulture);
            }
        }
        
        public static string ROOFG4 {
            get {
                return ResourceManager.GetString("ROOFG4", resourceCulture);
            }
        }
        
        public static string ROOFG5 {
            get {
                return ResourceManager.GetString("ROOFG5", resourceCulture);
            }
        }
        
        public static string ROOFING {
            get {
                return ResourceManager.GetString("ROOFING", resourceCulture);
            }
        }
        
        public static string ROOFINGASSEMBLYDIRECTIONHORIZONTAL_FROMLEFT {
            get {
                return ResourceManager.GetString("ROOFINGASSEMBLYDIRECTIONHORIZONTAL_FROMLEFT", resourceCulture);
            }
        }
        
        public static string ROOFINGASSEMBLYDIRECTIONHORIZONTAL_FROMRIGHT {
            get {
                return ResourceManager.GetString("ROOFINGASSEMBLYDIRECTIONHORIZONTAL_FROMRIGHT", resourceCulture);
            }
        }
        
        public static string ROOFINGASSEMBLYDIRECTIONVERTICAL_FROMBOTTOM {
            get {
                return ResourceManager.GetString("ROOFINGASSEMBLYDIRECTIONVERTICAL_FROMBOTTOM", resourceCulture);
            }
        }
        
        public static string ROOFINGASSEMBLYDIRECTIONVERTICAL_FROMTOP {
            get {
                return ResourceManager.GetString("ROOFINGASSEMBLYDIRECTIONVERTICAL_FROMTOP", resourceCulture);
            }
        }
        
        public static string ROOFINGASSEMBLYMODE_DIVIDINGLINES {
            get {
                return ResourceManager.GetString("ROOFINGASSEMBLYMODE_DIVIDINGLINES", resourceCulture);
            }
        }
        
        public static string ROOFINGASSEMBLYMODE_LONGEST {
            get {
                return ResourceManager.GetString("ROOFINGASSEMBLYMODE_LONGEST", resourceCulture);
            }
        }
        
        public static string ROOFINGASSEMBLYMODE_PROPORTIONAL {
            get {
                return ResourceManager.GetString("ROOFINGASSEMBLYMODE_PROPORTIONAL", resourceCulture);
            }
        }
        
        public static string ROOFINGASSEMBLYPLANE_BOTH {
            get {
                return ResourceManager.GetString("ROOFINGASSEMBLYPLANE_BOTH", resourceCulture);
            }
        }
        
        public static string ROOFINGASSEMBLYPLANE_HORIZONTAL {
            get {
                return ResourceManager.GetString("ROOFINGASSEMBLYPLANE_HORIZONTAL", resourceCulture);
            }
        }
        
        public static string ROOFINGASSEMBLYPLANE_VERTICAL {
            get {
                return ResourceManager.GetString("ROOFINGASSEMBLYPLANE_VERTICAL", resourceCulture);
            }
        }
        
        public static string ROOFINGCALCULATOR {
            get {
                return ResourceManager.GetString("ROOFINGCALCULATOR", resourceCulture);
            }
        }
        
        public static string ROOFINGPRODUCTTYPE {
            get {
                return ResourceManager.GetString("ROOFINGPRODUCTTYPE", resourceCulture);
            }
        }
        
        public static string ROOFINGPROFILESROUNDMETHOD_GROUPING {
            get {
                return ResourceManager.GetString("ROOFINGPROFILESROUNDMETHOD_GROUPING", resourceCulture);
            }
        }
        
        public static string ROOFINGPROFILESROUNDMETHOD_ROUNDING {
            get {
                return ResourceManager.GetString("ROOFINGPROFILESROUNDMETHOD_ROUNDING", resourceCulture);
            }
        }
        
        public static string ROOFINSULATION {
            get {
                return ResourceManager.GetString("ROOFINSULATION", resourceCulture);
            }
        }
        
        public static string ROOFL1 {
            get {
                return ResourceManager.GetString("ROOFL1", resourceCulture);
            }
        }
        
        public static string ROOFL2 {
            get {
                return ResourceManager.GetString("ROOFL2", resourceCulture);
            }
        }
        
        public static string ROOFL3 {
            get {
                return ResourceManager.GetString("ROOFL3", resourceCulture);
            }
        }
        
        public static string ROOFL4 {
            get {
                return ResourceManager.GetString("ROOFL4", resourceCulture);
            }
        }
        
        public static string ROOFLENGTH {
            get {
                return ResourceManager.GetString("ROOFLENGTH", resourceCulture);
            }
        }
        
        public static string ROOFMEASURES {
            get {
                return ResourceManager.GetString("ROOFMEASURES", resourceCulture);
            }
        }
        
        public static string ROOFP1 {
            get {
                return ResourceManager.GetString("ROOFP1", resourceCulture);
            }
        }
        
        public static string ROOFPROJECTCODE {
            get {
                return ResourceManager.GetString("ROOFPROJECTCODE", resourceCulture);
            }
        }
        
        public static string ROOFPROJECTID {
            get {
                return ResourceManager.GetString("ROOFPROJECTID", resourceCulture);
            }
        }
        
        public static string ROOFPROJECTNAME {
            get {
                return ResourceManager.GetString("ROOFPROJECTNAME", resourceCulture);
            }
        }
        
        public static string ROOFSHAPE {
            get {
                return ResourceManager.GetString("ROOFSHAPE", resourceCulture);
            }
        }
        
        public static string ROOFT1 {
            get {
                return ResourceManager.GetString("ROOFT1", resourceCulture);
            }
        }
        
        public static string ROOFT2 {
            get {
                return ResourceManager.GetString("ROOFT2", resourceCulture);
            }
        }
        
        public static string ROOFTILES {
            get {
                return ResourceManager.GetString("ROOFTILES", resourceCulture);
            }
        }
        
        public static string ROOFTILESA {
            get {
                return ResourceManager.GetString("ROOFTILESA", resourceCulture);
            }
        }
        
        public static string ROOFTILETYPE_EAVES {
            get {
                return ResourceManager.GetString("ROOFTILETYPE_EAVES", resourceCulture);
            }
        }
        
        public static string ROOFTILETYPE_NONE {
            get {
                return ResourceManager.GetString("ROOFTILETYPE_NONE", resourceCulture);
            }
        }
        
        public static string ROOFTILETYPE_RIDGE {
            get {
                return ResourceManager.GetString("ROOFTILETYPE_RIDGE", resourceCulture);
            }
        }
        
        public static string ROOFTILETYPE_SIDE {
            get {
                return ResourceManager.GetString("ROOFTILETYPE_SIDE", resourceCulture);
            }
        }
        
        public static string ROOFTILETYPE_SIDELEFT {
            get {
                return ResourceManager.GetString("ROOFTILETYPE_SIDELEFT", resourceCulture);
            }
        }
        
        public static string ROOFTILETYPE_SIDERIGHT {
            get {
                return ResourceManager.GetString("ROOFTILETYPE_SIDERIGHT", resourceCulture);
            }
        }
        
        public static string ROOFTYPECODE {
            get {
                return ResourceManager.GetString("ROOFTYPECODE", resourceCulture);
            }
        }
        
        public static string ROOFTYPEID {
            get {
                return ResourceManager.GetString("ROOFTYPEID", resourceCulture);
            }
        }
        
        public static string ROOFTYPENAME {
            get {
                return ResourceManager.GetString("ROOFTYPENAME", resourceCulture);
            }
        }
        
        public static string ROOFTYPENOTSELECTED {
            get {
                return ResourceManager.GetString("ROOFTYPENOTSELECTED", resourceCulture);
            }
        }
        
        public static string ROOFWIDTH {
            get {
                return ResourceManager.GetString("ROOFWIDTH", resourceCulture);
            }
        }
        
        public static string ROTATE90 {
            get {
                return ResourceManager.GetString("ROTATE90", resourceCulture);
            }
        }
        
        public static string ROTATELEFT {
            get {
                return ResourceManager.GetString("ROTATELEFT", resourceCulture);
            }
        }
        
        public static string ROTATERIGHT {
            get {
                return ResourceManager.GetString("ROTATERIGHT", resourceCulture);
            }
        }
        
        public static string ROTATION {
            get {
                return ResourceManager.GetString("ROTATION", resourceCulture);
            }
        }
        
        public static string TORLADOR4IMPORTFAILED {
            get {
                return ResourceManager.GetString("TORLADOR4IMPORTFAILED", resourceCulture);
            }
        }
        
        public static string SALESDGROUP {
            get {
                return ResourceManager.GetString("SALESDGROUP", resourceCulture);
            }
        }
        
        public static string SALESMANAGERUSER {
            get {
                return ResourceManager.GetString("SALESMANAGERUSER", resourceCulture);
            }
        }
        
        public static string SALESPERCENT {
            get {
                return ResourceManager.GetString("SALESPERCENT", resourceCulture);
            }
        }
        
        public static string SALESPERSONCOMPANYNAME {
            get {
                return ResourceManager.GetString("SALESPERSONCOMPANYNAME", resourceCulture);
            }
        }
        
        public static string SALESPERSONEMAIL {
            get {
                return ResourceManager.GetString("SALESPERSONEMAIL", resourceCulture);
            }
        }
        
        public static string SALESPERSONFIRSTNAME {
            get {
                return ResourceManager.GetString("SALESPERSONFIRSTNAME", resourceCulture);
            }
        }
        
        public static string SALESPERSONLASTNAME {
            get {
                return ResourceManager.GetString("SALESPERSONLASTNAME", resourceCulture);
            }
        }
        
        public static string SALESPERSONUSER {
            get {
                return ResourceManager.GetString("SALESPERSONUSER", resourceCulture);
            }
        }
        
        public static string SALESPOINTREFID {
            get {
                return ResourceManager.GetString("SALESPOINTREFID", resourceCulture);
            }
        }
        
        public static string SALESPRICE {
            get {
                return ResourceManager.GetString("SALESPRICE", resourceCulture);
            }
        }
        
        public static string SALESREPRESENTATIVECOMPANYNAME {
            get {
                return ResourceManager.GetString("SALESREPRESENTATIVECOMPANYNAME", resourceCulture);
            }
        }
        
        public static string SALESREPRESENTATIVENAME {
            get {
                return ResourceManager.GetString("SALESREPRESENTATIVENAME", resourceCulture);
            }
        }
        
        public static string SALESREPRESENTATIVES {
            get {
                return ResourceManager.GetString("SALESREPRESENTATIVES", resourceCulture);
            }
        }
        
        public static string SALESREPRESENTATIVEVSPERFORMER {
            get {
                return ResourceManager.GetString("SALESREPRESENTATIVEVSPERFORMER", resourceCulture);
            }
        }
        
        public static string SALESTHISMONTH {
            get {
                return ResourceManager.GetString("SALESTHISMONTH", resourceCulture);
            }
        }
        
        public static string SALESTOTAL {
            get {
                return ResourceManager.GetString("SALESTOTAL", resourceCulture);
            }
        }
        
        public static string SCOPELENGTH {
            get {
                return ResourceManager.GetString("SCOPELENGTH", resourceCulture);
            }
        }
        
        public static string SCREENS {
            get {
                return ResourceManager.GetString("SCREENS", resourceCulture);
            }
        }
        
        public static string SEAMPANEL {
            get {
                return ResourceManager.GetString("SEAMPANEL", resourceCulture);
            }
        }
        
        public static string SEARCHKEYWORDS {
            get {
                return ResourceManager.GetString("SEARCHKEYWORDS", resourceCulture);
            }
        }
        
        public static string SECTIONSTOPRINT {
            get {
                return ResourceManager.GetString("SECTIONSTOPRINT", resourceCulture);
            }
        }
        
        public static string SECURITYSTAMP {
            get {
                return ResourceManager.GetString("SECURITYSTAMP", resourceCulture);
            }
        }
        
        public static string SELECT_REF_SHEET {
            get {
                return ResourceManager.GetString("SELECT_REF_SHEET", resourceCulture);
            }
        }
        
        public static string SELECT_WHOLE_COLUMN {
            get {
                return ResourceManager.GetString("SELECT_WHOLE_COLUMN", resourceCulture);
            }
        }
        
        public static string SELECT_WHOLE_ROW {
            get {
                return ResourceManager.GetString("SELECT_WHOLE_ROW", resourceCulture);
            }
        }
        
        public static string SELECTEDOFFERSMOVE {
            get {
                return ResourceManager.GetString("SELECTEDOFFERSMOVE", resourceCulture);
            }
        }
    }
}
