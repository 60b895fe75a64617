using Newtonsoft.Json;
using FENRANIA.Localization;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using System.Xml.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    ///  Projekcja wyniku prezentacji optymalizacji.
    /// </summary>
    public class ps_PrnDrariRoOfferSummary_ResultExtensions
    {

        /// <summary>
        /// Pobranie nazwy linii parametry zawarte w Arg
        /// </summary>
        public String SummaryLineName
        {
            // Looks up the resource text keyed by SummaryLineCode and formats it with Arg as the
            // single argument, so a template such as "Sheets {0}" with Arg "12" gives "Sheets 12".
            // A template that refers to {1} or higher throws FormatException, because only one
            // argument is ever supplied.
            get { return String.Format(LocalizedStrings.GetGlobalResourceString(SummaryLineCode), Arg); }
        }

        /// <summary>
        /// Identyfikator produktu specyfikującego pozycję.
        /// </summary>
        public string SummaryLineCode { get; set; }

        /// <summary>
        /// Wartość łączna pozycji
        /// </summary>
        public decimal TotalValue { get; set; }

        /// <summary>
        /// Kod waluty
        /// </summary>
        public string CurrencyCode { get; set; }

        /// <summary>
        /// Parametry przekazane do par we wzorcu 
        /// </summary>
        public string Arg { get; set; }

        /// <summary>
        /// Czy pozycja jest pogrubiona - wartość bool sterująca wyglądem DataGrid
        /// </summary>
        public bool BoldFont { get; set; }

        /// <summary>
        /// Czy pozycja jest pozycją wewnętrzną - wartość bool sterująca wyglądem DataGrid
        /// </summary>
        public bool InternalLine { get; set; }
    }


}
