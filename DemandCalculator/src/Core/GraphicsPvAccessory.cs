/*
 * Segment-detail subtype with a class-name constructor and no extra behaviour.
 */
namespace DemandCalculator.Core
{
    public class GraphicsPvAccessory : GraphicsSegmentDetail
    {
        public GraphicsPvAccessory(string className)
        {

        }
    }
}
