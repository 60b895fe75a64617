/*
 * Reads and writes four integer document options stored as name/value string items in the
 * inherited settings list. The base constructor parses the stored XML and then calls
 * RegisterDefaultSettingItems, so all four names exist before any property is used. Each getter
 * converts the first matching item with Convert.ToInt32 and returns 0 if none matches. Each setter
 * writes the number back as a string for Serialize to persist.
 */
#region Using Directives

using System;
using System.Linq;
using Zalrator.BLL.DCalc.Model;
using System.Runtime.Serialization;

#endregion

namespace DemandCalcLib.Helpers
{
    [DataContract()]
    public class DocumentSettings: Settings
    {

        /// <summary>
        /// All parsing and default registration happen in the base constructor; this body adds
        /// nothing.
        /// </summary>
        public DocumentSettings(string settingsText): base(settingsText) { }

        /// <summary>
        /// Adds only names missing from the loaded text, so stored values win over these "0"
        /// defaults.
        /// </summary>
        protected override void RegisterDefaultSettingItems() {
            this.RegisterSettingItem("MEASUREMENT_SYSTEM", "0");
            this.RegisterSettingItem("SHEET_ROUNDING_VALUE", "0");
            this.RegisterSettingItem("INPUT_UNITS", "0");
            this.RegisterSettingItem("OUTPUT_UNITS", "0");
        }

        #region Public Properties

        public int MeasurementSystem
        {
            get
            {
                // If the loaded text repeats a name, FirstOrDefault picks the first such item, and
                // the setters update that same item.
                var setting = SettingsList.Where(p => p.SettingName == "MEASUREMENT_SYSTEM").FirstOrDefault();
                // Convert.ToInt32 gives 0 for a null value but throws FormatException for
                // non-numeric text read from the stored XML.
                return setting == null ? 0 : Convert.ToInt32(setting.SettingValue);
            }
            set
            {
                var setting = SettingsList.Where(p => p.SettingName == "MEASUREMENT_SYSTEM").FirstOrDefault();
                // When no item matches, the value is dropped rather than added as a new item.
                if (setting != null) setting.SettingValue = value.ToString();
            }
        }

        public int SheetRoundingValue
        {
            get
            {
                var setting = SettingsList.Where(p => p.SettingName == "SHEET_ROUNDING_VALUE").FirstOrDefault();
                return setting == null ? 0 : Convert.ToInt32(setting.SettingValue);
            }
            set
            {
                SettingItem setting = SettingsList.Where(p => p.SettingName == "SHEET_ROUNDING_VALUE").FirstOrDefault();
                // SHEET_ROUNDING_VALUE is registered as a default at construction.
                if (setting != null) setting.SettingValue = value.ToString();
            }
        }

        public int InputUnits
        {
            get
            {
                var setting = SettingsList.Where(p => p.SettingName == "INPUT_UNITS").FirstOrDefault();
                return setting == null ? 0 : Convert.ToInt32(setting.SettingValue);
            }
            set
            {
                // Relies on the INPUT_UNITS item registered at construction being present in the
                // list.
                SettingsList.Where(p => p.SettingName == "INPUT_UNITS")
                    .FirstOrDefault().SettingValue = value.ToString();
            }
        }

        public int OutputUnits
        {
            get
            {
                var setting = SettingsList.Where(p => p.SettingName == "OUTPUT_UNITS").FirstOrDefault();
                return setting == null ? 0 : Convert.ToInt32(setting.SettingValue);
            }
            set
            {
                var setting = SettingsList.Where(p => p.SettingName == "OUTPUT_UNITS").FirstOrDefault();
                if (setting != null) setting.SettingValue = value.ToString();
            }
        }

        #endregion
    }
}
