/*
 * Steps of a drawing tool: follow a moving point, submit a point for a graphic, or insert after an
 * index.
 */
namespace DemandCalculator.Tools {
    using System.Windows;
    using DemandCalculator.Core;

    public interface IToolShape {
        void MovePoint(Point point);
        IGraphics SubmitPoint(Point point);
        IGraphics InsertAfterPoint(IGraphics graphics, int index);
    }
}
