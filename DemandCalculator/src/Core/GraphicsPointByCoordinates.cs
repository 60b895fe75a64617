/*
 * A concrete point figure that adds nothing to GraphicsPoint's inherited behaviour.
 */
namespace DemandCalculator.Core
{
    public class GraphicsPointByCoordinates : GraphicsPoint, IPoint
    {
    }
}
