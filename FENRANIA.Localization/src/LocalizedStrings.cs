// Helper for Binding

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Globalization;


namespace FENRANIA.Localization {
    /// <summary>
    /// Binding source that exposes DataTranslation through one shared instance and tells bindings
    /// when the language changes, so they re-read their strings.
    /// </summary>
    public class LocalizedStrings: INotifyPropertyChanged {
        /// <summary>
        /// Created eagerly, and the private constructor keeps it the only instance, so every
        /// binding listens to the same PropertyChanged event.
        /// </summary>
        private static readonly LocalizedStrings _instance = new LocalizedStrings();



        public static LocalizedStrings Instance
        {
            get
            {
                return _instance;
            }
        }

        private LocalizedStrings()
        {
        }


        private static DataTranslation _localizedResources = new DataTranslation();


        public DataTranslation LocalizedResources
        {
            get
            {
                return _localizedResources;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Swaps in a fresh DataTranslation and raises PropertyChanged for "LocalizedResources", so
        /// bindings on that path fetch their text again; with no subscribers only the swap happens.
        /// </summary>
        public void RefreshLanguage()
        {
            _localizedResources = new DataTranslation();

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("LocalizedResources"));
            }
        }

        /// <summary>
        /// Looks the key up in DataTranslation.Culture and falls back to the key itself when the
        /// result is null or empty, e.g. an unknown "FOO" returns "FOO"; a null key gives
        /// "NOT-TRANSLATED".
        /// </summary>
        public static String GetGlobalResourceString( String locationCode)
        {
            if (locationCode == null) {
                return "NOT-TRANSLATED";
            }

           String gloablResourceString = DataTranslation.ResourceManager.GetString(locationCode, DataTranslation.Culture);
            if (! string.IsNullOrEmpty(gloablResourceString) ) {
                return gloablResourceString;
            } else {
              return locationCode;
            }
        }

        /// <summary>
        /// A null or empty key or language returns the key unchanged, so a null key gives null
        /// here, unlike the one-argument overload.
        /// </summary>
        public static String GetGlobalResourceString( String locationCode, String languageID)
        {
            if (string.IsNullOrEmpty(languageID) || string.IsNullOrEmpty(locationCode))
            {
                return locationCode;
            }
           String gloablResourceString = DataTranslation.ResourceManager.GetString( locationCode, new CultureInfo(languageID));
            if ( string.IsNullOrEmpty(gloablResourceString) ) {
                return locationCode;
            } else {
                return gloablResourceString;
            }
        }



        /// <summary>
        /// Adds one entry per public field of DataTranslation, keyed by field name and looked up
        /// without passing a culture.
        /// </summary>
        public static List<DictionaryEntry> GetResourceSet(CultureInfo culture)
        {
            List<DictionaryEntry> aL = new List<DictionaryEntry>();
            foreach (System.Reflection.FieldInfo Field in typeof(DataTranslation).GetFields())
            {
                aL.Add(new DictionaryEntry { Key = Field.Name, Value = DataTranslation.ResourceManager.GetString(Field.Name) });
            }
            return aL;
        }
     

    }
}
