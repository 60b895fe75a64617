/*
 * Builds a five-point outline: a rectangle of width A and height B, topped by a gable whose ridge
 * sits C above the rectangle at the horizontal centre.
 */
using System.Windows.Shapes;

namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeRectangleCutCorners2 : ShapeBuilder
    {
        public ShapeRectangleCutCorners2(string languageID) : base(languageID)
        {
            Code = "SR_SHAPERECTANGLECUTCORNERS1";
            Description = string.Empty;

            AddParameter("A", "A", 10000);
            AddParameter("B", "B", 3000);
            AddParameter("C", "C", 2000);


        }

        public override Polyline BuildShape()
        {
            var result = base.BuildShape();

            var widht = Parameters["A"].Value;
            var height = Parameters["B"].Value;
            var cut = Parameters["C"].Value;

            result.Points.Add(new System.Windows.Point(0, 0));
            result.Points.Add(new System.Windows.Point(widht, 0));
            result.Points.Add(new System.Windows.Point(widht, height));
            // With A=10000, B=3000 and C=2000 the ridge point is (5000, 5000). It stays centred
            // for any A because its x is always half the width.
            result.Points.Add(new System.Windows.Point(widht / 2, height + cut));
            result.Points.Add(new System.Windows.Point(0, height));

            return result;
        }

    }
}
