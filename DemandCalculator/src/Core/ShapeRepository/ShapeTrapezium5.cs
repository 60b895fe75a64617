/*
 * Builds a right trapezoid with a vertical left side of height C, the short side A along y=0 and
 * the long side B at height C.
 */
using System.Windows.Shapes;

namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeTrapezium5 : ShapeBuilder
    {
        public ShapeTrapezium5(string languageID) : base(languageID)
        {
            Code = "SR_SHAPETRAPEZIUM5";
            Description = string.Empty;

            AddParameter("A", "A", 8000);
            AddParameter("B", "B", 10000);
            AddParameter("C", "C", 5000);
        }

        public override Polyline BuildShape()
        {
            var result = base.BuildShape();

            var widthShort = Parameters["A"].Value;
            var widthLong = Parameters["B"].Value;
            var height = Parameters["C"].Value;

            result.Points.Add(new System.Windows.Point(0, 0));
            result.Points.Add(new System.Windows.Point(widthShort, 0));
            // The slanted edge runs from the end of the short side to the end of the long side.
            // With A=8000, B=10000 and C=5000 that is from (8000,0) to (10000,5000).
            result.Points.Add(new System.Windows.Point(widthLong, height));
            result.Points.Add(new System.Windows.Point(0, height));

            return result;
        }

    }
}
