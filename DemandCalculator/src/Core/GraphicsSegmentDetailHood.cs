/*
 * Segment-detail subtype with no members of its own; all behaviour is inherited.
 */
namespace DemandCalculator.Core
{
    public class GraphicsSegmentDetailHood : GraphicsSegmentDetail
    {
    }
}
