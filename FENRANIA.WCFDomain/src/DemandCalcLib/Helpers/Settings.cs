/*
 * Keeps a list of name/value SettingItem entries that round-trips through XML. The constructor
 * deserializes stored text with XmlSerializer, and then the subclass registers defaults for
 * missing names. Serialize writes the list back in the same ObservableCollection<SettingItem>
 * format.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Zalrator.BLL.DCalc.Model;

namespace DemandCalcLib.Helpers
{
    [DataContract()]
    public abstract class Settings
    {
        public Settings(string settingsText)
        {
            // For null or empty text, parsing is skipped, and the list is created empty on first
            // access and filled only with defaults.
            if (!string.IsNullOrEmpty(settingsText))
            {
                var serializer = new XmlSerializer(typeof(ObservableCollection<SettingItem>));
                _settingsList = (ObservableCollection<SettingItem>) serializer.Deserialize(new StringReader(settingsText));
            }

            // This is a virtual call from the base constructor, so it runs before any derived
            // constructor body.
            RegisterDefaultSettingItems();
        }

        protected abstract void RegisterDefaultSettingItems();

        public void RegisterSettingItem(string settingName, string settingValue)
        {
            // Names must match exactly, with case counted, and an item that already exists keeps
            // its value.
            if (SettingsList.Where(p => p.SettingName == settingName).FirstOrDefault() == null)
            {
                var newSettingItem = new SettingItem()
                {
                    SettingName = settingName,
                    SettingValue = settingValue
                };
                SettingsList.Add(newSettingItem);
            }
        }

        public string Serialize()
        {
            var settingsText = string.Empty;
            var serializer = new XmlSerializer(typeof(ObservableCollection<SettingItem>));
            using (var sw = new StringWriter())
            {
                serializer.Serialize(sw, SettingsList);
                settingsText = sw.ToString();
                sw.Close();
            }
            return settingsText;
        }

        private ObservableCollection<SettingItem> _settingsList;
        public ObservableCollection<SettingItem> SettingsList
        {
            get 
            {
                // Lazy creation also covers a null assigned through the setter.
                if (_settingsList == null) _settingsList = new ObservableCollection<SettingItem>();
                return _settingsList;
            }
            set { if (this._settingsList != value) _settingsList = value; }
        }
    }
}
