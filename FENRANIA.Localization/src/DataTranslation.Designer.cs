namespace FENRANIA.Localization {
    /// <summary>
    ///   Třída silných prostředků pro looking up localized strings, atd.
    /// </summary>
    // Tato třída byla automaticky vygenerována třídou StronglyTypedResourceBuilder,
    // správce prostředků třídy StronglyTypedResourceBuilder
    // s nástrojem jako je ResGen nebo Visual Studio.
    // Chcete-li přidat nebo odebrat člena, upravte soubor .ResX a spusťte znovu program ResGen,
    // nebo upravte tento soubor .cs a odeberte mu odpovídající volby do--vlastnictví.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public partial class DataTranslation {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        [global::System.ThreadStaticAttribute()]
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DataTranslation() {
        }
        
        /// <summary>
        ///   Vrací instanci správce prostředků v mezipaměti použitou touto třídou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FENRANIA.Localization.DataTranslation", typeof(DataTranslation).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše vlastnost aktuálního vlákna CurrentUICulture pro všechna
        ///   vyhledání prostředků pomocí této třídy silných prostředků.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string ABOUT {
            get {
                return ResourceManager.GetString("ABOUT", resourceCulture);
            }
        }
        
        public static string ACC_SLOPE {
            get {
                return ResourceManager.GetString("ACC_SLOPE", resourceCulture);
            }
        }
        
        public static string ACC_SQA {
            get {
                return ResourceManager.GetString("ACC_SQA", resourceCulture);
            }
        }
        
        public static string ACC_SQR {
            get {
                return ResourceManager.GetString("ACC_SQR", resourceCulture);
            }
        }
        
        public static string ACC_UNIT {
            get {
                return ResourceManager.GetString("ACC_UNIT", resourceCulture);
            }
        }
        
        public static string ACCESSDENIEDTOSAVE {
            get {
                return ResourceManager.GetString("ACCESSDENIEDTOSAVE", resourceCulture);
            }
        }
        
        public static string ACCESSFAILEDCOUNT {
            get {
                return ResourceManager.GetString("ACCESSFAILEDCOUNT", resourceCulture);
            }
        }
        
        public static string ACCESSORY {
            get {
                return ResourceManager.GetString("ACCESSORY", resourceCulture);
            }
        }
        
        public static string ACCOUNTEXPIRED {
            get {
                return ResourceManager.GetString("ACCOUNTEXPIRED", resourceCulture);
            }
        }
        
        public static string ACCOUNTEXPIRES {
            get {
                return ResourceManager.GetString("ACCOUNTEXPIRES", resourceCulture);
            }
        }
        
        public static string ACTIONNAME {
            get {
                return ResourceManager.GetString("ACTIONNAME", resourceCulture);
            }
        }
        
        public static string ACTIVATE_API {
            get {
                return ResourceManager.GetString("ACTIVATE_API", resourceCulture);
            }
        }
        
        public static string ACTIVE {
            get {
                return ResourceManager.GetString("ACTIVE", resourceCulture);
            }
        }
        
        public static string ADDITIONALACCESSORIES {
            get {
                return ResourceManager.GetString("ADDITIONALACCESSORIES", resourceCulture);
            }
        }
        
        public static string ADDITIONALDATA {
            get {
                return ResourceManager.GetString("ADDITIONALDATA", resourceCulture);
            }
        }
        
        public static string ADDPOINT {
            get {
                return ResourceManager.GetString("ADDPOINT", resourceCulture);
            }
        }
        
        public static string ADDSECONDLAYER {
            get {
                return ResourceManager.GetString("ADDSECONDLAYER", resourceCulture);
            }
        }
        
        public static string ALL {
            get {
                return ResourceManager.GetString("ALL", resourceCulture);
            }
        }
        
        public static string ALLOUTLINES {
            get {
                return ResourceManager.GetString("ALLOUTLINES", resourceCulture);
            }
        }
        
        public static string ALLOWEDRANGEEXCEEDED {
            get {
                return ResourceManager.GetString("ALLOWEDRANGEEXCEEDED", resourceCulture);
            }
        }
        
        public static string ALLOWMODIFY {
            get {
                return ResourceManager.GetString("ALLOWMODIFY", resourceCulture);
            }
        }
        
        public static string ALLPANELS {
            get {
                return ResourceManager.GetString("ALLPANELS", resourceCulture);
            }
        }
        
        public static string ALLSLOPESEQUAL {
            get {
                return ResourceManager.GetString("ALLSLOPESEQUAL", resourceCulture);
            }
        }
        
        public static string ALTERNATION_JOIN {
            get {
                return ResourceManager.GetString("ALTERNATION_JOIN", resourceCulture);
            }
        }
        
        public static string AMOUNTPAID {
            get {
                return ResourceManager.GetString("AMOUNTPAID", resourceCulture);
            }
        }
        
        public static string ANGLE {
            get {
                return ResourceManager.GetString("ANGLE", resourceCulture);
            }
        }
        
        public static string API {
            get {
                return ResourceManager.GetString("API", resourceCulture);
            }
        }
        
        public static string API_NOT_ENABLED {
            get {
                return ResourceManager.GetString("API_NOT_ENABLED", resourceCulture);
            }
        }
        
        public static string APPLY {
            get {
                return ResourceManager.GetString("APPLY", resourceCulture);
            }
        }
        
        public static string ARCHIVAL {
            get {
                return ResourceManager.GetString("ARCHIVAL", resourceCulture);
            }
        }
        
        public static string AREA {
            get {
                return ResourceManager.GetString("AREA", resourceCulture);
            }
        }
        
        public static string AREAPRODUCTTOALLOUTLINES {
            get {
                return ResourceManager.GetString("AREAPRODUCTTOALLOUTLINES", resourceCulture);
            }
        }
        
        public static string AREYOUSURETODELETE {
            get {
                return ResourceManager.GetString("AREYOUSURETODELETE", resourceCulture);
            }
        }
        
        public static string AREYOUSURETODELETEALLLAYER {
            get {
                return ResourceManager.GetString("AREYOUSURETODELETEALLLAYER", resourceCulture);
            }
        }
        
        public static string AREYOUSURETODELETELAYER {
            get {
                return ResourceManager.GetString("AREYOUSURETODELETELAYER", resourceCulture);
            }
        }
        
        public static string ASKDOWNLOADLINE {
            get {
                return ResourceManager.GetString("ASKDOWNLOADLINE", resourceCulture);
            }
        }
        
        public static string ASKFORCHANGE {
            get {
                return ResourceManager.GetString("ASKFORCHANGE", resourceCulture);
            }
        }
        
        public static string ASKFORPRICE {
            get {
                return ResourceManager.GetString("ASKFORPRICE", resourceCulture);
            }
        }
        
        public static string ASSEMBLY_MODE {
            get {
                return ResourceManager.GetString("ASSEMBLY_MODE", resourceCulture);
            }
        }
        
        public static string ASSEMBLY_PATERN {
            get {
                return ResourceManager.GetString("ASSEMBLY_PATERN", resourceCulture);
            }
        }
        
        public static string ASSEMBLY_PATERN_LENGHT {
            get {
                return ResourceManager.GetString("ASSEMBLY_PATERN_LENGHT", resourceCulture);
            }
        }
        
        public static string ASSEMBLY_PATTERN {
            get {
                return ResourceManager.GetString("ASSEMBLY_PATTERN", resourceCulture);
            }
        }
        
        public static string ASSEMBLY_PLANE {
            get {
                return ResourceManager.GetString("ASSEMBLY_PLANE", resourceCulture);
            }
        }
        
        public static string AUTOSAVE {
            get {
                return ResourceManager.GetString("AUTOSAVE", resourceCulture);
            }
        }
        
        public static string BALEXASKFORHELP {
            get {
                return ResourceManager.GetString("BALEXASKFORHELP", resourceCulture);
            }
        }
        
        public static string BALEXDATAPROCESSINGAGREEMENT {
            get {
                return ResourceManager.GetString("BALEXDATAPROCESSINGAGREEMENT", resourceCulture);
            }
        }
        
        public static string BALEXMETAL_DISCLAIMER {
            get {
                return ResourceManager.GetString("BALEXMETAL_DISCLAIMER", resourceCulture);
            }
        }
        
        public static string BALEXTHANKYOU {
            get {
                return ResourceManager.GetString("BALEXTHANKYOU", resourceCulture);
            }
        }
        
        public static string BANDSLINES {
            get {
                return ResourceManager.GetString("BANDSLINES", resourceCulture);
            }
        }
        
        public static string BANDSX {
            get {
                return ResourceManager.GetString("BANDSX", resourceCulture);
            }
        }
        
        public static string BANDSY {
            get {
                return ResourceManager.GetString("BANDSY", resourceCulture);
            }
        }
        
        public static string BANDXCAPTION {
            get {
                return ResourceManager.GetString("BANDXCAPTION", resourceCulture);
            }
        }
        
        public static string BANDYCAPTION {
            get {
                return ResourceManager.GetString("BANDYCAPTION", resourceCulture);
            }
        }
        
        public static string BASEUOMID {
            get {
                return ResourceManager.GetString("BASEUOMID", resourceCulture);
            }
        }
        
        public static string BAYDOWN {
            get {
                return ResourceManager.GetString("BAYDOWN", resourceCulture);
            }
        }
        
        public static string BAYEAST {
            get {
                return ResourceManager.GetString("BAYEAST", resourceCulture);
            }
        }
        
        public static string BAYLEFT {
            get {
                return ResourceManager.GetString("BAYLEFT", resourceCulture);
            }
        }
        
        public static string BAYNORTH {
            get {
                return ResourceManager.GetString("BAYNORTH", resourceCulture);
            }
        }
        
        public static string BAYRIGHT {
            get {
                return ResourceManager.GetString("BAYRIGHT", resourceCulture);
            }
        }
        
        public static string BAYSOUTH {
            get {
                return ResourceManager.GetString("BAYSOUTH", resourceCulture);
            }
        }
        
        public static string BAYUP {
            get {
                return ResourceManager.GetString("BAYUP", resourceCulture);
            }
        }
        
        public static string BAYWEST {
            get {
                return ResourceManager.GetString("BAYWEST", resourceCulture);
            }
        }
        
        public static string BETWEENPOSITION {
            get {
                return ResourceManager.GetString("BETWEENPOSITION", resourceCulture);
            }
        }
        
        public static string BEZELEAST {
            get {
                return ResourceManager.GetString("BEZELEAST", resourceCulture);
            }
        }
        
        public static string BEZELNORTH {
            get {
                return ResourceManager.GetString("BEZELNORTH", resourceCulture);
            }
        }
        
        public static string BEZELSOUTH {
            get {
                return ResourceManager.GetString("BEZELSOUTH", resourceCulture);
            }
        }
        
        public static string BEZELWEST {
            get {
                return ResourceManager.GetString("BEZELWEST", resourceCulture);
            }
        }
        
        public static string ALDERIXSKASKFORHELP {
            get {
                return ResourceManager.GetString("ALDERIXSKASKFORHELP", resourceCulture);
            }
        }
        
        public static string ALDERIXSKDATAPROCESSINGAGREEMENT {
            get {
                return ResourceManager.GetString("ALDERIXSKDATAPROCESSINGAGREEMENT", resourceCulture);
            }
        }
        
        public static string ALDERIXSKTHANKYOU {
            get {
                return ResourceManager.GetString("ALDERIXSKTHANKYOU", resourceCulture);
            }
        }
        
        public static string BLOB {
            get {
                return ResourceManager.GetString("BLOB", resourceCulture);
            }
        }
        
        public static string BOARDING {
            get {
                return ResourceManager.GetString("BOARDING", resourceCulture);
            }
        }
        
        public static string BOTTOM_EMERGENCY {
            get {
                return ResourceManager.GetString("BOTTOM_EMERGENCY", resourceCulture);
            }
        }
        
        public static string BOTTOM_ENDING_METHOD {
            get {
                return ResourceManager.GetString("BOTTOM_ENDING_METHOD", resourceCulture);
            }
        }
        
        public static string BOTTOM_FINISH_LENGTH {
            get {
                return ResourceManager.GetString("BOTTOM_FINISH_LENGTH", resourceCulture);
            }
        }
        
        public static string BOTTOM_MARGIN {
            get {
                return ResourceManager.GetString("BOTTOM_MARGIN", resourceCulture);
            }
        }
        
        public static string BOTTOM_MARGIN_HINT {
            get {
                return ResourceManager.GetString("BOTTOM_MARGIN_HINT", resourceCulture);
            }
        }
        
        public static string BROWSEFILE {
            get {
                return ResourceManager.GetString("BROWSEFILE", resourceCulture);
            }
        }
        
        public static string BYPRODUCTBASKET {
            get {
                return ResourceManager.GetString("BYPRODUCTBASKET", resourceCulture);
            }
        }
        
        public static string BYPRODUCTTYPE {
            get {
                return ResourceManager.GetString("BYPRODUCTTYPE", resourceCulture);
            }
        }
        
        public static string CALCULATEMEASURES {
            get {
                return ResourceManager.GetString("CALCULATEMEASURES", resourceCulture);
            }
        }
        
        public static string CALCULATORSTATID {
            get {
                return ResourceManager.GetString("CALCULATORSTATID", resourceCulture);
            }
        }
        
        public static string CALCULATORUSER {
            get {
                return ResourceManager.GetString("CALCULATORUSER", resourceCulture);
            }
        }
        
        public static string CALIBRATIONCATEGORY {
            get {
                return ResourceManager.GetString("CALIBRATIONCATEGORY", resourceCulture);
            }
        }
        
        public static string CALIBRATIONDEF {
            get {
                return ResourceManager.GetString("CALIBRATIONDEF", resourceCulture);
            }
        }
        
        public static string CALIBRATIONPARAMNAME {
            get {
                return ResourceManager.GetString("CALIBRATIONPARAMNAME", resourceCulture);
            }
        }
        
        public static string CALIBRATIONPARAMVALUE {
            get {
                return ResourceManager.GetString("CALIBRATIONPARAMVALUE", resourceCulture);
            }
        }
        
        public static string CANCEL {
            get {
                return ResourceManager.GetString("CANCEL", resourceCulture);
            }
        }
        
        public static string CANNOTDELETECALCULATIONLINE {
            get {
                return ResourceManager.GetString("CANNOTDELETECALCULATIONLINE", resourceCulture);
            }
        }
        
        public static string CANNOTDELETEVARIANTALL {
            get {
                return ResourceManager.GetString("CANNOTDELETEVARIANTALL", resourceCulture);
            }
        }
        
        public static string CANTDELETEPOINT {
            get {
                return ResourceManager.GetString("CANTDELETEPOINT", resourceCulture);
            }
        }
        
        public static string CANTDELETESHAPEWITHLAYERS {
            get {
                return ResourceManager.GetString("CANTDELETESHAPEWITHLAYERS", resourceCulture);
            }
        }
        
        public static string CAPABILITY {
            get {
                return ResourceManager.GetString("CAPABILITY", resourceCulture);
            }
        }
        
        public static string CAPTCHAREQUIRED {
            get {
                return ResourceManager.GetString("CAPTCHAREQUIRED", resourceCulture);
            }
        }
        
        public static string CHANGEPITCH {
            get {
                return ResourceManager.GetString("CHANGEPITCH", resourceCulture);
            }
        }
        
        public static string CHANGEPITCHDESCRIPTION {
            get {
                return ResourceManager.GetString("CHANGEPITCHDESCRIPTION", resourceCulture);
            }
        }
        
        public static string CHECKSUM {
            get {
                return ResourceManager.GetString("CHECKSUM", resourceCulture);
            }
        }
        
        public static string CIRCUIT {
            get {
                return ResourceManager.GetString("CIRCUIT", resourceCulture);
            }
        }
        
        public static string CL_CALCULATEDNEEDS {
            get {
                return ResourceManager.GetString("CL_CALCULATEDNEEDS", resourceCulture);
            }
        }
        
        public static string CL_CALCULATEDNEEDS_NORM {
            get {
                return ResourceManager.GetString("CL_CALCULATEDNEEDS_NORM", resourceCulture);
            }
        }
        
        public static string CL_CALCULATEDNEEDS_OPT {
            get {
                return ResourceManager.GetString("CL_CALCULATEDNEEDS_OPT", resourceCulture);
            }
        }
        
        public static string CL_CALCULATEDNEEDS_RM {
            get {
                return ResourceManager.GetString("CL_CALCULATEDNEEDS_RM", resourceCulture);
            }
        }
        
        public static string CL_CLGRID_PRODUCT {
            get {
                return ResourceManager.GetString("CL_CLGRID_PRODUCT", resourceCulture);
            }
        }
        
        public static string CL_CLGRID_QTY {
            get {
                return ResourceManager.GetString("CL_CLGRID_QTY", resourceCulture);
            }
        }
        
        public static string CL_CLGRID_UOM {
            get {
                return ResourceManager.GetString("CL_CLGRID_UOM", resourceCulture);
            }
        }
        
        public static string CL_CUTTINGLIST {
            get {
                return ResourceManager.GetString("CL_CUTTINGLIST", resourceCulture);
            }
        }
        
        public static string CL_EFFICIENCY {
            get {
                return ResourceManager.GetString("CL_EFFICIENCY", resourceCulture);
            }
        }
        
        public static string CL_INFORMATIONS {
            get {
                return ResourceManager.GetString("CL_INFORMATIONS", resourceCulture);
            }
        }
        
        public static string CL_LIMITAPPLYTO {
            get {
                return ResourceManager.GetString("CL_LIMITAPPLYTO", resourceCulture);
            }
        }
        
        public static string CL_LIMITLENGTHMETHOD {
            get {
                return ResourceManager.GetString("CL_LIMITLENGTHMETHOD", resourceCulture);
            }
        }
        
        public static string CL_LIMITLENGTHVALUE {
            get {
                return ResourceManager.GetString("CL_LIMITLENGTHVALUE", resourceCulture);
            }
        }
        
        public static string CL_PRODUCTSLIST {
            get {
                return ResourceManager.GetString("CL_PRODUCTSLIST", resourceCulture);
            }
        }
        
        public static string CL_ROOFINGAREA_E {
            get {
                return ResourceManager.GetString("CL_ROOFINGAREA_E", resourceCulture);
            }
        }
        
        public static string CL_ROOFINGAREA_T {
            get {
                return ResourceManager.GetString("CL_ROOFINGAREA_T", resourceCulture);
            }
        }
        
        public static string CLASSTYPENAME {
            get {
                return ResourceManager.GetString("CLASSTYPENAME", resourceCulture);
            }
        }
        
        public static string CLEAR {
            get {
                return ResourceManager.GetString("CLEAR", resourceCulture);
            }
        }
        
        public static string CLEARBACKGROUND {
            get {
                return ResourceManager.GetString("CLEARBACKGROUND", resourceCulture);
            }
        }
        
        public static string CLEARSELECTED {
            get {
                return ResourceManager.GetString("CLEARSELECTED", resourceCulture);
            }
        }
        
        public static string CLOSEEDIT {
            get {
                return ResourceManager.GetString("CLOSEEDIT", resourceCulture);
            }
        }
        
        public static string cm {
            get {
                return ResourceManager.GetString("cm", resourceCulture);
            }
        }
        
        public static string cm2 {
            get {
                return ResourceManager.GetString("cm2", resourceCulture);
            }
        }
        
        public static string COLUMNSSETTINGS {
            get {
                return ResourceManager.GetString("COLUMNSSETTINGS", resourceCulture);
            }
        }
        
        public static string COMMISSIONDGROUP {
            get {
                return ResourceManager.GetString("COMMISSIONDGROUP", resourceCulture);
            }
        }
        
        public static string COMMISSIONPERCENT {
            get {
                return ResourceManager.GetString("COMMISSIONPERCENT", resourceCulture);
            }
        }
        
        public static string COMMISSIONTHISMONTH {
            get {
                return ResourceManager.GetString("COMMISSIONTHISMONTH", resourceCulture);
            }
        }
        
        public static string COMMISSIONTOTAL {
            get {
                return ResourceManager.GetString("COMMISSIONTOTAL", resourceCulture);
            }
        }
        
        public static string COMPANYCITY {
            get {
                return ResourceManager.GetString("COMPANYCITY", resourceCulture);
            }
        }
        
        public static string COMPANYCONTACT {
            get {
                return ResourceManager.GetString("COMPANYCONTACT", resourceCulture);
            }
        }
        
        public static string COMPANYDATA {
            get {
                return ResourceManager.GetString("COMPANYDATA", resourceCulture);
            }
        }
        
        public static string COMPANYEMAIL {
            get {
                return ResourceManager.GetString("COMPANYEMAIL", resourceCulture);
            }
        }
        
        public static string COMPANYID {
            get {
                return ResourceManager.GetString("COMPANYID", resourceCulture);
            }
        }
        
        public static string COMPANYLOGOURL {
            get {
                return ResourceManager.GetString("COMPANYLOGOURL", resourceCulture);
            }
        }
        
        public static string COMPANYMEMBERID {
            get {
                return ResourceManager.GetString("COMPANYMEMBERID", resourceCulture);
            }
        }
        
        public static string COMPANYNAME {
            get {
                return ResourceManager.GetString("COMPANYNAME", resourceCulture);
            }
        }
        
        public static string COMPANYPARAMETERCODE {
            get {
                return ResourceManager.GetString("COMPANYPARAMETERCODE", resourceCulture);
            }
        }
        
        public static string COMPANYPARAMETERVALUE {
            get {
                return ResourceManager.GetString("COMPANYPARAMETERVALUE", resourceCulture);
            }
        }
        
        public static string COMPANYPOSTALCODE {
            get {
                return ResourceManager.GetString("COMPANYPOSTALCODE", resourceCulture);
            }
        }
        
        public static string COMPANYREGIONID {
            get {
                return ResourceManager.GetString("COMPANYREGIONID", resourceCulture);
            }
        }
        
        public static string COMPANYSETTINGS {
            get {
                return ResourceManager.GetString("COMPANYSETTINGS", resourceCulture);
            }
        }
        
        public static string COMPANYSTAMPNOTPRINTED {
            get {
                return ResourceManager.GetString("COMPANYSTAMPNOTPRINTED", resourceCulture);
            }
        }
        
        public static string COMPANYSTREET {
            get {
                return ResourceManager.GetString("COMPANYSTREET", resourceCulture);
            }
        }
        
        public static string COMPANYTEL {
            get {
                return ResourceManager.GetString("COMPANYTEL", resourceCulture);
            }
        }
        
        public static string COMPANYTELEPHONE {
            get {
                return ResourceManager.GetString("COMPANYTELEPHONE", resourceCulture);
            }
        }
        
        public static string COMPANYVATID {
            get {
                return ResourceManager.GetString("COMPANYVATID", resourceCulture);
            }
        }
        
        public static string COMPANYWEBSITEURL {
            get {
                return ResourceManager.GetString("COMPANYWEBSITEURL", resourceCulture);
            }
        }
        
        public static string CONFIRMATION {
            get {
                return ResourceManager.GetString("CONFIRMATION", resourceCulture);
            }
        }
        
        public static string CONFIRMATIONREQUIRED {
            get {
                return ResourceManager.GetString("CONFIRMATIONREQUIRED", resourceCulture);
            }
        }
        
        public static string CONFIRMEDATUTC {
            get {
                return ResourceManager.GetString("CONFIRMEDATUTC", resourceCulture);
            }
        }
        
        public static string CONFIRMEDIP {
            get {
                return ResourceManager.GetString("CONFIRMEDIP", resourceCulture);
            }
        }
        
        public static string CONFIRMOVERWRITEWITHWORKCOPY {
            get {
                return ResourceManager.GetString("CONFIRMOVERWRITEWITHWORKCOPY", resourceCulture);
            }
        }
        
        public static string CONFIRMPASSWORD {
            get {
                return ResourceManager.GetString("CONFIRMPASSWORD", resourceCulture);
            }
        }
        
        public static string CONTACT {
            get {
                return ResourceManager.GetString("CONTACT", resourceCulture);
            }
        }
        
        public static string CONTACTPERSONNAME {
            get {
                return ResourceManager.GetString("CONTACTPERSONNAME", resourceCulture);
            }
        }
        
        public static string CONTRACTPRICECURRENCYID {
            get {
                return ResourceManager.GetString("CONTRACTPRICECURRENCYID", resourceCulture);
            }
        }
        
        public static string CONVERTIONRATIO {
            get {
                return ResourceManager.GetString("CONVERTIONRATIO", resourceCulture);
            }
        }
        
        public static string COORDINATESUOM {
            get {
                return ResourceManager.GetString("COORDINATESUOM", resourceCulture);
            }
        }
        
        public static string CORNER {
            get {
                return ResourceManager.GetString("CORNER", resourceCulture);
            }
        }
        
        public static string CORNERTYPE_ENDCAPLEFT {
            get {
                return ResourceManager.GetString("CORNERTYPE_ENDCAPLEFT", resourceCulture);
            }
        }
        
        public static string CORNERTYPE_ENDCAPLEFTORRIGHT {
            get {
                return ResourceManager.GetString("CORNERTYPE_ENDCAPLEFTORRIGHT", resourceCulture);
            }
        }
        
        public static string CORNERTYPE_ENDCAPRIGHT {
            get {
                return ResourceManager.GetString("CORNERTYPE_ENDCAPRIGHT", resourceCulture);
            }
        }
        
        public static string CORNERTYPE_INSIDECORNER90 {
            get {
                return ResourceManager.GetString("CORNERTYPE_INSIDECORNER90", resourceCulture);
            }
        }
        
        public static string CORNERTYPE_INSIDECORNERUNTYPICAL {
            get {
                return ResourceManager.GetString("CORNERTYPE_INSIDECORNERUNTYPICAL", resourceCulture);
            }
        }
        
        public static string CORNERTYPE_OUTSIDECORNER90 {
            get {
                return ResourceManager.GetString("CORNERTYPE_OUTSIDECORNER90", resourceCulture);
            }
        }
        
        public static string CORNERTYPE_OUTSIDECORNERUNTYPICAL {
            get {
                return ResourceManager.GetString("CORNERTYPE_OUTSIDECORNERUNTYPICAL", resourceCulture);
            }
        }
        
        public static string COUNTOUR {
            get {
                return ResourceManager.GetString("COUNTOUR", resourceCulture);
            }
        }
        
        public static string COUNTRYCODE {
            get {
                return ResourceManager.GetString("COUNTRYCODE", resourceCulture);
            }
        }
        
        public static string COVERPRODUCTSONLY {
            get {
                return ResourceManager.GetString("COVERPRODUCTSONLY", resourceCulture);
            }
        }
        
        public static string CP_GROUP {
            get {
                return ResourceManager.GetString("CP_GROUP", resourceCulture);
            }
        }
        
        public static string CP_PARAMS {
            get {
                return ResourceManager.GetString("CP_PARAMS", resourceCulture);
            }
        }
        
        public static string CP_PRODUCTS {
            get {
                return ResourceManager.GetString("CP_PRODUCTS", resourceCulture);
            }
        }
        
        public static string CP_PROPERTIES {
            get {
                return ResourceManager.GetString("CP_PROPERTIES", resourceCulture);
            }
        }
        
        public static string CP_USETO {
            get {
                return ResourceManager.GetString("CP_USETO", resourceCulture);
            }
        }
        
        public static string CREATE_ROOF_2D {
            get {
                return ResourceManager.GetString("CREATE_ROOF_2D", resourceCulture);
            }
        }
        
        public static string CREATEDATE {
            get {
                return ResourceManager.GetString("CREATEDATE", resourceCulture);
            }
        }
        
        public static string CREATEDATUTC {
            get {
                return ResourceManager.GetString("CREATEDATUTC", resourceCulture);
            }
        }
        
        public static string CREATEDBY {
            get {
                return ResourceManager.GetString("CREATEDBY", resourceCulture);
            }
        }
        
        public static string CREATEDOFFERS_MONTHLY {
            get {
                return ResourceManager.GetString("CREATEDOFFERS_MONTHLY", resourceCulture);
            }
        }
        
        public static string CREATEDOFFERS_MONTHLY_DESC {
            get {
                return ResourceManager.GetString("CREATEDOFFERS_MONTHLY_DESC", resourceCulture);
            }
        }
        
        public static string CREATEUSERID {
            get {
                return ResourceManager.GetString("CREATEUSERID", resourceCulture);
            }
        }
        
        public static string CRITERIA {
            get {
                return ResourceManager.GetString("CRITERIA", resourceCulture);
            }
        }
        
        public static string cs_CZ {
            get {
                return ResourceManager.GetString("cs-CZ", resourceCulture);
            }
        }
        
        public static string CSVEXPORTMESSAGE {
            get {
                return ResourceManager.GetString("CSVEXPORTMESSAGE", resourceCulture);
            }
        }
        
        public static string CURRENCYID {
            get {
                return ResourceManager.GetString("CURRENCYID", resourceCulture);
            }
        }
        
        public static string CURRENTLYSHAREDWITH {
            get {
                return ResourceManager.GetString("CURRENTLYSHAREDWITH", resourceCulture);
            }
        }
        
        public static string CURRENTOUTLINEAREA {
            get {
                return ResourceManager.GetString("CURRENTOUTLINEAREA", resourceCulture);
            }
        }
        
        public static string CURRENTOUTLINEHEIGHT {
            get {
                return ResourceManager.GetString("CURRENTOUTLINEHEIGHT", resourceCulture);
            }
        }
        
        public static string CURRENTPROJECTIONOUTLINELENGTH {
            get {
                return ResourceManager.GetString("CURRENTPROJECTIONOUTLINELENGTH", resourceCulture);
            }
        }
        
        public static string CURRENTREALOUTLINELENGTH {
            get {
                return ResourceManager.GetString("CURRENTREALOUTLINELENGTH", resourceCulture);
            }
        }
        
        public static string CURRENTSLOPE {
            get {
                return ResourceManager.GetString("CURRENTSLOPE", resourceCulture);
            }
        }
        
        public static string CURRENTVERSION {
            get {
                return ResourceManager.GetString("CURRENTVERSION", resourceCulture);
            }
        }
        
        public static string CUSTOMDRAW {
            get {
                return ResourceManager.GetString("CUSTOMDRAW", resourceCulture);
            }
        }
        
        public static string CUSTOMERADDRESS {
            get {
                return ResourceManager.GetString("CUSTOMERADDRESS", resourceCulture);
            }
        }
        
        public static string CUSTOMERCITY {
            get {
                return ResourceManager.GetString("CUSTOMERCITY", resourceCulture);
            }
        }
        
        public static string CUSTOMERCOUNTRYCODE {
            get {
                return ResourceManager.GetString("CUSTOMERCOUNTRYCODE", resourceCulture);
            }
        }
        
        public static string CUSTOMEREMAIL {
            get {
                return ResourceManager.GetString("CUSTOMEREMAIL", resourceCulture);
            }
        }
        
        public static string CUSTOMERNAME {
            get {
                return ResourceManager.GetString("CUSTOMERNAME", resourceCulture);
            }
        }
        
        public static string CUSTOMERPOSTALCODE {
            get {
                return ResourceManager.GetString("CUSTOMERPOSTALCODE", resourceCulture);
            }
        }
        
        public static string CUSTOMERSTREET {
            get {
                return ResourceManager.GetString("CUSTOMERSTREET", resourceCulture);
            }
        }
        
        public static string CUSTOMERTELEPHONE {
            get {
                return ResourceManager.GetString("CUSTOMERTELEPHONE", resourceCulture);
            }
        }
        
        public static string CUSTOMERVATID {
            get {
                return ResourceManager.GetString("CUSTOMERVATID", resourceCulture);
            }
        }
        
        public static string CUT {
            get {
                return ResourceManager.GetString("CUT", resourceCulture);
            }
        }
        
        public static string CUTTINGLINE {
            get {
                return ResourceManager.GetString("CUTTINGLINE", resourceCulture);
            }
        }
        
        public static string CW_OUTLINES {
            get {
                return ResourceManager.GetString("CW_OUTLINES", resourceCulture);
            }
        }
        
        public static string DATA {
            get {
                return ResourceManager.GetString("DATA", resourceCulture);
            }
        }
        
        public static string DATATYPE {
            get {
                return ResourceManager.GetString("DATATYPE", resourceCulture);
            }
        }
        
        public static string DE_CUTTINGLIST {
            get {
                return ResourceManager.GetString("DE_CUTTINGLIST", resourceCulture);
            }
        }
        
        public static string DE_OFFER {
            get {
                return ResourceManager.GetString("DE_OFFER", resourceCulture);
            }
        }
        
        public static string DE_OFFERCUSTOMER {
            get {
                return ResourceManager.GetString("DE_OFFERCUSTOMER", resourceCulture);
            }
        }
        
        public static string DE_OFFERITEMS {
            get {
                return ResourceManager.GetString("DE_OFFERITEMS", resourceCulture);
            }
        }
        
        public static string DE_OFFERSUMMARY {
            get {
                return ResourceManager.GetString("DE_OFFERSUMMARY", resourceCulture);
            }
        }
        
        public static string DE_TITLE {
            get {
                return ResourceManager.GetString("DE_TITLE", resourceCulture);
            }
        }
    }
}
