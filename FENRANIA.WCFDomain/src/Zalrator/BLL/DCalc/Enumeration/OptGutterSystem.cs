/*
 * Common base for the gutter optimizers: it adds the SIZE calibration value to the parameter chain
 * and provides an empty PrepareElements hook that subclasses override.
 */
using DemandCalculator;
using System.Windows;
using FENRANIA.WCFDomain.Enumerations;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class OptGutterSystem : OptBase
    {
        public OptGutterSystem() : base()
        {
        }

        private string size;

        #region Optimizing helper methods

        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();

            size = calculatingOutlineLayer.OutlineLayerCalibrationDefByName
            ("SIZE").CalibrationParamValue;
        }

        protected virtual void PrepareElements()
        {
        }

        #endregion
    }
}
