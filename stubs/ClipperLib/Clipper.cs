// A replacement of the Clipper library's Clipper class, written for this project: IntPoint and Clipper with only what the code calls, handing the polygon operations on to the NuGet package Clipper2.
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;

namespace ClipperLib
{
    /// <summary>
    /// Polygon vertex in integer units; the constructor's z is not used in clipping.
    /// </summary>
    public struct IntPoint
    {
        public long X;
        public long Y;

        public IntPoint(long x, long y, long z)
        {
            X = x;
            Y = y;
        }
    }

    /// <summary>
    /// Collects subject and clip polygons and runs one boolean operation on them through the
    /// Clipper2 library.
    /// </summary>
    public class Clipper
    {
        private readonly Paths64 subject = new Paths64();
        private readonly Paths64 clip = new Paths64();

        public bool AddPolygons(List<List<IntPoint>> polygons, PolyType polyType)
        {
            (polyType == PolyType.ptSubject ? subject : clip).AddRange(polygons.Select(p => new Path64(p.Select(q => new Point64(q.X, q.Y)))));
            return true;
        }

        /// <summary>
        /// Replaces the content of solution with the result. Clipper2 takes one fill rule for both
        /// sets, so subjFillType is used.
        /// </summary>
        public bool Execute(ClipType clipType, List<List<IntPoint>> solution, PolyFillType subjFillType, PolyFillType clipFillType)
        {
            // Clipper2's ClipType starts with NoClip, so each operation is one higher.
            Paths64 result = Clipper2Lib.Clipper.BooleanOp((Clipper2Lib.ClipType)((int)clipType + 1), subject, clip, (FillRule)subjFillType);
            solution.Clear();
            solution.AddRange(result.Select(p => p.Select(q => new IntPoint(q.X, q.Y, 0)).ToList()));
            return true;
        }
    }
}
