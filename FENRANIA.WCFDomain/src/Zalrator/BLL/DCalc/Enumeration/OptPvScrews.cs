/*
 * Counts the screws needed for the PV brackets on the same outline and records them as one
 * accessory item. Optimize clears this layer's results. PrepareElements then multiplies the number
 * of bracket results by UNITS_PER_BRACKET and passes the total to CreateScrews. The count follows
 * the bracket layer's current results, so brackets must be placed before this runs.
 */
using System;
using System.Linq;
using DemandCalculator.Core;
using System.Windows;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class OptPvScrews : OptBase
    {
        private int unitsPerBracket;
        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();
            // Screws needed per bracket; the value has to parse as an integer, or Convert throws
            // and Optimize returns false.
            this.unitsPerBracket = Convert.ToInt32(this.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("UNITS_PER_BRACKET").CalibrationParamValue);
        }

        private void PrepareElements()
        {
            var optLayer = this.calculatingOutlineLayer.DmdOutline.DmdOutlinesLayers.Where(p => p.OptimizingProductRef?.DmdMaterialDefinitionID == (int)ProductTypeEnum.PV_BRACKET).FirstOrDefault();
            if (optLayer == null)
            {
                throw new ArgumentException("No PV Bracket layer found");
            }
            var usages = optLayer.ResultsList;
            // Example: 12 brackets at 4 units each give 48; with no brackets, an item with a count
            // of 0 is still created.
            this.CreateScrews(usages.Count*this.unitsPerBracket);
                        
        }

        private void CreateScrews(int count)
        {
            // A single item carries the whole quantity, with no position, instead of one item per
            // screw.
            var ru = ReqItemFactory.CreateAccessory("Zalrator.BLL.DCalc.Enumeration.ReqItemAcc", this.calculatingOutlineLayer, count);


        }

        public override bool Optimize(Model.DmdOutlinesLayer OutlineLayer)
        {
            bool result = base.Optimize(OutlineLayer);
            try
            {
                DeleteResults(OutlineLayer);
                this.PrepareElements();
                Zalrator.BLL.DCalc.Model.DmdObjectMaterial objectMaterial = OutlineLayer.ObjectMaterial;
                if (objectMaterial != null)
                {
                    objectMaterial.RaiseChange();
                }
                result = true;
            }
            catch (Exception ex)
            {
                // A missing bracket layer or any other exception gives false, replacing the result
                // of base.Optimize.
                result = false;
            }
            return result;
        }
    }
}
