using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using FENRANIA.Localization;

namespace FENRANIA.WCFDomain.Core.RoofRepository
{
    /// <summary>
    /// Parametr. Klasa używana na potrzeby modułu rysującego dachy i wymiarującego w strefie maszynowej.
    /// </summary>
    [DataContract(IsReference = true)]    
    public class RoofParameter : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying to a local keeps a concurrent unsubscribe from nulling the handler between
            // the test and the call.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected void RaisePropertyChanged(params string[] propertyNames)
        {
            foreach (var item in propertyNames)
            {
                this.RaisePropertyChanged(item);
            }
        }
        /// <summary>
        /// A public field marked as DataMember; IsReference keeps it pointing at the shared design
        /// instead of a copy.
        /// </summary>
        [DataMember]
        public RoofDesign RoofRef;

        /// <summary>
        /// ID parametru nazwa właściwości ale z "%" zamienionym na "PERCENT" oraz "°" na "ANGLE" - do lokalizacji.
        /// </summary>
        public string ID
        {
            get
            {
                // Example: "K%" gives "KPERCENT"; a name with "°" gets "ANGLE" in its place.
                return Name.Replace("%", "PERCENT").Replace("°", "ANGLE");
            }
        }
        /// <summary>
        /// Tłumaczenie parametru w tekście bazowym.
        /// Tłumaczenia mają postać RDE_[idAlgorytmu(RoofID)]_[idParametru(RoofParameter.ID)]
        /// </summary>
        public string ParameterExplanation
        {
            get
            {

                // Key format RDE_{RoofID}_{ID}. RoofRef must be set, or this throws.
                return LocalizedStrings.GetGlobalResourceString(string.Format("RDE_{0}_{1}", RoofRef.RoofID, ID));
            }
        }
        /// <summary>
        /// Nazwa parametru ze zdefiniowanym znakowaniem używanym do definiowania wierzchołków.
        /// </summary>
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// Tekst parametru na aplikacji (tłumaczony na podstawie wcześniej zdefioniowanych pól)
        /// Tłumaczenia mają postać RDD_[idAlgorytmu]_[idParametru]
        /// </summary>
        public string Description
        {
            get
            {
                // Key format RDD_{RoofID}_{ID}. RoofRef must be set.
                return LocalizedStrings.GetGlobalResourceString(string.Format("RDD_{0}_{1}", RoofRef.RoofID, ID));
            }
        }
        /// <summary>
        /// Przyrostek ścieżki do pliku w formie "/Content/Images/C/[kodDachu]-[nazwaParametru].png"
        /// </summary>
        public string UrlPart { get { return string.Format("/Content/Images/C/{0}-{1}.png", RoofRef.RoofCode, Name); } }              
        /// <summary>
        /// Podpowiedź parametru na aplikacji (tłumaczone tłumaczenia mają postać RDD_[idAlgorytmu]_[idParametru])
        /// </summary>
        public string ParameterTooltip { get { return string.Format("{0}\n\r{1}", Description, ParameterExplanation); } }

        private double parValue;
        /// <summary>
        /// Wartość parametru
        /// </summary>
        [DataMember]
        public double Value
        {
            get
            {
                return parValue;
            }
            set
            {
                // The design is notified only when the value really changes and RoofRef is set.
                // PropertyChanged is raised on every set, even with an equal value.
                bool change = parValue != value;
                parValue = value;
                if(change && RoofRef!= null)
                    RoofRef.PropertyValueChanged(this);
                
                RaisePropertyChanged("Value");
            }
        }
        /// <summary>
        /// Wartość domyślna parametru
        /// </summary>
        [DataMember]
        public double DefaultValue { get; set; }
        /// <summary>
        /// Typ parametru
        /// </summary>
        [DataMember]
        public RoofParameterType Type { get; set; }
        /// <summary>
        /// Grupa parametrów, do której należy parametr.
        /// </summary>
        [DataMember]
        public RoofParameterGroup RoofParameterGroup { get; set; }
        [DataMember]
        public string Uom { get; set; }
    }
    /// <summary>
    /// Kolekcja parametrów
    /// </summary>
    public class RoofParameterCollection : List<RoofParameter>
    {
        /// <summary>
        /// Indekser kolekcji, indeksowane stringiem (nazwa parametru)
        /// </summary>
        /// <param name="index">Nazwa parametru w programie czyli P, K itd. </param>
        /// <returns></returns>
        public RoofParameter this[string index]
        {
            // Linear search by Name. On duplicate names the first one wins; null when the name is
            // missing.
            get
            {
                foreach (var item in this)
                {
                    if (item.Name == index) return item;
                }
                return null;
            }
        }
        /// <summary>
        /// Sprawdza czy kolecja posiada parametr o nazwie, która jest w metodzie
        /// </summary>
        /// <param name="id">Nazwa parametru w programie czyli P, K itd. </param>
        /// <returns></returns>
        public bool ContainsKey(string id)
        {
            foreach (var item in this)
            {
                if (item.Name == id) return true;
            }
            return false;
        }
    }
    /// <summary>
    /// Kolekcja grup parametrów
    /// </summary>
    public class RoofParameterGroupCollection : List<RoofParameterGroup>
    {
        public RoofDesign RoofDesign { get; set; }

        /// <summary>
        /// Sets the back-reference from the collection's RoofDesign, overwriting any the group had;
        /// it may be null if the collection's is not set yet.
        /// </summary>
        public void AddItem(RoofParameterGroup parameterGroup)
        {            
            Add(parameterGroup);
            parameterGroup.RoofDesign = RoofDesign;
        }

        /// <summary>
        /// Indekser kody grupy
        /// </summary>
        /// <param name="index">Kod grupy</param>
        /// <returns></returns>
        public RoofParameterGroup this[string index]
        {
            get
            {
                // First match by code; null when the code is missing.
                foreach (var item in this)
                {
                    if (item.ParameterGroupCode == index) return item;
                }
                return null;
            }
        }
        /// <summary>
        /// Awerzyfikuje czy kolekcja zawiera element o danym kodzie
        /// </summary>
        /// <param name="id">Kod grupy</param>
        /// <returns></returns>
        public bool ContainsKey(string id)
        {
            foreach (var item in this)
            {
                if (item.ParameterGroupCode == id) return true;
            }
            return false;
        }
       
    }
}
