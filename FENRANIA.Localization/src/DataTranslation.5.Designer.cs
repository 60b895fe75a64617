namespace FENRANIA.Localization {
    public partial class DataTranslation {
        
        public static string MVC_NEWVALUATION {
            get {
                return ResourceManager.GetString("MVC_NEWVALUATION", resourceCulture);
            }
        }
        
        public static string MVC_NEXT {
            get {
                return ResourceManager.GetString("MVC_NEXT", resourceCulture);
            }
        }
        
        public static string MVC_OBJECTINFO {
            get {
                return ResourceManager.GetString("MVC_OBJECTINFO", resourceCulture);
            }
        }
        
        public static string MVC_OFFERITEMS {
            get {
                return ResourceManager.GetString("MVC_OFFERITEMS", resourceCulture);
            }
        }
        
        public static string MVC_ONLINECOURSE {
            get {
                return ResourceManager.GetString("MVC_ONLINECOURSE", resourceCulture);
            }
        }
        
        public static string MVC_ONLYMAINUSER {
            get {
                return ResourceManager.GetString("MVC_ONLYMAINUSER", resourceCulture);
            }
        }
        
        public static string MVC_OPEN {
            get {
                return ResourceManager.GetString("MVC_OPEN", resourceCulture);
            }
        }
        
        public static string MVC_ORDER {
            get {
                return ResourceManager.GetString("MVC_ORDER", resourceCulture);
            }
        }
        
        public static string MVC_ORDEREDREGISTRATIONCODES {
            get {
                return ResourceManager.GetString("MVC_ORDEREDREGISTRATIONCODES", resourceCulture);
            }
        }
        
        public static string MVC_ORDEREMAILINGERROR {
            get {
                return ResourceManager.GetString("MVC_ORDEREMAILINGERROR", resourceCulture);
            }
        }
        
        public static string MVC_ORDEREMAILLINE1 {
            get {
                return ResourceManager.GetString("MVC_ORDEREMAILLINE1", resourceCulture);
            }
        }
        
        public static string MVC_ORDEREMAILLINE2 {
            get {
                return ResourceManager.GetString("MVC_ORDEREMAILLINE2", resourceCulture);
            }
        }
        
        public static string MVC_ORDEREMAILLINE3 {
            get {
                return ResourceManager.GetString("MVC_ORDEREMAILLINE3", resourceCulture);
            }
        }
        
        public static string MVC_ORDEREMAILLINE4 {
            get {
                return ResourceManager.GetString("MVC_ORDEREMAILLINE4", resourceCulture);
            }
        }
        
        public static string MVC_ORDEREMAILLINE5 {
            get {
                return ResourceManager.GetString("MVC_ORDEREMAILLINE5", resourceCulture);
            }
        }
        
        public static string MVC_ORDEREMAILLINE6 {
            get {
                return ResourceManager.GetString("MVC_ORDEREMAILLINE6", resourceCulture);
            }
        }
        
        public static string MVC_ORDEREMAILLINE7 {
            get {
                return ResourceManager.GetString("MVC_ORDEREMAILLINE7", resourceCulture);
            }
        }
        
        public static string MVC_ORDEREMAILLINE8 {
            get {
                return ResourceManager.GetString("MVC_ORDEREMAILLINE8", resourceCulture);
            }
        }
        
        public static string MVC_ORDEREMAILSENT {
            get {
                return ResourceManager.GetString("MVC_ORDEREMAILSENT", resourceCulture);
            }
        }
        
        public static string MVC_ORDERFORMCALCULATOR {
            get {
                return ResourceManager.GetString("MVC_ORDERFORMCALCULATOR", resourceCulture);
            }
        }
        
        public static string MVC_ORDERFORMINVOICEDATA {
            get {
                return ResourceManager.GetString("MVC_ORDERFORMINVOICEDATA", resourceCulture);
            }
        }
        
        public static string MVC_ORDERFORMITEM {
            get {
                return ResourceManager.GetString("MVC_ORDERFORMITEM", resourceCulture);
            }
        }
        
        public static string MVC_ORDERFORMITEMALDERIX {
            get {
                return ResourceManager.GetString("MVC_ORDERFORMITEMALDERIX", resourceCulture);
            }
        }
        
        public static string MVC_ORDERFORMITEMBUDMAT {
            get {
                return ResourceManager.GetString("MVC_ORDERFORMITEMBUDMAT", resourceCulture);
            }
        }
        
        public static string MVC_ORDERFORMITEMPHD {
            get {
                return ResourceManager.GetString("MVC_ORDERFORMITEMPHD", resourceCulture);
            }
        }
        
        public static string MVC_ORDERFORMITEMSATJAM {
            get {
                return ResourceManager.GetString("MVC_ORDERFORMITEMSATJAM", resourceCulture);
            }
        }
        
        public static string MVC_ORDERFORMSEND {
            get {
                return ResourceManager.GetString("MVC_ORDERFORMSEND", resourceCulture);
            }
        }
        
        public static string MVC_ORDERFORMTOPAY {
            get {
                return ResourceManager.GetString("MVC_ORDERFORMTOPAY", resourceCulture);
            }
        }
        
        public static string MVC_ORDERS {
            get {
                return ResourceManager.GetString("MVC_ORDERS", resourceCulture);
            }
        }
        
        public static string MVC_ORDERSENT {
            get {
                return ResourceManager.GetString("MVC_ORDERSENT", resourceCulture);
            }
        }
        
        public static string MVC_ORDERSUBSCRIPTION {
            get {
                return ResourceManager.GetString("MVC_ORDERSUBSCRIPTION", resourceCulture);
            }
        }
        
        public static string MVC_ORDERSUMMARY {
            get {
                return ResourceManager.GetString("MVC_ORDERSUMMARY", resourceCulture);
            }
        }
        
        public static string MVC_OWNER {
            get {
                return ResourceManager.GetString("MVC_OWNER", resourceCulture);
            }
        }

        public static string MVC_PARAMSINMM {
            get {
                return ResourceManager.GetString("MVC_PARAMSINMM", resourceCulture);
            }
        }

        public static string MVC_PASSWORD_CHANGE {
            get {
                return ResourceManager.GetString("MVC_PASSWORD_CHANGE", resourceCulture);
            }
        }

        public static string MVC_PASSWORDLEN {
            get {
                return ResourceManager.GetString("MVC_PASSWORDLEN", resourceCulture);
            }
        }

        public static string MVC_PASTEREGISTRATIONCODE {
            get {
                return ResourceManager.GetString("MVC_PASTEREGISTRATIONCODE", resourceCulture);
            }
        }

        public static string MVC_PAYER {
            get {
                return ResourceManager.GetString("MVC_PAYER", resourceCulture);
            }
        }

        public static string MVC_PDF {
            get {
                return ResourceManager.GetString("MVC_PDF", resourceCulture);
            }
        }

        public static string MVC_PDF1 {
            get {
                return ResourceManager.GetString("MVC_PDF1", resourceCulture);
            }
        }

        public static string MVC_PLEASEREGISTER {
            get {
                return ResourceManager.GetString("MVC_PLEASEREGISTER", resourceCulture);
            }
        }

        public static string MVC_PRICE {
            get {
                return ResourceManager.GetString("MVC_PRICE", resourceCulture);
            }
        }

        public static string MVC_PRICELIST {
            get {
                return ResourceManager.GetString("MVC_PRICELIST", resourceCulture);
            }
        }

        public static string MVC_PRIVACYPOLICY {
            get {
                return ResourceManager.GetString("MVC_PRIVACYPOLICY", resourceCulture);
            }
        }

        public static string MVC_PRIVACYPOLICYAGREEMENT {
            get {
                return ResourceManager.GetString("MVC_PRIVACYPOLICYAGREEMENT", resourceCulture);
            }
        }

        public static string MVC_PRIVACYPOLICYINFO {
            get {
                return ResourceManager.GetString("MVC_PRIVACYPOLICYINFO", resourceCulture);
            }
        }

        public static string MVC_PRODUCTCODE {
            get {
                return ResourceManager.GetString("MVC_PRODUCTCODE", resourceCulture);
            }
        }

        public static string MVC_PRODUCTGENERALINFO {
            get {
                return ResourceManager.GetString("MVC_PRODUCTGENERALINFO", resourceCulture);
            }
        }

        public static string MVC_PRODUCTNAME {
            get {
                return ResourceManager.GetString("MVC_PRODUCTNAME", resourceCulture);
            }
        }

        public static string MVC_PRODUCTPICTURE {
            get {
                return ResourceManager.GetString("MVC_PRODUCTPICTURE", resourceCulture);
            }
        }

        public static string MVC_PRODUCTS {
            get {
                return ResourceManager.GetString("MVC_PRODUCTS", resourceCulture);
            }
        }

        public static string MVC_PRODUCTSET {
            get {
                return ResourceManager.GetString("MVC_PRODUCTSET", resourceCulture);
            }
        }

        public static string MVC_PRODUCTSETCONTAINS {
            get {
                return ResourceManager.GetString("MVC_PRODUCTSETCONTAINS", resourceCulture);
            }
        }

        public static string MVC_PRODUCTSETIMPORTINFORMATION {
            get {
                return ResourceManager.GetString("MVC_PRODUCTSETIMPORTINFORMATION", resourceCulture);
            }
        }

        public static string MVC_PRODUCTSETLIBRARY {
            get {
                return ResourceManager.GetString("MVC_PRODUCTSETLIBRARY", resourceCulture);
            }
        }

        public static string MVC_PRODUCTSETNAME {
            get {
                return ResourceManager.GetString("MVC_PRODUCTSETNAME", resourceCulture);
            }
        }

        public static string MVC_PRODUCTSETS {
            get {
                return ResourceManager.GetString("MVC_PRODUCTSETS", resourceCulture);
            }
        }

        public static string MVC_PRODUCTTECHNICALSPEC {
            get {
                return ResourceManager.GetString("MVC_PRODUCTTECHNICALSPEC", resourceCulture);
            }
        }

        public static string MVC_PRODUCTTRANSLATION {
            get {
                return ResourceManager.GetString("MVC_PRODUCTTRANSLATION", resourceCulture);
            }
        }

        public static string MVC_PRODUCTTYPE {
            get {
                return ResourceManager.GetString("MVC_PRODUCTTYPE", resourceCulture);
            }
        }

        public static string MVC_QRCODESONOFFER {
            get {
                return ResourceManager.GetString("MVC_QRCODESONOFFER", resourceCulture);
            }
        }

        public static string MVC_QTY {
            get {
                return ResourceManager.GetString("MVC_QTY", resourceCulture);
            }
        }

        public static string MVC_READABOUTVERSIONS {
            get {
                return ResourceManager.GetString("MVC_READABOUTVERSIONS", resourceCulture);
            }
        }

        public static string MVC_REGIONMANAGERUSERNAME {
            get {
                return ResourceManager.GetString("MVC_REGIONMANAGERUSERNAME", resourceCulture);
            }
        }

        public static string MVC_REGIONNAME {
            get {
                return ResourceManager.GetString("MVC_REGIONNAME", resourceCulture);
            }
        }

        public static string MVC_REGIONSIMPORT {
            get {
                return ResourceManager.GetString("MVC_REGIONSIMPORT", resourceCulture);
            }
        }

        public static string MVC_REGIONSIMPORT_L1 {
            get {
                return ResourceManager.GetString("MVC_REGIONSIMPORT_L1", resourceCulture);
            }
        }

        public static string MVC_REGIONSIMPORT_L2 {
            get {
                return ResourceManager.GetString("MVC_REGIONSIMPORT_L2", resourceCulture);
            }
        }

        public static string MVC_REGIONSIMPORT_L3 {
            get {
                return ResourceManager.GetString("MVC_REGIONSIMPORT_L3", resourceCulture);
            }
        }

        public static string MVC_REGISTER {
            get {
                return ResourceManager.GetString("MVC_REGISTER", resourceCulture);
            }
        }

        public static string MVC_REGISTERINVITATION1 {
            get {
                return ResourceManager.GetString("MVC_REGISTERINVITATION1", resourceCulture);
            }
        }

        public static string MVC_REGISTERINVITATION2 {
            get {
                return ResourceManager.GetString("MVC_REGISTERINVITATION2", resourceCulture);
            }
        }

        public static string MVC_REGISTERINVITATION3 {
            get {
                return ResourceManager.GetString("MVC_REGISTERINVITATION3", resourceCulture);
            }
        }

        public static string MVC_REGISTERINVITATION4 {
            get {
                return ResourceManager.GetString("MVC_REGISTERINVITATION4", resourceCulture);
            }
        }

        public static string MVC_REGISTERINVITATION5 {
            get {
                return ResourceManager.GetString("MVC_REGISTERINVITATION5", resourceCulture);
            }
        }

        public static string MVC_REGISTERINVITATION6 {
            get {
                return ResourceManager.GetString("MVC_REGISTERINVITATION6", resourceCulture);
            }
        }

        public static string MVC_REGISTERINVITATION7 {
            get {
                return ResourceManager.GetString("MVC_REGISTERINVITATION7", resourceCulture);
            }
        }

        public static string MVC_REGISTERINVITATION8 {
            get {
                return ResourceManager.GetString("MVC_REGISTERINVITATION8", resourceCulture);
            }
        }

        public static string MVC_REGISTERNEWUSER {
            get {
                return ResourceManager.GetString("MVC_REGISTERNEWUSER", resourceCulture);
            }
        }

        public static string MVC_REGISTERNOW {
            get {
                return ResourceManager.GetString("MVC_REGISTERNOW", resourceCulture);
            }
        }

        public static string MVC_REGISTRATION {
            get {
                return ResourceManager.GetString("MVC_REGISTRATION", resourceCulture);
            }
        }

        public static string MVC_REGISTRATIONCODE {
            get {
                return ResourceManager.GetString("MVC_REGISTRATIONCODE", resourceCulture);
            }
        }

        public static string MVC_REGISTRATIONCODES {
            get {
                return ResourceManager.GetString("MVC_REGISTRATIONCODES", resourceCulture);
            }
        }

        public static string MVC_REGISTRATIONCOMPLETE {
            get {
                return ResourceManager.GetString("MVC_REGISTRATIONCOMPLETE", resourceCulture);
            }
        }

        public static string MVC_REGISTRATIONEMAIL1 {
            get {
                return ResourceManager.GetString("MVC_REGISTRATIONEMAIL1", resourceCulture);
            }
        }

        public static string MVC_REGISTRATIONEMAIL2 {
            get {
                return ResourceManager.GetString("MVC_REGISTRATIONEMAIL2", resourceCulture);
            }
        }

        public static string MVC_REGISTRATIONEMAIL3 {
            get {
                return ResourceManager.GetString("MVC_REGISTRATIONEMAIL3", resourceCulture);
            }
        }

        public static string MVC_REGISTRATIONEMAIL4 {
            get {
                return ResourceManager.GetString("MVC_REGISTRATIONEMAIL4", resourceCulture);
            }
        }

        public static string MVC_REGISTRATIONSUCCEED1 {
            get {
                return ResourceManager.GetString("MVC_REGISTRATIONSUCCEED1", resourceCulture);
            }
        }

        public static string MVC_REGISTRATIONSUCCEED2 {
            get {
                return ResourceManager.GetString("MVC_REGISTRATIONSUCCEED2", resourceCulture);
            }
        }

        public static string MVC_REGISTRTIONINFO {
            get {
                return ResourceManager.GetString("MVC_REGISTRTIONINFO", resourceCulture);
            }
        }

        public static string MVC_RENAME {
            get {
                return ResourceManager.GetString("MVC_RENAME", resourceCulture);
            }
        }

        public static string MVC_REPORTS {
            get {
                return ResourceManager.GetString("MVC_REPORTS", resourceCulture);
            }
        }

        public static string MVC_REPORTSDESCRIPTION {
            get {
                return ResourceManager.GetString("MVC_REPORTSDESCRIPTION", resourceCulture);
            }
        }

        public static string MVC_REPORTTYPE {
            get {
                return ResourceManager.GetString("MVC_REPORTTYPE", resourceCulture);
            }
        }

        public static string MVC_REQUIRESILVERLIGHT {
            get {
                return ResourceManager.GetString("MVC_REQUIRESILVERLIGHT", resourceCulture);
            }
        }

        public static string MVC_RESETPASS1 {
            get {
                return ResourceManager.GetString("MVC_RESETPASS1", resourceCulture);
            }
        }

        public static string MVC_RESETPASS2 {
            get {
                return ResourceManager.GetString("MVC_RESETPASS2", resourceCulture);
            }
        }

        public static string MVC_RESETPASS3 {
            get {
                return ResourceManager.GetString("MVC_RESETPASS3", resourceCulture);
            }
        }

        public static string MVC_RESETPASS4 {
            get {
                return ResourceManager.GetString("MVC_RESETPASS4", resourceCulture);
            }
        }

        public static string MVC_RESETPASS5 {
            get {
                return ResourceManager.GetString("MVC_RESETPASS5", resourceCulture);
            }
        }

        public static string MVC_RESETPASSWORD {
            get {
                return ResourceManager.GetString("MVC_RESETPASSWORD", resourceCulture);
            }
        }

        public static string MVC_ROLES {
            get {
                return ResourceManager.GetString("MVC_ROLES", resourceCulture);
            }
        }

        public static string MVC_ROOFCONSTRUCTOR {
            get {
                return ResourceManager.GetString("MVC_ROOFCONSTRUCTOR", resourceCulture);
            }
        }

        public static string MVC_ROOFCREATOR {
            get {
                return ResourceManager.GetString("MVC_ROOFCREATOR", resourceCulture);
            }
        }

        public static string MVC_ROOFCREATOR1 {
            get {
                return ResourceManager.GetString("MVC_ROOFCREATOR1", resourceCulture);
            }
        }

        public static string MVC_ROOFMATERIALS {
            get {
                return ResourceManager.GetString("MVC_ROOFMATERIALS", resourceCulture);
            }
        }

        public static string MVC_ROOFMEASURE {
            get {
                return ResourceManager.GetString("MVC_ROOFMEASURE", resourceCulture);
            }
        }

        public static string MVC_ROOFPLANES {
            get {
                return ResourceManager.GetString("MVC_ROOFPLANES", resourceCulture);
            }
        }

        public static string MVC_ROOFPLANESLIST {
            get {
                return ResourceManager.GetString("MVC_ROOFPLANESLIST", resourceCulture);
            }
        }

        public static string MVC_ROOFTYPE {
            get {
                return ResourceManager.GetString("MVC_ROOFTYPE", resourceCulture);
            }
        }

        public static string MVC_ROWSCOUNT {
            get {
                return ResourceManager.GetString("MVC_ROWSCOUNT", resourceCulture);
            }
        }

        public static string MVC_ROWSTOADD {
            get {
                return ResourceManager.GetString("MVC_ROWSTOADD", resourceCulture);
            }
        }

        public static string MVC_ROWSTOUPDATE {
            get {
                return ResourceManager.GetString("MVC_ROWSTOUPDATE", resourceCulture);
            }
        }

        public static string MVC_FENRANIA {
            get {
                return ResourceManager.GetString("MVC_FENRANIA", resourceCulture);
            }
        }

        public static string MVC_RSDACHY5 {
            get {
                return ResourceManager.GetString("MVC_RSDACHY5", resourceCulture);
            }
        }

        public static string MVC_RSDACHYCOMMERCIAL {
            get {
                return ResourceManager.GetString("MVC_RSDACHYCOMMERCIAL", resourceCulture);
            }
        }

        public static string MVC_RSDACHYCOMMERCIALTEXT {
            get {
                return ResourceManager.GetString("MVC_RSDACHYCOMMERCIALTEXT", resourceCulture);
            }
        }

        public static string MVC_RSDACHYOPEN {
            get {
                return ResourceManager.GetString("MVC_RSDACHYOPEN", resourceCulture);
            }
        }

        public static string MVC_RSDACHYOPENTEXT {
            get {
                return ResourceManager.GetString("MVC_RSDACHYOPENTEXT", resourceCulture);
            }
        }

        public static string MVC_RULES {
            get {
                return ResourceManager.GetString("MVC_RULES", resourceCulture);
            }
        }

        public static string MVC_RULESLINK {
            get {
                return ResourceManager.GetString("MVC_RULESLINK", resourceCulture);
            }
        }

        public static string MVC_SAVE {
            get {
                return ResourceManager.GetString("MVC_SAVE", resourceCulture);
            }
        }

        public static string MVC_SAVEOFFER {
            get {
                return ResourceManager.GetString("MVC_SAVEOFFER", resourceCulture);
            }
        }

        public static string MVC_SEARCH {
            get {
                return ResourceManager.GetString("MVC_SEARCH", resourceCulture);
            }
        }

        public static string MVC_SEE1 {
            get {
                return ResourceManager.GetString("MVC_SEE1", resourceCulture);
            }
        }

        public static string MVC_SEE2 {
            get {
                return ResourceManager.GetString("MVC_SEE2", resourceCulture);
            }
        }

        public static string MVC_SEE3 {
            get {
                return ResourceManager.GetString("MVC_SEE3", resourceCulture);
            }
        }

        public static string MVC_SELECTCSVFILE {
            get {
                return ResourceManager.GetString("MVC_SELECTCSVFILE", resourceCulture);
            }
        }

        public static string MVC_SELECTFILE {
            get {
                return ResourceManager.GetString("MVC_SELECTFILE", resourceCulture);
            }
        }

        public static string MVC_SELECTPRODUCTSFOR {
            get {
                return ResourceManager.GetString("MVC_SELECTPRODUCTSFOR", resourceCulture);
            }
        }

        public static string MVC_SEND {
            get {
                return ResourceManager.GetString("MVC_SEND", resourceCulture);
            }
        }

        public static string MVC_SENDOFFER {
            get {
                return ResourceManager.GetString("MVC_SENDOFFER", resourceCulture);
            }
        }

        public static string MVC_SENDOFFEREMAIL {
            get {
                return ResourceManager.GetString("MVC_SENDOFFEREMAIL", resourceCulture);
            }
        }

        public static string MVC_SENDORDER {
            get {
                return ResourceManager.GetString("MVC_SENDORDER", resourceCulture);
            }
        }

        public static string MVC_SENTITEMS {
            get {
                return ResourceManager.GetString("MVC_SENTITEMS", resourceCulture);
            }
        }

        public static string MVC_SETREGISTRATIONCODE {
            get {
                return ResourceManager.GetString("MVC_SETREGISTRATIONCODE", resourceCulture);
            }
        }

        public static string MVC_SETTINGS {
            get {
                return ResourceManager.GetString("MVC_SETTINGS", resourceCulture);
            }
        }

        public static string MVC_SETTINGSCOMPANY {
            get {
                return ResourceManager.GetString("MVC_SETTINGSCOMPANY", resourceCulture);
            }
        }

        public static string MVC_SHARE {
            get {
                return ResourceManager.GetString("MVC_SHARE", resourceCulture);
            }
        }

        public static string MVC_SHAREDOFFER {
            get {
                return ResourceManager.GetString("MVC_SHAREDOFFER", resourceCulture);
            }
        }

        public static string MVC_SHAREEMAILLINE1 {
            get {
                return ResourceManager.GetString("MVC_SHAREEMAILLINE1", resourceCulture);
            }
        }

        public static string MVC_SHAREEMAILLINE2 {
            get {
                return ResourceManager.GetString("MVC_SHAREEMAILLINE2", resourceCulture);
            }
        }

        public static string MVC_SHAREEMAILTITLE {
            get {
                return ResourceManager.GetString("MVC_SHAREEMAILTITLE", resourceCulture);
            }
        }

        public static string MVC_SIGNOUT {
            get {
                return ResourceManager.GetString("MVC_SIGNOUT", resourceCulture);
            }
        }

        public static string MVC_SOLDITEMS {
            get {
                return ResourceManager.GetString("MVC_SOLDITEMS", resourceCulture);
            }
        }

        public static string MVC_STARTUSING {
            get {
                return ResourceManager.GetString("MVC_STARTUSING", resourceCulture);
            }
        }

        public static string MVC_SUBJECT {
            get {
                return ResourceManager.GetString("MVC_SUBJECT", resourceCulture);
            }
        }

        public static string MVC_SUBSCRIPTIONS {
            get {
                return ResourceManager.GetString("MVC_SUBSCRIPTIONS", resourceCulture);
            }
        }

        public static string MVC_SUMMARY {
            get {
                return ResourceManager.GetString("MVC_SUMMARY", resourceCulture);
            }
        }

        public static string MVC_THANKYOU {
            get {
                return ResourceManager.GetString("MVC_THANKYOU", resourceCulture);
            }
        }

        public static string MVC_TRY {
            get {
                return ResourceManager.GetString("MVC_TRY", resourceCulture);
            }
        }

        public static string MVC_UNAVAILABLELENGTHS {
            get {
                return ResourceManager.GetString("MVC_UNAVAILABLELENGTHS", resourceCulture);
            }
        }

        public static string MVC_UPDATE {
            get {
                return ResourceManager.GetString("MVC_UPDATE", resourceCulture);
            }
        }

        public static string MVC_USELOCALACCOUNT {
            get {
                return ResourceManager.GetString("MVC_USELOCALACCOUNT", resourceCulture);
            }
        }

        public static string MVC_USER {
            get {
                return ResourceManager.GetString("MVC_USER", resourceCulture);
            }
        }

        public static string MVC_USERS {
            get {
                return ResourceManager.GetString("MVC_USERS", resourceCulture);
            }
        }

        public static string MVC_VALUATIONS {
            get {
                return ResourceManager.GetString("MVC_VALUATIONS", resourceCulture);
            }
        }

        public static string MVC_VERSIONSDIFFERENCES {
            get {
                return ResourceManager.GetString("MVC_VERSIONSDIFFERENCES", resourceCulture);
            }
        }

        public static string MVC_WATCHPRESENTATION {
            get {
                return ResourceManager.GetString("MVC_WATCHPRESENTATION", resourceCulture);
            }
        }

        public static string MVC_WELCOME {
            get {
                return ResourceManager.GetString("MVC_WELCOME", resourceCulture);
            }
        }

        public static string MVC_WHATSNEW {
            get {
                return ResourceManager.GetString("MVC_WHATSNEW", resourceCulture);
            }
        }

        public static string MVC_WITHDESKTOPCLIENT {
            get {
                return ResourceManager.GetString("MVC_WITHDESKTOPCLIENT", resourceCulture);
            }
        }
        
        public static string NAME {
            get {
                return ResourceManager.GetString("NAME", resourceCulture);
            }
        }
        
        public static string NAVIGATEBACK {
            get {
                return ResourceManager.GetString("NAVIGATEBACK", resourceCulture);
            }
        }
        
        public static string NEEDLOGIN {
            get {
                return ResourceManager.GetString("NEEDLOGIN", resourceCulture);
            }
        }
        
        public static string NETBYVAT {
            get {
                return ResourceManager.GetString("NETBYVAT", resourceCulture);
            }
        }
        
        public static string NETDISCOUNTSPECIALTOTAL {
            get {
                return ResourceManager.GetString("NETDISCOUNTSPECIALTOTAL", resourceCulture);
            }
        }
        
        public static string NETDISCOUNTTOTAL {
            get {
                return ResourceManager.GetString("NETDISCOUNTTOTAL", resourceCulture);
            }
        }
        
        public static string NETPRICE {
            get {
                return ResourceManager.GetString("NETPRICE", resourceCulture);
            }
        }
        
        public static string NETVALUE {
            get {
                return ResourceManager.GetString("NETVALUE", resourceCulture);
            }
        }
        
        public static string NEWDESKTOPVERSION {
            get {
                return ResourceManager.GetString("NEWDESKTOPVERSION", resourceCulture);
            }
        }
        
        public static string NEWFILENAME {
            get {
                return ResourceManager.GetString("NEWFILENAME", resourceCulture);
            }
        }
        
        public static string NEWITEM {
            get {
                return ResourceManager.GetString("NEWITEM", resourceCulture);
            }
        }
        
        public static string NEWREALOUTLINELENGTH {
            get {
                return ResourceManager.GetString("NEWREALOUTLINELENGTH", resourceCulture);
            }
        }
        
        public static string NEWRELEASEMESSAGE {
            get {
                return ResourceManager.GetString("NEWRELEASEMESSAGE", resourceCulture);
            }
        }
        
        public static string NEWSHARINGEDITPRIVILEGES {
            get {
                return ResourceManager.GetString("NEWSHARINGEDITPRIVILEGES", resourceCulture);
            }
        }
        
        public static string NEWSHARINGUSERNAME {
            get {
                return ResourceManager.GetString("NEWSHARINGUSERNAME", resourceCulture);
            }
        }
        
        public static string NEWUPDATEFOUND {
            get {
                return ResourceManager.GetString("NEWUPDATEFOUND", resourceCulture);
            }
        }
        
        public static string NEWVERSION {
            get {
                return ResourceManager.GetString("NEWVERSION", resourceCulture);
            }
        }
        
        public static string NEXTOFFERNO {
            get {
                return ResourceManager.GetString("NEXTOFFERNO", resourceCulture);
            }
        }
        
        public static string NEXTPOINT {
            get {
                return ResourceManager.GetString("NEXTPOINT", resourceCulture);
            }
        }
        
        public static string NOMINAL_POWER_KWP {
            get {
                return ResourceManager.GetString("NOMINAL_POWER_KWP", resourceCulture);
            }
        }
        
        public static string NOMINALPOWER_WP {
            get {
                return ResourceManager.GetString("NOMINALPOWER_WP", resourceCulture);
            }
        }
        
        public static string NOOFDIVISIONS {
            get {
                return ResourceManager.GetString("NOOFDIVISIONS", resourceCulture);
            }
        }
        
        public static string NOPRODUCTSELECTED {
            get {
                return ResourceManager.GetString("NOPRODUCTSELECTED", resourceCulture);
            }
        }
        
        public static string NOTALLOWEDDIMENSIONS {
            get {
                return ResourceManager.GetString("NOTALLOWEDDIMENSIONS", resourceCulture);
            }
        }
        
        public static string NOTES {
            get {
                return ResourceManager.GetString("NOTES", resourceCulture);
            }
        }
        
        public static string NOTFOUND {
            get {
                return ResourceManager.GetString("NOTFOUND", resourceCulture);
            }
        }
        
        public static string NOTSUPPORTEDINOPEN {
            get {
                return ResourceManager.GetString("NOTSUPPORTEDINOPEN", resourceCulture);
            }
        }
        
        public static string NUMBER {
            get {
                return ResourceManager.GetString("NUMBER", resourceCulture);
            }
        }
        
        public static string OBJECTDESCRIPTION {
            get {
                return ResourceManager.GetString("OBJECTDESCRIPTION", resourceCulture);
            }
        }
        
        public static string OBJECTLIBRARY {
            get {
                return ResourceManager.GetString("OBJECTLIBRARY", resourceCulture);
            }
        }
        
        public static string OBJECTLOCATION {
            get {
                return ResourceManager.GetString("OBJECTLOCATION", resourceCulture);
            }
        }
        
        public static string OBJECTMEASURES {
            get {
                return ResourceManager.GetString("OBJECTMEASURES", resourceCulture);
            }
        }
        
        public static string OBJECTNAME {
            get {
                return ResourceManager.GetString("OBJECTNAME", resourceCulture);
            }
        }
        
        public static string OBJECTROOFENVELOPE {
            get {
                return ResourceManager.GetString("OBJECTROOFENVELOPE", resourceCulture);
            }
        }
        
        public static string OBJECTROOFENVELOPEDORMER {
            get {
                return ResourceManager.GetString("OBJECTROOFENVELOPEDORMER", resourceCulture);
            }
        }
        
        public static string OBJECTROOFGABLEROOF1 {
            get {
                return ResourceManager.GetString("OBJECTROOFGABLEROOF1", resourceCulture);
            }
        }
        
        public static string OBJECTROOFGABLEROOF2 {
            get {
                return ResourceManager.GetString("OBJECTROOFGABLEROOF2", resourceCulture);
            }
        }
        
        public static string OBJECTROOFL {
            get {
                return ResourceManager.GetString("OBJECTROOFL", resourceCulture);
            }
        }
        
        public static string OBJECTROOFRECTENVELOPE {
            get {
                return ResourceManager.GetString("OBJECTROOFRECTENVELOPE", resourceCulture);
            }
        }
        
        public static string OBJECTROOFT1 {
            get {
                return ResourceManager.GetString("OBJECTROOFT1", resourceCulture);
            }
        }
    }
}
