/*
 * Geometry helpers for point arrays: signed polygon area for two point types, copying DmdPoint
 * arrays into PointJS arrays using either Y or YCalc as the vertical value, and a slope step that
 * rewrites each y through DemandCalculator.Core.Math. Each method returns a new array or a number
 * and leaves its input unchanged.
 */
using Zalrator.BLL.DCalc.Model;
using Zalrator.BLL.DCalc.Enumeration;

namespace DemandCalcLib.Helpers
{
    public static class MetaUtils
    {
        public static double PolygonArea(DmdPoint[] poly)
        {
            // Count is the last vertex index, so arrays with fewer than three points give area 0.
            int Count = poly.Length - 1;
            if (Count < 2) return 0;
            // Shoelace sum that begins with the closing edge from the last vertex to the first, so
            // a repeated closing point adds zero. The result is signed: (0,0),(1,0),(1,1),(0,1)
            // gives 2/2 = 1, and the reverse order gives -1.
            double SumArea = ((double)poly[Count].X + poly[0].X) * ((double)poly[0].Y - poly[Count].Y);
            for (int i = 1; i <= Count; i++)
            {
                SumArea += ((double)poly[i - 1].X + poly[i].X) * ((double)poly[i].Y - poly[i - 1].Y);
            }
            return SumArea / 2;
        }
        /// <summary>
        /// Same formula as the DmdPoint overload, reading lowercase x and y.
        /// </summary>
        public static double PolygonArea(PointJS[] poly)
        {
            int Count = poly.Length - 1;
            if (Count < 2) return 0;
            double SumArea = ((double)poly[Count].x + poly[0].x) * ((double)poly[0].y - poly[Count].y);
            for (int i = 1; i <= Count; i++)
            {
                SumArea += ((double)poly[i - 1].x + poly[i].x) * ((double)poly[i].y - poly[i - 1].y);
            }
            return SumArea / 2;
        }
        public static PointJS[] GetJSPoints(DmdPoint[] poly)
        {
            var tpoly = new PointJS[poly.Length];
            for (int i = 0; i < poly.Length; i++)
            {
                tpoly[i] = new PointJS() { x = poly[i].X, y = poly[i].Y };
            }
            return tpoly;
        }
        public static PointJS[] GetJSProjectionPoints(DmdPoint[] poly)
        {
            var tpoly = new PointJS[poly.Length];
            for (int i = 0; i < poly.Length; i++)
            {
                // YCalc replaces Y; otherwise this matches GetJSPoints.
                tpoly[i] = new PointJS() { x = poly[i].X, y = poly[i].YCalc };
            }
            return tpoly;
        }

        public static PointJS[] AddSlope(PointJS[] pointsList, SlopeType slopeType, double slope)
        {
            var tpoly = new PointJS[pointsList.Length];
            for (int i = 0; i < pointsList.Length; i++)
            {
                tpoly[i] = new PointJS() { x = pointsList[i].x, y = pointsList[i].y };
                // Any SlopeType other than Percent or Degree keeps y as copied.
                switch (slopeType)
                {
                    case SlopeType.Percent:
                        tpoly[i].y = DemandCalculator.Core.Math.GetRealYPercent(tpoly[i].y, slope);
                        break;
                    case SlopeType.Degree:
                        tpoly[i].y = DemandCalculator.Core.Math.GetRealYDeg(tpoly[i].y, slope);
                        break;
                }
            }
            return tpoly;
        }
    }
}
