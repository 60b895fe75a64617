namespace Zalrator.BLL.DCalc.Enumeration
{
    /// <summary>
    /// Holds the two line points; Generate does not read them.
    /// </summary>
    public class GeneratorEdge : GeneratorBase
    {
        /// <summary>
        /// Punkt1 linii
        /// </summary>
        private System.Windows.Point p1;

        /// <summary>
        /// Punkt2 linii
        /// </summary>
        private System.Windows.Point p2;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="optimizer">Optymalizator panela</param>
        public GeneratorEdge(OptBase optimizer) : base(optimizer)
        {

        }

        /// <summary>
        /// Punkt1 linii
        /// </summary>
        public System.Windows.Point P1
        {
            // Point values are copied in and out because Point is a struct.
            get { return p1; }
            set { p1 = value; }
        }

        /// <summary>
        /// Punkt2 linii
        /// </summary>
        public System.Windows.Point P2
        {
            get { return p2; }
            set { p2 = value; }
        }

        /// <summary>
        /// Generacja danych dla komponentu
        /// </summary>
        /// <param name="outline">Dane cośtam</param>
        public override void Generate(Model.DmdOutline outline)
        {
            //Zdarzenie o zakończeniu generacji
            OnGenerateEvent();
        }
    }
}
