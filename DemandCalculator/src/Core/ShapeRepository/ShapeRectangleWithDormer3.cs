/*
 * Builds an eleven-point outline: a base of width A with a centred notch between flat runs of F,
 * and vertical sides of height C. Chamfers rise from the sides to a top edge of width B at height
 * D.
 */
using System.Windows.Shapes;

namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeRectangleWithDormer3 : ShapeBuilder
    {
        public ShapeRectangleWithDormer3(string languageID) : base(languageID)
        {
            Code = "SR_SHAPERECTANGLEWITHDORMER3";
            Description = string.Empty;

            AddParameter("A", "A", 10000);
            AddParameter("B", "B", 8000);
            AddParameter("C", "C", 4000);
            AddParameter("D", "D", 5000);
            AddParameter("E", "E", 2000);
            AddParameter("F", "F", 2000);
            AddParameter("G", "G", 1000);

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
            double height = Parameters["G"].Value;

            // w is half the notch width. With A=10000 and F=2000, w=3000, so the notch runs from
            // 2000 to 8000 and its peak always sits at A/2.
            double w = (widht - x - x) / 2;
            // t is how far each chamfer steps in. With B=8000, t=1000, which gives top corners at
            // (1000,5000) and (9000,5000).
            double t = (widht - widthAll) / 2;

            result.Points.Add(new System.Windows.Point(0, 0));
            result.Points.Add(new System.Windows.Point(x, 0));
            result.Points.Add(new System.Windows.Point(x, height));
            // The notch walls rise to G, here 1000. The peak height is D minus E, here 3000,
            // rather than a value read directly from one parameter.
            result.Points.Add(new System.Windows.Point(x + w, heightNotDormer - widthDormer));
            result.Points.Add(new System.Windows.Point(x + w + w, height));
            result.Points.Add(new System.Windows.Point(x + w + w, 0));
            result.Points.Add(new System.Windows.Point(widht, 0));
            result.Points.Add(new System.Windows.Point(widht, heightDormer));
            result.Points.Add(new System.Windows.Point(widht - t, heightNotDormer));
            result.Points.Add(new System.Windows.Point(t, heightNotDormer));
            result.Points.Add(new System.Windows.Point(0, heightDormer));


            return result;

        }
    }
}
