/*
 * A sheet subtype whose X and Y alternates are always zero.
 */
namespace DemandCalculator.Core
{
    public class GraphicsPvPanel : GraphicsSheet
    {
        public GraphicsPvPanel(string className) : base(className, 0, 0)
        { }
    }
}
