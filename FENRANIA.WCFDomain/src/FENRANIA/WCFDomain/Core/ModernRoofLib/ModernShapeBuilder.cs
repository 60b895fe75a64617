/*
 * Adds roof geometry to one DmdObject: outlines (roof planes), the shapes inside them, and the
 * points of those shapes. It also summarizes the object as a RoofInfo. Input lengths are in the
 * unit named by the public Uom field, which is read on every call and converted to base units when
 * stored, so Uom must be set before building. Outlines are registered both in the object and in
 * this builder's own list. The point methods return the stored position converted back to Uom, so
 * callers can chain offsets from what was actually saved.
 */
using FENRANIA.Localization;
using FENRANIA.WCFDomain.Helpers;
using System.Linq;

namespace FENRANIA.WCFDomain.Core.ModernRoofLib
{
    using System;
    using System.Collections.Generic;
    using System.Numerics;
    using Zalrator.BLL.DCalc.Enumeration;
    using Zalrator.BLL.DCalc.Model;

    public class ModernShapeBuilder
    {
        public string Uom = "cm";
        private DmdObject dmdObject;

        public ModernShapeBuilder(DmdObject obj)
        {
            Outlines = new List<DmdOutline>();
            this.dmdObject = obj;
        }

        private Vector2 origin { get; set; }

        private DmdOutline CurrentOutline => Outlines.Count > 0 ? Outlines[Outlines.Count-1] : null;

        private List<DmdOutline> Outlines { get; set; }

        public DmdOutline NewOutline(double slope, int slopeType, double eave, double side, double angle, double offsetX, double offsetY, double roofHeight, double offsetZ = 0)
        {
            // A slope type of 0 is treated as 2, the type GetRoofInfo uses for MaxSlope.
            if (slopeType == 0)
                slopeType = 2;

            var result = new DmdOutline();
            result.DmdOutlineID = Guid.NewGuid();
            // The name is numbered from the outlines the object already holds, before this one is
            // added. With two existing outlines it becomes "P3".
            result.OutlineName = "P" + (dmdObject.DmdOutlines.Count + 1);
            result.DmdOutlinesLayers = new System.Collections.ObjectModel.ObservableCollection<DmdOutlinesLayer>();

            dmdObject.DmdOutlines.Add(result);
            Outlines.Add(result);
            result.DmdObject = dmdObject;
            result.DmdObjectID = dmdObject.DmdObjectID;

            result.Slope = (decimal)slope;
            result.SlopeType = slopeType;

            result.Eave = (decimal) DipHelper.ConvertToBase(eave, Uom);
            result.Height = (decimal)DipHelper.ConvertToBase(roofHeight, Uom);

            result.Angle = (decimal)angle;

            result.OffsetX = (decimal)DipHelper.ConvertToBase(offsetX, Uom);
            result.OffsetY = (decimal)DipHelper.ConvertToBase(offsetY, Uom);

            result.OffsetZ = (decimal)DipHelper.ConvertToBase(offsetZ, Uom);

            return result;
        }

        public DmdShape NewShape(DmdOutline outline)
        {
            DmdShape result = null;

            if (outline.DmdShapes == null)
            {
                outline.DmdShapes = new System.Collections.ObjectModel.ObservableCollection<DmdShape>();
            }

            // Reuses the last shape while it still has no points, so repeated calls without adding
            // points do not pile up empty shapes.
            result = outline.DmdShapes.LastOrDefault();
            if (result == null || result.DmdPoints.Count > 0)
            {
                result = outline.CreateShape();
                outline.DmdShapes.Add(result);
            }            

            return result;
        }

        public Vector2 AddVectorReal(DmdShape shape, double X, double Y, Vector2 vector)
        {
            // The point is (X, Y) shifted by vector. The returned vector is read back from the
            // stored point in Uom, so it matches what NewPoint saved and not the raw sum.
            var calculated = Vector2.Add(new Vector2(X.ToFloat(), Y.ToFloat()), vector);

            DmdPoint result = shape.NewPoint(calculated.X, calculated.Y, Uom, true);
            return new Vector2(DipHelper.ConvertFromBase(result.X, Uom).ToFloat(), DipHelper.ConvertFromBase(result.Y, Uom).ToFloat());
        }

        //nowa metoda do obslugi DmdPoint
        public Vector2 AddVectorSloped(DmdShape shape, double x, double y, Vector2 vector)
        {
            var calculated = Vector2.Add(new Vector2(x.ToFloat(), y.ToFloat()), vector);

            DmdPoint result = shape.NewPoint(calculated.X, calculated.Y, Uom, false);
            return new Vector2(DipHelper.ConvertFromBase(result.X, Uom).ToFloat(), DipHelper.ConvertFromBase(result.Y, Uom).ToFloat());
        }

        public void AddPointReal(DmdShape shape, Vector2 vector) => shape.NewPoint(vector.X, vector.Y, Uom, true);

        public RoofInfo GetRoofInfo()
        {
            RoofInfo result = new RoofInfo();
            result.RoofName = dmdObject.ObjectName;
            result.TotalRoofArea = dmdObject.TotalObjectArea;

            // Only outlines of slope type 2 count here, while FlatsCount and HoodLenght cover
            // every outline in the object, including any that this builder did not add.
            result.MaxSlope = dmdObject.DmdOutlines.Where(p=>p.SlopeType==2).Max(x=>x.Slope);

            result.FlatsCount = dmdObject.DmdOutlines.Count;
            result.HoodLenght = new List<double>();

            foreach (DmdOutline outline in dmdObject.DmdOutlines)
            {
                // One length per outline, in the object's outline order.
                result.HoodLenght.Add(outline.GetHoodEdgesLenth());
            }

            return result;
        }

    }

    public class ParameterValueException : Exception
    {
        public ParameterValueException() { }
        public ParameterValueException(string message) : base(message) { }
        public ParameterValueException(string message, Exception inner) : base(message, inner) { }
    }

    public class RoofInfo
    {
        public string RoofName { get; set; }
        public double TotalRoofArea { get; set; }
        public List<double> HoodLenght { get; set; }

        public int FlatsCount { get; set; }

        public decimal? MaxSlope { get; set; }
    }

}
