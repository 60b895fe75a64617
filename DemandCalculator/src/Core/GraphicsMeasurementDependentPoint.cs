/*
 * A dependent point drawn with the factory's measurement-point shape, dark gray in both colours.
 */
using System.Windows.Media;
using System.Windows.Shapes;

namespace DemandCalculator.Core
{
    public class GraphicsMeasurementDependentPoint : GraphicsDependentPoint
    {
        protected override Shape CreateShape()
        {
            return Factory.CreateMeasurementPointShape(Colors.DarkGray, Colors.DarkGray);
        }
    }
}
