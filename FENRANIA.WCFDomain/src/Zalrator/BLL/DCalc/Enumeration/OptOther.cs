/*
 * Optimize reports success at once without calling the base, so the layer is not stored, prepared
 * or calibrated and earlier results are not cleared.
 */
using Zalrator.BLL.DCalc.Model;
using DemandCalculator;
using System.Windows;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class OptOther : OptBase
    {
        public OptOther() : base()
        {
        }

        int multiplier = 1;
        int divisor = 1;

        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();
        }

        public override bool Optimize(Zalrator.BLL.DCalc.Model.DmdOutlinesLayer OutlineLayer)
        {
            return true;
        }
    }
}
