/*
 * Builds an axis-aligned rectangle of width A and height B as four corners starting at the origin.
 */
using System.Windows.Shapes;

namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeRectangle1 : ShapeBuilder
    {
        public ShapeRectangle1(string languageID) : base(languageID)
        {
            Code = "SR_SHAPERECTANGLE1";
            Description = string.Empty;

            AddParameter("A", "A", 8000);
            AddParameter("B", "B", 10000);
        }

        public override Polyline BuildShape()
        {
            var result = base.BuildShape();

            var widht = Parameters["A"].Value;
            var height = Parameters["B"].Value;

            // With A=8000 and B=10000 the corners are (0,0), (8000,0), (8000,10000) and (0,10000).
            // The first point is not repeated at the end.
            result.Points.Add(new System.Windows.Point(0, 0));
            result.Points.Add(new System.Windows.Point(widht, 0));
            result.Points.Add(new System.Windows.Point(widht, height));
            result.Points.Add(new System.Windows.Point(0, height));

            return result;
        }

    }
}
