/*
 * Builds the eleven-point chamfered outline with a base notch. The notch sits between a run of H
 * on the left and a run of F on the right instead of being centred.
 */
using System.Windows.Shapes;

namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeRectangleWithDormer3a : ShapeBuilder
    {
        public ShapeRectangleWithDormer3a(string languageID) : base(languageID)
        {
            Code = "SR_SHAPERECTANGLEWITHDORMER3A";
            Description = string.Empty;

            AddParameter("A", "A", 10000);
            AddParameter("B", "B", 8000);
            AddParameter("C", "C", 4000);
            AddParameter("D", "D", 5000);
            AddParameter("E", "E", 2000);
            AddParameter("F", "F", 2000);
            AddParameter("G", "G", 1000);
            AddParameter("H", "H", 4000);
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
            double y = Parameters["H"].Value;

            // w is half the notch width left after both runs. With A=10000, F=2000 and H=4000,
            // w=2000.
            double w = (widht - x - y) / 2;
            double t = (widht - widthAll) / 2;
            // Left edge of the dormer base, F plus the base width short of the right edge; with defaults 4000, so the base
            // spans 4000 to 8000 and ends F short of the right edge.
            double z = widht - x - 2 * w;

            // z simplifies to H, because 2w = A - F - H, so the notch's left wall always stands H
            // from the origin.
            result.Points.Add(new System.Windows.Point(0, 0));
            result.Points.Add(new System.Windows.Point(z, 0));
            result.Points.Add(new System.Windows.Point(z, height));
            // The peak height is D minus E, which is 3000 with D=5000 and E=2000. The notch walls
            // rise to G, which is 1000.
            result.Points.Add(new System.Windows.Point(z + w, heightNotDormer - widthDormer));
            result.Points.Add(new System.Windows.Point(z + w + w, height));
            result.Points.Add(new System.Windows.Point(z + w + w, 0));
            result.Points.Add(new System.Windows.Point(widht, 0));
            // As in the centred version, t=1000 from B=8000 puts the chamfer top corners at
            // (1000,5000) and (9000,5000), leaving a top edge of length B.
            result.Points.Add(new System.Windows.Point(widht, heightDormer));
            result.Points.Add(new System.Windows.Point(widht - t, heightNotDormer));
            result.Points.Add(new System.Windows.Point(t, heightNotDormer));
            result.Points.Add(new System.Windows.Point(0, heightDormer));


            return result;

        }
    }
}
