using System;
using System.Collections.Generic;
using System.Windows;

namespace FENRANIA.WCFDomain.Helpers
{
    /// <summary>
    /// Polygon helpers that find where the horizontal and vertical lines through a point cross a
    /// closed polygon outline.
    /// </summary>
    public static class GeometryUtils
    {
        // tolerancja numeryczna
        private const double EPS = 1e-9;

        private static bool NearlyEqual(double a, double b) => Math.Abs(a - b) <= EPS;

        private static bool Between(double a, double b, double v)
            => v + EPS >= Math.Min(a, b) && v - EPS <= Math.Max(a, b);

        // wersja: przecięcia z poziomą y = y0 (zwraca listę X, posortowaną, z deduplikacją)
        private static List<double> IntersectionsOnHorizontal(double y0, Point[] poly)
        {
            var xs = new List<double>();
            int n = poly.Length;

            for (int i = 0; i < n; i++)
            {
                Point p1 = poly[i];
                Point p2 = poly[(i + 1) % n];

                // krawędź pozioma leżąca dokładnie na y0 -> trafienie w krawędź: dodajemy oba końce
                if (NearlyEqual(p1.Y, p2.Y))
                {
                    if (NearlyEqual(y0, p1.Y))
                    {
                        xs.Add(p1.X);
                        xs.Add(p2.X);
                    }
                    continue;
                }

                double ymin = Math.Min(p1.Y, p2.Y);
                double ymax = Math.Max(p1.Y, p2.Y);

                // warunek: krawędź przecina linię y=y0 (używamy [ymin, ymax) żeby uniknąć podwójnego liczenia wierzchołka)
                if (y0 >= ymin && y0 <= ymax && !NearlyEqual(y0, ymax))
                {
                    // interpolacja X dla y0
                    double t = (y0 - p1.Y) / (p2.Y - p1.Y);
                    double x = p1.X + t * (p2.X - p1.X);
                    xs.Add(x);
                }
            }

            // Deduplication compares only neighbours, so the sort must come first.
            xs.Sort();
            // deduplikacja (sąsiednie identyczne przecięcia)
            var unique = new List<double>();
            for (int i = 0; i < xs.Count; i++)
            {
                if (unique.Count == 0 || Math.Abs(unique[unique.Count - 1] - xs[i]) > EPS)
                    unique.Add(xs[i]);
            }
            return unique;
        }

        // wersja: przecięcia z pionową x = x0 (zwraca listę Y, posortowaną, z deduplikacją)
        private static List<double> IntersectionsOnVertical(double x0, Point[] poly)
        {
            var ys = new List<double>();
            int n = poly.Length;

            for (int i = 0; i < n; i++)
            {
                Point p1 = poly[i];
                Point p2 = poly[(i + 1) % n];

                // krawędź pionowa leżąca dokładnie na x0
                if (NearlyEqual(p1.X, p2.X))
                {
                    if (NearlyEqual(x0, p1.X))
                    {
                        ys.Add(p1.Y);
                        ys.Add(p2.Y);
                    }
                    continue;
                }

                double xmin = Math.Min(p1.X, p2.X);
                double xmax = Math.Max(p1.X, p2.X);

                if (x0 >= xmin && x0 <= xmax && !NearlyEqual(x0, xmax))
                {
                    double t = (x0 - p1.X) / (p2.X - p1.X);
                    double y = p1.Y + t * (p2.Y - p1.Y);
                    ys.Add(y);
                }
            }

            ys.Sort();
            var unique = new List<double>();
            for (int i = 0; i < ys.Count; i++)
            {
                if (unique.Count == 0 || Math.Abs(unique[unique.Count - 1] - ys[i]) > EPS)
                    unique.Add(ys[i]);
            }
            return unique;
        }

        /// <summary>
        /// Left/Right are the smallest and largest crossings of the horizontal line through (x, y)
        /// anywhere on the outline, and Bottom/Top are the same for the vertical line. These are
        /// the extremes, not the crossings nearest the point. A side stays NaN when its line has no
        /// crossings.
        /// </summary>
        public static CalculationAreaBounds FindBounds(double x, double y, Point[] polygonPoints)
        {
            var res = new CalculationAreaBounds
            {
                Left = double.NaN,
                Right = double.NaN,
                Bottom = double.NaN,
                Top = double.NaN
            };
            // With null input or fewer than 3 points, all four bounds stay NaN.
            if (polygonPoints == null || polygonPoints.Length < 3) return res;

            // poziome przecięcia -> zbiór X dla y0=y
            var xs = IntersectionsOnHorizontal(y, polygonPoints);
            // pionowe przecięcia -> zbiór Y dla x0=x
            var ys = IntersectionsOnVertical(x, polygonPoints);

            // Lewy/prawy: z punktów przecięcia poziomych krawędzi rozpinamy przedział względem x
            if (xs.Count > 0)
            {
                // bierzemy najdalej lewy i najdalej prawy
                double bestLeft = xs[0], bestRight = xs[0];
                for (int i = 1; i < xs.Count; i++)
                {
                    if (xs[i] < bestLeft) bestLeft = xs[i];
                    if (xs[i] > bestRight) bestRight = xs[i];
                }

                // np. gdy punkt przypadnie dokładnie na wierzchołek, zwróci tę samą wartość x0
                res.Left = NearlyEqual(bestLeft, x) ? x : bestLeft;
                res.Right = NearlyEqual(bestRight, x) ? x : bestRight;
            }

            // Dolny/górny: z punktów przecięcia pionowych krawędzi rozpinamy przedział względem y
            if (ys.Count > 0)
            {
                double bestDown = ys[0], bestUp = ys[0];
                for (int i = 1; i < ys.Count; i++)
                {
                    if (ys[i] < bestDown) bestDown = ys[i];
                    if (ys[i] > bestUp) bestUp = ys[i];
                }

                // gdy punkt trafi w wierzchołek -> zwróć y0
                res.Bottom = NearlyEqual(bestDown, y) ? y : bestDown;
                res.Top = NearlyEqual(bestUp, y) ? y : bestUp;
            }

            return res;
        }
    }
}
