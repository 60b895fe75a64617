namespace Zalrator.BLL.DCalc.Enumeration
{
    public class GeneratorAccesories : GeneratorBase
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="optimizer">Optymalizator panela</param>
        public GeneratorAccesories(OptBase optimizer) : base(optimizer)
        {

        }

        /// <summary>
        /// Generates nothing; it only raises the finished event.
        /// </summary>
        public override void Generate(Model.DmdOutline outline)
        {
            //Zdarzenie o zakończeniu generacji
            OnGenerateEvent();
        }
    }
}
