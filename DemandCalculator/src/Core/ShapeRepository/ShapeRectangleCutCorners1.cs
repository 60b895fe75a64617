/*
 * Builds a six-point outline with a base of width A and vertical sides of height C. Sloping edges
 * rise from the sides to a centred top edge of width B at height D.
 */
using System.Windows.Shapes;

namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeRectangleCutCorners1 : ShapeBuilder
    {
        public ShapeRectangleCutCorners1(string languageID) : base(languageID)
        {
            Code = "SR_SHAPERECTANGLECUTCORNERS2";
            Description = string.Empty;

            AddParameter("A", "A", 10000);
            AddParameter("B", "B", 8000);
            AddParameter("C", "C", 3000);
            AddParameter("D", "D", 5000);
        }

        public override Polyline BuildShape()
        {
            var result = base.BuildShape();

            var widht = Parameters["A"].Value;
            var widthShort = Parameters["B"].Value;
            var height = Parameters["C"].Value;
            var cut = Parameters["D"].Value;

            // x centres the top edge. With A=10000 and B=8000, x=1000, so the top runs from 1000
            // to 9000 at y=5000, and the sloping edges meet it from (10000,3000) and (0,3000).
            var x = (widht - widthShort) / 2;

            result.Points.Add(new System.Windows.Point(0, 0));
            result.Points.Add(new System.Windows.Point(widht, 0));
            result.Points.Add(new System.Windows.Point(widht, height));
            result.Points.Add(new System.Windows.Point(x + widthShort, cut));
            result.Points.Add(new System.Windows.Point(x, cut));
            result.Points.Add(new System.Windows.Point(0, height));

            return result;
        }

    }
}
