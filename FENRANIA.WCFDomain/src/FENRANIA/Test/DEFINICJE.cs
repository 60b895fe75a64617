/*
 * Plain data holder with public auto-properties and no logic. Strings start as null, the Nullable
 * properties start without a value, and RODZAJ starts at 0. Nothing here checks lengths, ranges or
 * allowed values.
 */
using System;

namespace FENRANIA.Test
{
    public class DEFINICJE
    {
        #region -------------------- Interfejs

        /// <summary>
        /// RODZAJ is the only non-nullable int, so an unset value reads as 0 rather than null.
        /// </summary>
        public int RODZAJ { get; set; }

        public Nullable<int> RODZAJ_NADRZEDNY { get; set; }


        public string TYPDEF { get; set; }


        public string NAZWA { get; set; }


        public string SYMBOL { get; set; }


        public Nullable<int> TYPPOKRYCIA { get; set; }


        public Nullable<int> SZEROKOSCEFEKTYWNA { get; set; }


        public Nullable<int> DLUGOSCMODULU { get; set; }


        public Nullable<int> DLUGOSCZAKLADKI { get; set; }


        public Nullable<int> MAXILOSCMODULOW { get; set; }


        public string JM { get; set; }


        /// <summary>
        /// CENA and NORMA are the only floating-point properties; every other number is an int.
        /// </summary>
        public Nullable<double> CENA { get; set; }


        public Nullable<int> MAXDLUGOSC { get; set; }


        public string CIETENAWYMIAR { get; set; }


        public Nullable<int> ILOSCDEF { get; set; }


        public string SPOSOBLICZENIA { get; set; }


        /// <summary>
        /// Flags such as AKTYWNY and CIETENAWYMIAR are held as strings; nothing here parses them or
        /// limits their values.
        /// </summary>
        public string AKTYWNY { get; set; }


        public Nullable<int> SZEROKOSCCALKOWITA { get; set; }


        public string SZEROKOSCDEFAULT { get; set; }


        public Nullable<int> MINILOSCMODULOW { get; set; }


        public Nullable<int> MINDLUGOSC { get; set; }


        public Nullable<int> ILOSCWOPAK { get; set; }


        public Nullable<double> NORMA { get; set; }


        public string SYMBOLOBCY { get; set; }


        public Nullable<int> SPOSOBWYCENY { get; set; }


        public Nullable<int> GRANICAPRZED { get; set; }


        public Nullable<int> GRANICAZA { get; set; }


        public string WALUTA { get; set; }

        public Nullable<int> ID_GRUPY { get; set; }

        #endregion
    }
}
