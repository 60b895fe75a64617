/*
 * Geometry helpers for demand outlines: they load outlines and parameters from an XML file into an
 * object, test points against the contour and gap shapes, measure bounding rectangles, pick the
 * assembly start X, size soffit strips along hood and side edges from the eave, and offset the
 * contour inward or outward. The methods keep no state of their own and never call each other,
 * except that the two ShrinkOutline overloads call Normalize. Before any calculation, each
 * geometric method converts DmdPoints to System.Windows.Point through
 * MetadataOperation.ConvertDmdPointsToSysPoints. LoadObjectFromXML changes the object it is given;
 * the other methods return new points, rectangles or flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public static class DemandOperations
    {
        /// <summary>
        /// Wczytuje obiekt zapisany w XML (XmlExtensions.SerializeNet, jak dokument w
        /// DocWrapperHelper) i przenosi jego połacie i parametry do demandObject. Zwraca false,
        /// gdy pliku nie da się odczytać lub nie zawiera obiektu.
        /// </summary>
        public static bool LoadObjectFromXML(Model.DmdObject demandObject, string fileName)
        {
            try
            {
                var loaded = FENRANIA.WCFDomain.Helpers.XmlExtensions.DeserializeNet(System.IO.File.ReadAllText(fileName), typeof(Model.DmdObject)) as Model.DmdObject;
                // The as cast gives null when the deserialized value is not a DmdObject, and that
                // counts as a failed load, the same as a read error.
                if (loaded == null) return false;
                // Each loaded outline is re-parented to demandObject and gets its ID, then
                // appended; outlines already on demandObject are kept, so loading twice doubles
                // them.
                foreach (Model.DmdOutline outline in loaded.DmdOutlines)
                {
                    outline.DmdObject = demandObject;
                    outline.DmdObjectID = demandObject.DmdObjectID;
                    demandObject.DmdOutlines.Add(outline);
                }
                foreach (Model.DmdObjectParameter parameter in loaded.DmdObjectParameters)
                {
                    parameter.DmdObject = demandObject;
                    parameter.DmdObjectID = demandObject.DmdObjectID;
                    demandObject.DmdObjectParameters.Add(parameter);
                }
                // References are rebuilt only after every outline and parameter has moved; without
                // a document this step is skipped.
                demandObject.DmdDocument?.SetReferences();
                return true;
            }
            catch (Exception)
            {
                // Any exception, including one thrown after some items were moved, returns false,
                // and items already added stay attached to demandObject.
                return false;
            }
        }

        /// <summary>
        /// Metoda oblicza ilość przecięć stropu z liniami prostopadłymi
        /// </summary>
        /// <param name="y">Wartosć Y punktu wzdłóż którego ma być zmierzona długość</param>
        [Obsolete("Jeszcze nie wykorzystane ani nie przetestowane")]
        public static int IntersectionsWithOutline(Model.DmdOutline outline, int y, int x1, int x2)
        {
            //Przetwarzanie DXFElementow
            for (int i = 0; i < outline.DmdShapes.Count; i++)
            {
            }

            return 0;
        }

        /// <summary>
        /// Sprawdza czy punkt znajduje się we wnętrzu obrysu
        /// </summary>
        /// <param name="point">Badany punkt</param>
        /// <returns>Zwraca prawde jeśli punkt znajduje się w części pełnej obrysu</returns>
        public static bool PointInsideContourOutline(Model.DmdOutline outline, System.Windows.Point point)
        {
            // Gap shapes are ignored here; a point lying exactly on the contour edge counts as
            // inside.
            PolygonLocation location = MathAlgorithms.PointInPolygon(point, Model.MetadataOperation.ConvertDmdPointsToSysPoints(outline.ContourShape.DmdPoints).ToArray());

            bool inConutour = location == PolygonLocation.Inside || location == PolygonLocation.Edge;

            return inConutour;
        }

        /// <summary>
        /// Sprawdza czy punkt znajduje się w badanej figurze
        /// </summary>
        /// <param name="point">Badany punkt</param>
        /// <returns>Zwraca prawdę jeśli punkt znajduje się w części pełnej obrysu</returns>
        public static bool PointInsideOutlineHoles(Model.DmdOutline outline, System.Windows.Point point)
        {

            bool inHoles = false;

            //Dziury w stropie
            if (outline.GapShapes.Count > 0)
            {
                // A hit on the edge of a gap counts as inside that gap; the loop stops at the
                // first hit, so with no gaps, or no hit, the result is false.
                for (int i = 0; i < outline.GapShapes.Count; i++)
                {
                    PolygonLocation locationHole = MathAlgorithms.PointInPolygon(point, Model.MetadataOperation.ConvertDmdPointsToSysPoints(outline.GapShapes[i].DmdPoints).ToArray());

                    var PointInsideGaps = locationHole == PolygonLocation.Inside || locationHole == PolygonLocation.Edge;

                    // Before the break, inHoles only holds the last gap's result; the break keeps
                    // a true from being overwritten by a later gap.
                    inHoles = PointInsideGaps;

                    if(PointInsideGaps)
                    {
                        break;
                    }
                }
            }

            return inHoles;
        }

        /// <summary>
        /// Sprawdza czy punkt znajduje się w badanej figurze
        /// </summary>
        /// <param name="point">Badany punkt</param>
        /// <returns>Zwraca prawdę jeśli punkt znajduje się w części pełnej obrysu</returns>
        public static bool PointInsideOutline(Model.DmdOutline outline, System.Windows.Point point)
        {
            PolygonLocation location = MathAlgorithms.PointInPolygon(point, Model.MetadataOperation.ConvertDmdPointsToSysPoints(outline.ContourShape.DmdPoints).ToArray());

            bool inConutour = location == PolygonLocation.Inside || location == PolygonLocation.Edge;

            bool inHoles = false;

            //Dziury w stropie
            if (outline.GapShapes.Count > 0)
            {
                for (int i = 0; i < outline.GapShapes.Count; i++)
                {
                    PolygonLocation locationHole = MathAlgorithms.PointInPolygon(point, Model.MetadataOperation.ConvertDmdPointsToSysPoints(outline.GapShapes[i].DmdPoints).ToArray());
                    
                    var PointInsideGaps = locationHole == PolygonLocation.Inside || locationHole == PolygonLocation.Edge;

                    inHoles = PointInsideGaps;

                    if (PointInsideGaps)
                    {
                        break;
                    }
                }
            }

            // The point must be in or on the contour and not in or on any gap, so a point on a
            // gap's edge is treated as outside the solid part.
            return inConutour && !inHoles;
        }

        /// <summary>
        /// Zwraca wymiary figury
        /// </summary>
        public static System.Windows.Rect ShapeDimention(Model.DmdShape shape)
        {
            // Each extreme starts from MathAlgorithms.EmptyPoint(); the double.MinValue checks
            // below let the first point replace it whatever its coordinates are.
            System.Windows.Point minX = MathAlgorithms.EmptyPoint(), minY = MathAlgorithms.EmptyPoint(), maxX = MathAlgorithms.EmptyPoint(), maxY = MathAlgorithms.EmptyPoint();

            foreach (System.Windows.Point p in Model.MetadataOperation.ConvertDmdPointsToSysPoints(shape.DmdPoints))
            {
                // Whole points are stored, but only the matching coordinate is read; for points
                // (2,5), (-1,3) and (4,7) the result is Rect(-1, 3, 5, 4).
                if (p.X < minX.X || minX.X == double.MinValue)
                {
                    minX = p;
                }

                if (p.X > maxX.X || maxX.X == double.MinValue)
                {
                    maxX = p;
                }

                if (p.Y < minY.Y || minY.Y == double.MinValue)
                {
                    minY = p;
                }

                if (p.Y > maxY.Y || maxY.Y == double.MinValue)
                {
                    maxY = p;
                }
            }

            // With no points the rectangle is built from the unchanged EmptyPoint values.
            return new System.Windows.Rect(minX.X, minY.Y, Math.Abs(maxX.X - minX.X), Math.Abs(maxY.Y - minY.Y));
        }

        /// <param name="outline">Strop na którym odbywa się sprawdzanie</param>
        /// <param name="assemblyDirection">Kierunek montażu</param>
        public static double AssemblyStartX(Model.DmdOutline outline, RoofingAssemblyDirectionHorizontal assemblyDirection)
        {
            // Min throws InvalidOperationException on a contour with no points.
            double minPointY = Model.MetadataOperation.ConvertDmdPointsToSysPoints(outline.ContourShape.DmdPoints).Min(x => x.Y);
            // Exact equality is sound here because minPointY is one of the converted Y values.
            List<System.Windows.Point> pointsMinY = Model.MetadataOperation.ConvertDmdPointsToSysPoints(outline.ContourShape.DmdPoints).Where(p => p.Y == minPointY).ToList();

            // For contour (0,0), (10,0), (10,5), (0,5), the lowest Y is 0, so Left returns 0 and
            // any other direction returns 10.
            switch (assemblyDirection)
            {
                case RoofingAssemblyDirectionHorizontal.Left:
                    return pointsMinY.Min(x => x.X);
                default:
                    return pointsMinY.Max(x => x.X);
            }
        }

        public static bool HasLeftVerge(Model.DmdOutline outline)
        {
            return true;
        }

        public static bool HasRightVerge(Model.DmdOutline outline)
        {
            return true;
        }

        public static bool HasRidge(Model.DmdOutline outline)
        {
            return true;
        }

        public static bool HasHood(Model.DmdOutline outline)
        {
            return true;
        }

        /// <summary>
        /// Obliczanie wymiarów poziomych sofitów
        /// </summary>
        /// <param name="plane">Płąszczyzna</param>
        /// <returns>Lista wyliczonych wartości dla wszystkich oczepów</returns>
        public static List< System.Windows.Rect > SoffitDimensionsHorizontal(Model.DmdOutline outline, SoffitMountingPlane plane)
        {
            List<System.Windows.Rect> dims = new List<System.Windows.Rect>();

            // A null edge list yields an empty result rather than an exception.
            List<Model.DmdPoint[]> hoods =  outline.GetHoodEdges();
                
            if(hoods != null)
            {
                foreach (Model.DmdPoint[] pS in hoods)
                {
                    double x = Math.Abs(pS[1].X - pS[0].X);
                    double y = 0;

                    // A vertical plane or a flat outline uses the absolute eave as the height, and
                    // a missing eave gives 0.
                    if (plane == SoffitMountingPlane.Vertical || outline.ALFA == 0)
                    {
                        y = Math.Abs(Convert.ToDouble(outline.Eave.GetValueOrDefault()));
                    }
                    else if (outline.Eave.GetValueOrDefault() != 0)
                    {
                        // On a sloped horizontal soffit the eave is divided by the cosine of
                        // ALFA_rad; for Eave 300 and ALFA_rad 0.5236 the height is about 346.4.
                        // The sign of Eave is kept here, unlike the Math.Abs branch.
                        y = (double)outline.Eave.Value / Math.Cos(outline.ALFA_rad);
                    }

                    // The width is the horizontal span of the edge, and the rectangle is anchored
                    // at the edge's first point whichever way the edge runs.
                    dims.Add(new System.Windows.Rect(pS[0].X, pS[0].Y, x, y));
                }
            }

            return dims;
        }

        /// <summary>
        /// Obliczanie wymiarów pionowych sofitów
        /// </summary>
        /// <param name="side">Bok</param>
        /// <returns>Lista wyliczonych wartości dla wszystkich okapów</returns>
        public static List < System.Windows.Rect > SoffitDimensionsVertical(Model.DmdOutline outline, RoofEdgeUnifiedType side)
        {
            List<System.Windows.Rect> dims = new List<System.Windows.Rect>();

            List<Model.DmdPoint[]> sides = outline.GetSideEdges();

            if (sides != null)
            {
                foreach (Model.DmdPoint[] pS in sides)
                {
                    // upPoint is the endpoint with the smaller Y; on equal Y it is pS[1].
                    Model.DmdPoint upPoint = (pS[0].Y < pS[1].Y) ? pS[0] : pS[1];

                    // The height mixes the other endpoint's Y with upPoint's YCalc, not its Y.
                    double y = Math.Abs(((pS[0] == upPoint) ? pS[1].Y : pS[0].Y) - upPoint.YCalc);
                    double x = 0;

                    RoofEdgeUnifiedType edgeType = outline.RecognizeEdgeType(pS[0], pS[1]);

                    // Edge types are bit flags compared as bytes; an edge that has neither
                    // outside-contour flag, or whose flag does not match the requested side, adds
                    // no rectangle.
                    if (MathAlgorithms.IsBitSet((byte)edgeType, (byte)RoofEdgeUnifiedType.OutsideContourLeft) && side == RoofEdgeUnifiedType.SideLeft)
                    {
                        x = Math.Abs(Convert.ToDouble(outline.Eave));
                        dims.Add(new System.Windows.Rect(upPoint.X, upPoint.Y, x, y));
                    }
                    else if (MathAlgorithms.IsBitSet((byte)edgeType, (byte)RoofEdgeUnifiedType.OutsideContourRight) && side == RoofEdgeUnifiedType.SideRight)
                    {
                        x = Math.Abs(Convert.ToDouble(outline.Eave));
                        // The right-side strip ends at upPoint.X; for upPoint (100, 0) and eave
                        // 300 it is Rect(-200, 0, 300, y).
                        dims.Add(new System.Windows.Rect(upPoint.X - x, upPoint.Y, x, y));
                    }
                }
            }

            return dims;
        }

        /// <summary>
        /// Oblicza wymiary obrysu
        /// </summary>
        public static System.Windows.Rect OutlineDimension(Model.DmdOutline outline)
        {
            System.Windows.Point minX = MathAlgorithms.EmptyPoint(), minY = MathAlgorithms.EmptyPoint(), maxX = MathAlgorithms.EmptyPoint(), maxY = MathAlgorithms.EmptyPoint();

            // Every shape of the outline is scanned, gaps included, so the box covers all of them,
            // not just the contour.
            foreach (Model.DmdShape s in outline.DmdShapes)
            {
                foreach (System.Windows.Point p in Model.MetadataOperation.ConvertDmdPointsToSysPoints(s.DmdPoints))
                {
                    if (p.X < minX.X || minX.X == double.MinValue)
                    {
                        minX = p;
                    }

                    if (p.X > maxX.X || maxX.X == double.MinValue)
                    {
                        maxX = p;
                    }

                    if (p.Y < minY.Y || minY.Y == double.MinValue)
                    {
                        minY = p;
                    }

                    if (p.Y > maxY.Y || maxY.Y == double.MinValue)
                    {
                        maxY = p;
                    }
                }
            }

            return new System.Windows.Rect(minX.X, minY.Y, Math.Abs(maxX.X - minX.X), Math.Abs(maxY.Y - minY.Y));
        }

        /// <summary>
        /// Zmniejszenie konturu
        /// </summary>
        /// <param name="outline">Frajna strop na którym odbywa się opearacja</param>
        /// <param name="distance">Odległość zmniejszenia konturu</param>
        /// <returns>Lista punktów tworzących kontrolner</returns>
        public static List<System.Windows.Point> ShrinkOutline(Model.DmdOutline outline, double distance)
        {
            List<System.Windows.Point> points = Model.MetadataOperation.ConvertDmdPointsToSysPoints(outline.ContourShape.DmdPoints);
            int count = points.Count;

            List<System.Windows.Point> shrinkPoints = new List<System.Windows.Point>();

            // Neighbours wrap around, so the first vertex uses the last one as prev and the last
            // vertex uses the first as next.
            for (int i = 0; i < count; i++)
            {
                System.Windows.Point curr = points[i];
                System.Windows.Point prev = points[(i - 1 + count) % count];
                System.Windows.Point next = points[(i + 1) % count];

                System.Windows.Point dir1 = new System.Windows.Point(curr.X - prev.X, curr.Y - prev.Y);
                System.Windows.Point dir2 = new System.Windows.Point(next.X - curr.X, next.Y - curr.Y);

                dir1 = Normalize(dir1);
                dir2 = Normalize(dir2);

                // Adding the two unit edge directions gives the averaged tangent at the vertex; if
                // an edge doubles back on itself the sum is zero, and Normalize turns it into NaN.
                System.Windows.Point bisect = Normalize(new System.Windows.Point(dir1.X + dir2.X, dir1.Y + dir2.Y));
                // The tangent is turned 90° counter-clockwise, so the move goes inward for
                // counter-clockwise contours and outward for clockwise ones.
                System.Windows.Point normal = new System.Windows.Point(-bisect.Y, bisect.X);
                System.Windows.Point offset = new System.Windows.Point(normal.X * distance, normal.Y * distance);
                // The vertex moves exactly distance along the normal. For square (0,0), (10,0),
                // (10,10), (0,10) and distance 1, vertex (10,0) gets normal (-0.707, 0.707) and
                // becomes (9.293, 0.707).
                System.Windows.Point newPoint = new System.Windows.Point(curr.X + offset.X, curr.Y + offset.Y);

                shrinkPoints.Add(newPoint);
            }

            return shrinkPoints;
        }

        /// <summary>
        /// Zmniejszenie konturu
        /// </summary>
        /// <param name="outline">Frajna strop na którym odbywa się opearacja</param>
        /// <returns>Lista punktów tworzących kontrolner</returns>
        public static List<System.Windows.Point> ShrinkOutline(Model.DmdOutline outline, double leftDistance, double rightDistance, double topDistance, double bottomDistance)
        {
            List<System.Windows.Point> points = Model.MetadataOperation.ConvertDmdPointsToSysPoints(outline.ContourShape.DmdPoints);
            int count = points.Count;

            List<System.Windows.Point> shrinkPoints = new List<System.Windows.Point>(count);

            for (int i = 0; i < count; i++)
            {
                System.Windows.Point curr = points[i];
                System.Windows.Point prev = points[(i - 1 + count) % count];
                System.Windows.Point next = points[(i + 1) % count];

                System.Windows.Point dir1 = new System.Windows.Point(curr.X - prev.X, curr.Y - prev.Y);
                System.Windows.Point dir2 = new System.Windows.Point(next.X - curr.X, next.Y - curr.Y);

                dir1 = Normalize(dir1);
                dir2 = Normalize(dir2);

                System.Windows.Point bisect = Normalize(new System.Windows.Point(dir1.X + dir2.X, dir1.Y + dir2.Y));
                System.Windows.Point normal = new System.Windows.Point(-bisect.Y, bisect.X);

                // The sign of each normal component picks the distance: negative X uses
                // rightDistance and negative Y uses topDistance. For normal (-0.707, 0.707) with
                // right 2 and bottom 3, vertex (10,0) becomes (8.586, 2.121).
                double offsetX = normal.X < 0 ? normal.X * rightDistance : normal.X * leftDistance;
                double offsetY = normal.Y < 0 ? normal.Y * topDistance : normal.Y * bottomDistance;

                System.Windows.Point newPoint = new System.Windows.Point(curr.X + offsetX, curr.Y + offsetY);

                shrinkPoints.Add(newPoint);
            }

            return shrinkPoints;
        }

        /// <summary>
        /// Zmniejszenie konturu do stropu
        /// </summary>
        /// <param name="outline">Frajna strop na którym odbywa się opearacja</param>
        /// <returns>Lista punktów tworzących kontrolner</returns>
        public static List<System.Windows.Point> ShrinkOutline2(Model.DmdOutline outline, double leftDistance, double rightDistance, double topDistance, double bottomDistance)
        {
            List<System.Windows.Point> original = Model.MetadataOperation.ConvertDmdPointsToSysPoints(outline.ContourShape.DmdPoints);
            List<System.Windows.Point> shrunken = new List<System.Windows.Point>(original.Count);

            // dimensions stropu 
            double left = original.Min(p => p.X);
            // Min and Max throw on a contour with no points.
            double right = original.Max(p => p.X);
            double bottom = original.Min(p => p.Y); // mniejsze Y = dół
            double top = original.Max(p => p.Y);    // większe Y = góra

            // Only points on the extreme X or Y lines, within 1e-6, move; inner vertices stay put.
            // For (0,0), (10,0), (10,5), (0,5) with left 1, right 2, top 4 and bottom 3 the result
            // is (1,3), (8,3), (8,1), (1,1). Because the checks use else if, on a zero-width or
            // zero-height contour only the left or bottom shift applies.
            foreach (var point in original)
            {
                double x = point.X;
                double y = point.Y;

                // przesunięcie poziome: lewa/prawa
                if (Math.Abs(point.X - left) < 1e-6)
                    x += leftDistance;  // krawędź lewa
                else if (Math.Abs(point.X - right) < 1e-6)
                    x -= rightDistance;  // krawędź prawa

                // przesunięcie pionowe: dół/góra
                if (Math.Abs(point.Y - bottom) < 1e-6)
                    y += bottomDistance; // krawędź dolna
                else if (Math.Abs(point.Y - top) < 1e-6)
                    y -= topDistance; // krawędź górna

                shrunken.Add(new System.Windows.Point(x, y));
            }
            


            return shrunken;
        }

        private static System.Windows.Point Normalize(System.Windows.Point p)
        {
            double len = Math.Sqrt(p.X * p.X + p.Y * p.Y);
            // A zero-length vector, as from duplicate consecutive points, divides 0 by 0 and gives
            // NaN coordinates.
            return new System.Windows.Point(p.X / len, p.Y / len);
        }

    }
}
