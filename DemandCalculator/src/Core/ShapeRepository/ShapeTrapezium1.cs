/*
 * Builds a symmetric trapezoid with the long side A along y=0 and the short side B centred above
 * it at height C.
 */
using System.Windows.Shapes;

namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeTrapezium1 : ShapeBuilder
    {
        public ShapeTrapezium1(string languageID) : base(languageID)
        {
            Code = "SR_SHAPETRAPEZIUM1";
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

            // The same widthCut is taken off each end. With A=10000 and B=8000 it is 1000, so the
            // short side runs from 1000 to 9000 at y=5000. If B exceeds A the cut is negative and
            // the top overhangs the base.
            var widthCut = (widthLong - widthShort) / 2;

            result.Points.Add(new System.Windows.Point(0, 0));
            result.Points.Add(new System.Windows.Point(widthLong, 0));
            result.Points.Add(new System.Windows.Point(widthLong - widthCut, height));
            result.Points.Add(new System.Windows.Point(widthCut, height));


            return result;
        }
    }
}
