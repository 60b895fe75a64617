/*
 * Builds a right trapezoid with a vertical right side of height C, the short side A along y=0 and
 * the long side B at height C.
 */
namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeTrapezium4 : ShapeBuilder
    {
        public ShapeTrapezium4(string languageID) : base(languageID)
        {
            Code = "SR_SHAPETRAPEZIUM4";
            Description = string.Empty;

            AddParameter("A", "A", 8000);
            AddParameter("B", "B", 10000);
            AddParameter("C", "C", 5000);

        }

        public override System.Windows.Shapes.Polyline BuildShape()
        {
            var result = base.BuildShape();

            var widthShort = Parameters["A"].Value;
            var widthLong = Parameters["B"].Value;
            var height = Parameters["C"].Value;

            // The short side is flush with the right edge and starts at B minus A. With A=8000 and
            // B=10000 it runs from 2000 to 10000, and the left side slopes between (2000,0) and
            // (0,5000).
            result.Points.Add(new System.Windows.Point(widthLong - widthShort, 0));
            result.Points.Add(new System.Windows.Point(widthLong, 0));
            result.Points.Add(new System.Windows.Point(widthLong, height));
            result.Points.Add(new System.Windows.Point(0, height));

            return result;
        }

    }
}
