/*
 * Builds a right triangle with base A along y=0 and the right angle at the base's right end, where
 * a leg of height B rises.
 */
using System.Windows.Shapes;

namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeTriagle1 : ShapeBuilder
    {
        public ShapeTriagle1(string languageID) : base(languageID)
        {
            Code = "SR_SHAPETRIAGLE1";
            Description = string.Empty;

            AddParameter("A", "A", 6000);
            AddParameter("B", "B", 5000);
        }

        public override Polyline BuildShape()
        {
            var result = base.BuildShape();

            var width = Parameters["A"].Value;
            var height = Parameters["B"].Value;

            result.Points.Add(new System.Windows.Point(0, 0));
            result.Points.Add(new System.Windows.Point(width, 0));
            // With A=6000 and B=5000 the points are (0,0), (6000,0) and (6000,5000), so the
            // hypotenuse is the edge between (6000,5000) and the origin.
            result.Points.Add(new System.Windows.Point(width, height));

            return result;
        }
    }
}
