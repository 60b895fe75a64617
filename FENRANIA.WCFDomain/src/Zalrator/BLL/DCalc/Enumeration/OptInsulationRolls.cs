/*
 * Adapts the insulation optimizer to rolls. Material length is LENGTH_RM times 1000, and the
 * inherited overlapLength is set from OVERLAP_LENGTH. FulfilledLimitX always reports false, and
 * sheet generation repeats as many times as the integer value of LAYERS_COUNT.
 */
using System;
using DemandCalculator;
using FENRANIA.WCFDomain.Enumerations;
using Zalrator.BLL.DCalc.Model;
using DemandCalculator.Core;
using System.Windows;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class OptInsulationRolls : OptInsulation
    {
        protected double length_rm;

        protected LayersCount layersCount;

        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();

            length_rm = Convert.ToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName
                ("LENGTH_RM").CalibrationParamValue);

            overlapLength = Convert.ToInt32(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("OVERLAP_LENGTH").CalibrationParamValue); 

            layersCount = (LayersCount)Enum.Parse(typeof(LayersCount),
                calculatingOutlineLayer.OutlineLayerCalibrationDefByName("LAYERS_COUNT").CalibrationParamValue, true);
        }

        protected override bool FulfilledLimitX(double x, double len)
        {
            return false;
        }

        protected override double MaterialLength()
        {
            // A LENGTH_RM of 12.5 gives 12500.
            return length_rm * 1000;
        }

        protected override string ConstReqType
        {
            get
            {
                return "Zalrator.BLL.DCalc.Enumeration.RqItemInsulRoll";
            }
        }

        protected override void GenerateSheets()
        {
            int num = (int)layersCount;

            for (int x = 0; x < num; x++)
            {
                base.GenerateSheets();
            }
        }

    }
}
