/*
 * Groups roof parameters under a code that also serves as the key for the localized name.
 * Membership is not stored here but derived from each parameter's RoofParameterGroup reference
 * when Parameters is read. Changing ParameterGroupVisible to a new value notifies the owning
 * RoofDesign.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using FENRANIA.Localization;

namespace FENRANIA.WCFDomain.Core.RoofRepository
{    
    /// <summary>
    /// Grupa parametrów
    /// </summary>
    [DataContract(IsReference = true)]
    public class RoofParameterGroup
    {     
        public RoofParameterGroup()
        {
           
        }
        /// <summary>
        /// Gałąź dachu
        /// </summary>
       [DataMember]
        public RoofDesign RoofDesign { get; set; }
        /// <summary>
        /// Poziom grupy albo liczba w kolejności
        /// </summary>
       [DataMember]
        public int ParameterGroup { get; set; }
        /// <summary>
        /// Nazwa grupy
        /// </summary>
       [DataMember]
        public string ParameterGroupCode { get; set; }
        public string ParameterGroupName 
        {
            get
            {
                return LocalizedStrings.GetGlobalResourceString(ParameterGroupCode);
            }
        }

        private  bool parameterGroupVisible = false;
       [DataMember]
        public bool ParameterGroupVisible
        {
            get { return parameterGroupVisible; }
            set 
            {
                // Notifies only when the value really changes and a design is linked, so setting
                // the same value, or setting it before RoofDesign is assigned, only stores it.
                bool change = parameterGroupVisible != value;
                parameterGroupVisible = value;
                if (change && RoofDesign != null)
                    RoofDesign.PropertyValueChanged(this);                
            }
        }
        /// <summary>
        /// Typ grupy
        /// </summary>
       [DataMember]
        public RoofParameterGroupType ParameterGroupType { get; set; }
        /// <summary>
        /// Czy grupa jest opcjonalna, używane do "ikinowania" grupy
        /// </summary>
        public bool IsOptional 
        {
            get
            {
                return ParameterGroupType == RoofParameterGroupType.OptionalMeasures;
            }
        }
        
        private List<RoofParameter> parameters = new List<RoofParameter>();
        /// <summary>
        /// Lista parametró należących do tej grupy
        /// </summary>
        public List<RoofParameter> Parameters
        {
            get
            {
                if (parameters == null)
                    parameters = new List<RoofParameter>();
                // Refills the same list on every read by reference match with this group, so a
                // list kept from an earlier read changes too; RoofDesign must be set, or this
                // throws.
                parameters.Clear();
                parameters.AddRange(RoofDesign.Parameters.Where(p => p.RoofParameterGroup == this).ToList());
                return parameters;
            }            
        }
                
    }
}
