namespace FENRANIA.WCFDomain.Core.RoofRepository
{
    /// <summary>
    /// Result starts false, so a check that never sets it reads as failed.
    /// </summary>
    public class ParameterCheckResult
    {
        /// <summary>
        /// Wynik sprawdzania parametró logiczny, True jeśłi parametry poprawne
        /// </summary>
        public bool Result { get; set; }
        /// <summary>
        /// Wynik sprawdzania w formie liczby
        /// </summary>
        public int Error
        {
            // Derived from the message, not from Result: it is 1 whenever any message text exists,
            // even if Result is true.
            get
            {
                if (!string.IsNullOrEmpty(ErrorMesage))
                    return 1;
                else
                    return 0; 
            }
        }
        public string ErrorMesage { get; set; }
    }
}
