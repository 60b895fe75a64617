/*
 * Builds a shape outline as a WPF Polyline. The builder carries a code, a description, LanguageID
 * and UomID, flip flags, an angle and named numeric parameters. It is set up from points and can
 * be turned with Rotate45. It returns either the shape or a glyph.
 */
namespace DemandCalculator.Core.ShapeRepository
{
    using System.Windows;
    using System.Windows.Shapes;

    public interface IShapeBuilder
    {
        string LanguageID { get; set; }
        string Code { get; set; }
        string Description { get; set; }
        bool FlipVertical { get; set; }
        bool FlipHorizontal { get; set; }
        double Angle { get; set; }
        ShapeParameterCollection Parameters { get; set; }
        void Init(params Point[] points);
        void AddParameter(string id, string name, double value);
        void AddParameter(string id, double value);
        bool IsEmptyOutline { get; set; }
        void Rotate45();
        Polyline BuildShape();
        Polyline GetGlyph();
        string UomID { get; }
    }
}
