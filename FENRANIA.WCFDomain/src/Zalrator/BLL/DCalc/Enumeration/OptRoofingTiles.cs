/*
 * Turns the bands from OptRoofings into tile sheets whose length can be forced to whole modules.
 * The handler subscribed in the constructor gets each band from the inherited sheet generator and
 * splits its Y range around the band's holes. It calls CreateSheet once for each free stretch.
 * CreateSheet snaps the start, fixes the length, rounds up to whole modules and cuts long sheets
 * at points from PrepareDividers. GenerateSheets rebuilds the layer's start list before the base
 * loop runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel.DataAnnotations;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class OptRoofingTiles : OptRoofings
    {
        protected Double moduleLength;
        protected bool fullModuleOnly;
      
        public OptRoofingTiles()
            : base()
        {
            // The base constructor has already created the GeneratorSheets, so materialGenerator
            // is set when the handler is attached.
            materialGenerator.GenerateEvent+=new GenerateHandler(generator_GenerateEvent);
        }

        private void SetEmergencyBottom()
        {
            if (calculatingOutlineLayer != null)
            {
                calculatingOutlineLayer.BuildStartList();
            }
        }
        protected override void GenerateSheets()
        {
            // Runs before any band is processed; it is skipped when no layer is being calculated.
            SetEmergencyBottom();
            base.GenerateSheets();
        }
        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();

            var materialDef = RGO.GetMaterialDef(MaterialDefID);
            moduleLength = Convert.ToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
            fullModuleOnly = Convert.ToBoolean(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("FULL_MODULES_ONLY").CalibrationParamValue);
        }
        protected override void CreateSheet(double x1, double y1, double x2, double y2)
        {
            // The start Y is snapped first, and every length below is measured from the snapped
            // value.
            y1 = ReqItemSheetT.FindBeginSheet(calculatingOutlineLayer, y1);
            // A span shorter than maxLength is replaced with the length CheckDimension allows for
            // this sheet kind. Longer spans keep their length so they can be divided.
            if (Math.Abs(y2 - y1) < maxLength)
            {
                Double length1 = ReqItemFactory.CheckDimension("Zalrator.BLL.DCalc.Enumeration.RqItemSheetT", calculatingOutlineLayer, Math.Abs(y2 - y1));
                y2 = y1 + length1;
            }
            List<Double> lista;
            if (fullModuleOnly)
            {
                // Full modules: the part beyond the overlap is rounded up to a whole number of
                // modules. Example: span 1050, overlap 50 and module 350 leave 1000, which is not
                // a multiple; (int)(1000 / 350) + 1 = 3, so the span becomes 3 × 350 + 50 = 1100.
                if ((y2 - y1 - overlapLength) % moduleLength != 0)
                {
                    Double dividor = ((int)((y2 - y1 - overlapLength) / moduleLength) + 1) * moduleLength + overlapLength;
                    y2 = y1 + dividor;
                }
            }
            lista = PrepareDividers(y1, y2);

            // One sheet of the full length is created at (x1, y1) and is then divided at the
            // divider positions.
            ReqItemFactory.DivideInH(ReqItemFactory.CreateSheet("Zalrator.BLL.DCalc.Enumeration.RqItemSheetT", calculatingOutlineLayer, new Point(x1, y1), Math.Abs(y2 - y1)), lista.ToArray(), true);
        }

        /// <summary>
        /// Returns the positions where a sheet is cut. Example: span 1100, overlap 50 and maxLength
        /// 600 give ceiling(1050 / 550) = 2 pieces. MaxifySheet cuts at y1 + 600; the other mode
        /// cuts at y1 + ceiling(1100 / 2) = y1 + 550. A single piece yields an empty list.
        /// </summary>
        protected override List<double> PrepareDividers(double y1, double y2)
        {
            List<Double> lista = new List<Double>();
            double l = Math.Abs(y2 - y1);
            Int32 quantity;
            quantity = Convert.ToInt32(Math.Ceiling((l - overlapLength) / (maxLength - overlapLength)));
            if (quantity == 1)
            {
                return lista;
            }
            Double increment = 0;
            if (assemblyMode == RoofingAssemblyMode.MaxifySheet)
            {
                increment = maxLength;
            }
            else
            {
                increment = Convert.ToInt32(Math.Ceiling(l / quantity));
            }
            lista.Add(y1 + increment);

            // Together with the first entry, this yields quantity − 1 dividers at equal steps from
            // y1.
            for (int i = 1; i < quantity - 1; i++)
            {
                lista.Add(lista.LastOrDefault() + increment);
            }
            return lista;
        }

        /// <summary>
        /// Example: a band from 0 to 1000 with one hole from 400 to 600 gives sorted borders 0,
        /// 400, 600, 1000. Pairs are taken from the end, so sheets are made for 600–1000 and then
        /// 0–400. Sorting makes the Y order stored in each hole irrelevant.
        /// </summary>
        void generator_GenerateEvent(object sender)
        {
            //W tym miejscu nigdy nie dojdzie do kolizji wiszacej z krawedzia arkusza dolnego
            GeneratorSheets generator = sender as GeneratorSheets;

            double x1 = generator.CuttingPanel.X1;
            double x2 = generator.CuttingPanel.X2;
            double y1 = generator.CuttingPanel.Y1;
            double y2 = generator.CuttingPanel.Y2;

            List<Double> borders = new List<double>();

            borders.Add(y1);
            borders.Add(y2);

            foreach (CuttingPanel item in generator.CuttingPanel.ListHoles)
            {
                borders.Add(item.Y1);
                borders.Add(item.Y2);
            }
            borders.Sort(delegate(double p1, double p2) { return p1.CompareTo(p2); });

            //poniewaz zlosalismy okno i przekazalismy jako jeden, rzeczywiste wartosci Y1,Y2 jako pierwszy jest generowany luk znajdujacy sie najblizej gornej krawedzi
            for (int i = borders.Count; i > 0; i -= 2)
            {
                CreateSheet(x1, borders[i - 2], x2, borders[i - 1]);
            }
        }
    }
}
