/*
 * Builds the same seven-point notched rectangle as before, except the flat run on the right is E
 * instead of A, so the notch sits off-centre.
 */
using System.Windows.Shapes;

namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeRectangleWithDormer1a : ShapeBuilder
    {
        public ShapeRectangleWithDormer1a(string languageID) : base(languageID)
        {
            Code = "SR_SHAPERECTANGLEWITHDORMER1A";
            Description = string.Empty;

            AddParameter("A", "A", 3000);
            AddParameter("B", "B", 10000);
            AddParameter("C", "C", 5000);
            AddParameter("D", "D", 2000);
            AddParameter("E", "E", 1000);
        }

        public override Polyline BuildShape()
        {
            var result = base.BuildShape();

            double widht = Parameters["A"].Value;
            double widthAll = Parameters["B"].Value;
            double heightDormer = Parameters["C"].Value;
            double heightNotDormer = Parameters["D"].Value;
            double heightNotDormer2 = Parameters["E"].Value;

            // The notch width is B minus A on the left and E on the right. With B=10000, A=3000
            // and E=1000, x=3000, so the notch spans 3000 to 9000 and peaks at (6000, 3000).
            double x = (widthAll - widht - heightNotDormer2) / 2;

            result.Points.Add(new System.Windows.Point(0, 0));
            result.Points.Add(new System.Windows.Point(widht, 0));
            result.Points.Add(new System.Windows.Point(widht + x, heightDormer - heightNotDormer));
            // A + 2x always equals B - E, so this base corner is always E short of the right edge.
            result.Points.Add(new System.Windows.Point(widht + x + x, 0));
            result.Points.Add(new System.Windows.Point(widthAll, 0));
            result.Points.Add(new System.Windows.Point(widthAll, heightDormer));
            result.Points.Add(new System.Windows.Point(0, heightDormer));


            return result;

        }
    }
}
