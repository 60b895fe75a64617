namespace Zalrator.BLL.DCalc.Enumeration
{
    /// <summary>
    /// Keeps a cutting panel and soffit location; Generate uses neither of them.
    /// </summary>
    public class GeneratorSoffit : GeneratorBase
    {
        /// <summary>
        /// Panel odniesienia
        /// </summary>
        private CuttingPanel cuttingPanel;

        /// <summary>
        /// Płaszczyzna pionowa / pozioma
        /// </summary>
        public RoofEdgeUnifiedType UnifiedSoffitLocation { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="optimizer">Optymalizator panela</param>
        public GeneratorSoffit(OptBase optimizer) : base(optimizer)
        {

        }

        /// <summary>
        /// Panel odniesienia do optmalizacji <see cref="Zalrator.BLL.DCalc.CuttingPanel"/>
        /// </summary>
        public CuttingPanel CuttingPanel
        {
            get { return cuttingPanel; }
            set { cuttingPanel = value; }
        }

        /// <summary>
        /// Only raises the finished event, so subscribers are notified with no soffit data.
        /// </summary>
        public override void Generate(Model.DmdOutline outline)
        {
            //Zdarzenie o zakończeniu generacji
            OnGenerateEvent();
        }
    }
}
