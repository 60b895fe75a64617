using System.Runtime.Serialization;
using FENRANIA.Localization;

namespace FENRANIA.WCFDomain.Core.RoofRepository
{
    /// <summary>
    /// IsReference keeps object identity in WCF serialization, so shared or circular references are
    /// not duplicated.
    /// </summary>
    [DataContract(IsReference = true)]
    public class RoofPNGResult 
    {
        [DataMember]
        public byte[] PreviewImage { get; set; }
        /// <summary>
        /// Błędy przy tworzeniu geometrii w formie tekstu
        /// </summary>
        [DataMember]
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Błędy przy tworzeniu geometrii, nie równa się 0 jeżeli powstały
        /// </summary>
        [DataMember]
        public int Error { get; set; }
        /// <summary>
        /// Powierzchnia połaci dachowej
        /// </summary>
        [DataMember]
        public double RoofArea { get; set; }
        /// <summary>
        /// Jednostka miary powierzchni
        /// </summary>
        [DataMember]
        public string RoofAreaUom { get; set; }
        /// <summary>
        /// Kąt nachylenia połaci
        /// </summary>
        [DataMember]
        public double RoofSlope { get; set; }
        /// <summary>
        /// Jednostka miary kąta
        /// </summary>
        [DataMember]
        public string RoofSlopeUom { get; set; }
        /// <summary>
        /// Tekst z polami powierzchni i kąta
        /// </summary>
        public string RoofDescription
        {
            get 
            {
                // Not a DataMember, so it is not serialized; it is rebuilt from the serialized
                // values. The format is "label=valueunit, label=valueunit" with translated labels.
                return string.Format("{0}={1}{2}, {3}={4}{5}", DataTranslation.AREA, RoofArea, RoofAreaUom, DataTranslation.SLOPE, RoofSlope, RoofSlopeUom);
            }            
        }
    }
}
