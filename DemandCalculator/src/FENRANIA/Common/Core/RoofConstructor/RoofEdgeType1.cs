/*
 * Edge kinds: two borders, hood and wall, and three lines, ridge, corner and curve.
 */
namespace FENRANIA.Common.Core.RoofConstructor
{
    public enum RoofEdgeType1
    {
        BorderHood, BorderWall, LineRidge, LineCorner, LineCurve
    }
}
