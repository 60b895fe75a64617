/*
 * A label with a settable Offset point that subclasses add to their anchor.
 */
using System.Windows;
using System.Windows.Media;

namespace DemandCalculator.Core
{
    public class LabelWithOffset : LabelBase
    {
        public LabelWithOffset(Color background)
            : base(background)
        {
        }

        public Point Offset { get; set; }
    }
}
