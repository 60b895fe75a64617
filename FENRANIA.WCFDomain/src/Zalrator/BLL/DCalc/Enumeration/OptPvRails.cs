using System;
using System.Linq;
using System.Windows;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.BLL.DCalc.Enumeration
{
    /// <summary>
    /// Lays two rails under every run of adjacent panels of the PV panel layer, along X at the
    /// heights where OptPvMount puts the clamps, cut into pieces of the stock LENGTH.
    /// </summary>
    public class OptPvRails : OptBase
    {
        private int length;

        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();
            this.length = Convert.ToInt32(this.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("LENGTH").CalibrationParamValue);
        }

        private void PrepareElements()
        {
            var optLayer = this.calculatingOutlineLayer.DmdOutline.DmdOutlinesLayers.Where(p => p.OptimizingProductRef?.DmdMaterialDefinitionID == (int)ProductTypeEnum.PV_PANEL).FirstOrDefault();
            if (optLayer == null)
            {
                throw new ArgumentException("No PV Panel layer found");
            }
            var assemblyPlane = (RoofingAssemblyPlane)Enum.Parse(typeof(RoofingAssemblyPlane), optLayer.OutlineLayerCalibrationDefByName("ASSEMBLY_PLANE").CalibrationParamValue, true);
            var width = Convert.ToInt32(optLayer.OutlineLayerCalibrationDefByName("WIDTH").CalibrationParamValue);
            var height = Convert.ToInt32(optLayer.OutlineLayerCalibrationDefByName("HEIGHT").CalibrationParamValue);
            var panelWidth = assemblyPlane == RoofingAssemblyPlane.Horizontal ? width : height;
            var panelHeight = assemblyPlane == RoofingAssemblyPlane.Horizontal ? height : width;

            foreach (var y in optLayer.ResultsList.Select(p => p.PositionY).Distinct().ToList())
            {
                // Runs are split as OptPvMount splits them for the end clamps: a single missing
                // panel does not end a run.
                foreach (var run in OptPvMount.RowRanges(optLayer.ResultsList, y, panelWidth * 2))
                {
                    double runLength = run.To + panelWidth - run.From;
                    CreateRail(run.From, y + 100, runLength);
                    CreateRail(run.From, y + panelHeight - 200, runLength);
                }
            }
        }

        /// <summary>
        /// Whole stock rails first, then the rest as one piece. For example, 5000 with LENGTH 2000
        /// gives 2000, 2000 and 1000.
        /// </summary>
        private void CreateRail(double x, double y, double runLength)
        {
            for (double done = 0; done < runLength; done += this.length)
            {
                int piece = (int)Math.Min(this.length, Math.Ceiling(runLength - done));
                ReqItemFactory.CreatePvRail("Zalrator.BLL.DCalc.Enumeration.ReqItemPvRail", this.calculatingOutlineLayer, new Point(x + done, y), piece);
            }
        }

        public override bool Optimize(DmdOutlinesLayer OutlineLayer)
        {
            bool result = base.Optimize(OutlineLayer);
            try
            {
                DeleteResults(OutlineLayer);
                this.PrepareElements();
                var objectMaterial = OutlineLayer.ObjectMaterial;
                if (objectMaterial != null)
                {
                    objectMaterial.RaiseChange();
                }
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
    }
}
