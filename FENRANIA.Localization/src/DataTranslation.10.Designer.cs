namespace FENRANIA.Localization {
    public partial class DataTranslation {
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza VIEWTYPETOOLTIP.
        /// </summary>
        public static string VIEWTYPETOOLTIP {
            get {
                return ResourceManager.GetString("VIEWTYPETOOLTIP", resourceCulture);
            }
        }
        #region GENERATED CODE!!!
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza VISIBLE.
        /// </summary>
        public static string VISIBLE {
            get {
                return ResourceManager.GetString("VISIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza WATERMARKONOFFER.
        /// </summary>
        public static string WATERMARKONOFFER {
            get {
                return ResourceManager.GetString("WATERMARKONOFFER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza WATERMARKTEXT.
        /// </summary>
        public static string WATERMARKTEXT {
            get {
                return ResourceManager.GetString("WATERMARKTEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza WAVES_COUNT.
        /// </summary>
        public static string WAVES_COUNT {
            get {
                return ResourceManager.GetString("WAVES_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza WCFSERVICENOTFOUND1.
        /// </summary>
        public static string WCFSERVICENOTFOUND1 {
            get {
                return ResourceManager.GetString("WCFSERVICENOTFOUND1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza WIDTH.
        /// </summary>
        public static string WIDTH {
            get {
                return ResourceManager.GetString("WIDTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza WINDOWHOLESCOUNT.
        /// </summary>
        public static string WINDOWHOLESCOUNT {
            get {
                return ResourceManager.GetString("WINDOWHOLESCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza WINDOWHOLESFIRST.
        /// </summary>
        public static string WINDOWHOLESFIRST {
            get {
                return ResourceManager.GetString("WINDOWHOLESFIRST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza WINDOWHOLESSPACE.
        /// </summary>
        public static string WINDOWHOLESSPACE {
            get {
                return ResourceManager.GetString("WINDOWHOLESSPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza WITHOUTDISCOUNT.
        /// </summary>
        public static string WITHOUTDISCOUNT {
            get {
                return ResourceManager.GetString("WITHOUTDISCOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza WITHOUTVAT.
        /// </summary>
        public static string WITHOUTVAT {
            get {
                return ResourceManager.GetString("WITHOUTVAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza WITHOUTVATOFFER.
        /// </summary>
        public static string WITHOUTVATOFFER {
            get {
                return ResourceManager.GetString("WITHOUTVATOFFER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza WITHVAT.
        /// </summary>
        public static string WITHVAT {
            get {
                return ResourceManager.GetString("WITHVAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza WORKCOPY.
        /// </summary>
        public static string WORKCOPY {
            get {
                return ResourceManager.GetString("WORKCOPY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza WRONGFILENAME.
        /// </summary>
        public static string WRONGFILENAME {
            get {
                return ResourceManager.GetString("WRONGFILENAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza X.
        /// </summary>
        public static string X {
            get {
                return ResourceManager.GetString("X", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrAttention.
        /// </summary>
        public static string xrAttention {
            get {
                return ResourceManager.GetString("xrAttention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrLabelAccount.
        /// </summary>
        public static string xrLabelAccount {
            get {
                return ResourceManager.GetString("xrLabelAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrLabelBankName.
        /// </summary>
        public static string xrLabelBankName {
            get {
                return ResourceManager.GetString("xrLabelBankName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrLabelCenaNetto.
        /// </summary>
        public static string xrLabelCenaNetto {
            get {
                return ResourceManager.GetString("xrLabelCenaNetto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrLabelDaneDoPrzelewu.
        /// </summary>
        public static string xrLabelDaneDoPrzelewu {
            get {
                return ResourceManager.GetString("xrLabelDaneDoPrzelewu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrLabelDataZam.
        /// </summary>
        public static string xrLabelDataZam {
            get {
                return ResourceManager.GetString("xrLabelDataZam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrLabelDotyczy.
        /// </summary>
        public static string xrLabelDotyczy {
            get {
                return ResourceManager.GetString("xrLabelDotyczy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrLabelEmail.
        /// </summary>
        public static string xrLabelEmail {
            get {
                return ResourceManager.GetString("xrLabelEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrLabelIloscKont.
        /// </summary>
        public static string xrLabelIloscKont {
            get {
                return ResourceManager.GetString("xrLabelIloscKont", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrLabelIP.
        /// </summary>
        public static string xrLabelIP {
            get {
                return ResourceManager.GetString("xrLabelIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrLabelNabywca.
        /// </summary>
        public static string xrLabelNabywca {
            get {
                return ResourceManager.GetString("xrLabelNabywca", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrLabelNrZam.
        /// </summary>
        public static string xrLabelNrZam {
            get {
                return ResourceManager.GetString("xrLabelNrZam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrLabelPozycja.
        /// </summary>
        public static string xrLabelPozycja {
            get {
                return ResourceManager.GetString("xrLabelPozycja", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrLabelPROFORMA.
        /// </summary>
        public static string xrLabelPROFORMA {
            get {
                return ResourceManager.GetString("xrLabelPROFORMA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrLabelTORLADOR.
        /// </summary>
        public static string xrLabelTORLADOR {
            get {
                return ResourceManager.GetString("xrLabelTORLADOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrLabelSprzedawca.
        /// </summary>
        public static string xrLabelSprzedawca {
            get {
                return ResourceManager.GetString("xrLabelSprzedawca", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrLabelTitleReference.
        /// </summary>
        public static string xrLabelTitleReference {
            get {
                return ResourceManager.GetString("xrLabelTitleReference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrLabelUwagi.
        /// </summary>
        public static string xrLabelUwagi {
            get {
                return ResourceManager.GetString("xrLabelUwagi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrLabelUwagiTresc.
        /// </summary>
        public static string xrLabelUwagiTresc {
            get {
                return ResourceManager.GetString("xrLabelUwagiTresc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrLabelWartoscBrutto.
        /// </summary>
        public static string xrLabelWartoscBrutto {
            get {
                return ResourceManager.GetString("xrLabelWartoscBrutto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrLabelWartoscPozBrutto.
        /// </summary>
        public static string xrLabelWartoscPozBrutto {
            get {
                return ResourceManager.GetString("xrLabelWartoscPozBrutto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrOfferDate.
        /// </summary>
        public static string xrOfferDate {
            get {
                return ResourceManager.GetString("xrOfferDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrOfferNumber.
        /// </summary>
        public static string xrOfferNumber {
            get {
                return ResourceManager.GetString("xrOfferNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrOfferNumberBtrSK.
        /// </summary>
        public static string xrOfferNumberBtrSK {
            get {
                return ResourceManager.GetString("xrOfferNumberBtrSK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrSpecHeader.
        /// </summary>
        public static string xrSpecHeader {
            get {
                return ResourceManager.GetString("xrSpecHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrSystemName.
        /// </summary>
        public static string xrSystemName {
            get {
                return ResourceManager.GetString("xrSystemName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrTitleAccessories.
        /// </summary>
        public static string xrTitleAccessories {
            get {
                return ResourceManager.GetString("xrTitleAccessories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza xrTitleSpec.
        /// </summary>
        public static string xrTitleSpec {
            get {
                return ResourceManager.GetString("xrTitleSpec", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza Y.
        /// </summary>
        public static string Y {
            get {
                return ResourceManager.GetString("Y", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza YEAR.
        /// </summary>
        public static string YEAR {
            get {
                return ResourceManager.GetString("YEAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza ZOOMIN.
        /// </summary>
        public static string ZOOMIN {
            get {
                return ResourceManager.GetString("ZOOMIN", resourceCulture);
            }
        }

        /// <summary>
        ///   Zlokalizowany ciąg wyszukiwany na podstawie klucza ZOOMOUT.
        /// </summary>
        public static string ZOOMOUT
        {
            get
            {
                return ResourceManager.GetString("ZOOMOUT", resourceCulture);
            }
        }
        #endregion
    }
}
