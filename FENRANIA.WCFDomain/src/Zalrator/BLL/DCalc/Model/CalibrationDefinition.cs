/*
 * Holds one named calibration parameter whose value is kept as a string, with typed views that
 * read and write that same string. The bool, double and integer views parse on every get and
 * format on every set. Every typed write therefore goes through CalibrationParamValue and raises
 * its change event. Caption and description are plain auto-properties that travel in data
 * contracts but are left out of XML serialization.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using FENRANIA.Localization;
    using System;
    using System.Runtime.Serialization;
    using System.ComponentModel.DataAnnotations;
    using System.Xml.Serialization;
    
    [DataContract(IsReference=true)]    
    public class CalibrationDefinition :BaseEntityModel
    {
    private string _calibrationParamName;
    private string _calibrationParamValue;
    private string _calibrationCategory;
    private bool _visible;
    private bool _readOnly;
    private string _dataType;
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="CALIBRATIONPARAMNAME")]
        public string CalibrationParamName
        {
            get  { return _calibrationParamName; }
            set  { SetProperty(ref _calibrationParamName, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="CALIBRATIONPARAMVALUE")]
        public string CalibrationParamValue
        {
            get  { return _calibrationParamValue; }
            set  { SetProperty(ref _calibrationParamValue, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="CALIBRATIONCATEGORY")]
        public string CalibrationCategory
        {
            get  { return _calibrationCategory; }
            set  { SetProperty(ref _calibrationCategory, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="VISIBLE")]
        public bool Visible
        {
            get  { return _visible; }
            set  { SetProperty(ref _visible, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="READONLY")]
        public bool ReadOnly
        {
            get  { return _readOnly; }
            set  { SetProperty(ref _readOnly, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="DATATYPE")]
        public string DataType
        {
            get  { return _dataType; }
            set  { SetProperty(ref _dataType, value); }
        }
        /// <summary>
        /// Auto-implemented, so changing the caption or description raises no PropertyChanged.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public string CalibrationParamCaption { get; set; }
        
        [XmlIgnore]
        [DataMember]
        public string CalibrationParamDescription { get; set; }

        [XmlIgnore]
        public bool CalibrationParamValueBool
        {
            get
            {
                // Only the exact, case-sensitive text "True" reads as true; "true", "1" and null
                // all read as false.
                if (CalibrationParamValue != null && CalibrationParamValue == @"True")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                // Writes "True" or "False", the same text the getter checks for, so a written
                // value reads back unchanged.
                CalibrationParamValue = value ? @"True" : @"False";
            }
        }

        [XmlIgnore]
        public double CalibrationParamValueAsDouble
        {
            get
            {
                double result = 0.0;

                // Parsing follows the current culture. Null or unparsable text reads as 0.0; "1.5"
                // gives 1.5 under a culture that uses a dot decimal separator.
                if (double.TryParse(CalibrationParamValue, out result))
                {
                    return result;
                }

                return 0.0;
            }
            set
            {
                // ToString also uses the current culture, matching the parse above when both run
                // under the same culture.
                CalibrationParamValue = value.ToString();
            }
        }

        [XmlIgnore]
        public double CalibrationParamValueAsInteger
        {
            get
            {
                int result = 0;

                // Int32.TryParse accepts only whole-number text: "3" gives 3, while "3.5", "abc"
                // or null give 0.
                if (Int32.TryParse(CalibrationParamValue, out result))
                {
                    return result;
                }

                return 0.0;
            }
            set
            {
                // A whole double such as 3 is written as "3", which the getter above reads back as
                // 3.
                CalibrationParamValue = value.ToString();
            }
        }
    }
}
