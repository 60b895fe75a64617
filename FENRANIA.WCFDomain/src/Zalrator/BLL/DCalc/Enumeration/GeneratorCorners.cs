namespace Zalrator.BLL.DCalc.Enumeration
{
    /// <summary>
    /// Holds one line point; Generate does not use it and only raises the finished event.
    /// </summary>
    public class GeneratorCorners : GeneratorBase
    {
        /// <summary>
        /// Punkt1 linii
        /// </summary>
        private System.Windows.Point p1;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="optimizer">Optymalizator panela</param>
        public GeneratorCorners(OptBase optimizer) : base(optimizer)
        {

        }

        /// <summary>
        /// Punkt1 linii
        /// </summary>
        public System.Windows.Point P1
        {
            get { return p1; }
            set { p1 = value; }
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
