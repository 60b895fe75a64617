/*
 * Linear searches over a figure sequence. They return the first segment joining two given points,
 * or the first polygon containing a point, and null when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DemandCalculator.Core
{
    public static class IFigureListExtensions
    {
        /// <summary>
        /// Zwraca referencję do segmentu łączącego ze sobą punkty p1 i p2
        /// </summary>
        public static GraphicsSegment FindLine(this IEnumerable<IGraphics> figures, IPoint p1, IPoint p2)
        {
            foreach (IGraphics f in figures)
            {
                // Point order does not matter, and a segment that holds both points among further
                // dependencies also matches.
                if (f is GraphicsSegment && f.Dependencies.Contains((IGraphics)p1) && f.Dependencies.Contains((IGraphics)p2))
                {
                    return f as GraphicsSegment;
                }
            }

            return null;
        }

        public static GraphicsPolygon FindPolygon(this IEnumerable<IGraphics> graphics, IPoint p1)
        {
            foreach (IGraphics f in graphics)
            {
                // When several polygons share the point, the first one in sequence order wins.
                if (f is GraphicsPolygon && f.Dependencies.Contains((IGraphics)p1))
                {
                    return f as GraphicsPolygon;
                }
            }

            return null;
        }
    }
}
