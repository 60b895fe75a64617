/*
 * Segment-detail subtype adding nothing; it behaves exactly like GraphicsSegmentDetail.
 */
namespace DemandCalculator.Core
{
    public class GraphicsSegmentDetailBasket : GraphicsSegmentDetail
    {
    }
}
