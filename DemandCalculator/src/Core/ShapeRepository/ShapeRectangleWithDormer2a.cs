/*
 * Builds the nine-point notched rectangle of width A and height B, but places the notch F from the
 * left edge instead of centring it.
 */
using System.Windows.Shapes;

namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeRectangleWithDormer2a : ShapeBuilder
    {
        public ShapeRectangleWithDormer2a(string languageID) : base(languageID)
        {
            Code = "SR_SHAPERECTANGLEWITHDORMER2A";
            Description = string.Empty;

            AddParameter("A", "A", 10000);
            AddParameter("B", "B", 5000);
            AddParameter("C", "C", 1000);
            AddParameter("D", "D", 2000);
            AddParameter("E", "E", 4000);
            AddParameter("F", "F", 1000);
        }

        public override Polyline BuildShape()
        {
            var result = base.BuildShape();

            double widht = Parameters["A"].Value;
            double widthAll = Parameters["B"].Value;
            double heightDormer = Parameters["C"].Value;
            double heightNotDormer = Parameters["D"].Value;
            double widthDormer = Parameters["E"].Value;
            double x = Parameters["F"].Value;

            // w is half the notch width E. With F=1000 and E=4000 the walls stand at x=1000 and
            // 5000, 2000 high from D. The peak lands at (3000, 4000), since B=5000 minus C=1000
            // gives 4000.
            double w = widthDormer / 2;

            result.Points.Add(new System.Windows.Point(0, 0));
            result.Points.Add(new System.Windows.Point(x, 0));
            result.Points.Add(new System.Windows.Point(x, heightNotDormer));
            result.Points.Add(new System.Windows.Point(w + x, widthAll - heightDormer ));
            result.Points.Add(new System.Windows.Point(x + widthDormer, heightNotDormer));
            result.Points.Add(new System.Windows.Point(x + widthDormer, 0));
            // The flat run to the right, A minus F minus E, takes whatever width is left: 5000
            // with these numbers. It goes negative if F + E exceeds A.
            result.Points.Add(new System.Windows.Point(widht, 0));
            result.Points.Add(new System.Windows.Point(widht, widthAll));
            result.Points.Add(new System.Windows.Point(0, widthAll));


            return result;

        }
    }
}
