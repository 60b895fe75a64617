/*
 * Builds SVG drawings of roof designs, roof objects and error messages with the Svg library, and
 * returns them as SVG text or as PNG bytes. Each public entry point has SvgRoofDesign,
 * SvgDmdObject or SvgTextFrame assemble an SvgDocument. The text outputs serialize it through
 * SVGDocumentToString with external styles, which are class attributes. The bitmap outputs render
 * it with Draw and save a PNG with inline values from StyleStruct defaults. Model geometry goes
 * into a group that is measured once filled, then scaled to fit the screen and translated to the
 * centre. Fill patterns are built only after that, sized by the inverse scale, and the parameter
 * overlay maps model values onto the screen with the same scale and offset.
 */
using FENRANIA.WCFDomain.Core;
using FENRANIA.WCFDomain.Core.RoofRepository;
using FENRANIA.WCFDomain.Helpers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Svg;
using Svg.Transforms;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;
using Point = System.Windows.Point;

namespace DemandCalcLib.Core
{
    /// <summary>
    /// klasa SVG creator...
    /// </summary>
    public static class SVGCreator3
    {
        #region SVGRoofDesign

        /// <summary>
        /// zwracanie komunikatow o bledzie w requescie 
        /// </summary>
        public static string SvgTextFrameToString(string index, RoofDesign roof, int screenWidth, string text)
        {
            // Serializes with useExternalStyles set to true, so each caption line carries a class
            // attribute instead of inline stroke, fill and font values.
            return SVGDocumentToString(SvgTextFrame(index, roof, screenWidth, text, true));
        }

        /// <summary>
        /// zwracanie komunikatow o bledzie w requescie jako bitmapa
        /// </summary>
        public static byte[] SvgTextFrameToBitmap(string index, RoofDesign roof, int screenWidth, string text)
        {
            // Renders the frame as a square bitmap of screenWidth by screenWidth pixels with
            // inline styles (useExternalStyles false) and returns the PNG bytes written into the
            // memory stream.
            using (MemoryStream ms = new MemoryStream())
            {
                SvgTextFrame(index, roof, screenWidth, text, false).Draw(screenWidth, screenWidth).Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// zwracanie komunikatow o bledzie w requescie jako dokument SVG
        /// </summary>
        private static SvgDocument SvgTextFrame(string index, RoofDesign roof, int screenWidth, string text, bool useExternalStyles)
        {
            // t is the baseline y of the next caption piece; it starts at 20 and grows by 15 for
            // every piece the split produces.
            int t = 20;
            SvgDocument svgDocument = new SvgDocument();
            svgDocument.ID = "svg" + index;
            // Width, height and view box all equal screenWidth, so one user unit matches one
            // output pixel and the frame is square.
            svgDocument.Height = (SvgUnit)((float)screenWidth);
            svgDocument.Width = (SvgUnit)((float)screenWidth);
            svgDocument.ViewBox = new SvgViewBox(0.0f, 0.0f, (float)screenWidth, (float)screenWidth);

            // Silver border starting at 5,5 with a size of screenWidth minus 5, so its right and
            // bottom edges land on the view box edge; the transparent fill leaves only the outline
            // visible.
            SvgRectangle rect = new SvgRectangle();
            rect.X = (SvgUnit)5f;
            rect.Y = (SvgUnit)5f;
            rect.Height = (SvgUnit)((float)(screenWidth - 5));
            rect.Width = (SvgUnit)((float)(screenWidth - 5));
            rect.Stroke = new SvgColourServer(Color.Silver);
            rect.StrokeWidth = (SvgUnit)1F;
            rect.Fill = new SvgColourServer(Color.Transparent);
            svgDocument.Children.Add(rect);
            // Splitting on \r and \n separately turns a \r\n pair into two pieces with an empty
            // one between them. So "A\r\nB" draws A at y 20, an empty caption at 35 and B at 50.
            // The font size is 2.4375% of screenWidth, so 800 gives 19.5. Each piece holds no line
            // break, so CreateText makes exactly one text element from it.
            foreach (string s in text.Split(new char[] { '\r', '\n' }))
            {
                svgDocument.Children.Add(CreateText(s, 20f, (float)t, Color.Red, (SvgUnit)(0.024375f * screenWidth), useExternalStyles, SvgStyles.svgerrorcaptionstyle, SvgTextAnchor.Start));
                t += 15;
            }
            return svgDocument;
        }

        /// <summary>
        /// Tworzenie SVG ze zmiennych 
        /// </summary>
        private static SvgDocument SvgRoofDesign(string index, RoofDesign roof, int screenWidth, string selectedOutlineName, bool showParameters, PatternType patternType, bool useExternalStyles, string title = "", string[] objectInfo = null)
        {
            // headerHeight stays 0, so the view box is screenWidth square. fontSize is 2.9375% of
            // the width (800 gives 23.5) and is only passed to DrawParameters. scaleFactor is
            // replaced once the drawing bounds are known.
            float headerHeight = 0f;
            float fontSize = screenWidth * 0.029375f;
            float scaleFactor = 1f;

            SvgDocument svgDocument = new SvgDocument();
            svgDocument.ID = "svg" + index;
            // Width and height are 100%, so the host container sets the display size, while the
            // view box fixes the coordinate system that the centring below works in.
            svgDocument.Height = new SvgUnit(SvgUnitType.Percentage, 100f);
            svgDocument.Width = new SvgUnit(SvgUnitType.Percentage, 100f);
            svgDocument.ViewBox = new SvgViewBox(0, 0, screenWidth, screenWidth + headerHeight);
            // Both pattern servers go into defs empty. Their tile size depends on scaleFactor,
            // which needs the bounds of the finished geometry, so they are filled only after the
            // outlines exist. pattern1 takes the dark variant and pattern2 the light one.
            SvgPatternServer pattern1 = new SvgPatternServer();
            SvgPatternServer pattern2 = new SvgPatternServer();
            // Marker definitions for the ends of dimension lines; ParameterLine refers to them by
            // the bare IDs stopMH and stopMV, so the index argument here must not add a suffix.
            svgDocument.Children.Add(StopM_H(string.Empty));
            svgDocument.Children.Add(StopM_V(string.Empty));
            SvgDefinitionList defs = new SvgDefinitionList();
            defs.Children.Add(pattern1);
            defs.Children.Add(pattern2);
            svgDocument.Children.Add(defs);

            // allSvg holds the title and the label/value rows. It sits outside g4, so it is
            // neither scaled nor moved, but it is still part of the document bounds that are read
            // later.
            SvgGroup allSvg = new SvgGroup();
            svgDocument.Children.Add(allSvg);
            int t1 = 25;

            // The title baseline is y 25 at x 20; drawing a title pushes the info rows 5 units
            // lower.
            if (title != string.Empty)
            {
                allSvg.Children.Add(TextBlock(title, 20, t1, SvgTextAnchor.Start, new SvgUnit(SvgUnitType.Pixel, 9f)));
                t1 += 5;
            }

            // objectInfo is read as label/value pairs and drawn only when its length is even and
            // non-zero; an odd count draws no rows at all. Labels go at x 20 in light grey and
            // values at x 75, and each value moves the next row down by 10. With a title and four
            // items the rows sit at y 35 and 45; without a title they sit at 30 and 40.
            if (objectInfo != null && objectInfo.Length > 0 && objectInfo.Length % 2 == 0)
            {
                int t2 = 5;

                for (int index1 = 0; index1 < objectInfo.Length; ++index1)
                {
                    if (index1 % 2 == 0)
                        allSvg.Children.Add(TextBlock(objectInfo[index1], 20f, (float)(t1 + t2), SvgTextAnchor.Start, new SvgUnit(SvgUnitType.Pixel, 9f), Color.LightGray));
                    else
                    {
                        allSvg.Children.Add(TextBlock(objectInfo[index1], 75f, (float)(t1 + t2), SvgTextAnchor.Start, new SvgUnit(SvgUnitType.Pixel, 9f)));
                        t2 += 10;
                    }
                }
            }

            // --- Start main group 
            #region "Main group"
            SvgGroup g1 = new SvgGroup();

            /// g4 - scala i przesuniecie 
            SvgGroup g4 = new SvgGroup();
            // g4 is attached to the document at once, so the document bounds computed further down
            // include all of its geometry.
            svgDocument.Children.Add(g4);

            // First pass: one filled polyline per outline, with the points of all its shapes
            // joined into one list. Model Y is taken from YCalc and negated because SVG y grows
            // downward.
            foreach (DmdOutline outline in roof.DmdObject.DmdOutlines)
            {
                // obrysy z wypelnieniem
                SvgGroup outlineGroup = new SvgGroup();
                g4.Children.Add(outlineGroup);

                SvgPolyline polyline = new SvgPolyline();
                polyline.Points = new SvgPointCollection();
                foreach (DmdShape dmdShape in outline.DmdShapes)
                {
                    foreach (DmdPoint point in dmdShape.DmdPoints)
                    {
                        float pointX = (float)point.X;
                        float pointY = -(float)point.YCalc;
                        polyline.Points.Add(new SvgUnit(pointX));
                        polyline.Points.Add(new SvgUnit(pointY));
                    }
                }
                // Appending the first x and y again closes the ring. The outline needs at least
                // one point, because Points[0] and Points[1] must exist.
                polyline.Points.Add(polyline.Points[0]);
                polyline.Points.Add(polyline.Points[1]);

                // With a pattern, outlines whose Angle.Equals reports 0 or 270 use the dark
                // pattern and all others use the light one. PatternType.None gives a transparent
                // fill.
                if (patternType != PatternType.None)
                {
                    if (outline.Angle.Equals(0) || outline.Angle.Equals(270))
                    {
                        polyline.Fill = pattern1;
                    }
                    else
                    {
                        polyline.Fill = pattern2;
                    }
                }
                else
                {
                    polyline.Fill = new SvgColourServer(Color.Transparent);
                }

                polyline.StrokeWidth = 2f;
                polyline.Stroke = new SvgColourServer(Color.Black);

                // Transforms apply right to left. The rotation by Angle degrees first turns the
                // outline about its own first point, then the translation moves it by OffsetX and
                // OffsetY, both truncated to int.
                polyline.Transforms = new SvgTransformCollection();
                var translate = new SvgTranslate((int)outline.OffsetX, (int)outline.OffsetY);
                polyline.Transforms.Add(translate);
                var rotate = new SvgRotate((float)outline.Angle, (float)polyline.Points[0], (float)polyline.Points[1]);
                polyline.Transforms.Add(rotate);

                outlineGroup.Children.Add(polyline);
            }

            // Second pass over the same geometry, appended after every filled polyline so that all
            // outline strokes paint above all fills. The ID is the outline name plus _selection,
            // and the look comes from the svgoutline style.
            foreach (DmdOutline outline in roof.DmdObject.DmdOutlines)
            {
                SvgGroup mygroup = new SvgGroup();
                g4.Children.Add(mygroup);

                SvgPolyline polyline = new SvgPolyline();
                polyline.ID = outline.OutlineName + "_selection";
                polyline.Points = new SvgPointCollection();
                foreach (DmdShape dmdShape in outline.DmdShapes)
                {
                    foreach (DmdPoint point in dmdShape.DmdPoints)
                    {
                        float pointX = (float)point.X;
                        float pointY = -(float)point.YCalc;
                        polyline.Points.Add(new SvgUnit(pointX));
                        polyline.Points.Add(new SvgUnit(pointY));
                    }
                }
                polyline.Points.Add(polyline.Points[0]);
                polyline.Points.Add(polyline.Points[1]);

                ApplyDefaultStyle(polyline, useExternalStyles, SvgStyles.svgoutline);

                polyline.Transforms = new SvgTransformCollection();
                var translate = new SvgTranslate((int)outline.OffsetX, (int)outline.OffsetY);
                polyline.Transforms.Add(translate);
                var rotate = new SvgRotate((float)outline.Angle, (float)polyline.Points[0], (float)polyline.Points[1]);
                polyline.Transforms.Add(rotate);

                mygroup.Children.Add(polyline);
            }

            // rafter and edges

            if (roof.DmdObject.DmdObjectRoofs != null)
            {
                // Edges and corner markers are appended last, so they paint over the outlines.
                // Their coordinates go in unchanged, without the Y negation, and each edge gets an
                // ID from RoofEdgeReader plus the style for its edge type.
                foreach (DmdObjectRoof dmdObject2 in roof.DmdObject.DmdObjectRoofs)
                {
                    foreach (DmdRoofEdge dmdEdge in dmdObject2.EdgeList)
                    {
                        var l = Line((float)dmdEdge.Point1.X, (float)dmdEdge.Point1.Y, (float)dmdEdge.Point2.X, (float)dmdEdge.Point2.Y);
                        l.ID = RoofEdgeReader.GetStyleID(dmdEdge.RoofEdgeType, dmdEdge.PID1, dmdEdge.PID2);
                        ApplyDefaultStyle(l, useExternalStyles, SvgStyles.svgedgestyle(dmdEdge.RoofEdgeType));
                        g4.Children.Add(l);
                    }

                    foreach (DmdRoofPoint dmdPoints1 in dmdObject2.PointsList)
                    {
                        // CornerType is cast to byte for CornerReader.GetStyleID; the group
                        // carries that ID and the circle sits at the corner's raw X and Y.
                        SvgGroup c = Circle(CornerReader.GetStyleID((byte)dmdPoints1.CornerType, dmdPoints1.PID), (float)dmdPoints1.X, (float)dmdPoints1.Y);
                        ApplyDefaultStyle(c, useExternalStyles, SvgStyles.svgcorner);
                        g4.Children.Add(c);
                    }
                }
            }

            // The fit size is the larger of the bounds' right edge (Width plus X) and the bounds
            // height. It is padded by 1000 units and only 70% of the screen is used. Example:
            // screenWidth 800, width 4000 at X 1000, height 3000 gives 5000, so scaleFactor is
            // 800/6000·0.7 ≈ 0.0933.
            float residualWidth = svgDocument.Bounds.Width + svgDocument.Bounds.X;
            if (residualWidth < svgDocument.Bounds.Height)
            {
                residualWidth = svgDocument.Bounds.Height;
            }
            scaleFactor = ((float)screenWidth / (residualWidth + 1000)) * 0.7f;

            // Patterns are built with scale 1/scaleFactor, which cancels the g4 scaling so a tile
            // keeps its nominal screen size. A 12-unit width becomes 12·10.71 ≈ 128.6 model units,
            // which is about 12 again after scaling by 0.0933.
            SetPatternDark(patternType, index, pattern1, 1 / scaleFactor);
            SetPatternLight(patternType, index, pattern2, 1 / scaleFactor);
            if (patternType == PatternType.Tile)
            {
                TilePatternDark(index, pattern1, 1 / scaleFactor);
                TilePatternLight(index, pattern2, 1 / scaleFactor);
            }
            else if (patternType == PatternType.Trapez)
            {
                TrapezPatternDark(index, pattern1, 1 / scaleFactor);
                TrapezPatternLight(index, pattern2, 1 / scaleFactor);
            }

            // xPosition and yPosition are screen offsets that put the centre of the bounds at the
            // screen centre. With the numbers above: 400 − (int)186.7 − (int)93.3 = 121, and the
            // scaled centre 93.3 + 186.7 = 280 lands at 401. screenWidth − screenWidth/2 rounds
            // the half up for odd widths.
            int xPosition = screenWidth / 2 - ((int)(svgDocument.Bounds.Width * scaleFactor / 2) + (int)(svgDocument.Bounds.X * scaleFactor));
            int yPosition = screenWidth - screenWidth / 2 - ((int)(svgDocument.Bounds.Height / 2 * scaleFactor) + (int)(svgDocument.Bounds.Y * scaleFactor));

            // Scale is listed before translate, so a point maps to scaleFactor·(p + t). Dividing
            // the offsets by scaleFactor makes the net shift exactly xPosition, yPosition in
            // screen units. DrawParameters repeats this mapping as model value·scale + position.
            SvgScale scale = new SvgScale(scaleFactor, scaleFactor);
            g4.Transforms = new SvgTransformCollection();
            g4.Transforms.Add(scale);
            SvgTranslate translate1 = new SvgTranslate(xPosition / scaleFactor, yPosition / scaleFactor);
            g4.Transforms.Add(translate1);

            // g1 sits outside g4, so the parameter overlay is drawn in unscaled screen
            // coordinates. It gets content only when showParameters is set, but g1 is appended
            // either way.
            g1.Fill = new SvgColourServer(Color.Transparent);
            if (showParameters)
            {
                g1.Children.Add(DrawParameters(index, roof, screenWidth, scaleFactor, (float)xPosition, (float)yPosition, fontSize, useExternalStyles));
            }

            svgDocument.Children.Add(g1);
            #endregion

            // --- End main group
            return svgDocument;
        }

        /// <summary>
        /// stworzenie seta stylow dla elementu
        /// </summary>
        private static void ApplyDefaultStyle(SvgElement element, bool useExternalStyles, StyleStruct style)
        {

            // With external styles only a class attribute is written, and only when none exists
            // yet, so a later call on the same element keeps the first class.
            if (useExternalStyles)
            {
                if (!element.CustomAttributes.ContainsKey("class"))
                {
                    element.CustomAttributes.Add("class", style.StyleName);
                }
                return;
            }

            // Inline mode dispatches on the runtime type's full name. Only SvgRectangle, SvgText
            // and SvgPolyline get values, so groups and every other element pass through
            // unchanged. The stroke and fill entries are cast to Color, and numeric entries go
            // through float.Parse of their string form; the text branch reads font-family instead
            // of fill-opacity and copies fill into Color too.
            string t = element.GetType().ToString();

            if (t == "Svg.SvgRectangle")
            {
                (element as SvgRectangle).Stroke = new SvgColourServer((Color)style.DefaultStyles["stroke"]);
                (element as SvgRectangle).Fill = new SvgColourServer((Color)style.DefaultStyles["fill"]);
                (element as SvgRectangle).FillOpacity = float.Parse(style.DefaultStyles["fill-opacity"].ToString());
                (element as SvgRectangle).StrokeWidth = new SvgUnit(float.Parse(style.DefaultStyles["stroke-width"].ToString()));
            }

            else if (t == "Svg.SvgText")
            {
                (element as SvgText).StrokeWidth = new SvgUnit(float.Parse(style.DefaultStyles["stroke-width"].ToString()));
                (element as SvgText).FontFamily = style.DefaultStyles["font-family"].ToString();
                (element as SvgText).Stroke = new SvgColourServer((Color)style.DefaultStyles["stroke"]);
                (element as SvgText).Color = new SvgColourServer((Color)style.DefaultStyles["fill"]);
                (element as SvgText).Fill = new SvgColourServer((Color)style.DefaultStyles["fill"]);

            }

            else if (t == "Svg.SvgPolyline")
            {
                (element as SvgPolyline).Stroke = new SvgColourServer((Color)style.DefaultStyles["stroke"]);
                (element as SvgPolyline).Fill = new SvgColourServer((Color)style.DefaultStyles["fill"]);
                (element as SvgPolyline).FillOpacity = float.Parse(style.DefaultStyles["fill-opacity"].ToString());
                (element as SvgPolyline).StrokeWidth = new SvgUnit(float.Parse(style.DefaultStyles["stroke-width"].ToString()));
            }

        }

        /// <summary>
        /// tworzenie SVG ze zmiennych 
        /// </summary>
        private static SvgGroup SvgOutline(DmdOutline outline, byte patternType, SvgPatternServer patternDark, SvgPatternServer patternLight)
        {
            // Builds one labelled outline for SvgDmdObject. Unlike SvgRoofDesign, the rotation is
            // built into the points by MetadataOperation.RotatePointJS, so the group needs only a
            // translation by the int-truncated offsets. patternType is the byte form of
            // PatternType and picks the dark or light fill by the same angle test as
            // SvgRoofDesign.
            SvgGroup g = new SvgGroup();
            SvgPolyline polyline = new SvgPolyline();
            polyline.Points = new SvgPointCollection();

            foreach (DmdShape dmdShape in outline.DmdShapes)
            {
                foreach (DmdPoint point in dmdShape.DmdPoints)
                {
                    float pointX = (float)point.X;
                    float pointY = -(float)point.YCalc;
                    PointJS p = MetadataOperation.RotatePointJS(new PointJS { x = pointX, y = pointY }, (double)outline.Angle);
                    polyline.Points.Add(new SvgUnit((float)p.x));
                    polyline.Points.Add(new SvgUnit((float)p.y));
                }
            }

            // Closing the ring repeats the first coordinate pair; at least one point must exist.
            polyline.Points.Add(polyline.Points[0]);
            polyline.Points.Add(polyline.Points[1]);

            if (patternType != (byte)PatternType.None)
            {
                if (outline.Angle.Equals(0) || outline.Angle.Equals(270))
                {
                    polyline.Fill = patternDark;
                }
                else
                {
                    polyline.Fill = patternLight;
                }
            }
            else
            {
                polyline.Fill = new SvgColourServer(Color.Transparent);
            }

            polyline.StrokeWidth = 2f;
            polyline.Stroke = new SvgColourServer(Color.Black);

            // Dodanie opisu 
            double minX = outline.ContourShape.DmdPoints.Min(s => s.X);
            // maxX and maxY hold the ranges of the contour's X and Y, not their maxima. The
            // smaller range sets the label size as 0.20375·size/1500, then ×600 when passed on, so
            // a 1500-unit range gives 122.25 units.
            double maxX = Math.Abs(outline.ContourShape.DmdPoints.Max(s => s.X) - minX);

            double minY = outline.ContourShape.DmdPoints.Min(s => s.Y);
            double maxY = Math.Abs(outline.ContourShape.DmdPoints.Max(s => s.Y) - minY);

            float sourceSize = maxX < maxY ? (float)maxX : (float)maxY;
            float FontSize = 0.20375f * sourceSize / 1500f;

            // Name and slope description go on the first line and the area with m² on the second.
            // CreateText splits on Environment.NewLine, so this gives two lines where that value
            // is \r\n.
            string txt = string.Format("{0} {1}\r\n{2}m²", outline.OutlineName, outline.SlopeDescription, outline.OutlineArea);
            // The label is centred on the polyline's bounds, which are measured in the rotated
            // point space before the group translation, so the label moves together with the
            // outline.
            double _centerX = polyline.Bounds.X + polyline.Bounds.Width / 2;
            double _centerY = polyline.Bounds.Y + polyline.Bounds.Height / 2;
            // White text with inline styles (useExternalStyles false) even when the rest of the
            // document uses classes, anchored at its middle.
            SvgGroup svgText = CreateText(txt, _centerX, _centerY, Color.White, new SvgUnit(((float)FontSize) * 600F), false, SvgStyles.svgerrorcaptionstyle, SvgTextAnchor.Middle);

            g.Children.Add(polyline);
            g.Children.Add(svgText);

            g.Transforms = new SvgTransformCollection();
            var translate = new SvgTranslate((int)outline.OffsetX, (int)outline.OffsetY);
            g.Transforms.Add(translate);

            return g;
        }

        /// <summary>
        /// Tworzenie SVG ze zmiennych 
        /// </summary>
        private static SvgDocument SvgDmdObject(string index, DmdObject obj, int screenWidth, int screenHeight, byte patternType, bool useExternalStyles)
        {
            float scaleFactor = 1f;

            SvgDocument svgDocument = new SvgDocument();
            svgDocument.ID = "svg" + index;
            svgDocument.Height = new SvgUnit(SvgUnitType.Percentage, 100f);
            svgDocument.Width = new SvgUnit(SvgUnitType.Percentage, 100f);
            // Unlike SvgRoofDesign, the view box is screenWidth by screenHeight, and the fit below
            // takes both dimensions into account.
            svgDocument.ViewBox = new SvgViewBox(0, 0, screenWidth, screenHeight);
            SvgPatternServer pattern1 = new SvgPatternServer();
            SvgPatternServer pattern2 = new SvgPatternServer();

            svgDocument.Children.Add(StopM_H(string.Empty));
            svgDocument.Children.Add(StopM_V(string.Empty));

            SvgDefinitionList defs = new SvgDefinitionList();
            defs.Children.Add(pattern1);
            defs.Children.Add(pattern2);
            svgDocument.Children.Add(defs);

            // --- Start main group 
            #region "Main group"
            SvgGroup g1 = new SvgGroup();

            /// g4 - scala i przesuniecie 
            SvgGroup g4 = new SvgGroup();

            // Paint order inside g4: outline fills and labels, then edge length labels, then
            // outline strokes, then edges and corners, each later child drawn on top.
            foreach (DmdOutline outline in obj.DmdOutlines)
            {
                // pozostale obrysy 
                SvgGroup new_g = SvgOutline(outline, patternType, pattern1, pattern2);
                g4.Children.Add(new_g);
            }

            // - DmdobjectRoof  dodawanie linii tekstowych (parametrów )
            if (obj.DmdObjectRoofs != null)
            {
                foreach (DmdObjectRoof dmdroof in obj.DmdObjectRoofs)
                {
                    // The label size for a roof's edges comes from the larger of its X and Y point
                    // ranges: 0.20375·size/9000·600, so a 9000-unit range gives 122.25 units. An
                    // empty PointsList makes Max and Min throw InvalidOperationException.
                    double maxX = dmdroof.PointsList.Max(x => x.X);
                    double minX = dmdroof.PointsList.Min(x => x.X);

                    double maxY = dmdroof.PointsList.Max(x => x.Y);
                    double minY = dmdroof.PointsList.Min(x => x.Y);

                    double distanceX = maxX - minX;
                    double distanceY = maxY - minY;

                    float sourceSize = distanceX > distanceY ? (float)distanceX : (float)distanceY;
                    float FontSize = 0.20375f * sourceSize / 9000f;
                    foreach (DmdRoofEdge edge in dmdroof.EdgeList)
                    {
                        // Each edge is labelled at its midpoint along its own direction. The
                        // length is truncated to int, then integer-divided by 10 and suffixed with
                        // cm, so a Distance of 4567.8 shows 456cm.
                        SvgGroup t = CreateTextRotated(string.Format("{0}cm", (int)edge.Distance() / 10), edge.Point1.X, edge.Point1.Y, edge.Point2.X, edge.Point2.Y, Color.White, new SvgUnit(((float)FontSize) * 600F), false, SvgStyles.svgerrorcaptionstyle, SvgTextAnchor.Middle);
                        g4.Children.Add(t);
                    }
                }
            }

            // The selection strokes follow SvgRoofDesign's second pass but use pre-rotated points,
            // so no rotate transform is added.
            foreach (DmdOutline outline in obj.DmdOutlines)
            {
                SvgGroup mygroup = new SvgGroup();
                g4.Children.Add(mygroup);

                SvgPolyline polyline = new SvgPolyline();
                polyline.ID = outline.OutlineName + "_selection";
                polyline.Points = new SvgPointCollection();
                foreach (DmdShape dmdShape in outline.DmdShapes)
                {
                    foreach (DmdPoint point in dmdShape.DmdPoints)
                    {
                        float pointX = (float)point.X;
                        float pointY = -(float)point.YCalc;
                        PointJS p = MetadataOperation.RotatePointJS(new PointJS { x = pointX, y = pointY }, (double)outline.Angle);
                        polyline.Points.Add(new SvgUnit((float)p.x));
                        polyline.Points.Add(new SvgUnit((float)p.y));
                    }
                }
                polyline.Points.Add(polyline.Points[0]);
                polyline.Points.Add(polyline.Points[1]);

                ApplyDefaultStyle(polyline, useExternalStyles, SvgStyles.svgoutline);

                polyline.Transforms = new SvgTransformCollection();
                var translate = new SvgTranslate((int)outline.OffsetX, (int)outline.OffsetY);
                polyline.Transforms.Add(translate);

                mygroup.Children.Add(polyline);
            }

            // rafter and edges

            if (obj.DmdObjectRoofs != null)
            {
                foreach (DmdObjectRoof dmdObject2 in obj.DmdObjectRoofs)
                {
                    foreach (DmdRoofEdge dmdEdge in dmdObject2.EdgeList)
                    {
                        var l = Line((float)dmdEdge.Point1.X, (float)dmdEdge.Point1.Y, (float)dmdEdge.Point2.X, (float)dmdEdge.Point2.Y);
                        l.ID = RoofEdgeReader.GetStyleID(dmdEdge.RoofEdgeType, dmdEdge.PID1, dmdEdge.PID2);
                        ApplyDefaultStyle(l, useExternalStyles, SvgStyles.svgedgestyle(dmdEdge.RoofEdgeType));
                        g4.Children.Add(l);
                    }

                    foreach (DmdRoofPoint dmdPoints1 in dmdObject2.PointsList)
                    {
                        SvgGroup c = Circle(CornerReader.GetStyleID((byte)dmdPoints1.CornerType, dmdPoints1.PID), (float)dmdPoints1.X, (float)dmdPoints1.Y);
                        ApplyDefaultStyle(c, useExternalStyles, SvgStyles.svgcorner);
                        g4.Children.Add(c);
                    }
                }
            }
            #endregion

            // The fit uses only g4's bounds, taken before g4 joins the document. The larger side
            // picks the screen dimension, pads it by 500 units and uses 90% of it: width 6000,
            // height 3000 and screenWidth 1000 give 1000/6500·0.9 ≈ 0.138.
            float residualWidth = g4.Bounds.Width;
            float residualHeight = g4.Bounds.Height;
            if (residualWidth > residualHeight)
            {
                scaleFactor = (screenWidth / (residualWidth + 500)) * 0.9f;
            }
            else
            {
                scaleFactor = (screenHeight / (residualHeight + 500)) * 0.9f;
            }

            // The offsets centre the scaled bounds. screenWidth / 2 and screenHeight / 2 are
            // integer divisions done before the float maths. With the numbers above and a bounds X
            // of −500: 500 − 415.4 + 69.2 ≈ 153.8.
            float xPosition = screenWidth / 2 - ((g4.Bounds.Width * scaleFactor) / 2) - g4.Bounds.X * scaleFactor;
            float yPosition = screenHeight - screenHeight / 2 - ((g4.Bounds.Height * scaleFactor) / 2) - g4.Bounds.Y * scaleFactor;

            // Here translate is listed before scale, so a point maps to t + scaleFactor·p and the
            // offsets are used as they are, unlike the divided offsets in SvgRoofDesign.
            SvgTranslate translate1 = new SvgTranslate(xPosition, yPosition);
            g4.Transforms = new SvgTransformCollection();
            g4.Transforms.Add(translate1);

            g1.Fill = new SvgColourServer(Color.Transparent);

            // The patterns get 1/scaleFactor, so their tiles keep the same size on screen whatever
            // the fit scale.
            SetPatternDark((PatternType)patternType, index, pattern1, 1 / scaleFactor);
            SetPatternLight((PatternType)patternType, index, pattern2, 1 / scaleFactor);

            SvgScale scale = new SvgScale(scaleFactor, scaleFactor);
            g4.Transforms.Add(scale);

            svgDocument.Children.Add(g4);
            svgDocument.Children.Add(g1);

            return svgDocument;
        }
        #endregion

        /// <summary>
        /// Writes the document into memory through SvgDocument.Write, rewinds the stream and reads
        /// all of the text back with a StreamReader.
        /// </summary>
        private static string SVGDocumentToString(SvgDocument svgdoc)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                svgdoc.Write(memoryStream, true);
                // Write leaves the position at the end of the stream; without rewinding, ReadToEnd
                // would return nothing.
                memoryStream.Position = 0L;
                string end = new StreamReader(memoryStream).ReadToEnd();
                // The written text is cut at its first line break, so the whole first line
                // the writer emits is dropped and the string starts with that line break.
                return end.Substring(end.IndexOfAny(new[] { '\r', '\n' }));
            }
        }

        /// <summary>
        /// Maps 1 to 5 to fixed colours, the first three parsed from HTML hex strings; any other
        /// number, including 0 and negatives, gives BlueViolet.
        /// </summary>
        public static Color GetColor(int n)
        {
            switch (n)
            {
                case 1:
                    return ColorTranslator.FromHtml("#ED8329");
                case 2:
                    return ColorTranslator.FromHtml("#F39C38");
                case 3:
                    return ColorTranslator.FromHtml("#EA721F");
                case 4:
                    return Color.Crimson;
                case 5:
                    return Color.Yellow;
                default: return Color.BlueViolet;
            }
        }

        /// <summary>
        /// Builds one stop from an HTML colour string through ColorTranslator.FromHtml. d is the
        /// offset along the gradient, used in this class as 0, 0.16, 0.32 and 1.
        /// </summary>
        private static SvgGradientStop CreateGradientStop(float d, string htmlColor)
        {
            SvgGradientStop svgGradientStop = new SvgGradientStop();
            svgGradientStop.StopColor = new SvgColourServer(ColorTranslator.FromHtml(htmlColor));
            svgGradientStop.Offset = new SvgUnit(d);
            return svgGradientStop;
        }

        /// <summary>
        /// Open two-point polyline from (x1,y1) to (x2,y2) with no stroke or fill; callers style it
        /// through ApplyDefaultStyle or give it markers.
        /// </summary>
        private static SvgPolyline Line(float x1, float y1, float x2, float y2)
        {
            SvgPolyline svgPolyline = new SvgPolyline();
            svgPolyline.Points = new SvgPointCollection();
            svgPolyline.Points.Add(new SvgUnit(x1));
            svgPolyline.Points.Add(new SvgUnit(y1));
            svgPolyline.Points.Add(new SvgUnit(x2));
            svgPolyline.Points.Add(new SvgUnit(y2));
            return svgPolyline;
        }

        /// <summary>
        /// Wraps a red circle of fixed radius 24 in a group carrying the ID, so a class set by
        /// ApplyDefaultStyle lands on the group. The radius is in the coordinates of the group it
        /// is added to, so inside g4 it scales along with the geometry.
        /// </summary>
        private static SvgGroup Circle(string id, float x1, float y1)
        {
            SvgGroup svgGroup = new SvgGroup();
            svgGroup.ID = id;
            SvgCircle svgCircle = new SvgCircle();
            svgCircle.CenterX = new SvgUnit(x1);
            svgCircle.CenterY = new SvgUnit(y1);
            svgCircle.Radius = (SvgUnit)24f;
            svgCircle.Color = new SvgColourServer(Color.Red);
            svgGroup.Children.Add(svgCircle);
            return svgGroup;
        }

        /// <summary>
        /// Height marker: two concentric circles with radii 4 and 2, a leader going 10 right and 10
        /// up, and an h=id label starting 2 units past the leader's end. The group ID is paramline_
        /// followed by id.
        /// </summary>
        private static SvgGroup CircleHeight(string id, float x1, float y1)
        {
            SvgGroup svgGroup = new SvgGroup();
            svgGroup.ID = string.Format("paramline_" + id, new object[0]);
            SvgCircle outerCircle = new SvgCircle();
            outerCircle.CenterX = new SvgUnit(x1);
            outerCircle.CenterY = new SvgUnit(y1);
            outerCircle.Radius = (SvgUnit)4f;
            outerCircle.Color = new SvgColourServer(Color.Red);
            svgGroup.Children.Add(outerCircle);
            SvgCircle innerCircle = new SvgCircle();
            innerCircle.CenterX = new SvgUnit(x1);
            innerCircle.CenterY = new SvgUnit(y1);
            innerCircle.Radius = (SvgUnit)2f;
            innerCircle.Color = new SvgColourServer(Color.Red);
            svgGroup.Children.Add(innerCircle);
            SvgLine svgLine = new SvgLine();
            svgLine.StartX = (SvgUnit)x1;
            svgLine.StartY = (SvgUnit)y1;
            svgLine.EndX = (SvgUnit)(x1 + 10f);
            svgLine.EndY = (SvgUnit)(y1 - 10f);
            svgGroup.Children.Add(svgLine);
            SvgText label = TextBlock(string.Format("h={0}", id), x1 + 12f, y1 - 10f, SvgTextAnchor.Start, new SvgUnit(10f));
            svgGroup.Children.Add(label);
            return svgGroup;
        }

        /// <summary>
        /// Solid two-point connector between two System.Windows points; DrawParameters uses it to
        /// join an eave edge's midpoint to the midpoint of its shifted copy.
        /// </summary>
        private static SvgGroup HoodPar(Point p1, Point p2)
        {
            SvgGroup svgGroup = new SvgGroup();
            SvgPolyline svgPolyline = new SvgPolyline();
            svgPolyline.Points = new SvgPointCollection();
            svgPolyline.Points.Add(new SvgUnit((float)p1.X));
            svgPolyline.Points.Add(new SvgUnit((float)p1.Y));
            svgPolyline.Points.Add(new SvgUnit((float)p2.X));
            svgPolyline.Points.Add(new SvgUnit((float)p2.Y));
            svgGroup.Children.Add(svgPolyline);
            return svgGroup;
        }

        /// <summary>
        /// Dashed two-point line (dash 3, gap 1) wrapped in a group; DrawParameters uses it for the
        /// shifted copy of an eave edge.
        /// </summary>
        private static SvgGroup HoodLine(float x1, float y1, float x2, float y2)
        {
            SvgGroup svgGroup = new SvgGroup();
            SvgPolyline svgPolyline = new SvgPolyline();
            svgPolyline.Points = new SvgPointCollection();
            svgPolyline.Points.Add(new SvgUnit(x1));
            svgPolyline.Points.Add(new SvgUnit(y1));
            svgPolyline.Points.Add(new SvgUnit(x2));
            svgPolyline.Points.Add(new SvgUnit(y2));
            svgPolyline.StrokeDashArray = new SvgUnitCollection();
            svgPolyline.StrokeDashArray.Add(new SvgUnit(3f));
            svgPolyline.StrokeDashArray.Add(new SvgUnit(1f));
            svgGroup.Children.Add(svgPolyline);
            return svgGroup;
        }

        /// <summary>
        /// Dotted main line (dash 1, gap 3) with a tick at the end, in a group with the fixed ID
        /// paramline_L. The tick length is 1/20 of the end coordinate, not a fixed size: a vertical
        /// line at x 400 gets a tick to x 380, and a horizontal line ending at y 200 gets a tick up
        /// to y 190.
        /// </summary>
        private static SvgGroup ScopeLine(float x1, float y1, float x2, float y2)
        {
            SvgGroup scopeGroup = new SvgGroup();
            scopeGroup.ID = string.Format("paramline_L", new object[0]);
            SvgPolyline mainLine = new SvgPolyline();
            mainLine.Points = new SvgPointCollection();
            mainLine.Points.Add(new SvgUnit(x1));
            mainLine.Points.Add(new SvgUnit(y1));
            mainLine.Points.Add(new SvgUnit(x2));
            mainLine.Points.Add(new SvgUnit(y2));
            mainLine.StrokeDashArray = new SvgUnitCollection();
            mainLine.StrokeDashArray.Add(new SvgUnit(1f));
            mainLine.StrokeDashArray.Add(new SvgUnit(3f));
            scopeGroup.Children.Add(mainLine);
            SvgPolyline endLine = new SvgPolyline();
            endLine.Points = new SvgPointCollection();
            endLine.Points.Add(new SvgUnit(x2));
            endLine.Points.Add(new SvgUnit(y2));
            if (x1 == x2)
            {
                endLine.Points.Add(new SvgUnit(x2 - x2 / 20f));
                endLine.Points.Add(new SvgUnit(y2));
            }
            else
            {
                endLine.Points.Add(new SvgUnit(x2));
                endLine.Points.Add(new SvgUnit(y2 - y2 / 20f));
            }
            endLine.StrokeDashArray = new SvgUnitCollection();
            endLine.StrokeDashArray.Add(new SvgUnit(1f));
            endLine.StrokeDashArray.Add(new SvgUnit(3f));
            scopeGroup.Children.Add(endLine);
            // startLine begins at the first point and takes its second point from the same
            // end-based formula as endLine; unlike the other two parts it has no dash array.
            SvgPolyline startLine = new SvgPolyline();
            startLine.Points = new SvgPointCollection();
            startLine.Points.Add(new SvgUnit(x1));
            startLine.Points.Add(new SvgUnit(y1));
            if (x1 == x2)
            {
                startLine.Points.Add(new SvgUnit(x2 - x2 / 20f));
                startLine.Points.Add(new SvgUnit(y2));
            }
            else
            {
                startLine.Points.Add(new SvgUnit(x2));
                startLine.Points.Add(new SvgUnit(y2 - y2 / 20f));
            }
            scopeGroup.Children.Add(startLine);
            return scopeGroup;
        }

        /// <summary>
        /// Turns a measure's begin/end span into a line on one side of a rectangle given by xp, yp
        /// (left, top) and xk, yk (right, bottom). West and East give vertical lines at xp or xk,
        /// and North and South give horizontal lines at yp or yk. Any other edge gives a
        /// zero-length line at the origin.
        /// </summary>
        private static TextFrame GetTextFrame(ParamEdge edgeType, float begin, float end, float xp, float yp, float xk, float yk)
        {
            switch (edgeType)
            {
                case ParamEdge.West:
                    return new TextFrame()
                    {
                        x1 = xp,
                        y1 = begin,
                        x2 = xp,
                        y2 = end
                    };
                case ParamEdge.East:
                    return new TextFrame()
                    {
                        x1 = xk,
                        y1 = begin,
                        x2 = xk,
                        y2 = end
                    };
                case ParamEdge.North:
                    return new TextFrame()
                    {
                        x1 = begin,
                        y1 = yp,
                        x2 = end,
                        y2 = yp
                    };
                case ParamEdge.South:
                    return new TextFrame()
                    {
                        x1 = begin,
                        y1 = yk,
                        x2 = end,
                        y2 = yk
                    };
                default:
                    return new TextFrame()
                    {
                        x1 = 0.0f,
                        x2 = 0.0f,
                        y1 = 0.0f,
                        y2 = 0.0f
                    };
            }
        }

        /// <summary>
        /// Picks the icon by the exact parameter names ALFA°, ALFA% and L; any other name returns
        /// null, so a caller must check before adding the result to a group.
        /// </summary>
        private static SvgGroup ScopeIcon(string selectedParameter, float x, float y, bool useExternalStyle, StyleStruct style)
        {
            switch (selectedParameter)
            {
                case "ALFA°":
                    return ScopeAlfaIcon(x, y, useExternalStyle, style);
                case "ALFA%":
                    return ScopePercentIcon(x, y, useExternalStyle, style);
                case "L":
                    return ScopeLIcon(x, y, useExternalStyle, style);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Icon made from fixed path data in its own local coordinates plus a red % label at 30,30.
        /// Each child is translated by x, y on its own instead of through the group transform.
        /// </summary>
        private static SvgGroup ScopePercentIcon(float x, float y, bool useExternalStyle, StyleStruct style)
        {
            SvgGroup iconGroup = new SvgGroup();
            SvgPath verticalPath = new SvgPath();
            verticalPath.Stroke = new SvgColourServer(Color.Black);
            verticalPath.Stroke.StrokeWidth = new SvgUnit(1f);
            verticalPath.StrokeMiterLimit = 4f;
            verticalPath.StrokeDashArray = new SvgUnitCollection();
            verticalPath.StrokeDashArray.Add(new SvgUnit(1f));
            verticalPath.StrokeDashArray.Add(new SvgUnit(3f));
            verticalPath.PathData = SvgPathBuilder.Parse("m 0.71428572,0.21934647 0,32.85714253");
            verticalPath.Transforms = new SvgTransformCollection();
            verticalPath.Transforms.Add(new SvgTranslate(x, y));
            SvgPath trianglePath = new SvgPath();
            trianglePath.Stroke = new SvgColourServer(Color.Black);
            trianglePath.Stroke.StrokeWidth = new SvgUnit(1f);
            trianglePath.StrokeMiterLimit = 4f;
            trianglePath.PathData = SvgPathBuilder.Parse("m 0,0.21934647 62.142857,33.57142853 -61.42857128,0");
            trianglePath.Transforms = new SvgTransformCollection();
            trianglePath.Transforms.Add(new SvgTranslate(x, y));
            SvgGroup label = CreateText("%", 30.0, 30.0, Color.Red, new SvgUnit(12f), useExternalStyle, style, SvgTextAnchor.Start);
            label.Transforms = new SvgTransformCollection();
            label.Transforms.Add(new SvgTranslate(x, y));
            iconGroup.Children.Add(verticalPath);
            iconGroup.Children.Add(trianglePath);
            iconGroup.Children.Add(label);
            return iconGroup;
        }

        /// <summary>
        /// Same base as ScopePercentIcon, plus a red arcPath stroked 2 wide and an α label.
        /// StrokeMiterLimit is 0 for the arc alone.
        /// </summary>
        private static SvgGroup ScopeAlfaIcon(float x, float y, bool useExternalStyle, StyleStruct style)
        {
            SvgGroup iconGroup = new SvgGroup();
            SvgPath verticalPath = new SvgPath();
            verticalPath.Stroke = new SvgColourServer(Color.Black);
            verticalPath.Stroke.StrokeWidth = new SvgUnit(1f);
            verticalPath.StrokeMiterLimit = 4f;
            verticalPath.StrokeDashArray = new SvgUnitCollection();
            verticalPath.StrokeDashArray.Add(new SvgUnit(1f));
            verticalPath.StrokeDashArray.Add(new SvgUnit(3f));
            verticalPath.PathData = SvgPathBuilder.Parse("m 0.71428572,0.21934647 0,32.85714253");
            verticalPath.Transforms = new SvgTransformCollection();
            verticalPath.Transforms.Add(new SvgTranslate(x, y));
            SvgPath trianglePath = new SvgPath();
            trianglePath.Stroke = new SvgColourServer(Color.Black);
            trianglePath.Stroke.StrokeWidth = new SvgUnit(1f);
            trianglePath.StrokeMiterLimit = 4f;
            trianglePath.PathData = SvgPathBuilder.Parse("m 0,0.21934647 62.142857,33.57142853 -61.42857128,0");
            trianglePath.Transforms = new SvgTransformCollection();
            trianglePath.Transforms.Add(new SvgTranslate(x, y));
            SvgPath arcPath = new SvgPath();
            arcPath.Stroke = new SvgColourServer(Color.Red);
            arcPath.StrokeMiterLimit = 0.0f;
            arcPath.Stroke.StrokeWidth = new SvgUnit(2f);
            arcPath.PathData = SvgPathBuilder.Parse("m 12.037121,33.273367 a 48.287472,47.379444 0 0 1 5.9323,-22.752718 l 42.355172,22.75272 z");
            arcPath.Transforms = new SvgTransformCollection();
            arcPath.Transforms.Add(new SvgTranslate(x, y));
            SvgGroup label = CreateText("α", 30.0, 30.0, Color.Red, new SvgUnit(12f), useExternalStyle, style, SvgTextAnchor.Start);
            label.Transforms = new SvgTransformCollection();
            label.Transforms.Add(new SvgTranslate(x, y));
            iconGroup.Children.Add(verticalPath);
            iconGroup.Children.Add(trianglePath);
            iconGroup.Children.Add(arcPath);
            iconGroup.Children.Add(label);
            return iconGroup;
        }

        /// <summary>
        /// Formats the current value of the named parameter. ALFA° and ALFA% are rounded to two
        /// places by Math.Round, which rounds ties to even by default, so 35.456 gives
        /// ALFA°=35.46°. L is shown unrounded with cm. Any other name returns an empty string
        /// without reading roof.Parameters.
        /// </summary>
        private static string ScopeDescription(RoofDesign roof, string selectedParameter)
        {
            switch (selectedParameter)
            {
                case "ALFA°":
                    return string.Format("{0}={1}°", selectedParameter, Math.Round(roof.Parameters[selectedParameter].Value, 2));
                case "ALFA%":
                    return string.Format("{0}={1}%", selectedParameter, Math.Round(roof.Parameters[selectedParameter].Value, 2));
                case "L":
                    return string.Format("{0}={1}cm", selectedParameter, roof.Parameters[selectedParameter].Value);
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// A dotted vertical, a solid basePath and a red slopePath, all from fixed path data, with
        /// an L label at 30,10; each child is translated by x, y on its own.
        /// </summary>
        private static SvgGroup ScopeLIcon(float x, float y, bool useExternalStyles, StyleStruct style)
        {
            SvgGroup iconGroup = new SvgGroup();
            SvgPath verticalPath = new SvgPath();
            verticalPath.Stroke = new SvgColourServer(Color.Black);
            verticalPath.Stroke.StrokeWidth = new SvgUnit(1f);
            verticalPath.StrokeMiterLimit = 4f;
            verticalPath.StrokeDashArray = new SvgUnitCollection();
            verticalPath.StrokeDashArray.Add(new SvgUnit(1f));
            verticalPath.StrokeDashArray.Add(new SvgUnit(3f));
            verticalPath.PathData = SvgPathBuilder.Parse("m 0.71428572,0.21934647 0,32.85714253");
            verticalPath.Transforms = new SvgTransformCollection();
            verticalPath.Transforms.Add(new SvgTranslate(x, y));
            SvgPath basePath = new SvgPath();
            basePath.Stroke = new SvgColourServer(Color.Black);
            basePath.Stroke.StrokeWidth = new SvgUnit(1f);
            basePath.StrokeMiterLimit = 4f;
            basePath.PathData = SvgPathBuilder.Parse("m 0.5,33.862203 61.5,0");
            basePath.Transforms = new SvgTransformCollection();
            basePath.Transforms.Add(new SvgTranslate(x, y));
            SvgPath slopePath = new SvgPath();
            slopePath.Stroke = new SvgColourServer(Color.Red);
            slopePath.Stroke.StrokeWidth = new SvgUnit(1f);
            slopePath.StrokeMiterLimit = 4f;
            slopePath.PathData = SvgPathBuilder.Parse("M 62.75708,33.873102 0.24536783,0.36501316");
            slopePath.Transforms = new SvgTransformCollection();
            slopePath.Transforms.Add(new SvgTranslate(x, y));
            SvgGroup label = CreateText("L", 30.0, 10.0, Color.Red, new SvgUnit(12f), useExternalStyles, style, SvgTextAnchor.Start);
            label.Transforms = new SvgTransformCollection();
            label.Transforms.Add(new SvgTranslate(x, y));
            iconGroup.Children.Add(verticalPath);
            iconGroup.Children.Add(basePath);
            iconGroup.Children.Add(slopePath);
            iconGroup.Children.Add(label);
            return iconGroup;
        }

        /// <summary>
        /// Dimension line whose ID is paramline_ plus the parameter name. A vertical frame (x1 ==
        /// x2) gets the stopMV marker at both ends and anything else gets stopMH. The URIs are
        /// relative fragment references to the markers SvgRoofDesign puts into the document.
        /// </summary>
        private static SvgPolyline ParameterLine(TextFrame frame, string parname, bool userExternalStyles)
        {
            SvgPolyline line = null;
            line = Line(frame.x1, frame.y1, frame.x2, frame.y2);
            line.ID = string.Format("paramline_{0}", parname);
            if (frame.x1 == frame.x2)
            {
                line.MarkerStart = new Uri("url(#stopMV)", UriKind.Relative);
                line.MarkerEnd = new Uri("url(#stopMV)", UriKind.Relative);
            }
            else
            {
                line.MarkerStart = new Uri("url(#stopMH)", UriKind.Relative);
                line.MarkerEnd = new Uri("url(#stopMH)", UriKind.Relative);
            }
            return line;
        }

        /// <summary>
        /// Builds the parameter overlay in screen coordinates. xCenter and yCenter are the screen
        /// position of the model origin and scaleXY is the model-to-screen scale. So a value v maps
        /// to xCenter + v·scaleXY along x, and to yCenter − v·scaleXY for West/East spans, matching
        /// the Y negation of the outlines. Height and hood positions add to yCenter instead.
        /// </summary>
        private static SvgGroup DrawParameters(string index, RoofDesign roof, double screenWidth, float scaleXY, float xCenter, float yCenter, float fontSize, bool useExternalStyles)
        {
            // Two nested squares inset from the screen edges: parameter lines at 10.85% and the
            // drawn frame at 4.5375%. For 800 the parameter lines sit at 86.8 and 713.2 and the
            // frame at 36.3 and 763.7.
            float paramLeft = 0.1085f * (float)screenWidth;
            float paramTop = 0.1085f * (float)screenWidth;
            float paramRight = (float)(screenWidth - 0.1085f * (float)screenWidth);
            float paramBottom = (float)(screenWidth - 0.1085f * (float)screenWidth);
            float frameLeft = 0.045375f * (float)screenWidth;
            float frameTop = 0.045375f * (float)screenWidth;
            float frameRight = (float)(screenWidth - 0.045375f * (float)screenWidth);
            float frameBottom = (float)(screenWidth - 0.045375f * (float)screenWidth);
            SvgGroup svgGroup = new SvgGroup();
            // The four frame sides are separate two-point lines, each styled with
            // svgparamframestyle.
            SvgPolyline leftFrame = Line(frameLeft, frameTop, frameLeft, frameBottom);
            ApplyDefaultStyle(leftFrame, useExternalStyles, SvgStyles.svgparamframestyle);
            svgGroup.Children.Add(leftFrame);
            SvgPolyline topFrame = Line(frameLeft, frameTop, frameRight, frameTop);
            ApplyDefaultStyle(topFrame, useExternalStyles, SvgStyles.svgparamframestyle);
            svgGroup.Children.Add(topFrame);
            SvgPolyline rightFrame = Line(frameRight, frameTop, frameRight, frameBottom);
            ApplyDefaultStyle(rightFrame, useExternalStyles, SvgStyles.svgparamframestyle);
            svgGroup.Children.Add(rightFrame);
            SvgPolyline bottomFrame = Line(frameLeft, frameBottom, frameRight, frameBottom);
            ApplyDefaultStyle(bottomFrame, useExternalStyles, SvgStyles.svgparamframestyle);
            svgGroup.Children.Add(bottomFrame);
            // ML and WL are the first non-Scope measures whose parameter name equals roof.ML or
            // roof.WL; the L dimension is drawn only when both are found.
            ParamMeasure mlMeasure = roof.Measures().Where(P => P.ParameterEdge != ParamEdge.Scope && P.Parameter.Name == roof.ML.Name).FirstOrDefault();
            ParamMeasure wlMeasure = roof.Measures().Where(P => P.ParameterEdge != ParamEdge.Scope && P.Parameter.Name == roof.WL.Name).FirstOrDefault();
            if (mlMeasure != null && wlMeasure != null)
            {
                SvgGroup mygroup = new SvgGroup();
                float mlBeginOffset = (float)(mlMeasure.BeginEdge * scaleXY);
                float mlEndOffset = (float)(mlMeasure.EndEdge * scaleXY);
                // West/East spans run along y and all others along x, using the same mapping as
                // the general loop below.
                float mlBegin = mlMeasure.ParameterEdge == ParamEdge.West || mlMeasure.ParameterEdge == ParamEdge.East ? yCenter - mlBeginOffset : xCenter + mlBeginOffset;
                float mlEnd = mlMeasure.ParameterEdge == ParamEdge.West || mlMeasure.ParameterEdge == ParamEdge.East ? yCenter - mlEndOffset : xCenter + mlEndOffset;
                // For multi-slope roofs the ML span is halved toward its start: begin 100 and end
                // 300 become 100 to 200.
                if (roof.MultiSlopes)
                    mlEnd -= (mlEnd - mlBegin) / 2f;
                float wlBeginOffset = (float)(wlMeasure.BeginEdge * scaleXY);
                float wlEndOffset = (float)(wlMeasure.EndEdge * scaleXY);
                float wlBegin = wlMeasure.ParameterEdge == ParamEdge.West || wlMeasure.ParameterEdge == ParamEdge.East ? yCenter - wlBeginOffset : xCenter + wlBeginOffset;
                float wlEnd = wlMeasure.ParameterEdge == ParamEdge.West || wlMeasure.ParameterEdge == ParamEdge.East ? yCenter - wlEndOffset : xCenter + wlEndOffset;
                // roof.LParamPos gives a cross position from the WL span, and the L line runs
                // along the ML span at that position. It is horizontal at y = lParamPos unless ML
                // lies on East or West, and vertical at x = lParamPos in that case.
                float lParamPos = roof.LParamPos(wlBegin, wlEnd);
                TextFrame textFrame = mlMeasure.ParameterEdge != ParamEdge.East && mlMeasure.ParameterEdge != ParamEdge.West ? GetTextFrame(mlMeasure.ParameterEdge, mlBegin, mlEnd, 0.0f, lParamPos, 0.0f, lParamPos) : GetTextFrame(mlMeasure.ParameterEdge, mlBegin, mlEnd, lParamPos, 0.0f, lParamPos, 0.0f);
                SvgGroup scopeLine = ScopeLine(textFrame.x1, textFrame.y1, textFrame.x2, textFrame.y2);
                // The L label is placed above the line with rotation 0, whichever way the line
                // runs.
                SvgText scopeLabel = TextBlockOnLine("L", textFrame.x1, textFrame.y1, textFrame.x2, textFrame.y2, 0.0f, TextPosition.Above, fontSize);
                scopeLine.Children.Add(scopeLabel);
                ApplyDefaultStyle(scopeLine, useExternalStyles, SvgStyles.svgsegment);
                mygroup.Children.Add(scopeLine);
                svgGroup.Children.Add(mygroup);
            }
            #region Hoods dodawanie okapów linia...
            // Height markers are drawn only for visible parameter groups. BeginEdge serves as the
            // x value and EndEdge as the y value, both scaled and added to the centre.
            foreach (ParamMeasure heightMeasure in roof.Measures().Where(P => P.ParameterEdge == ParamEdge.Height).ToList())
            {
                if (heightMeasure.Parameter.RoofParameterGroup.ParameterGroupVisible)
                {
                    SvgGroup heightGroup = new SvgGroup();
                    float heightX = (float)(heightMeasure.BeginEdge * scaleXY) + xCenter;
                    float heightY = (float)(heightMeasure.EndEdge * scaleXY) + yCenter;
                    SvgGroup heightMarker = CircleHeight(heightMeasure.Parameter.ID, heightX, heightY);
                    ApplyDefaultStyle(heightMarker, useExternalStyles, SvgStyles.svgsegment);
                    heightGroup.Children.Add(heightMarker);
                    svgGroup.Children.Add(heightGroup);
                }
            }
            // For every Eaves measure, each Hood edge of each roof gets a dashed copy shifted by
            // the measure value, converted through InputMeasureToBaseMeasure with the metric
            // system, plus a connector between the midpoints of the edge and its copy. The shift
            // applies on X when the X pair passes EdgeIsParallelOrPerpendicular and on Y when the
            // Y pair does. Edges whose HoodOutline is null are skipped.
            foreach (ParamMeasure measure in roof.Measures().Where(P => P.ParameterEdge == ParamEdge.Eaves).ToList())
            {
                SvgGroup hoodLines = new SvgGroup();
                SvgGroup hoodPars = new SvgGroup();
                hoodPars.ID = string.Format("paramline_XE", new object[0]);
                foreach (DmdObjectRoof dmdObject in roof.DmdObject.DmdObjectRoofs)
                {
                    foreach (DmdRoofEdge dmdRoofEdge in dmdObject.EdgeList.Where(k => k.RoofEdgeType == (byte)RoofEdgeType.Hood).ToList())
                    {
                        bool parallel = EntityOperations.EdgeIsParallelOrPerpendicular(dmdRoofEdge.Point1.X, dmdRoofEdge.Point2.X);
                        bool perpendicular = EntityOperations.EdgeIsParallelOrPerpendicular(dmdRoofEdge.Point1.Y, dmdRoofEdge.Point2.Y);
                        DmdOutline dmdOutline = dmdRoofEdge.HoodOutline();

                        if (dmdOutline != null)
                        {
                            // The outline angle picks the shift direction: 90 flips X, 180 flips
                            // Y, and any other angle keeps both positive, so the offset is
                            // subtracted. Example: a converted value of 50, angle 90 and a passing
                            // X pair give hoodOffsetX −50, so the copy sits 50 units to the right
                            // before scaling.
                            int directionX = dmdOutline.Angle == 90 ? -1 : 1;
                            int directionY = dmdOutline.Angle == 180 ? -1 : 1;
                            double hoodOffsetX = parallel ? roof.InputMeasureToBaseMeasure(measure.MeasureValue, MeasurementSystem.Metric) * directionX : 0.0;
                            double hoodOffsetY = perpendicular ? roof.InputMeasureToBaseMeasure(measure.MeasureValue, MeasurementSystem.Metric) * directionY : 0.0;

                            // The shifted endpoints use the same model-to-screen map (times
                            // scaleXY plus centre) as the height markers, with Y added rather than
                            // subtracted.
                            float startX = (float)((dmdRoofEdge.Point1.X - hoodOffsetX) * scaleXY) + xCenter;
                            float startY = (float)((dmdRoofEdge.Point1.Y - hoodOffsetY) * scaleXY) + yCenter;
                            float endX = (float)((dmdRoofEdge.Point2.X - hoodOffsetX) * scaleXY) + xCenter;
                            float endY = (float)((dmdRoofEdge.Point2.Y - hoodOffsetY) * scaleXY) + yCenter;
                            // Both midpoints are in screen space, so the connector's length is the
                            // hood offset times scaleXY.
                            Point edgeMid = MathAlgorithms.LineMidPoint(new Point(dmdRoofEdge.Point1.X * scaleXY + xCenter, dmdRoofEdge.Point1.Y * scaleXY + yCenter), new Point(dmdRoofEdge.Point2.X * scaleXY + xCenter, dmdRoofEdge.Point2.Y * scaleXY + yCenter));
                            Point hoodMid = MathAlgorithms.LineMidPoint(new Point(startX, startY), new Point(endX, endY));
                            SvgGroup hoodLine = HoodLine(startX, startY, endX, endY);
                            SvgGroup hoodPar = HoodPar(edgeMid, hoodMid);
                            hoodPars.Children.Add(hoodPar);
                            hoodLines.Children.Add(hoodLine);
                        }
                    }
                    // hoodLines and hoodPars, whose ID is the fixed paramline_XE, are appended to
                    // the overlay inside the roof loop, after that roof's hood edges.
                    svgGroup.Children.Add(hoodLines);
                    ApplyDefaultStyle(hoodLines, useExternalStyles, SvgStyles.svgsegment);
                    svgGroup.Children.Add(hoodPars);
                    ApplyDefaultStyle(hoodPars, useExternalStyles, SvgStyles.svgsegment);
                }
            }
            #endregion
            // Each remaining measure, that is any edge except Scope, Height and Eaves, gets a
            // dimension line with its name above and its value below. Measures in hidden parameter
            // groups are skipped.
            foreach (ParamMeasure paramMeasure in roof.Measures().Where(P => P.ParameterEdge != ParamEdge.Scope
                        && P.ParameterEdge != ParamEdge.Height
                        && !(P.ParameterEdge == ParamEdge.Eaves)))
            {
                if (paramMeasure.Parameter.RoofParameterGroup.ParameterGroupVisible)
                {
                    float beginOffset = (float)(paramMeasure.BeginEdge * scaleXY);
                    float endOffset = (float)(paramMeasure.EndEdge * scaleXY);
                    float begin = paramMeasure.ParameterEdge == ParamEdge.West || paramMeasure.ParameterEdge == ParamEdge.East ? yCenter - beginOffset : xCenter + beginOffset;
                    float end = paramMeasure.ParameterEdge == ParamEdge.West || paramMeasure.ParameterEdge == ParamEdge.East ? yCenter - endOffset : xCenter + endOffset;

                    TextFrame frame;
                    // Parameter group 1 draws on the outer frame square and every other group on
                    // the inner parameter square.
                    if (paramMeasure.Parameter.RoofParameterGroup.ParameterGroup == 1)
                    {
                        frame = GetTextFrame(paramMeasure.ParameterEdge, begin, end, frameLeft, frameTop, frameRight, frameBottom);
                    }
                    else
                    {
                        frame = GetTextFrame(paramMeasure.ParameterEdge, begin, end, paramLeft, paramTop, paramRight, paramBottom);
                    }
                    // Vertical frames turn their text by 90° and horizontal ones by 0;
                    // TextBlockOnLine uses that value to decide which way Above and Below shift.
                    float rotation = frame.x1 == frame.x2 ? 90 : 0;
                    SvgGroup mygroup = new SvgGroup();
                    SvgPolyline paramLine = ParameterLine(frame, paramMeasure.Parameter.Name, useExternalStyles);
                    ApplyDefaultStyle(paramLine, useExternalStyles, SvgStyles.svgsegment);
                    mygroup.Children.Add(paramLine);
                    // The name goes above the line and the value with a cm suffix below it, each
                    // with its own segment style.
                    SvgText nameLabel = TextBlockOnLine(string.Format("{0}", paramMeasure.Parameter.Name), frame.x1, frame.y1, frame.x2, frame.y2, rotation, TextPosition.Above, fontSize);
                    ApplyDefaultStyle(nameLabel, useExternalStyles, SvgStyles.svgsegmentlabel);
                    mygroup.Children.Add(nameLabel);
                    SvgText valueLabel = TextBlockOnLine(string.Format("{0} cm", paramMeasure.Parameter.Value), frame.x1, frame.y1, frame.x2, frame.y2, rotation, TextPosition.Below, fontSize);
                    ApplyDefaultStyle(valueLabel, useExternalStyles, SvgStyles.svgsegmentmeasure);
                    mygroup.Children.Add(valueLabel);
                    // The group ID is param_ plus the parameter ID; the svgsegment style reaches
                    // the group only as a class, since inline mode skips groups.
                    mygroup.ID = string.Format("param_{0}", paramMeasure.Parameter.ID);
                    ApplyDefaultStyle(mygroup, useExternalStyles, SvgStyles.svgsegment);
                    svgGroup.Children.Add(mygroup);
                }
            }
            return svgGroup;
        }

        /// <summary>
        /// Solid pattern: one tile of 12 by 24 times scale, filled with a single colour. Both unit
        /// settings are user space, so the scale argument alone sets the tile size. The ID is
        /// SolidGreyDark plus index, and the pattern passed in is filled in place and also
        /// returned.
        /// </summary>
        private static SvgPatternServer SolidGreyPatternDark(string index, SvgPatternServer pattern, float scale)
        {
            pattern.Width = new SvgUnit(12f * scale);
            pattern.Height = new SvgUnit(24f * scale);
            pattern.PatternUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.X = (SvgUnit)0.0f;
            pattern.Y = (SvgUnit)0.0f;
            pattern.PatternContentUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.ID = "SolidGreyDark" + index;
            SvgRectangle fillRect = new SvgRectangle()
            {
                Width = new SvgUnit(12f * scale),
                Height = new SvgUnit(24f * scale)
            };
            fillRect.Fill = new SvgColourServer(ColorTranslator.FromHtml("#444444"));
            pattern.Children.Add(fillRect);
            return pattern;
        }

        /// <summary>
        /// Same layout as SolidGreyPatternDark with its own colour and the ID prefix
        /// SolidGreyLight.
        /// </summary>
        private static SvgPatternServer SolidGreyPatternLight(string index, SvgPatternServer pattern, float scale)
        {
            pattern.Width = new SvgUnit(12f * scale);
            pattern.Height = new SvgUnit(24f * scale);
            pattern.PatternUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.X = (SvgUnit)0.0f;
            pattern.Y = (SvgUnit)0.0f;
            pattern.PatternContentUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.ID = "SolidGreyLight" + index;
            SvgRectangle fillRect = new SvgRectangle()
            {
                Width = new SvgUnit(12f * scale),
                Height = new SvgUnit(24f * scale)
            };
            fillRect.Fill = new SvgColourServer(ColorTranslator.FromHtml("#565656"));
            pattern.Children.Add(fillRect);
            return pattern;
        }

        /// <summary>
        /// Same layout as the solid grey patterns with its own colour and the ID prefix
        /// SolidBlueDark.
        /// </summary>
        private static SvgPatternServer SolidBluePatternDark(string index, SvgPatternServer pattern, float scale)
        {
            pattern.Width = new SvgUnit(12f * scale);
            pattern.Height = new SvgUnit(24f * scale);
            pattern.PatternUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.X = (SvgUnit)0.0f;
            pattern.Y = (SvgUnit)0.0f;
            pattern.PatternContentUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.ID = "SolidBlueDark" + index;
            SvgRectangle fillRect = new SvgRectangle()
            {
                Width = new SvgUnit(12f * scale),
                Height = new SvgUnit(24f * scale)
            };
            fillRect.Fill = new SvgColourServer(ColorTranslator.FromHtml("#71c0c9"));
            pattern.Children.Add(fillRect);
            return pattern;
        }

        /// <summary>
        /// Same layout as SolidBluePatternDark with its own colour and the ID prefix
        /// SolidBlueLight.
        /// </summary>
        private static SvgPatternServer SolidBluePatternLight(string index, SvgPatternServer pattern, float scale)
        {
            pattern.Width = new SvgUnit(12f * scale);
            pattern.Height = new SvgUnit(24f * scale);
            pattern.PatternUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.X = (SvgUnit)0.0f;
            pattern.Y = (SvgUnit)0.0f;
            pattern.PatternContentUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.ID = "SolidBlueLight" + index;
            SvgRectangle fillRect = new SvgRectangle()
            {
                Width = new SvgUnit(12f * scale),
                Height = new SvgUnit(24f * scale)
            };
            fillRect.Fill = new SvgColourServer(ColorTranslator.FromHtml("#8edce5"));
            pattern.Children.Add(fillRect);
            return pattern;
        }

        /// <summary>
        /// Trapez tile of 12 by 24 times scale holding a wide gradient rectangle 8 wide and a
        /// narrow one 4 wide, both starting at x 0. The narrow one is added later, so it paints
        /// over the left part of the wide one. Gradient endpoints are not multiplied by scale while
        /// the rectangles are. Every ID carries index, so documents built with different indexes
        /// produce distinct IDs.
        /// </summary>
        private static SvgPatternServer TrapezPatternDark(string index, SvgPatternServer pattern, float scale)
        {
            pattern.Width = new SvgUnit(12f * scale);
            pattern.Height = new SvgUnit(24f * scale);
            pattern.PatternUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.X = (SvgUnit)0.0f;
            pattern.Y = (SvgUnit)0.0f;
            pattern.PatternContentUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.ID = "TrapezDark" + index;

            SvgLinearGradientServer wideGradient = new SvgLinearGradientServer();
            wideGradient.X1 = new SvgUnit(4f);
            wideGradient.X2 = new SvgUnit(12f);
            wideGradient.Y1 = new SvgUnit(12f);
            wideGradient.Y2 = new SvgUnit(12f);
            wideGradient.ID = "TrapezDarkSVGID_1_" + index;
            List<SvgGradientStop> wideStops = new List<SvgGradientStop>
            {
                CreateGradientStop(0.0f, "#A6A8AB"),
                CreateGradientStop(1f, "#808184")
            };
            foreach (SvgGradientStop stop in wideStops)
                wideGradient.Children.Add(stop);
            wideGradient.Stops.AddRange(wideStops);
            pattern.Children.Add(wideGradient);
            SvgRectangle wideRect = new SvgRectangle()
            {
                Width = new SvgUnit(8f * scale),
                Height = new SvgUnit(24f * scale)
            };
            wideRect.Fill = wideGradient;
            pattern.Children.Add(wideRect);

            SvgLinearGradientServer narrowGradient = new SvgLinearGradientServer();
            narrowGradient.X1 = new SvgUnit(0.0f);
            narrowGradient.X2 = new SvgUnit(4f);
            narrowGradient.Y1 = new SvgUnit(12f);
            narrowGradient.Y2 = new SvgUnit(12f);
            narrowGradient.ID = "TrapezDarkSVGID_2_" + index;
            List<SvgGradientStop> narrowStops = new List<SvgGradientStop>
            {
                CreateGradientStop(0.0f, "#6D6E70"),
                CreateGradientStop(1f, "#58595B")
            };
            foreach (SvgGradientStop stop in narrowStops)
                narrowGradient.Children.Add(stop);
            narrowGradient.Stops.AddRange(narrowStops);
            pattern.Children.Add(narrowGradient);
            SvgRectangle narrowRect = new SvgRectangle()
            {
                Width = new SvgUnit(4f * scale),
                Height = new SvgUnit(24f * scale)
            };
            narrowRect.Fill = narrowGradient;
            pattern.Children.Add(narrowRect);
            return pattern;
        }

        /// <summary>
        /// Fills the dark pattern for the chosen type and returns it. PatternType.None or any
        /// unknown value returns null and leaves the pattern without children.
        /// </summary>
        private static SvgPatternServer SetPatternDark(PatternType patternType, string index, SvgPatternServer pattern, float scale)
        {
            switch (patternType)
            {
                case PatternType.Tile:
                    return TilePatternDark(index, pattern, scale);
                case PatternType.Trapez:
                    return TrapezPatternDark(index, pattern, scale);
                case PatternType.SolidGrey:
                    return SolidGreyPatternDark(index, pattern, scale);
                case PatternType.SolidBlue:
                    return SolidBluePatternDark(index, pattern, scale);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Light counterpart of SetPatternDark, with the same dispatch and the same null result for
        /// None or unknown types.
        /// </summary>
        private static SvgPatternServer SetPatternLight(PatternType patternType, string index, SvgPatternServer pattern, float scale)
        {
            switch (patternType)
            {
                case PatternType.Tile:
                    return TilePatternLight(index, pattern, scale);
                case PatternType.Trapez:
                    return TrapezPatternLight(index, pattern, scale);
                case PatternType.SolidGrey:
                    return SolidGreyPatternLight(index, pattern, scale);
                case PatternType.SolidBlue:
                    return SolidBluePatternLight(index, pattern, scale);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Same structure as TrapezPatternDark with lighter wide stops and TrapezLight IDs; the
        /// narrow gradient uses the same stops as the dark variant.
        /// </summary>
        private static SvgPatternServer TrapezPatternLight(string index, SvgPatternServer pattern, float scale)
        {
            pattern.Width = new SvgUnit(12f * scale);
            pattern.Height = new SvgUnit(24f * scale);
            pattern.PatternUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.X = (SvgUnit)0.0f;
            pattern.Y = (SvgUnit)0.0f;
            pattern.PatternContentUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.ID = "TrapezLight" + index;

            SvgLinearGradientServer wideGradient = new SvgLinearGradientServer();
            wideGradient.X1 = new SvgUnit(4f);
            wideGradient.X2 = new SvgUnit(12f);
            wideGradient.Y1 = new SvgUnit(12f);
            wideGradient.Y2 = new SvgUnit(12f);
            wideGradient.ID = "TrapezLightSVGID_1_" + index;
            List<SvgGradientStop> wideStops = new List<SvgGradientStop>
            {
                CreateGradientStop(0.0f, "#D0D2D3"),
                CreateGradientStop(1f, "#A6A8AB")
            };
            foreach (SvgGradientStop stop in wideStops)
                wideGradient.Children.Add(stop);
            wideGradient.Stops.AddRange(wideStops);
            pattern.Children.Add(wideGradient);
            SvgRectangle wideRect = new SvgRectangle()
            {
                Width = new SvgUnit(8f * scale),
                Height = new SvgUnit(24f * scale)
            };
            wideRect.Fill = wideGradient;
            pattern.Children.Add(wideRect);

            SvgLinearGradientServer narrowGradient = new SvgLinearGradientServer();
            narrowGradient.X1 = new SvgUnit(0.0f);
            narrowGradient.X2 = new SvgUnit(4f);
            narrowGradient.Y1 = new SvgUnit(12f);
            narrowGradient.Y2 = new SvgUnit(12f);
            narrowGradient.ID = "TrapezLightSVGID_2_" + index;
            List<SvgGradientStop> narrowStops = new List<SvgGradientStop>
            {
                CreateGradientStop(0.0f, "#6D6E70"),
                CreateGradientStop(1f, "#58595B")
            };
            foreach (SvgGradientStop stop in narrowStops)
                narrowGradient.Children.Add(stop);
            narrowGradient.Stops.AddRange(narrowStops);
            pattern.Children.Add(narrowGradient);
            SvgRectangle narrowRect = new SvgRectangle()
            {
                Width = new SvgUnit(4f * scale),
                Height = new SvgUnit(24f * scale)
            };
            narrowRect.Fill = narrowGradient;
            pattern.Children.Add(narrowRect);
            return pattern;
        }

        /// <summary>
        /// Tile pattern of 10 by 14 times scale, with three gradient rectangles painted in order:
        /// body (the full tile), bottom strip (1 high at y 13) and top strip (3 high at y 0). Each
        /// gradient's matrix subtracts 955.8438 and 1224.6055, so its line runs from x 0 to 10 at y
        /// about 7.0 for the body, 13.5 for the bottom strip and 1.5 for the top strip, the middle
        /// of each rectangle before scaling.
        /// </summary>
        private static SvgPatternServer TilePatternDark(string index, SvgPatternServer pattern, float scale)
        {
            pattern.Width = new SvgUnit(10f * scale);
            pattern.Height = new SvgUnit(14f * scale);
            pattern.PatternUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.X = (SvgUnit)0.0f;
            pattern.Y = (SvgUnit)0.0f;
            pattern.PatternContentUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.ID = "TileDark" + index;

            SvgLinearGradientServer bodyGradient = new SvgLinearGradientServer();
            bodyGradient.X1 = new SvgUnit(955.8438f);
            bodyGradient.X2 = new SvgUnit(965.8438f);
            bodyGradient.Y1 = new SvgUnit(1231.6064f);
            bodyGradient.Y2 = new SvgUnit(1231.6064f);
            bodyGradient.ID = "TileDarkSVGID_1_" + index;
            bodyGradient.GradientTransform = new SvgTransformCollection();
            bodyGradient.GradientTransform.Add(new SvgMatrix(new List<float> { 1f, 0f, 0f, 1f, -955.8438f, -1224.6055f }));
            List<SvgGradientStop> bodyStops = new List<SvgGradientStop>
            {
                CreateGradientStop(0.0f, "#603813"),
                CreateGradientStop(0.16f, "#A87C4F"),
                CreateGradientStop(0.32f, "#3B2314"),
                CreateGradientStop(1f, "#9C754F")
            };
            foreach (SvgGradientStop stop in bodyStops)
                bodyGradient.Children.Add(stop);
            bodyGradient.Stops.AddRange(bodyStops);
            pattern.Children.Add(bodyGradient);
            SvgRectangle bodyRect = new SvgRectangle()
            {
                Width = new SvgUnit(10f * scale),
                Height = new SvgUnit(14f * scale)
            };
            bodyRect.Fill = bodyGradient;
            pattern.Children.Add(bodyRect);

            SvgLinearGradientServer bottomGradient = new SvgLinearGradientServer();
            bottomGradient.X1 = new SvgUnit(955.8438f);
            bottomGradient.X2 = new SvgUnit(965.8438f);
            bottomGradient.Y1 = new SvgUnit(1238.1064f);
            bottomGradient.Y2 = new SvgUnit(1238.1064f);
            bottomGradient.ID = "TileDarkSVGID_2_" + index;
            bottomGradient.GradientTransform = new SvgTransformCollection();
            bottomGradient.GradientTransform.Add(new SvgMatrix(new List<float> { 1f, 0f, 0f, 1f, -955.8438f, -1224.6055f }));
            List<SvgGradientStop> bottomStops = new List<SvgGradientStop>
            {
                CreateGradientStop(0.0f, "#8A5D3B"),
                CreateGradientStop(0.16f, "#C3996B"),
                CreateGradientStop(0.32f, "#603813"),
                CreateGradientStop(1f, "#C3996B")
            };
            foreach (SvgGradientStop stop in bottomStops)
                bottomGradient.Children.Add(stop);
            bottomGradient.Stops.AddRange(bottomStops);
            pattern.Children.Add(bottomGradient);
            SvgRectangle bottomRect = new SvgRectangle()
            {
                Y = new SvgUnit(13f * scale),
                Width = new SvgUnit(10f * scale),
                Height = new SvgUnit(1f * scale)
            };
            bottomRect.Fill = bottomGradient;
            pattern.Children.Add(bottomRect);

            SvgLinearGradientServer topGradient = new SvgLinearGradientServer();
            topGradient.X1 = new SvgUnit(955.8438f);
            topGradient.X2 = new SvgUnit(965.8438f);
            topGradient.Y1 = new SvgUnit(1226.1055f);
            topGradient.Y2 = new SvgUnit(1226.1055f);
            topGradient.ID = "TileDarkSVGID_3_" + index;
            topGradient.GradientTransform = new SvgTransformCollection();
            topGradient.GradientTransform.Add(new SvgMatrix(new List<float> { 1f, 0f, 0f, 1f, -955.8438f, -1224.6055f }));
            List<SvgGradientStop> topStops = new List<SvgGradientStop>
            {
                CreateGradientStop(0.0f, "#603813"),
                CreateGradientStop(0.16f, "#8A5D3B"),
                CreateGradientStop(0.32f, "#240A0F"),
                CreateGradientStop(1f, "#8A5D3B")
            };
            foreach (SvgGradientStop stop in topStops)
                topGradient.Children.Add(stop);
            topGradient.Stops.AddRange(topStops);
            pattern.Children.Add(topGradient);
            SvgRectangle topRect = new SvgRectangle()
            {
                Width = new SvgUnit(10f * scale),
                Height = new SvgUnit(3f * scale)
            };
            topRect.Fill = topGradient;
            pattern.Children.Add(topRect);
            return pattern;
        }

        /// <summary>
        /// Same layout and gradient geometry as TilePatternDark, with lighter stops and TileLight
        /// IDs.
        /// </summary>
        private static SvgPatternServer TilePatternLight(string index, SvgPatternServer pattern, float scale)
        {
            pattern.Width = new SvgUnit(10f * scale);
            pattern.Height = new SvgUnit(14f * scale);
            pattern.PatternUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.X = (SvgUnit)0.0f;
            pattern.Y = (SvgUnit)0.0f;
            pattern.ID = "TileLight" + index;
            pattern.PatternContentUnits = SvgCoordinateUnits.UserSpaceOnUse;

            SvgLinearGradientServer bodyGradient = new SvgLinearGradientServer();
            bodyGradient.X1 = new SvgUnit(955.8438f);
            bodyGradient.X2 = new SvgUnit(965.8438f);
            bodyGradient.Y1 = new SvgUnit(1231.6064f);
            bodyGradient.Y2 = new SvgUnit(1231.6064f);
            bodyGradient.ID = "TileLightSVGID_1_" + index;
            bodyGradient.GradientTransform = new SvgTransformCollection();
            bodyGradient.GradientTransform.Add(new SvgMatrix(new List<float> { 1f, 0f, 0f, 1f, -955.8438f, -1224.6055f }));
            List<SvgGradientStop> bodyStops = new List<SvgGradientStop>
            {
                CreateGradientStop(0.0f, "#8A5D3B"),
                CreateGradientStop(0.16f, "#C3996B"),
                CreateGradientStop(0.32f, "#603813"),
                CreateGradientStop(1f, "#C3996B")
            };
            foreach (SvgGradientStop stop in bodyStops)
                bodyGradient.Children.Add(stop);
            bodyGradient.Stops.AddRange(bodyStops);
            pattern.Children.Add(bodyGradient);
            SvgRectangle bodyRect = new SvgRectangle()
            {
                Width = new SvgUnit(10f * scale),
                Height = new SvgUnit(14f * scale)
            };
            bodyRect.Fill = bodyGradient;
            pattern.Children.Add(bodyRect);

            SvgLinearGradientServer bottomGradient = new SvgLinearGradientServer();
            bottomGradient.X1 = new SvgUnit(955.8438f);
            bottomGradient.X2 = new SvgUnit(965.8438f);
            bottomGradient.Y1 = new SvgUnit(1238.1064f);
            bottomGradient.Y2 = new SvgUnit(1238.1064f);
            bottomGradient.ID = "TileLightSVGID_2_" + index;
            bottomGradient.GradientTransform = new SvgTransformCollection();
            bottomGradient.GradientTransform.Add(new SvgMatrix(new List<float> { 1f, 0f, 0f, 1f, -955.8438f, -1224.6055f }));
            List<SvgGradientStop> bottomStops = new List<SvgGradientStop>
            {
                CreateGradientStop(0.0f, "#8A5D3B"),
                CreateGradientStop(0.16f, "#C1B49A"),
                CreateGradientStop(0.32f, "#754C28"),
                CreateGradientStop(1f, "#C1B49A")
            };
            foreach (SvgGradientStop stop in bottomStops)
                bottomGradient.Children.Add(stop);
            bottomGradient.Stops.AddRange(bottomStops);
            pattern.Children.Add(bottomGradient);
            SvgRectangle bottomRect = new SvgRectangle()
            {
                Y = new SvgUnit(13f * scale),
                Width = new SvgUnit(10f * scale),
                Height = new SvgUnit(1f * scale)
            };
            bottomRect.Fill = bottomGradient;
            pattern.Children.Add(bottomRect);

            SvgLinearGradientServer topGradient = new SvgLinearGradientServer();
            topGradient.X1 = new SvgUnit(955.8438f);
            topGradient.X2 = new SvgUnit(965.8438f);
            topGradient.Y1 = new SvgUnit(1226.1055f);
            topGradient.Y2 = new SvgUnit(1226.1055f);
            topGradient.ID = "TileLightSVGID_3_" + index;
            topGradient.GradientTransform = new SvgTransformCollection();
            topGradient.GradientTransform.Add(new SvgMatrix(new List<float> { 1f, 0f, 0f, 1f, -955.8438f, -1224.6055f }));
            List<SvgGradientStop> topStops = new List<SvgGradientStop>
            {
                CreateGradientStop(0.0f, "#603813"),
                CreateGradientStop(0.16f, "#A87C4F"),
                CreateGradientStop(0.32f, "#3B2314"),
                CreateGradientStop(1f, "#A87C4F")
            };
            foreach (SvgGradientStop stop in topStops)
                topGradient.Children.Add(stop);
            topGradient.Stops.AddRange(topStops);
            pattern.Children.Add(topGradient);
            SvgRectangle topRect = new SvgRectangle()
            {
                Width = new SvgUnit(10f * scale),
                Height = new SvgUnit(3f * scale)
            };
            topRect.Fill = topGradient;
            pattern.Children.Add(topRect);
            return pattern;
        }

        /// <summary>
        /// Direction from center to endPoint in radians, with negative Atan2 results raised by 2π
        /// so the value lies in [0, 2π). End (−1, −1) gives −3π/4, which becomes 5π/4.
        /// </summary>
        private static double GetAngle(Point center, Point endPoint)
        {
            double angle = Math.Atan2(endPoint.Y - center.Y, endPoint.X - center.X);
            if (angle < 0.0)
                angle += 2 * Math.PI;
            return angle;
        }

        /// <summary>
        /// Places text at the segment midpoint and turns it about that point by the segment angle,
        /// converted from radians by MathAlgorithms.RadiansToDegree. Since SVG y points down, a
        /// segment from (0,0) to (10,10) gives 45° and reads down to the right. Multi-line text
        /// turns as one group.
        /// </summary>
        public static SvgGroup CreateTextRotated(string text, double x1, double y1, double x2, double y2, Color color, SvgUnit fontSize, bool useExternalStyles, StyleStruct style, SvgTextAnchor archor = SvgTextAnchor.Start)
        {
            Point p = MathAlgorithms.LineMidPoint(new Point(x1, y1), new Point(x2, y2));
            SvgGroup svgGroup = CreateText(text, p.X, p.Y, color, fontSize, useExternalStyles, style, archor);
            SvgRotate svgRotate = new SvgRotate((float)MathAlgorithms.RadiansToDegree(GetAngle(new Point(x1, y1), new Point(x2, y2))), (float)p.X, (float)p.Y);
            svgGroup.Transforms = new SvgTransformCollection();
            svgGroup.Transforms.Add(svgRotate);
            return svgGroup;
        }

        /// <summary>
        /// Splits on Environment.NewLine and writes one SvgText per line, each one font size lower
        /// than the last: y 100 with size 20 gives lines at 100, 120 and 140. The style is applied
        /// first and the colour argument then overrides stroke, color and fill, so with inline
        /// styles only the style's stroke width and font family remain.
        /// </summary>
        public static SvgGroup CreateText(string text, double x, double y, Color color, SvgUnit fontSize, bool useExternalStyles, StyleStruct style, SvgTextAnchor archor = SvgTextAnchor.Start)
        {
            string[] lines = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            SvgGroup svgGroup = new SvgGroup();
            for (int index = 0; index < lines.Length; ++index)
            {
                string line = lines[index];
                SvgText svgText = new SvgText();
                svgText.Nodes.Add(new SvgContentNode()
                {
                    Content = line
                });
                svgText.Text = line;
                svgText.FontSize = fontSize;
                svgText.TextAnchor = archor;
                svgText.X.Add(new SvgUnit((float)x));
                svgText.Y.Add(new SvgUnit((float)y + fontSize.Value * index));
                ApplyDefaultStyle(svgText, useExternalStyles, style);
                svgText.FontWeight = SvgFontWeight.Lighter;
                svgText.FontStyle = SvgFontStyle.Normal;
                svgText.Stroke = new SvgColourServer(color);
                svgText.Color = new SvgColourServer(color);
                svgText.Fill = new SvgColourServer(color);
                svgText.LengthAdjust = SvgTextLengthAdjust.Spacing;
                svgGroup.Children.Add(svgText);
            }
            return svgGroup;
        }

        /// <summary>
        /// Centres text on the segment and drops the baseline by fontSize/3, then shifts it by
        /// rotation band. Below 45 or from 315, Above moves up by fontSize/2 and Below moves down.
        /// From 45 to 175, Above moves left by fontSize and Below right by fontSize/3. From 175 to
        /// 225, Above moves down and Below up by fontSize. From 225 to 315, Above moves right and
        /// Below left. Example: vertical line at x 100 from y 50 to 150, size 20, rotation 90,
        /// Above gives (80, 106.7), then the text turns 90° about that point.
        /// </summary>
        private static SvgText TextBlockOnLine(string text, float x1, float y1, float x2, float y2, float rotation, TextPosition position, float fontSize)
        {
            float textX = Math.Min(x1, x2) + Math.Abs(x1 - x2) / 2f;
            float textY = Math.Min(y1, y2) + Math.Abs(y1 - y2) / 2f + fontSize / 3f;
            if (rotation >= 315f || rotation < 45f)
            {
                if (position == TextPosition.Above)
                    textY -= fontSize / 2f;
                else if (position == TextPosition.Below)
                    textY += fontSize / 2f;
            }
            else if (rotation >= 45f && rotation < 175f)
            {
                if (position == TextPosition.Above)
                    textX -= fontSize;
                else if (position == TextPosition.Below)
                    textX += fontSize / 3f;
            }
            else if (rotation >= 175f && rotation < 225f)
            {
                if (position == TextPosition.Above)
                    textY += fontSize;
                else if (position == TextPosition.Below)
                    textY -= fontSize;
            }
            else if (position == TextPosition.Above)
                textX += fontSize;
            else if (position == TextPosition.Below)
                textX -= fontSize;
            SvgText svgText = TextBlock(text, textX, textY, SvgTextAnchor.Middle, new SvgUnit(fontSize));
            SvgRotate svgRotate = new SvgRotate(rotation, textX, textY);
            svgText.Transforms = new SvgTransformCollection();
            svgText.Transforms.Add(svgRotate);
            return svgText;
        }

        /// <summary>
        /// Overload that also sets the color property and a stop-color attribute; Fill and Stroke
        /// stay as the basic TextBlock leaves them.
        /// </summary>
        private static SvgText TextBlock(string text, float x, float y, SvgTextAnchor anchor, SvgUnit fontSize, Color color)
        {
            SvgText svgText = TextBlock(text, x, y, anchor, fontSize);
            svgText.Color = new SvgColourServer(color);
            // stop-color is set to the same colour as the text colour.
            svgText.CustomAttributes["stop-color"] = new SvgColourConverter().ConvertToString(color);
            return svgText;
        }

        /// <summary>
        /// Bare text element with the given anchor and size, lighter weight and normal style. No
        /// style set is applied, so callers add one through ApplyDefaultStyle when they need it.
        /// </summary>
        private static SvgText TextBlock(string text, float x, float y, SvgTextAnchor anchor, SvgUnit fontSize)
        {
            SvgText svgText = new SvgText();
            svgText.Nodes.Add(new SvgContentNode()
            {
                Content = text
            });
            svgText.Text = text;
            svgText.FontSize = fontSize;
            svgText.FontWeight = SvgFontWeight.Lighter;
            svgText.FontStyle = SvgFontStyle.Normal;
            svgText.X.Add(new SvgUnit(x));
            svgText.Y.Add(new SvgUnit(y));
            svgText.LengthAdjust = SvgTextLengthAdjust.Spacing;
            svgText.TextAnchor = anchor;
            return svgText;
        }

        /// <summary>
        /// Tick marker for horizontal dimension lines: a path from y 5.65 to −5.65 through the
        /// reference point 0,0, scaled by 0.9, with hidden overflow. The ID is stopMH plus index,
        /// and ParameterLine points to the bare stopMH.
        /// </summary>
        private static SvgMarker StopM_H(string index)
        {
            SvgMarker svgMarker = new SvgMarker();
            svgMarker.ID = "stopMH" + index;
            svgMarker.RefX = (SvgUnit)0.0f;
            svgMarker.RefY = (SvgUnit)0.0f;
            svgMarker.Overflow = SvgOverflow.Hidden;
            SvgPath svgPath = new SvgPath();
            svgPath.Transforms = new SvgTransformCollection();
            SvgScale svgScale = new SvgScale(0.9f);
            svgPath.Transforms.Add(svgScale);
            svgPath.PathData = SvgPathBuilder.Parse("M0 5.65v-11.3");
            svgPath.Stroke = new SvgColourServer(Color.Black);
            svgPath.Stroke.StrokeWidth = new SvgUnit(1f);
            svgMarker.Children.Add(svgPath);
            return svgMarker;
        }

        /// <summary>
        /// Same tick as StopM_H but with orient 90, which turns it a quarter turn for vertical
        /// dimension lines; its ID is stopMV plus index.
        /// </summary>
        private static SvgMarker StopM_V(string index)
        {
            SvgMarker svgMarker = new SvgMarker();
            svgMarker.ID = "stopMV" + index;
            svgMarker.Orient = new SvgOrient(90f);
            svgMarker.RefX = (SvgUnit)0.0f;
            svgMarker.RefY = (SvgUnit)0.0f;
            svgMarker.Overflow = SvgOverflow.Hidden;
            SvgPath svgPath = new SvgPath();
            svgPath.Transforms = new SvgTransformCollection();
            SvgScale svgScale = new SvgScale(0.9f);
            svgPath.Transforms.Add(svgScale);
            svgPath.PathData = SvgPathBuilder.Parse("M0 5.65v-11.3");
            svgPath.Stroke = new SvgColourServer(Color.Black);
            svgPath.Stroke.StrokeWidth = new SvgUnit(1f);
            svgMarker.Children.Add(svgPath);
            return svgMarker;
        }

        /// <summary>
        /// tworzenie roof SVG na podstawie presetu...
        /// </summary>
        public static string SvgRoofDesignToString(string index, RoofDesign roof, int screenWidth, string selectedOutlineName, bool showParameters, PatternType patternType, string title = "", string[] objectInfo = null)
        {
            // External styles are on, so the returned SVG carries class attributes;
            // SvgObjectToBitmap builds the same drawing with inline styles and without title or
            // objectInfo.
            SvgDocument svgdoc = SvgRoofDesign(index, roof, screenWidth, selectedOutlineName, showParameters, patternType, true, title, objectInfo);
            return SVGDocumentToString(svgdoc);
        }

        /// <summary>
        /// tworzenie SVG obiektu na podstawie presetu...
        /// </summary>
        public static string SvgDmdObjectToString(string index, DmdObject obj, int screenWidth, int screenHeight, byte patternType)
        {
            // Serializes the object drawing with class-based styles; patternType is the byte value
            // of PatternType.
            SvgDocument svgdoc = SvgDmdObject(index, obj, screenWidth, screenHeight, patternType, true);
            return SVGDocumentToString(svgdoc);
        }

        /// <summary>
        /// tworzenie roof SVG w postaci byte[] na podstawie presetu...
        /// </summary>
        public static byte[] SvgObjectToBitmap(string index, RoofDesign roof, int screenWidth, string selectedOutlineName, bool showParameters, PatternType patternType)
        {
            // Renders the roof drawing at screenWidth by screenWidth pixels with inline styles and
            // returns the PNG bytes. title and objectInfo keep their defaults, so no header text
            // is drawn.
            using (MemoryStream ms = new MemoryStream())
            {
                SvgRoofDesign(index, roof, screenWidth, selectedOutlineName, showParameters, patternType, false).Draw(screenWidth, screenWidth).Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }
    }
}
