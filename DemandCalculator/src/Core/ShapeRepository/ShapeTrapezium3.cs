/*
 * Builds a right trapezoid with a vertical left side of height C, the long side A along y=0 and
 * the short side at height C.
 */
using System.Windows.Shapes;

namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeTrapezium3 : ShapeBuilder
    {
        public ShapeTrapezium3(string languageID) : base(languageID)
        {
            Code = "SR_SHAPETRAPEZIUM3";
            Description = string.Empty;

            AddParameter("A", "A", 10000);
            AddParameter("B", "B", 8000);
            AddParameter("C", "C", 5000);
        }
        public override Polyline BuildShape()
        {
            var result = base.BuildShape();

            var widthLong = Parameters["A"].Value;
            var widthShort = Parameters["B"].Value;
            var height = Parameters["C"].Value;

            result.Points.Add(new System.Windows.Point(0, 0));
            result.Points.Add(new System.Windows.Point(widthLong, 0));
            // Because the top starts at x=0, B is both the short side's length and the x of its
            // right end. With A=10000, B=8000 and C=5000 the slanted edge runs from (10000,0) to
            // (8000,5000).
            result.Points.Add(new System.Windows.Point(widthShort, height));
            result.Points.Add(new System.Windows.Point(0, height));

            return result;
        }

    }
}
