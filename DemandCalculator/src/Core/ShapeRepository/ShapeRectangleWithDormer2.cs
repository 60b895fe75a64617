/*
 * Builds a nine-point outline: a rectangle of width A and height B with a notch centred in its
 * base. The notch has vertical walls of height D and a peak at B minus C.
 */
using System.Windows.Shapes;

namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeRectangleWithDormer2 : ShapeBuilder
    {
        public ShapeRectangleWithDormer2(string languageID) : base(languageID)
        {
            Code = "SR_SHAPERECTANGLEWITHDORMER2";
            Description = string.Empty;

            AddParameter("A", "A", 10000);
            AddParameter("B", "B", 5000);
            AddParameter("C", "C", 1000);
            AddParameter("D", "D", 2000);
            AddParameter("E", "E", 4000);
            
        }

        public override Polyline BuildShape()
        {
            var result = base.BuildShape();

            double widht = Parameters["A"].Value;
            double widthAll = Parameters["B"].Value;
            double heightDormer = Parameters["C"].Value;
            double heightNotDormer = Parameters["D"].Value;
            double widthDormer = Parameters["E"].Value;
     

            double w = widthDormer / 2;
            // t is the flat run on each side of the notch. With A=10000 and E=4000, t=3000, so the
            // notch spans 3000 to 7000.
            double t = (widht - widthDormer) / 2;

            result.Points.Add(new System.Windows.Point(0, 0));
            result.Points.Add(new System.Windows.Point(t, 0));
            result.Points.Add(new System.Windows.Point(t, heightNotDormer));
            // The peak is half the notch width in from its left wall, so it always sits at A/2.
            // With B=5000 and C=1000 it reaches y=4000, C short of the far edge.
            result.Points.Add(new System.Windows.Point(w + t , widthAll - heightDormer));
            result.Points.Add(new System.Windows.Point(t + widthDormer, heightNotDormer));
            result.Points.Add(new System.Windows.Point(t + widthDormer, 0));
            result.Points.Add(new System.Windows.Point(widht, 0));
            result.Points.Add(new System.Windows.Point(widht, widthAll));
            result.Points.Add(new System.Windows.Point(0, widthAll));


            return result;

        }
    }
}
