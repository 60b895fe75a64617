/*
 * Checks whether an outline's contour is an axis-aligned rectangle of exactly four points.
 */
using Zalrator.BLL.DCalc.Model;

namespace FENRANIA.WCFDomain.Helpers;

/// <summary>
///     Potrafi rozpoznac ksztalty podstawowe, dla zgodnosci ze starym systemem
/// </summary>
public static class OutlineRecognizerHelper
{
    public static bool IsOutlineRectangle(DmdOutline outline)
    {
        var hasFourPoints = outline.ContourShape?.DmdPoints.Count == 4;
        if (!hasFourPoints)
            return false;

        // The points must come in order: 0 and 3 share X, 1 and 2 share X, 0 and 1 share Y, and 2
        // and 3 share Y, all compared exactly. A null contour already fails the count test.
        var isRect = outline.ContourShape.DmdPoints[0].X == outline.ContourShape.DmdPoints[3].X &&
                     outline.ContourShape.DmdPoints[1].X == outline.ContourShape.DmdPoints[2].X;
        isRect = isRect && outline.ContourShape.DmdPoints[0].Y == outline.ContourShape.DmdPoints[1].Y &&
                 outline.ContourShape.DmdPoints[2].Y == outline.ContourShape.DmdPoints[3].Y;
        return hasFourPoints && isRect;
    }
}
