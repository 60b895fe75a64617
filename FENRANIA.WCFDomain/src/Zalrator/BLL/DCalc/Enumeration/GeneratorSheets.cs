namespace Zalrator.BLL.DCalc.Enumeration
{
    /// <summary>
    /// Keeps a cutting panel for sheet statistics; Generate does not read it.
    /// </summary>
    public class GeneratorSheets : GeneratorBase
    {
        /// <summary>
        /// Panel odniesienia
        /// </summary>
        private CuttingPanel cuttingPanel;

        #region PROPERTIS

        /// <summary>
        /// Panel odniesienia do optmalizacji <see cref="Zalrator.BLL.DCalc.CuttingPanel"/>
        /// </summary>
        public CuttingPanel CuttingPanel
        {
            get { return cuttingPanel; }
            set { cuttingPanel = value; }
        }

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="optimizer">Optymalizator panela</param>
        public GeneratorSheets(OptBase optimizer) : base(optimizer)
        {

        }
        #endregion

        #region PUBLIC FUNCTIONS

        /// <summary>
        /// Only raises the finished event; no sheet statistics are produced.
        /// </summary>
        public override void Generate(Model.DmdOutline outline)
        {
            //Zdarzenie o zakończeniu generacji
            OnGenerateEvent();
        }

        #endregion
    }
}
