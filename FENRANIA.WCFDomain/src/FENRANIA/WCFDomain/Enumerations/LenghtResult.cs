/*
 * Searches for a combination of stock lengths that covers the straight edge between two points.
 * CheckSolution recursively builds sequences of positive nominal lengths, longest first, until
 * their sum reaches the edge, and feeds them into the shared resultList. FindSolution picks the
 * sequence with the smallest total of NominalLength times Rate, swaps its shortest element for the
 * smallest fitting piece, and places join points along the edge. FindSolution resets pointStart,
 * pointStop and resultList, so calls on one instance must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Zalrator.BLL.DCalc.Enumeration;

namespace FENRANIA.WCFDomain.Enumerations
{
    public class LenghtResult
    {
        public LenghtResult()
        {
            Elements = new List<RecomendedLengthConfiguration>();
            JoinPoints = new List<Point>();
        }

        public List<RecomendedLengthConfiguration> Elements { get; set; }

        public List<Point> JoinPoints { get; set; }
    }

    public class LenghtOptimizer
    {
        Point pointStart;
        Point pointStop;

        /// <summary>
        /// E.g. edge 10 with lengths 6 and 4 produces [6,6], [6,4], [4,6], [4,4,6] and [4,4,4]; a
        /// branch stops as soon as its sum reaches or passes the edge.
        /// </summary>
        private IEnumerable<LenghtResult> CheckSolution(Point point, Int32 edgeLength, Int32 alreadyLength, List<RecomendedLengthConfiguration> availableLengths, LenghtResult solution)
        {
            // Dropping zero and negative lengths keeps the recursion from never reaching
            // edgeLength.
            var _elementistatku = availableLengths.Where(p => p.NominalLength > 0).OrderByDescending(p => p.NominalLength);

            foreach (RecomendedLengthConfiguration sekcja in _elementistatku)
            {
                double _rateCorrection = 1.0;
                if (alreadyLength + sekcja.NominalLength >= edgeLength)
                {
                    //Koncowanja petla
                    LenghtResult _r = new LenghtResult();
                    _r.Elements.AddRange(solution.Elements);
                    _r.Elements.Add(new RecomendedLengthConfiguration() { StartPoint = point, ID = sekcja.ID, NominalLength = sekcja.NominalLength, Rate = _rateCorrection });
                    yield return _r;
                }
                else
                {
                    //Dodac srodkowe
                    LenghtResult _r = new LenghtResult();
                    _r.Elements.AddRange(solution.Elements);
                    _r.Elements.Add(new RecomendedLengthConfiguration() { StartPoint = point, ID = sekcja.ID, NominalLength = sekcja.NominalLength, Rate = _rateCorrection });
                    //Szukamy podkatka
                    Point _p = Zalrator.BLL.DCalc.Enumeration.MathAlgorithms.PointFromDist(point, this.pointStop, sekcja.NominalLength, true);

                    //jesli jest juz dobry to dodajemy do kolejki wynikow
                    IEnumerable<LenghtResult> _r1 = CheckSolution(_p, edgeLength, alreadyLength + sekcja.NominalLength, availableLengths, _r);
                    if (_r1 != null)
                    {
                        // Deeper results go into the shared resultList, which FindSolution clears
                        // at the start of each call.
                        resultList.AddRange(_r1);
                    }
                }
            }
        }

        List<LenghtResult> resultList = new List<LenghtResult>();

        public LenghtResult FindSolution(Point point1, Point point2, List<RecomendedLengthConfiguration> availableLengths, List<RecomendedLengthConfiguration> availablePieces)
        {
            resultList.Clear();
            pointStart = point1;
            pointStop = point2;
            // The distance is truncated to whole units.
            Int32 edgeLength = (int)(Zalrator.BLL.DCalc.Enumeration.MathAlgorithms.Dist(point1, point2));
            LenghtResult _r = new LenghtResult();

            IEnumerable<LenghtResult> r = CheckSolution(point1, edgeLength, 0, availableLengths, _r);

            if (r != null)
            {
                resultList.AddRange(r);
            }

            // With no positive length in availableLengths there are no candidates, best is null
            // and the next line throws.
            LenghtResult best = resultList.OrderBy(k => k.Elements.Sum(v => v.NominalLength * v.Rate)).FirstOrDefault();
            Int32 minElementLen = best.Elements.Min(k => k.NominalLength);
            RecomendedLengthConfiguration mine = best.Elements.Where(k => k.NominalLength == minElementLen && k.Rate == 1d).FirstOrDefault();
            double bestSegmentLen = best.Elements.Sum(v => v.NominalLength * v.Rate);
            // E.g. edge 10 and best [6,4]: missing = 10 - (10 - 4) = 4, the length the shortest
            // element has to cover.
            double missingElement = (edgeLength - (bestSegmentLen - minElementLen));

            var avpieces = availablePieces.Where(p => p.NominalLength * p.Rate >= missingElement).OrderBy(o => o.NominalLength * o.Rate);
            if (avpieces.Count() > 0)
            {
                // The piece is appended at the end, and t is the instance from availablePieces, so
                // its StartPoint changes in the caller's list too.
                best.Elements.Remove(mine);
                RecomendedLengthConfiguration t = avpieces.FirstOrDefault();
                t.StartPoint = mine.StartPoint;
                best.Elements.Add(t);
            }

            Point _p = point1;

            // Join points lie between elements, so n elements give n-1 points, each stepped by
            // NominalLength times Rate.
            for (int i = 0; i < best.Elements.Count - 1; i++)
            {
                _p = MathAlgorithms.PointFromDist(_p, point2, best.Elements[i].NominalLength * best.Elements[i].Rate, true);
                best.JoinPoints.Add(_p);
            }

            return best;
        }

        /// <summary>
        /// The count comes from the first segment only; each segment leaving less than the best
        /// leftover so far replaces the result with a single key mapped to its length. E.g. edge
        /// 100, {A:30, B:40}: count 3, A leaves 10, B leaves -20, result {B:40}. An empty
        /// availableSegments divides by zero.
        /// </summary>
        public static Dictionary<String, Int32> OptimizeLength(Int32 edgeLength, Dictionary<String, Int32> availableSegments, Dictionary<String, Int32> availableWastes)
        {
            var firstElement = availableSegments.FirstOrDefault();
            Int32 maxElementCount = edgeLength / firstElement.Value;
            Int32 minWaste = firstElement.Value;
            Dictionary<String, Int32> returnDict = new Dictionary<String, Int32>();

            foreach (var segmentLength in availableSegments)
            {
                Int32 _waste = edgeLength - (maxElementCount * segmentLength.Value);
                if (minWaste > _waste)
                {
                    returnDict.Clear();
                    for (int i = 0; i < maxElementCount; i++)
                    {
                        // The indexer keeps a single entry per segment key, whatever the count.
                        returnDict[segmentLength.Key] = segmentLength.Value;
                    }
                    minWaste = _waste;
                }
            }

            return returnDict;
        }

    }
}
