/*
 * Builds a seven-point outline: a rectangle of width B and height C with a triangular notch rising
 * into it from the base. Flat runs of length A flank the notch at both ends.
 */
using System.Windows.Shapes;

namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeRectangleWithDormer1 : ShapeBuilder
    {
        public ShapeRectangleWithDormer1(string languageID) : base(languageID)
        {
            Code = "SR_SHAPERECTANGLEWITHDORMER1";
            Description = string.Empty;

            AddParameter("A", "A", 3000);
            AddParameter("B", "B", 10000);
            AddParameter("C", "C", 5000);
            AddParameter("D", "D", 2000);
        }

        public override Polyline BuildShape()
        {
            var result = base.BuildShape();

            double widht = Parameters["A"].Value;
            double widthAll = Parameters["B"].Value;
            double heightDormer = Parameters["C"].Value;
            double heightNotDormer = Parameters["D"].Value;

            // x is half the notch width, which is B minus both flat runs. With B=10000 and A=3000,
            // x=2000, so the notch spans 3000 to 7000.
            double x = (widthAll - widht - widht) / 2;

            result.Points.Add(new System.Windows.Point(0, 0));
            result.Points.Add(new System.Windows.Point(widht, 0));
            // The peak's x, A + x, always equals B/2. Its height is C minus D, which is 3000 with
            // C=5000 and D=2000.
            result.Points.Add(new System.Windows.Point(widht + x, heightDormer - heightNotDormer));
            result.Points.Add(new System.Windows.Point(widht + x + x, 0));
            result.Points.Add(new System.Windows.Point(widthAll, 0));
            result.Points.Add(new System.Windows.Point(widthAll, heightDormer));
            result.Points.Add(new System.Windows.Point(0, heightDormer));


            return result;

        }
    }
}
