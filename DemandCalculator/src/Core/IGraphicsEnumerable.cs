/*
 * A sequence of graphics elements that also lets one be read or replaced by index.
 */
namespace DemandCalculator.Core {
    using System.Collections;
    using System.Collections.Generic;

    public interface IGraphicsEnumerable : IEnumerable<IGraphics> {
        IGraphics this[int index] { get; set; }
    }
}
