/*
 * Declares the enumerations of the ClipperLib namespace: clip operations, edge direction and side,
 * join types, fill rules, polygon roles and protection flags.
 */
using System;

namespace ClipperLib
{
    public enum ClipType
    {
        ctIntersection,
        ctUnion,
        ctDifference,
        ctXor
    };

    internal enum Direction
    {
        dRightToLeft,
        dLeftToRight
    };

    [Flags]
    internal enum EdgeSide
    {
        esLeft = 1,
        esRight = 2
    };

    public enum JoinType
    {
        jtSquare,
        jtRound,
        jtMiter
    };

    public enum PolyFillType
    {
        pftEvenOdd,
        pftNonZero,
        pftPositive,
        pftNegative
    };

    public enum PolyType
    {
        ptSubject,
        ptClip
    };

    [Flags]
    internal enum Protects
    {
        ipNone = 0,
        ipLeft = 1,
        ipRight = 2,
        /// <summary>
        /// ipBoth equals ipLeft | ipRight, so a bitwise test for either single flag also matches
        /// it.
        /// </summary>
        ipBoth = 3
    };

}
