/*
 * A label with an offset that adds a decimal-place setting. Only values from 0 to 10 are accepted,
 * each redraws at once, and other values are ignored.
 */
using System.Windows.Media;

namespace DemandCalculator.Core
{
    public class Measurement : LabelWithOffset
    {
        private int mDecimalsToShow;
        public Measurement(Color backColour) : base(backColour)
        {

        }

        public virtual int DecimalsToShow
        {
            get
            {
                return mDecimalsToShow;
            }

            set
            {
                if (value >= 0 && value <= 10)
                {
                    mDecimalsToShow = value;
                    UpdateVisual();
                }
            }
        }
    }
}
