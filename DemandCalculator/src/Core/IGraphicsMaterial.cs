/*
 * Gives an element that stands for a material a fixed integer order.
 */
namespace DemandCalculator.Core {
    public interface IGraphicsMaterial {
        int MaterialOrder { get; }
    }
}
