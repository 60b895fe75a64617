/*
 * Builds the same symmetric trapezoid turned over: the short side B lies along y=0 and the long
 * side A sits at height C.
 */
using System.Windows.Shapes;

namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeTrapezium2 : ShapeBuilder
    {
        public ShapeTrapezium2(string languageID) : base(languageID)
        {
            Code = "SR_SHAPETRAPEZIUM2";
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

            var widthCut = (widthLong - widthShort) / 2;

            // With A=10000 and B=8000 the short side runs from 1000 to 9000. The sides then slope
            // out to (10000,5000) and (0,5000).
            result.Points.Add(new System.Windows.Point(widthCut, 0));
            result.Points.Add(new System.Windows.Point(widthCut + widthShort, 0));
            result.Points.Add(new System.Windows.Point(widthLong, height));
            result.Points.Add(new System.Windows.Point(0, height));


            return result;
        }
    }
}
