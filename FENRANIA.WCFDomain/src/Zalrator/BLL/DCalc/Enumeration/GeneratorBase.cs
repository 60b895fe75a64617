namespace Zalrator.BLL.DCalc.Enumeration
{
    /// <summary>
    /// Klasa generatora bazowego
    /// </summary>
    public class GeneratorBase
    {
        /// <summary>
        /// Wymagany Optymalizator
        /// </summary>
        private OptBase reqOptimizer;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="optimizer">Optymalizator panela</param>
        public GeneratorBase(OptBase optimizer)
        {
            // The optimizer is stored as given; no null check is made.
            reqOptimizer = optimizer;
        }

        /// <summary>
        /// Zdarzenie wystąpiło po zakończeniu pracy generatora
        /// </summary>
        public event GenerateHandler GenerateEvent;

        /// <summary>
        /// Optymalizator panela arkusza etc.
        /// </summary>
        public OptBase ReqOptimizer
        {
            get { return reqOptimizer; }
            set { reqOptimizer = value; }
        }

        /// <summary>
        /// Zdarzenie zakonczenia generacji
        /// </summary>
        protected void OnGenerateEvent()
        {
            // The null check skips raising the event when there are no subscribers.
            if (GenerateEvent != null)
            {
                // The generator passes itself as the event argument.
                GenerateEvent(this);
            }
        }

        /// <summary>
        /// Generacja arkusza statystyk
        /// </summary>
        /// <param name="outline">Obrys dla którego generowane są statystyki</param>
        public virtual void Generate(Model.DmdOutline outline)
        {
            
        }
    }
}
