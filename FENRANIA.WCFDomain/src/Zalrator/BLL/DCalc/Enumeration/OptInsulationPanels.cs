/*
 * Adapts the insulation optimizer to panels. Sheet length comes from EFFECTIVE_LENGTH, and sheet
 * generation repeats as many times as the integer value of the LAYERS_COUNT enum.
 */
using DemandCalculator;
using FENRANIA.WCFDomain.Enumerations;
using System;
using System.Linq;
using Zalrator.BLL.DCalc.Model;
using DemandCalculator.Core;
using System.Windows;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class OptInsulationPanels : OptInsulation
    {
        protected int effectiveLength;

        /// <summary>
        /// Read from TOTAL_LENGTH; MaterialLength uses only the effective length.
        /// </summary>
        protected int totalLength;

        protected LayersCount layersCount;

        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();

            effectiveLength = Convert.ToInt32(calculatingOutlineLayer.OutlineLayerCalibrationDefByName
                ("EFFECTIVE_LENGTH").CalibrationParamValue);

            totalLength = Convert.ToInt32(calculatingOutlineLayer.OutlineLayerCalibrationDefByName
                ("TOTAL_LENGTH").CalibrationParamValue);

            // Matched ignoring case; an unknown name throws.
            layersCount = (LayersCount)Enum.Parse(typeof(LayersCount),
                calculatingOutlineLayer.OutlineLayerCalibrationDefByName("LAYERS_COUNT").CalibrationParamValue, true);
        }

        protected override double MaterialLength()
        {
            return effectiveLength;
            
        }

        protected override bool FulfilledLimitX(double x, double len)
        {
            // The tolerance is a tenth of len: with len 1000, x 2500 counts as fulfilled when some
            // lastXDivision value lies between 2400 and 2600.
            double diff = len / 10;

            if (lastXDivision.Where(p => (p >= (x - diff) && p <= (x + diff))).FirstOrDefault() != 0)
                return true;
            else
                return false;
        }

        protected override string ConstReqType
        {
            get
            {
                return "Zalrator.BLL.DCalc.Enumeration.RqItemInsulPanel";
            }
        }

        protected override void GenerateSheets()
        {
            // The loop count is the enum's numeric value, not its name.
            int num = (int)layersCount;

            for (int x = 0; x < num; x++)
            {
                base.GenerateSheets();
            }
        }
    }
}
