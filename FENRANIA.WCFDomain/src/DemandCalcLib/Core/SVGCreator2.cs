/*
 * Builds SVG drawings with the Svg library: roof outlines filled with patterns, roof edge and
 * corner graphs, PV panel layouts, dimension overlays and an error text frame. Each drawing is
 * returned either as SVG markup or as PNG bytes. Every public entry point calls a private builder
 * that creates an SvgDocument and then either serialises it through SVGDocumentToString or
 * rasterises it with Draw. The builders follow a fixed order. They put the marker and empty
 * pattern servers into the document first and add the geometry to a group. They then measure the
 * group's bounds to get a fit scale, and only after that fill the patterns with sizes multiplied
 * by 1/scale. String outputs pass useExternalStyles=true, so elements get CSS class names; bitmap
 * outputs pass false, so ApplyDefaultStyle writes colours and widths onto the elements directly.
 */
using FENRANIA.Localization;
using FENRANIA.WCFDomain.Core;
using FENRANIA.WCFDomain.Core.RoofRepository;
using FENRANIA.WCFDomain.Helpers;
using Svg;
using Svg.Transforms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;
using Point = System.Windows.Point;

namespace DemandCalcLib.Core
{
    /// <summary>
    /// Static helper with no fields; every call builds new Svg objects, so nothing is shared
    /// between drawings except the style definitions passed in from SvgStyles.
    /// </summary>
    public static class SVGCreator2
    {
        /// <summary>
        /// Maps 1 to 5 to fixed colours; any other value, including 0, negatives and numbers above
        /// 5, falls to the default and yields BlueViolet.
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
                default:
                    return Color.BlueViolet;
            }
        }

        /// <summary>
        /// Creates one gradient stop; callers pass offsets between 0 and 1 and HTML colour strings
        /// that ColorTranslator.FromHtml parses.
        /// </summary>
        private static SvgGradientStop CreateGradientStop(float d, string htmlColor)
        {
            SvgGradientStop stop1 = new SvgGradientStop();
            stop1.StopColor = new SvgColourServer(ColorTranslator.FromHtml(htmlColor));
            stop1.Offset = new SvgUnit(d);
            return stop1;
        }

        /// <summary>
        /// Two-point polyline; SvgPointCollection is a flat list, so the four values are added in
        /// x1, y1, x2, y2 order. No stroke is set here, so callers must style the result or it may
        /// not be visible.
        /// </summary>
        private static SvgPolyline Line(float x1, float y1, float x2, float y2)
        {
            var point = new SvgPolyline { Points = new SvgPointCollection() };
            point.Points.Add(new SvgUnit(x1));
            point.Points.Add(new SvgUnit(y1));
            point.Points.Add(new SvgUnit(x2));
            point.Points.Add(new SvgUnit(y2));
            return point;
        }

        /// <summary>
        /// Corner marker: a group carrying the given ID with one red circle of radius 24 centred on
        /// the point; the builders pass IDs from CornerReader.GetStyleID, so the ID sits on the
        /// group and not on the circle.
        /// </summary>
        private static SvgGroup Circle(string id, float x1, float y1)
        {
            var group = new SvgGroup {ID=id};
            var circle = new SvgCircle();
            circle.CenterX = new SvgUnit(x1);
            circle.CenterY = new SvgUnit(y1);
            circle.Radius = 24;
            circle.Color = new SvgColourServer(Color.Red);
            group.Children.Add(circle);
            return group;
        }

        /// <summary>
        /// Height marker for one parameter: two concentric red circles (radii 4 and 2), a short
        /// leader line and an "h=" label, all in a group whose ID is "paramline_" plus the id. For
        /// example, id "7" at (100, 50) draws the leader to (110, 40) and places "h=7" at (112,
        /// 40).
        /// </summary>
        private static SvgGroup CircleHeight(string id, float x1, float y1)
        {
            var gr = new SvgGroup {ID=$"paramline_{id}"};
            var circle = new SvgCircle();
            circle.CenterX = x1;
            circle.CenterY = y1;
            circle.Radius = 4;
            circle.Color = new SvgColourServer(Color.Red);
            gr.Children.Add(circle);

            circle = new SvgCircle();
            circle.CenterX = x1;
            circle.CenterY = y1;
            circle.Radius = 2;
            circle.Color = new SvgColourServer(Color.Red);
            gr.Children.Add(circle);

            var line = new SvgLine();
            line.StartX = x1;
            line.StartY = y1;
            // The leader runs 10 units right and 10 units up, because SVG y grows downward.
            line.EndX = x1 + 10;
            line.EndY = y1 - 10;
            gr.Children.Add(line);

            // The label starts 2 units past the leader's end, so the text does not touch the line.
            var h = TextBlock($"h={id}", x1 + 12, y1 - 10, SvgTextAnchor.Start, 10);
            gr.Children.Add(h);

            return gr;
        }

        /// <summary>
        /// Connector between two WPF points, converted to float; DrawParameters uses it to join a
        /// hood edge's midpoint to the midpoint of the shifted eave line. The group has no ID, so
        /// it takes its identity from the parent.
        /// </summary>
        private static SvgGroup HoodPar(Point p1, Point p2)
        {
            var gp = new SvgGroup();


            var point = new SvgPolyline();
            point.Points = new SvgPointCollection();
            point.Points.Add(new SvgUnit((float) p1.X));
            point.Points.Add(new SvgUnit((float) p1.Y));
            point.Points.Add(new SvgUnit((float) p2.X));
            point.Points.Add(new SvgUnit((float) p2.Y));
            gp.Children.Add(point);

            return gp;
        }

        /// <summary>
        /// Dashed line (3 on, 1 off) wrapped in its own group; DrawParameters uses it for the eave
        /// line offset from a hood edge.
        /// </summary>
        private static SvgGroup HoodLine(float x1, float y1, float x2, float y2)
        {
            var gp = new SvgGroup();


            var point = new SvgPolyline();
            point.Points = new SvgPointCollection();
            point.Points.Add(new SvgUnit(x1));
            point.Points.Add(new SvgUnit(y1));
            point.Points.Add(new SvgUnit(x2));
            point.Points.Add(new SvgUnit(y2));
            point.StrokeDashArray = new SvgUnitCollection();
            point.StrokeDashArray.Add(new SvgUnit(3));
            point.StrokeDashArray.Add(new SvgUnit(1));
            gp.Children.Add(point);

            return gp;
        }

        /// <summary>
        /// Draws the "L" dimension as a group with the fixed ID "paramline_L", so every call
        /// produces the same ID. The group holds a dotted main line from start to end and a dotted
        /// tick at the end. A third line runs from the start to the tip of the tick.
        /// </summary>
        private static SvgGroup ScopeLine(float x1, float y1, float x2, float y2)
        {
            var group = new SvgGroup {ID=$"paramline_L"};

            var point = new SvgPolyline();
            point.Points = new SvgPointCollection();
            point.Points.Add(new SvgUnit(x1));
            point.Points.Add(new SvgUnit(y1));
            point.Points.Add(new SvgUnit(x2));
            point.Points.Add(new SvgUnit(y2));
            // Dash 1 and gap 3 gives a dotted look, the reverse of HoodLine's 3/1 pattern.
            point.StrokeDashArray = new SvgUnitCollection();
            point.StrokeDashArray.Add(new SvgUnit(1));
            point.StrokeDashArray.Add(new SvgUnit(3));
            group.Children.Add(point);

            point = new SvgPolyline();
            point.Points = new SvgPointCollection();
            point.Points.Add(new SvgUnit(x2));
            point.Points.Add(new SvgUnit(y2));
            // Exact float equality, so only a perfectly vertical line takes this branch. Its tick
            // then goes left by x2/20; for example x1 = x2 = 200 and y2 = 300 ends the tick at
            // (190, 300).
            if (x1 == x2)
            {
                point.Points.Add(new SvgUnit(x2 - (x2 / 20)));
                point.Points.Add(new SvgUnit(y2));
            }
            else
            {
                // For any other line the tick goes up by y2/20. The tick length therefore depends
                // on the end coordinate and not on the line's length; for example y2 = 400 gives a
                // 20-unit tick.
                point.Points.Add(new SvgUnit(x2));
                point.Points.Add(new SvgUnit(y2 - (y2 / 20)));
            }

            point.StrokeDashArray = new SvgUnitCollection();
            point.StrokeDashArray.Add(new SvgUnit(1));
            point.StrokeDashArray.Add(new SvgUnit(3));
            group.Children.Add(point);

            // The third polyline repeats the tick calculation so that it ends at the same tip. It
            // gets no dash array, so it is drawn solid unless a style changes that.
            point = new SvgPolyline();
            point.Points = new SvgPointCollection();
            point.Points.Add(new SvgUnit(x1));
            point.Points.Add(new SvgUnit(y1));
            if (x1 == x2)
            {
                point.Points.Add(new SvgUnit(x2 - (x2 / 20)));
                point.Points.Add(new SvgUnit(y2));
            }
            else
            {
                point.Points.Add(new SvgUnit(x2));
                point.Points.Add(new SvgUnit(y2 - (y2 / 20)));
            }

            group.Children.Add(point);

            return group;
        }

        /// <summary>
        /// Turns a measure's begin and end positions along an edge into a line's endpoints. West
        /// and East give vertical lines at xp or xk that span begin to end in y; North and South
        /// give horizontal lines at yp or yk. For example, North with begin 120, end 380 and yp 36
        /// gives (120,36)-(380,36). Any other edge type gives a zero-length frame at the origin.
        /// </summary>
        private static TextFrame GetTextFrame(ParamEdge edgeType, float begin, float end, float xp, float yp, float xk,
            float yk)
        {
            switch (edgeType)
            {
                case ParamEdge.West:
                    return new TextFrame {x1 = xp, x2 = xp, y1 = begin, y2 = end};
                case ParamEdge.East:
                    return new TextFrame {x1 = xk, x2 = xk, y1 = begin, y2 = end};
                case ParamEdge.North:
                    return new TextFrame {y1 = yp, y2 = yp, x1 = begin, x2 = end};
                case ParamEdge.South:
                    return new TextFrame { y1 = yk, y2 = yk, x1 = begin, x2 = end };
                default:
                    return new TextFrame {x1 = 0, x2 = 0, y1 = 0, y2 = 0};
            }
        }

        /// <summary>
        /// Chooses an icon by the exact parameter name, including the degree and percent
        /// characters. An unknown name returns null, so a caller must check the result before
        /// adding it to a group.
        /// </summary>
        private static SvgGroup ScopeIcon(string selectedParameter, float x, float y,bool useExternalStyle, StyleStruct style)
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
        /// Percent icon: two black paths plus a red "%" label. Each part gets its own translate by
        /// (x, y), so the path data stays in fixed local coordinates, the same for every icon
        /// instance.
        /// </summary>
        private static SvgGroup ScopePercentIcon(float x, float y, bool useExternalStyle, StyleStruct style)
        {
            var group = new SvgGroup();
            var path = new SvgPath();
            path.Stroke = new SvgColourServer(Color.Black);
            // The stroke width is set on the colour server object itself.
            path.Stroke.StrokeWidth = new SvgUnit(1f);
            path.StrokeMiterLimit = 4;
            path.StrokeDashArray = new SvgUnitCollection();
            path.StrokeDashArray.Add(new SvgUnit(1));
            path.StrokeDashArray.Add(new SvgUnit(3));
            // The first path uses the same dotted 1/3 dash pattern as ScopeLine.
            path.PathData = SvgPathBuilder.Parse("m 0.71428572,0.21934647 0,32.85714253");
            var translate = new SvgTranslate(x, y);
            path.Transforms = new SvgTransformCollection();
            path.Transforms.Add(translate);

            var path2 = new SvgPath();
            path2.Stroke = new SvgColourServer(Color.Black);
            path2.Stroke.StrokeWidth = new SvgUnit(1f);
            path2.StrokeMiterLimit = 4;
            path2.PathData = SvgPathBuilder.Parse("m 0,0.21934647 62.142857,33.57142853 -61.42857128,0");
            translate = new SvgTranslate(x, y);
            path2.Transforms = new SvgTransformCollection();
            path2.Transforms.Add(translate);

            // CreateText returns a group, so the translate is placed on that group and moves all
            // its text lines together. The label sits at local (30, 30), inside the icon.
            var text = CreateText("%", 30, 30, Color.Red, new SvgUnit(12), useExternalStyle, style);
            translate = new SvgTranslate(x, y);
            text.Transforms = new SvgTransformCollection();
            text.Transforms.Add(translate);

            group.Children.Add(path);
            group.Children.Add(path2);
            group.Children.Add(text);

            return group;
        }

        /// <summary>
        /// Angle icon: the same two black paths as the percent icon, plus a red path with stroke
        /// width 2 and a red "α" label at local (30, 30).
        /// </summary>
        private static SvgGroup ScopeAlfaIcon(float x, float y, bool useExternalStyle, StyleStruct style)
        {
            var group = new SvgGroup();
            var path = new SvgPath();
            path.Stroke = new SvgColourServer(Color.Black);
            path.Stroke.StrokeWidth = new SvgUnit(1f);
            path.StrokeMiterLimit = 4;
            path.StrokeDashArray = new SvgUnitCollection();
            path.StrokeDashArray.Add(new SvgUnit(1));
            path.StrokeDashArray.Add(new SvgUnit(3));
            path.PathData = SvgPathBuilder.Parse("m 0.71428572,0.21934647 0,32.85714253");
            var translate = new SvgTranslate(x, y);
            path.Transforms = new SvgTransformCollection();
            path.Transforms.Add(translate);

            var path2 = new SvgPath();
            path2.Stroke = new SvgColourServer(Color.Black);
            path2.Stroke.StrokeWidth = new SvgUnit(1f);
            path2.StrokeMiterLimit = 4;
            path2.PathData = SvgPathBuilder.Parse("m 0,0.21934647 62.142857,33.57142853 -61.42857128,0");
            translate = new SvgTranslate(x, y);
            path2.Transforms = new SvgTransformCollection();
            path2.Transforms.Add(translate);

            var path3 = new SvgPath();
            path3.Stroke = new SvgColourServer(Color.Red);
            // The red path uses a miter limit of 0, unlike the black paths, which use 4.
            path3.StrokeMiterLimit = 0;
            path3.Stroke.StrokeWidth = new SvgUnit(2f);
            path3.PathData = SvgPathBuilder.Parse(
                "m 12.037121,33.273367 a 48.287472,47.379444 0 0 1 5.9323,-22.752718 l 42.355172,22.75272 z");
            translate = new SvgTranslate(x, y);
            path3.Transforms = new SvgTransformCollection();
            path3.Transforms.Add(translate);

            var text = CreateText("α", 30, 30, Color.Red, new SvgUnit(12), useExternalStyle, style);
            translate = new SvgTranslate(x, y);
            text.Transforms = new SvgTransformCollection();
            text.Transforms.Add(translate);

            group.Children.Add(path);
            group.Children.Add(path2);
            group.Children.Add(path3);
            group.Children.Add(text);

            return group;
        }

        /// <summary>
        /// Builds the caption for a scope parameter. Angles and percentages are rounded to two
        /// decimals with Math.Round, so 35.456 gives "ALFA°=35.46°". L is printed unrounded with a
        /// "cm" suffix, for example "L=420cm". Interpolation formats numbers with the current
        /// culture, so the decimal separator can vary; an unknown name returns an empty string.
        /// </summary>
        private static string ScopeDescription(RoofDesign roof, string selectedParameter)
        {

            switch (selectedParameter)
            {
                case "ALFA°":
                    return $"{selectedParameter}={Math.Round(roof.Parameters[selectedParameter].Value, 2)}°";
                case "ALFA%":
                    return $"{selectedParameter}={Math.Round(roof.Parameters[selectedParameter].Value, 2)}%";
                case "L":
                    return $"{selectedParameter}={roof.Parameters[selectedParameter].Value}cm";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// L icon: a dotted vertical path, a horizontal base path, a red diagonal path and a red
        /// "L" label at local (30, 10), so the letter sits higher than in the other two icons.
        /// </summary>
        private static SvgGroup ScopeLIcon(float x, float y, bool useExternalStyles, StyleStruct style)
        {
            var group = new SvgGroup();
            var path = new SvgPath();
            path.Stroke = new SvgColourServer(Color.Black);
            path.Stroke.StrokeWidth = new SvgUnit(1f);
            path.StrokeMiterLimit = 4;
            path.StrokeDashArray = new SvgUnitCollection();
            path.StrokeDashArray.Add(new SvgUnit(1));
            path.StrokeDashArray.Add(new SvgUnit(3));
            path.PathData = SvgPathBuilder.Parse("m 0.71428572,0.21934647 0,32.85714253");
            var translate = new SvgTranslate(x, y);
            path.Transforms = new SvgTransformCollection();
            path.Transforms.Add(translate);

            var path2 = new SvgPath();
            path2.Stroke = new SvgColourServer(Color.Black);
            path2.Stroke.StrokeWidth = new SvgUnit(1f);
            path2.StrokeMiterLimit = 4;
            path2.PathData = SvgPathBuilder.Parse("m 0.5,33.862203 61.5,0");
            translate = new SvgTranslate(x, y);
            path2.Transforms = new SvgTransformCollection();
            path2.Transforms.Add(translate);

            var path3 = new SvgPath();
            path3.Stroke = new SvgColourServer(Color.Red);
            path3.Stroke.StrokeWidth = new SvgUnit(1f);
            path3.StrokeMiterLimit = 4;
            path3.PathData = SvgPathBuilder.Parse("M 62.75708,33.873102 0.24536783,0.36501316");
            translate = new SvgTranslate(x, y);
            path3.Transforms = new SvgTransformCollection();
            path3.Transforms.Add(translate);

            var text = CreateText("L", 30, 10, Color.Red, new SvgUnit(12), useExternalStyles, style);
            translate = new SvgTranslate(x, y);
            text.Transforms = new SvgTransformCollection();
            text.Transforms.Add(translate);

            group.Children.Add(path);
            group.Children.Add(path2);
            group.Children.Add(path3);
            group.Children.Add(text);

            return group;
        }

        /// <summary>
        /// Dimension line with end markers. The ID "paramline_" plus the parameter name lets styles
        /// or scripts find the line. The markers are referenced as "#stopMV" and "#stopMH", so the
        /// document must contain markers built by StopM_V and StopM_H with an empty index; every
        /// builder in this class adds them that way.
        /// </summary>
        private static SvgPolyline ParameterLine(TextFrame frame, string parname, bool userExternalStyles)
        {
            SvgPolyline svgPar = null;
            svgPar = Line(frame.x1, frame.y1, frame.x2, frame.y2);
            svgPar.ID = $"paramline_{parname}";
            // A vertical frame gets the marker rotated by Orient 90, so the stop tick lies across
            // the line in both directions.
            if (frame.x1 == frame.x2)
            {
                svgPar.MarkerStart = new Uri("url(#stopMV)", UriKind.Relative);
                svgPar.MarkerEnd = new Uri("url(#stopMV)", UriKind.Relative);
            }
            else
            {
                svgPar.MarkerStart = new Uri("url(#stopMH)", UriKind.Relative);
                svgPar.MarkerEnd = new Uri("url(#stopMH)", UriKind.Relative);
            }

            return svgPar;
        }

        /// <summary>
        /// Draws the dimension overlay in screen coordinates, scaling model lengths itself with
        /// scaleXY around (xCenter, yCenter). SvgRoofDesign puts it in an untransformed group. It
        /// draws a square outer frame, then the L scope line, height markers, eave offsets, and
        /// finally a labelled dimension line for each remaining visible measure.
        /// </summary>
        private static SvgGroup DrawParameters(string index, RoofDesign roof, double screenWidth, float scaleXY,
            float xCenter, float yCenter, float fontSize, bool useExternalStyles)
        {
            // Inner frame inset by 0.1085 of the width on every side; y also uses screenWidth, so
            // the frame is square like the viewBox of SvgRoofDesign. For example, screenWidth 800
            // puts it from 86.8 to 713.2.
            var bgpx1 = 0.1085f * (float) screenWidth;
            var bgpy1 = 0.1085f * (float) screenWidth;
            var bgpx2 = (float) (screenWidth - 0.1085f * (float) screenWidth);
            var bgpy2 = (float) (screenWidth - 0.1085f * (float) screenWidth);

            // Outer frame inset by 0.045375 of the width; with 800 it runs from 36.3 to 763.7.
            // MAIN-group measures sit on this frame and all other measures on the inner frame.
            var p1X = 0.045375f * (float) screenWidth;
            var p1Y = 0.045375f * (float) screenWidth;
            var p2X = (float) (screenWidth - 0.045375f * (float) screenWidth); 
            var p2Y = (float) (screenWidth - 0.045375f * (float) screenWidth);

            var group = new SvgGroup();

            // The four outer-frame sides, drawn in order: left, top, right, bottom.
            var lines = Line(p1X, p1Y, p1X, p2Y);
            ApplyDefaultStyle(lines,useExternalStyles,SvgStyles.svgparamframestyle);
            group.Children.Add(lines);
            lines = Line(p1X, p1Y, p2X, p1Y);
            ApplyDefaultStyle(lines, useExternalStyles, SvgStyles.svgparamframestyle);
            group.Children.Add(lines);
            lines = Line(p2X, p1Y, p2X, p2Y);
            ApplyDefaultStyle(lines, useExternalStyles, SvgStyles.svgparamframestyle);
            group.Children.Add(lines);
            lines = Line(p1X, p2Y, p2X, p2Y);
            ApplyDefaultStyle(lines, useExternalStyles, SvgStyles.svgparamframestyle);
            group.Children.Add(lines);

            // The first non-Scope measure whose parameter name equals roof.ML's name gives the
            // span of the L line, and the matching measure for roof.WL gives its position across.
            // If either is missing, no L line is drawn.
            var scop = roof.Measures().FirstOrDefault(P =>
                P.ParameterEdge != ParamEdge.Scope && P.Parameter.Name == roof.ML.Name);
            var scopw = roof.Measures().FirstOrDefault(P =>
                P.ParameterEdge != ParamEdge.Scope && P.Parameter.Name == roof.WL.Name);

            if (scop != null && scopw != null)
            {
                var out_group = new SvgGroup();

                /* GŁÓWNE WYMIARY */
                var begin = (float) (scop.BeginEdge * scaleXY);
                // Model lengths are multiplied by scaleXY. For West and East edges the result is
                // subtracted from yCenter, so larger values go up the screen; for other edges it
                // is added to xCenter. For example, BeginEdge 500, scaleXY 0.2 and yCenter 400 on
                // a West edge give 300.
                var end = (float) (scop.EndEdge * scaleXY);
                begin = scop.ParameterEdge == ParamEdge.West || scop.ParameterEdge == ParamEdge.East
                    ? yCenter - begin
                    : xCenter + begin;
                end = scop.ParameterEdge == ParamEdge.West || scop.ParameterEdge == ParamEdge.East
                    ? yCenter - end
                    : xCenter + end;
                // With several slopes, the end is pulled to the midpoint of the span; begin 100
                // and end 300 become begin 100 and end 200.
                if (roof.MultiSlopes)
                {
                    end = end - ((end - begin) / 2);
                }

                // The WL measure goes through the same edge-dependent mapping, and the result of
                // roof.LParamPos on that span becomes the fixed coordinate of the L line.
                var PScope = (float) (scopw.BeginEdge * scaleXY);
                var KScope = (float) (scopw.EndEdge * scaleXY);
                PScope = scopw.ParameterEdge == ParamEdge.West || scopw.ParameterEdge == ParamEdge.East
                    ? yCenter - PScope
                    : xCenter + PScope;
                KScope = scopw.ParameterEdge == ParamEdge.West || scopw.ParameterEdge == ParamEdge.East
                    ? yCenter - KScope
                    : xCenter + KScope;
                var mlrelative = roof.LParamPos(PScope, KScope);

                TextFrame text;
                // A vertical edge puts mlrelative into the x slots of GetTextFrame; a horizontal
                // edge puts it into the y slots.
                if (scop.ParameterEdge == ParamEdge.East || scop.ParameterEdge == ParamEdge.West)
                {
                    text = GetTextFrame(scop.ParameterEdge, begin, end, mlrelative, 0, mlrelative, 0);
                }
                else
                {
                    text = GetTextFrame(scop.ParameterEdge, begin, end, 0, mlrelative, 0, mlrelative);
                }

                /* GŁÓWNE LINIE */
                var scope = ScopeLine(text.x1, text.y1, text.x2, text.y2);
                // The "L" label is always placed with rotation 0, even on a vertical line, so it
                // reads horizontally beside the line.
                var svgtext = TextBlockOnLine($"L", text.x1, text.y1, text.x2, text.y2, 0, TextPosition.Above,
                    fontSize);
                scope.Children.Add(svgtext);
                // For a group, ApplyDefaultStyle only adds a class in external mode; in inline
                // mode a group matches none of its cases, so nothing changes.
                ApplyDefaultStyle(scope,useExternalStyles,SvgStyles.svgsegment);
                out_group.Children.Add(scope);

                group.Children.Add(out_group);
            }

            // Height measures are shown only when their parameter group is visible. BeginEdge is
            // used as x and EndEdge as y, and both are added to the centres with no y flip, unlike
            // the edge-based measures.
            foreach (var measure in roof.Measures().Where(P => P.ParameterEdge == ParamEdge.Height).ToList())
            {
                if (measure.Parameter.RoofParameterGroup.ParameterGroupVisible)
                {
                    var out_group = new SvgGroup();
                    var x = (float) (measure.BeginEdge * scaleXY) + xCenter;
                    var y = (float) (measure.EndEdge * scaleXY) + yCenter;
                    var circleGroup = CircleHeight($"{measure.Parameter.ID}", x, y);
                    ApplyDefaultStyle(circleGroup, useExternalStyles,SvgStyles.svgsegment);
                    out_group.Children.Add(circleGroup);
                    group.Children.Add(out_group);
                }
            }

            // For each Eaves measure, every hood edge of every roof of the object is redrawn,
            // shifted outward by the measure. hoodpoints collects the connectors under the fixed
            // ID "paramline_XE".
            foreach (var measure in roof.Measures().Where(P => P.ParameterEdge == ParamEdge.Eaves).ToList())
            {
                var out_group = new SvgGroup();

                var hoodpoints = new SvgGroup();
                hoodpoints.ID = $"paramline_XE";

                foreach (var hood in roof.DmdObject.DmdObjectRoofs)
                {
                    // RoofEdgeType is stored as a byte, so the enum is cast before comparing.
                    var edges = hood.EdgeList.Where(k => k.RoofEdgeType == (byte)RoofEdgeType.Hood).ToList();

                    foreach (var edge in edges)
                    {
                        // The two flags from EntityOperations.EdgeIsParallelOrPerpendicular decide
                        // which axis gets the offset. The first is fed the X coordinates of the
                        // edge and the second the Y coordinates; an edge can get an x offset, a y
                        // offset, both or neither.
                        var parallel = EntityOperations.EdgeIsParallelOrPerpendicular(edge.Point1.X, edge.Point2.X);
                        var perpendicular = EntityOperations.EdgeIsParallelOrPerpendicular(edge.Point1.Y, edge.Point2.Y);
                        var outline = edge.HoodOutline();
                        // Edges whose HoodOutline returns null are skipped and get no offset line.
                        if (outline != null)
                        {
                            // The outline angle sets the sign: 90 flips the x offset and 180 flips
                            // the y offset; all other angles keep them positive.
                            var fx = outline.Angle == 90 ? -1 : 1;
                            var fy = outline.Angle == 180 ? -1 : 1;
                            // The offset is the measure's value converted by
                            // InputMeasureToBaseMeasure with the metric system. For example, a
                            // converted value of 30 on a parallel edge with angle 90 gives dfx =
                            // -30, so the line moves 30 units toward larger x before scaling.
                            var dfx = parallel
                                ? roof.InputMeasureToBaseMeasure(measure.MeasureValue, MeasurementSystem.Metric) *
                                  fx
                                : 0;
                            var dfy = perpendicular
                                ? roof.InputMeasureToBaseMeasure(measure.MeasureValue, MeasurementSystem.Metric) *
                                  fy
                                : 0;


                            // The offset is subtracted in model units before scaling, then the
                            // centre is added. Edge y values are used as stored, while outlines
                            // elsewhere negate YCalc.
                            var hp1X = (float)((edge.Point1.X - dfx) * scaleXY) + xCenter;
                            var hp1Y = (float)((edge.Point1.Y - dfy) * scaleXY) + yCenter;
                            var hp2X = (float)((edge.Point2.X - dfx) * scaleXY) + xCenter;
                            var hp2Y = (float)((edge.Point2.Y - dfy) * scaleXY) + yCenter;

                            var edgex1 = edge.Point1.X * scaleXY + xCenter;
                            var edgex2 = edge.Point2.X * scaleXY + xCenter;
                            var edgey1 = edge.Point1.Y * scaleXY + yCenter;
                            var edgey2 = edge.Point2.Y * scaleXY + yCenter;
                            var edgepoint = new Point(edgex1, edgey1);
                            var edgepoint2 = new Point(edgex2, edgey2);

                            // The connector joins the midpoint of the original edge to the
                            // midpoint of the shifted line, giving the dimension for the eave
                            // offset.
                            var midpoint = MathAlgorithms.LineMidPoint(edgepoint, edgepoint2);
                            var hoodpoint = new Point(hp1X, hp1Y);
                            var hoodpoint2 = new Point(hp2X, hp2Y);
                            var hoodmidpoint = MathAlgorithms.LineMidPoint(hoodpoint, hoodpoint2);

                            var hoodline = HoodLine(hp1X,hp1Y,hp2X,hp2Y);
                            var hpar = HoodPar(midpoint, hoodmidpoint);
                            hoodpoints.Children.Add(hpar);
                            out_group.Children.Add(hoodline);


                        }


                    }
                    group.Children.Add(out_group);
                    
                    // Both groups are styled after they are added; as with other groups, this only
                    // has an effect in external mode.
                    ApplyDefaultStyle(out_group, useExternalStyles,SvgStyles.svgsegment);
                    group.Children.Add(hoodpoints);
                    ApplyDefaultStyle(hoodpoints, useExternalStyles,SvgStyles.svgsegment);
                }

            }

            // All measures other than Scope, Height and Eaves become labelled dimension lines,
            // again only for visible parameter groups.
            foreach (var measure in roof.Measures().Where(P =>
                P.ParameterEdge != ParamEdge.Scope && P.ParameterEdge != ParamEdge.Height &&
                P.ParameterEdge != ParamEdge.Eaves))
            {
                if (measure.Parameter.RoofParameterGroup.ParameterGroupVisible)
                {
                    var pbegin = (float) (measure.BeginEdge * scaleXY);
                    var pend = (float) (measure.EndEdge * scaleXY);
                    // Same axis mapping as for the L line: West and East go up from yCenter, the
                    // other edges go right from xCenter.
                    pbegin = measure.ParameterEdge == ParamEdge.West || measure.ParameterEdge == ParamEdge.East
                        ? yCenter - pbegin
                        : xCenter + pbegin;
                    pend = measure.ParameterEdge == ParamEdge.West || measure.ParameterEdge == ParamEdge.East
                        ? yCenter - pend
                        : xCenter + pend;

                    TextFrame frame;
                    // ParameterGroup is compared as an int. MAIN measures are drawn on the outer
                    // frame and all others on the inner frame, so the two groups do not overlap.
                    if (measure.Parameter.RoofParameterGroup.ParameterGroup == (int) ParameterGroup.MAIN)
                    {
                        frame = GetTextFrame(measure.ParameterEdge, pbegin, pend, p1X, p1Y, p2X,
                            p2Y);
                    }
                    else
                    {
                        frame = GetTextFrame(measure.ParameterEdge, pbegin, pend, bgpx1, bgpy1, bgpx2, bgpy2);
                    }

                    // A vertical frame rotates both labels by 90, which makes TextBlockOnLine use
                    // its 45 to 175 branch and shift the text sideways instead of up or down.
                    var degreeOffsetY = frame.x1 == frame.x2 ? 90 : 0;
                    var out_group = new SvgGroup();
                    var svgPar = ParameterLine(frame, measure.Parameter.Name, useExternalStyles);
                    ApplyDefaultStyle(svgPar,useExternalStyles, SvgStyles.svgsegment);
                    // The parameter name goes above the line and the raw value with " cm" goes
                    // below it. The value is not rounded, unlike in ScopeDescription.
                    var poj = TextBlockOnLine($"{measure.Parameter.Name}", frame.x1, frame.y1, frame.x2, frame.y2,
                        degreeOffsetY, TextPosition.Above, fontSize);
                    ApplyDefaultStyle(poj, useExternalStyles, SvgStyles.svgsegmentlabel);
                    var wymiar = TextBlockOnLine($"{measure.Parameter.Value} cm", frame.x1, frame.y1, frame.x2, frame.y2,
                        degreeOffsetY,
                        TextPosition.Below, fontSize);
                    ApplyDefaultStyle(wymiar, useExternalStyles, SvgStyles.svgsegmentmeasure);
                    out_group.Children.Add(svgPar);
                    out_group.Children.Add(poj);
                    out_group.Children.Add(wymiar);
                    // Each dimension group is identified by "param_" plus the parameter ID.
                    out_group.ID = $"param_{measure.Parameter.ID}";
                    ApplyDefaultStyle(out_group, useExternalStyles, SvgStyles.svgsegment);
                    group.Children.Add(out_group);
                }
            }

            return group;
        }

        /// <summary>
        /// Solid pattern: a 12 by 24 tile (times scale) in user-space units holding one rectangle
        /// with a fixed fill. It changes and returns the server it is given, so the instance
        /// already placed in the defs gets its size and content. The ID gets the index as a suffix.
        /// Every Solid* method below works the same way and differs only in ID and colour.
        /// </summary>
        private static SvgPatternServer SolidGreyPatternDark(string index, SvgPatternServer pattern,
            float scale)
        {
            // Callers pass scale = 1/drawScale; after the drawing's scale transform, each tile
            // therefore stays 12 by 24 screen units whatever the model size.
            pattern.Width = new SvgUnit(12 * scale);
            pattern.Height = new SvgUnit(24 * scale);
            pattern.PatternUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.X = 0;
            pattern.Y = 0;
            pattern.PatternContentUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.ID = "SolidGreyDark" + index;

            var rec = new SvgRectangle()
                {Width = new SvgUnit(12 * scale), Height = new SvgUnit(24 * scale)};
            rec.Fill = new SvgColourServer(ColorTranslator.FromHtml("#444444"));
            pattern.Children.Add(rec);

            return pattern;
        }
        /// <summary>
        /// Light variant of the grey pattern; SetPatternLight uses it for outlines that are not at
        /// angle 0 or 270.
        /// </summary>
        private static SvgPatternServer SolidGreyPatternLight(string index, SvgPatternServer pattern,
            float scale)
        {
            pattern.Width = new SvgUnit(12 * scale);
            pattern.Height = new SvgUnit(24 * scale);
            pattern.PatternUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.X = 0;
            pattern.Y = 0;
            pattern.PatternContentUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.ID = "SolidGreyLight" + index;

            var rec = new SvgRectangle()
                { Width = new SvgUnit(12 * scale), Height = new SvgUnit(24 * scale) };
            rec.Fill = new SvgColourServer(ColorTranslator.FromHtml("#565656"));
            pattern.Children.Add(rec);

            return pattern;
        }


        /// <summary>
        /// Blue solid tile for outlines facing angle 0 or 270, chosen through SetPatternDark.
        /// </summary>
        private static SvgPatternServer SolidBluePatternDark(string index, SvgPatternServer pattern,
            float scale)
        {
            pattern.Width = new SvgUnit(12 * scale);
            pattern.Height = new SvgUnit(24 * scale);
            pattern.PatternUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.X = 0;
            pattern.Y = 0;
            pattern.PatternContentUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.ID = "SolidBlueDark" + index;

            var rec = new SvgRectangle()
                { Width = new SvgUnit(12 * scale), Height = new SvgUnit(24 * scale) };
            rec.Fill = new SvgColourServer(ColorTranslator.FromHtml("#71c0c9"));
            pattern.Children.Add(rec);

            return pattern;
        }

        /// <summary>
        /// Dark red solid tile; its ID is "SolidRedDark" plus the index.
        /// </summary>
        private static SvgPatternServer SolidRedDark(string index, SvgPatternServer pattern,
            float scale)
        {
            pattern.Width = new SvgUnit(12 * scale);
            pattern.Height = new SvgUnit(24 * scale);
            pattern.PatternUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.X = 0;
            pattern.Y = 0;
            pattern.PatternContentUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.ID = "SolidRedDark" + index;

            var rec = new SvgRectangle()
                { Width = new SvgUnit(12 * scale), Height = new SvgUnit(24 * scale) };
            rec.Fill = new SvgColourServer(ColorTranslator.FromHtml("#AA0A1E"));
            pattern.Children.Add(rec);

            return pattern;
        }

        /// <summary>
        /// Dark light-red tile; it uses the same fill colour as SolidRedDark under a different ID.
        /// </summary>
        private static SvgPatternServer SolidLightRedPatternDark(string index, SvgPatternServer pattern,
            float scale)
        {
            pattern.Width = new SvgUnit(12 * scale);
            pattern.Height = new SvgUnit(24 * scale);
            pattern.PatternUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.X = 0;
            pattern.Y = 0;
            pattern.PatternContentUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.ID = "SolidLightRedDark" + index;

            var rec = new SvgRectangle()
                { Width = new SvgUnit(12 * scale), Height = new SvgUnit(24 * scale) };
            rec.Fill = new SvgColourServer(ColorTranslator.FromHtml("#AA0A1E"));
            pattern.Children.Add(rec);

            return pattern;
        }
        /// <summary>
        /// Light blue solid tile for outlines that are not at angle 0 or 270.
        /// </summary>
        private static SvgPatternServer SolidBluePatternLight(string index, SvgPatternServer pattern,
            float scale)
        {
            pattern.Width = new SvgUnit(12 * scale);
            pattern.Height = new SvgUnit(24 * scale);
            pattern.PatternUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.X = 0;
            pattern.Y = 0;
            pattern.PatternContentUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.ID = "SolidBlueLight" + index;

            var rec = new SvgRectangle()
                { Width = new SvgUnit(12 * scale), Height = new SvgUnit(24 * scale) };
            rec.Fill = new SvgColourServer(ColorTranslator.FromHtml("#8edce5"));
            pattern.Children.Add(rec);

            return pattern;
        }

        /// <summary>
        /// Light red solid tile.
        /// </summary>
        private static SvgPatternServer SolidRedPatternLight(string index, SvgPatternServer pattern,
            float scale)
        {
            pattern.Width = new SvgUnit(12 * scale);
            pattern.Height = new SvgUnit(24 * scale);
            pattern.PatternUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.X = 0;
            pattern.Y = 0;
            pattern.PatternContentUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.ID = "SolidRedLight" + index;

            var rec = new SvgRectangle()
                    { Width = new SvgUnit(12 * scale), Height = new SvgUnit(24 * scale) };
            rec.Fill = new SvgColourServer(ColorTranslator.FromHtml("#E30521"));
            pattern.Children.Add(rec);

            return pattern;
        }
        /// <summary>
        /// Light light-red tile; same colour as SolidRedPatternLight under its own ID.
        /// </summary>
        private static SvgPatternServer SolidLightRedPatternLight(string index, SvgPatternServer pattern,
            float scale)
        {
            pattern.Width = new SvgUnit(12 * scale);
            pattern.Height = new SvgUnit(24 * scale);
            pattern.PatternUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.X = 0;
            pattern.Y = 0;
            pattern.PatternContentUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.ID = "SolidLightRedLight" + index;

            var rec = new SvgRectangle()
                { Width = new SvgUnit(12 * scale), Height = new SvgUnit(24 * scale) };
            rec.Fill = new SvgColourServer(ColorTranslator.FromHtml("#E30521"));
            pattern.Children.Add(rec);

            return pattern;
        }



        /// <summary>
        /// Corrugated pattern: a 12 by 24 tile with two gradient-filled rectangles, both starting
        /// at x=0. The 8-wide rectangle is drawn first and the 4-wide one on top of it, so the tile
        /// shows bands at 0–4 and 4–8 and an empty strip at 8–12. With scale 2 the tile is 24 by 48
        /// and the rectangles are 16 and 8 wide.
        /// </summary>
        private static SvgPatternServer TrapezPatternDark(string index, SvgPatternServer pattern,
            float scale)
        {
            pattern.Width = new SvgUnit(12 * scale);
            pattern.Height = new SvgUnit(24 * scale);
            pattern.PatternUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.X = 0;
            pattern.Y = 0;
            pattern.PatternContentUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.ID = "TrapezDark" + index;

            var grad = new SvgLinearGradientServer();
            // Y1 equals Y2, so the gradient runs horizontally.
            grad.X1 = new SvgUnit(4);
            grad.X2 = new SvgUnit(12);
            grad.Y1 = new SvgUnit(12);
            grad.Y2 = new SvgUnit(12);
            grad.ID = "TrapezDarkSVGID_1_" + index;

            {
                // Each stop is added both to the gradient's children and to its Stops list.
                var stops = new List<SvgGradientStop>();
                var stop = CreateGradientStop(0, "#A6A8AB");
                stops.Add(stop);
                grad.Children.Add(stop);
                stop = CreateGradientStop(1, "#808184");
                stops.Add(stop);
                grad.Children.Add(stop);
                grad.Stops.AddRange(stops);
            }

            // The gradient is added to the pattern before the rectangle that uses it as a fill.
            pattern.Children.Add(grad);

            var rec = new SvgRectangle
                {Width = new SvgUnit(8f * scale), Height = new SvgUnit(24 * scale)};
            rec.Fill = grad;
            pattern.Children.Add(rec);

            // Second gradient, from x 0 to 4, for the narrower rectangle drawn on top.
            grad = new SvgLinearGradientServer();
            grad.X1 = new SvgUnit(0);
            grad.X2 = new SvgUnit(4);
            grad.Y1 = new SvgUnit(12);
            grad.Y2 = new SvgUnit(12);
            grad.ID = "TrapezDarkSVGID_2_" + index;

            {
                var stops = new List<SvgGradientStop>();
                var stop = CreateGradientStop(0, "#6D6E70");
                stops.Add(stop);
                grad.Children.Add(stop);
                stop = CreateGradientStop(1, "#58595B");
                stops.Add(stop);
                grad.Children.Add(stop);
                grad.Stops.AddRange(stops);
            }

            pattern.Children.Add(grad);

            rec = new SvgRectangle
                {Width = new SvgUnit(4f * scale), Height = new SvgUnit(24 * scale)};
            rec.Fill = grad;
            pattern.Children.Add(rec);

            return pattern;
        }

        /// <summary>
        /// Fills the dark pattern server for the chosen type. PatternType.None or any unlisted
        /// value returns null and leaves the server empty in the defs; outlines then fall back to
        /// transparent fills because of the separate None check.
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
                case PatternType.SolidLightRed:
                    return SolidLightRedPatternDark(index, pattern, scale);
                case PatternType.SolidRed:
                    return SolidRedDark(index, pattern, scale);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Light counterpart of SetPatternDark; each branch calls the Light builder of the same
        /// family, and the same types return null.
        /// </summary>
        private static SvgPatternServer SetPatternLight(PatternType patternType, string index,
            SvgPatternServer pattern, float scale)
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
                case PatternType.SolidLightRed:
                    return SolidLightRedPatternLight(index, pattern, scale);
                case PatternType.SolidRed:
                    return SolidRedPatternLight(index, pattern, scale);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Light corrugated tile: same geometry as TrapezPatternDark, with lighter stops on the
        /// wide band and the same stops on the narrow one.
        /// </summary>
        private static SvgPatternServer TrapezPatternLight(string index, SvgPatternServer pattern,
            float scale)
        {
            pattern.Width = new SvgUnit(12 * scale);
            pattern.Height = new SvgUnit(24 * scale);
            pattern.PatternUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.X = 0;
            pattern.Y = 0;
            pattern.PatternContentUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.ID = "TrapezLight" + index;

            var grad = new SvgLinearGradientServer();
            grad.X1 = new SvgUnit(4);
            grad.X2 = new SvgUnit(12);
            grad.Y1 = new SvgUnit(12);
            grad.Y2 = new SvgUnit(12);
            grad.ID = "TrapezLightSVGID_1_" + index;

            {
                var stops = new List<SvgGradientStop>();
                var stop = CreateGradientStop(0, "#D0D2D3");
                stops.Add(stop);
                grad.Children.Add(stop);
                stop = CreateGradientStop(1, "#A6A8AB");
                stops.Add(stop);
                grad.Children.Add(stop);
                grad.Stops.AddRange(stops);
            }

            pattern.Children.Add(grad);

            var rec = new SvgRectangle
                    { Width = new SvgUnit(8f * scale), Height = new SvgUnit(24 * scale) };
            rec.Fill = grad;
            pattern.Children.Add(rec);

            grad = new SvgLinearGradientServer();
            grad.X1 = new SvgUnit(0);
            grad.X2 = new SvgUnit(4);
            grad.Y1 = new SvgUnit(12);
            grad.Y2 = new SvgUnit(12);
            grad.ID = "TrapezLightSVGID_2_" + index;

            {
                var stops = new List<SvgGradientStop>();
                var stop = CreateGradientStop(0, "#6D6E70");
                stops.Add(stop);
                grad.Children.Add(stop);
                stop = CreateGradientStop(1, "#58595B");
                stops.Add(stop);
                grad.Children.Add(stop);
                grad.Stops.AddRange(stops);
            }

            pattern.Children.Add(grad);

            rec = new SvgRectangle
                {Width = new SvgUnit(4f * scale), Height = new SvgUnit(24 * scale)};
            rec.Fill = grad;
            pattern.Children.Add(rec);

            return pattern;
        }

        /// <summary>
        /// Tile pattern: a 10 by 14 tile (times scale) built from three horizontal gradients. One
        /// fills the whole tile, one fills a 1-high strip at y=13 and one fills a 3-high band at
        /// the top. The rectangle sizes are multiplied by scale, but the gradient coordinates are
        /// not.
        /// </summary>
        private static SvgPatternServer TilePatternDark(string index, SvgPatternServer pattern,
            float scale)
        {
            pattern.Width = new SvgUnit(10 * scale);
            pattern.Height = new SvgUnit(14 * scale);
            pattern.PatternUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.X = 0;
            pattern.Y = 0;
            pattern.PatternContentUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.ID = "TileDark" + index;

            var grad = new SvgLinearGradientServer();
            // The gradients use large absolute coordinates that the matrix below shifts back near
            // the tile origin.
            grad.X1 = new SvgUnit(955.8438f);
            grad.X2 = new SvgUnit(965.8438f);
            grad.Y1 = new SvgUnit(1231.6064f);
            grad.Y2 = new SvgUnit(1231.6064f);
            grad.ID = "TileDarkSVGID_1_" + index;

            grad.GradientTransform = new SvgTransformCollection();

            {
                // Matrix (1,0,0,1,e,f) is a pure translation. After it, this gradient runs from x
                // 0 to 10 at y 1231.6064 - 1224.6055 ≈ 7.0, the middle of the 14-high tile.
                var fl = new List<float>();
                fl.Add(1f);
                fl.Add(0);
                fl.Add(0);
                fl.Add(1);
                fl.Add(-955.8438f);
                fl.Add(-1224.6055f);
                grad.GradientTransform.Add(new SvgMatrix(fl));
            }

            {
                var stops = new List<SvgGradientStop>();
                var stop = CreateGradientStop(0, "#603813");
                stops.Add(stop);
                grad.Children.Add(stop);
                // The four stops at 0, 0.16, 0.32 and 1 give a sharp band in the first third and a
                // long blend over the rest.
                stop = CreateGradientStop(0.16f, "#A87C4F");
                stops.Add(stop);
                grad.Children.Add(stop);
                stop = CreateGradientStop(0.32f, "#3B2314");
                stops.Add(stop);
                grad.Children.Add(stop);
                stop = CreateGradientStop(1, "#9C754F");
                stops.Add(stop);
                grad.Children.Add(stop);
                grad.Stops.AddRange(stops);
            }

            pattern.Children.Add(grad);

            var rec = new SvgRectangle
                {Width = new SvgUnit(10 * scale), Height = new SvgUnit(14 * scale)};
            rec.Fill = grad;
            pattern.Children.Add(rec);

            // Same translation; y becomes 1238.1064 - 1224.6055 ≈ 13.5, the centre of the strip at
            // y 13 to 14.
            grad = new SvgLinearGradientServer();
            grad.X1 = new SvgUnit(955.8438f);
            grad.X2 = new SvgUnit(965.8438f);
            grad.Y1 = new SvgUnit(1238.1064f);
            grad.Y2 = new SvgUnit(1238.1064f);
            grad.ID = "TileDarkSVGID_2_" + index;

            grad.GradientTransform = new SvgTransformCollection();

            {
                var fl = new List<float>();
                fl.Add(1f);
                fl.Add(0);
                fl.Add(0);
                fl.Add(1);
                fl.Add(-955.8438f);
                fl.Add(-1224.6055f);
                grad.GradientTransform.Add(new SvgMatrix(fl));
            }

            {
                var stops = new List<SvgGradientStop>();
                var stop = CreateGradientStop(0, "#8A5D3B");
                stops.Add(stop);
                grad.Children.Add(stop);
                stop = CreateGradientStop(0.16f, "#C3996B");
                stops.Add(stop);
                grad.Children.Add(stop);
                stop = CreateGradientStop(0.32f, "#603813");
                stops.Add(stop);
                grad.Children.Add(stop);
                stop = CreateGradientStop(1, "#C3996B");
                stops.Add(stop);
                grad.Children.Add(stop);
                grad.Stops.AddRange(stops);
            }

            pattern.Children.Add(grad);

            // Strip along the tile's bottom edge: y = 13*scale, height 1*scale.
            rec = new SvgRectangle
                {Y = new SvgUnit(13f * scale), Width = new SvgUnit(10 * scale), Height = new SvgUnit(1f * scale)};
            rec.Fill = grad;
            pattern.Children.Add(rec);

            // Here y becomes 1226.1055 - 1224.6055 = 1.5, the centre of the 3-high top band.
            grad = new SvgLinearGradientServer();
            grad.X1 = new SvgUnit(955.8438f);
            grad.X2 = new SvgUnit(965.8438f);
            grad.Y1 = new SvgUnit(1226.1055f);
            grad.Y2 = new SvgUnit(1226.1055f);
            grad.ID = "TileDarkSVGID_3_" + index;

            grad.GradientTransform = new SvgTransformCollection();

            {
                var fl = new List<float>();
                fl.Add(1f);
                fl.Add(0);
                fl.Add(0);
                fl.Add(1);
                fl.Add(-955.8438f);
                fl.Add(-1224.6055f);
                grad.GradientTransform.Add(new SvgMatrix(fl));
            }

            {
                var stops = new List<SvgGradientStop>();
                var stop = CreateGradientStop(0, "#603813");
                stops.Add(stop);
                grad.Children.Add(stop);
                stop = CreateGradientStop(0.16f, "#8A5D3B");
                stops.Add(stop);
                grad.Children.Add(stop);
                stop = CreateGradientStop(0.32f, "#240A0F");
                stops.Add(stop);
                grad.Children.Add(stop);
                stop = CreateGradientStop(1, "#8A5D3B");
                stops.Add(stop);
                grad.Children.Add(stop);
                grad.Stops.AddRange(stops);
            }

            pattern.Children.Add(grad);

            // The top band is drawn last, so it covers the top of the full-tile rectangle.
            rec = new SvgRectangle
                {Width = new SvgUnit(10 * scale), Height = new SvgUnit(3 * scale)};
            rec.Fill = grad;
            pattern.Children.Add(rec);

            return pattern;
        }

        /// <summary>
        /// PV panel fill: a pattern sized at 100 percent holding one black rectangle of the same
        /// size. The ID is "PvPanel" plus the index.
        /// </summary>
        private static SvgPatternServer PvPanelPattern(string index, SvgPatternServer pattern,
            float scale)
        {
            pattern.Width = new SvgUnit(SvgUnitType.Percentage, 100);
            pattern.Height = new SvgUnit(SvgUnitType.Percentage, 100);
            pattern.PatternUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.X = 0;
            pattern.Y = 0;
            pattern.ID = "PvPanel" + index;
            var rec = new SvgRectangle
                { Width = new SvgUnit(SvgUnitType.Percentage, 100), Height = new SvgUnit(SvgUnitType.Percentage, 100) };
            rec.Fill = new SvgColourServer(Color.Black);
            pattern.Children.Add(rec);

            return pattern;
        }

        /// <summary>
        /// Light tile pattern: same geometry and gradient offsets as TilePatternDark, with lighter
        /// stop colours.
        /// </summary>
        private static SvgPatternServer TilePatternLight(string index, SvgPatternServer pattern,
            float scale)
        {
            pattern.Width = new SvgUnit(10 * scale);
            pattern.Height = new SvgUnit(14 * scale);
            pattern.PatternUnits = SvgCoordinateUnits.UserSpaceOnUse;
            pattern.X = 0;
            pattern.Y = 0;
            pattern.ID = "TileLight" + index;
            pattern.PatternContentUnits = SvgCoordinateUnits.UserSpaceOnUse;

            var grad = new SvgLinearGradientServer();
            grad.X1 = new SvgUnit(955.8438f);
            grad.X2 = new SvgUnit(965.8438f);
            grad.Y1 = new SvgUnit(1231.6064f);
            grad.Y2 = new SvgUnit(1231.6064f);
            grad.ID = "TileLightSVGID_1_" + index;

            grad.GradientTransform = new SvgTransformCollection();
            {
                var fl = new List<float>();
                fl.Add(1f);
                fl.Add(0);
                fl.Add(0);
                fl.Add(1);
                fl.Add(-955.8438f);
                fl.Add(-1224.6055f);
                grad.GradientTransform.Add(new SvgMatrix(fl));
            }

            {
                var stops = new List<SvgGradientStop>();
                var stop = CreateGradientStop(0, "#8A5D3B");
                stops.Add(stop);
                grad.Children.Add(stop);
                stop = CreateGradientStop(0.16f, "#C3996B");
                stops.Add(stop);
                grad.Children.Add(stop);
                stop = CreateGradientStop(0.32f, "#603813");
                stops.Add(stop);
                grad.Children.Add(stop);
                stop = CreateGradientStop(1, "#C3996B");
                stops.Add(stop);
                grad.Children.Add(stop);
                grad.Stops.AddRange(stops);
            }

            pattern.Children.Add(grad);

            var rec = new SvgRectangle
                {Width = new SvgUnit(10 * scale), Height = new SvgUnit(14 * scale)};
            rec.Fill = grad;
            pattern.Children.Add(rec);

            grad = new SvgLinearGradientServer();
            grad.X1 = new SvgUnit(955.8438f);
            grad.X2 = new SvgUnit(965.8438f);
            grad.Y1 = new SvgUnit(1238.1064f);
            grad.Y2 = new SvgUnit(1238.1064f);
            grad.ID = "TileLightSVGID_2_" + index;

            grad.GradientTransform = new SvgTransformCollection();
            {
                var fl = new List<float>();
                fl.Add(1f);
                fl.Add(0);
                fl.Add(0);
                fl.Add(1);
                fl.Add(-955.8438f);
                fl.Add(-1224.6055f);
                grad.GradientTransform.Add(new SvgMatrix(fl));
            }

            {
                var stops = new List<SvgGradientStop>();
                var stop = CreateGradientStop(0, "#8A5D3B");
                stops.Add(stop);
                grad.Children.Add(stop);
                stop = CreateGradientStop(0.16f, "#C1B49A");
                stops.Add(stop);
                grad.Children.Add(stop);
                stop = CreateGradientStop(0.32f, "#754C28");
                stops.Add(stop);
                grad.Children.Add(stop);
                stop = CreateGradientStop(1, "#C1B49A");
                stops.Add(stop);
                grad.Children.Add(stop);
                grad.Stops.AddRange(stops);
            }

            pattern.Children.Add(grad);

            rec = new SvgRectangle
                {Y = new SvgUnit(13f * scale), Width = new SvgUnit(10 * scale), Height = new SvgUnit(1f * scale)};
            rec.Fill = grad;
            pattern.Children.Add(rec);

            grad = new SvgLinearGradientServer();
            grad.X1 = new SvgUnit(955.8438f);
            grad.X2 = new SvgUnit(965.8438f);
            grad.Y1 = new SvgUnit(1226.1055f);
            grad.Y2 = new SvgUnit(1226.1055f);
            grad.ID = "TileLightSVGID_3_" + index;

            grad.GradientTransform = new SvgTransformCollection();
            {
                var fl = new List<float>();
                fl.Add(1f);
                fl.Add(0);
                fl.Add(0);
                fl.Add(1);
                fl.Add(-955.8438f);
                fl.Add(-1224.6055f);
                grad.GradientTransform.Add(new SvgMatrix(fl));
            }

            {
                var stops = new List<SvgGradientStop>();
                var stop = CreateGradientStop(0, "#603813");
                stops.Add(stop);
                grad.Children.Add(stop);
                stop = CreateGradientStop(0.16f, "#A87C4F");
                stops.Add(stop);
                grad.Children.Add(stop);
                stop = CreateGradientStop(0.32f, "#3B2314");
                stops.Add(stop);
                grad.Children.Add(stop);
                stop = CreateGradientStop(1, "#A87C4F");
                stops.Add(stop);
                grad.Children.Add(stop);
                grad.Stops.AddRange(stops);
            }

            pattern.Children.Add(grad);

            rec = new SvgRectangle
                {Width = new SvgUnit(10 * scale), Height = new SvgUnit(3 * scale)};
            rec.Fill = grad;
            pattern.Children.Add(rec);

            return pattern;
        }

        /// <summary>
        /// Angle of the vector from center to endPoint in radians, moved into [0, 2π): Atan2 gives
        /// (-π, π], and negatives get 2π added. For example, a vector (0, -1) gives -π/2 and
        /// becomes 3π/2.
        /// </summary>
        private static double GetAngle(Point center, Point endPoint)
        {
            double angle = Math.Atan2(endPoint.Y - center.Y, endPoint.X - center.X);

            if (angle < 0)
            {
                angle += 2 * Math.PI;
            }

            return angle;
        }

        /// <summary>
        /// Writes text centred on a segment's midpoint and rotated to follow it. For example,
        /// (0,0)-(10,10) puts the text at (5,5) rotated 45 degrees about that point. Setting
        /// Transforms replaces any transforms on the group returned by CreateText.
        /// </summary>
        public static SvgGroup CreateTextRotated(string text, double x1, double y1, double x2, double y2, Color color,
            SvgUnit fontSize, bool useExternalStyles, StyleStruct style, SvgTextAnchor archor = SvgTextAnchor.Start)
        {
            var mid = MathAlgorithms.LineMidPoint(new Point(x1, y1), new Point(x2, y2));
            var svg = CreateText(text, mid.X, mid.Y, color, fontSize, useExternalStyles, style, archor);

            var rotation = new SvgRotate((float) MathAlgorithms.RadiansToDegree(GetAngle(new Point(x1, y1), new Point(x2, y2))),
                (float) mid.X, (float) mid.Y);
            svg.Transforms = new SvgTransformCollection();
            svg.Transforms.Add(rotation);
            return svg;
        }

        /// <summary>
        /// Builds a group with one SvgText per line, splitting only on Environment.NewLine. Each
        /// line shares x, and line n is placed at y + fontSize × n. For example, font size 12 and
        /// two lines give y and y+12. An empty string still yields one empty text element.
        /// </summary>
        public static SvgGroup CreateText(string text, double x, double y, Color color, SvgUnit fontSize, bool useExternalStyles, StyleStruct style, SvgTextAnchor archor = SvgTextAnchor.Start)
        {
            var lines = text.Split(new[] {Environment.NewLine}, StringSplitOptions.None);
            var textGroup = new SvgGroup();
            for(var index=0;index<lines.Length;index++)
            {
                var line = lines[index];
                var textElement = new SvgText
                {
                    Nodes =
                    {
                        new SvgContentNode
                        {
                            // The text goes both into a content node and into Text.
                            Content = line
                        }
                    },
                    Text = line,
                    FontSize = fontSize,
                    TextAnchor = archor
                };
                textElement.X.Add(new SvgUnit((float) x));
                textElement.Y.Add(new SvgUnit((float) y+fontSize.Value*index));
                // The style is applied first; stroke, colour and fill are then overwritten with
                // the color argument. In inline mode, only the stroke width and font family from
                // the style survive. In external mode, the class is added and the explicit colours
                // are still written on the element.
                ApplyDefaultStyle(textElement, useExternalStyles, style);
                textElement.FontWeight = SvgFontWeight.Bold;
                textElement.FontStyle = SvgFontStyle.Normal;
                textElement.Stroke= new SvgColourServer(color);
                textElement.Color = new SvgColourServer(color);
                textElement.Fill = new SvgColourServer(color);
                textElement.LengthAdjust = SvgTextLengthAdjust.Spacing;

                textGroup.Children.Add(textElement);
            }

            return textGroup;
        }

        /// <summary>
        /// Places a label beside a line's midpoint, adjusted by the rotation. y starts fontSize/3
        /// lower, which brings a centred baseline near the line's middle. The rotation bucket then
        /// decides which way Above and Below shift the text. For a horizontal line
        /// (100,50)-(300,50) with font 12: Above gives (200,48) and Below gives (200,60).
        /// </summary>
        private static SvgText TextBlockOnLine(string text, float x1, float y1, float x2, float y2, float rotation,
            TextPosition position, float fontSize)
        {
            var textX = Math.Min(x1,x2) + Math.Abs(x1 - x2)/2;
            var textY = Math.Min(y1, y2) + Math.Abs(y1 - y2)/2 + fontSize/3;
            // Rotations of 315 or more, including 360 and above, and rotations below 45, including
            // negatives, are treated as horizontal text.
            if (rotation >= 315 || rotation < 45)
            {
                if (position==TextPosition.Above)
                {
                    textY -= fontSize/2;
                }
                else if (position == TextPosition.Below)
                {
                    textY += fontSize / 2;
                }
            }
            else if (rotation>=45 && rotation<175)
            {
                // For 90, the value DrawParameters uses for vertical lines, Above moves the text
                // left by a full font size and Below moves it right by a third.
                if (position == TextPosition.Above)
                {
                    textX -= fontSize;
                }
                else if (position == TextPosition.Below)
                {
                    textX += fontSize / 3;
                }
            }
            else if (rotation>=175 && rotation<225)
            {
                // Upside-down text (175 to 225) swaps the vertical shifts, so Above moves down and
                // Below moves up.
                if (position == TextPosition.Above)
                {
                    textY += fontSize;
                }
                else if (position == TextPosition.Below)
                {
                    textY -= fontSize;
                }
            }
            else
            {
                // The remaining range, 225 to 315, mirrors the 90 case.
                if (position == TextPosition.Above)
                {
                    textX += fontSize;
                }
                else if (position == TextPosition.Below)
                {
                    textX -=  fontSize;
                }
            }
            // The Middle anchor centres the text on the computed point, and the rotation below
            // pivots around that same point.
            var svgText = TextBlock(text, textX, textY, SvgTextAnchor.Middle, new SvgUnit(fontSize));
            var rotationTranslate = new SvgRotate(rotation, textX, textY);
            svgText.Transforms = new SvgTransformCollection();
            svgText.Transforms.Add(rotationTranslate);
            return svgText;
        }

        /// <summary>
        /// TextBlock overload that also sets the element's Color; no Fill is set, so the fill comes
        /// from styles or defaults. SvgRoofDesign uses it for the grey object-info labels.
        /// </summary>
        private static SvgText TextBlock(string text, float x, float y, SvgTextAnchor anchor, SvgUnit fontSize,
            Color color)
        {
            var textElement = TextBlock(text, x, y, anchor, fontSize);
            textElement.Color = new SvgColourServer(color);
            // Colour is also written to stop-color. That attribute only affects gradient stops.
            textElement.CustomAttributes["stop-color"] = new SvgColourConverter().ConvertToString(color);
            return textElement;
        }

        /// <summary>
        /// Single-line bold text with no colour, stroke or fill set, so its look comes from the
        /// document's styles or the renderer's defaults.
        /// </summary>
        private static SvgText TextBlock(string text, float x, float y, SvgTextAnchor anchor, SvgUnit fontSize)
        {
            var textElement = new SvgText
            {
                Nodes =
                {
                    new SvgContentNode
                    {
                        Content = text
                    }
                },
                Text = text,
                FontSize = fontSize,
                FontWeight = SvgFontWeight.Bold,
                FontStyle = SvgFontStyle.Normal
            };
            textElement.X.Add(new SvgUnit(x));
            textElement.Y.Add(new SvgUnit(y));
            textElement.LengthAdjust = SvgTextLengthAdjust.Spacing;
            textElement.TextAnchor = anchor;

            return textElement;
        }

        /// <summary>
        /// Stop marker for dimension lines: a vertical stroke centred on the reference point (y
        /// from 5.65 to -5.65), scaled to 0.9. Without Orient the marker does not turn, so it
        /// crosses horizontal lines at right angles. Its ID must match the "#stopMH" reference in
        /// ParameterLine.
        /// </summary>
        private static SvgMarker StopM_H(string index)
        {
            var stop = new SvgMarker();
            stop.ID = $"stopMH{index}";
            stop.RefX = 0;
            stop.RefY = 0;
            // Visible overflow keeps the stroke from being clipped by the marker's viewport.
            stop.Overflow = SvgOverflow.Visible;

            var path = new SvgPath();
            path.Transforms = new SvgTransformCollection();
            var scale = new SvgScale(0.9f);

            path.Transforms.Add(scale);
            path.PathData = SvgPathBuilder.Parse("M0 5.65v-11.3");
            path.Stroke = new SvgColourServer(Color.Black);
            path.Stroke.StrokeWidth = new SvgUnit(1f);

            stop.Children.Add(path);
            return stop;
        }

        /// <summary>
        /// Same stroke as StopM_H; Orient 90 turns it so it lies across vertical dimension lines.
        /// The ID must match "#stopMV".
        /// </summary>
        private static SvgMarker StopM_V(string index)
        {
            var stop = new SvgMarker();
            stop.ID = $"stopMV{index}";
            stop.Orient = new SvgOrient(90);
            stop.RefX = 0;
            stop.RefY = 0;
            stop.Overflow = SvgOverflow.Visible;

            var path = new SvgPath();
            path.Transforms = new SvgTransformCollection();
            var scale = new SvgScale(0.9f);

            path.Transforms.Add(scale);
            path.PathData = SvgPathBuilder.Parse("M0 5.65v-11.3");
            path.Stroke = new SvgColourServer(Color.Black);
            path.Stroke.StrokeWidth = new SvgUnit(1f);

            stop.Children.Add(path);
            return stop;
        }

        /// <summary>
        /// Error frame as SVG markup, with class names instead of inline colours.
        /// </summary>
        public static string SvgTextFrameToString(string index, RoofDesign roof, int screenWidth, string text)
        {
            var svgdoc = SvgTextFrame(index,  roof,  screenWidth, text, true);
            return  SVGDocumentToString(svgdoc);

        }

        /// <summary>
        /// Error frame as a square PNG. The builder is called with inline styling, because the
        /// rasteriser has only the element attributes to go on.
        /// </summary>
        public static byte[] SvgTextFrameToBitmap(string index, RoofDesign roof, int screenWidth, string text)
        {
            var svgdoc = SvgTextFrame(index, roof, screenWidth, text, false);
            using (var memoryStream = new MemoryStream())
            {
                var image = svgdoc.Draw(screenWidth, screenWidth);
                image.Save(memoryStream, ImageFormat.Png);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Draws an error message in a square frame. A silver border starts at (5,5).
        /// DataTranslation.ERRORMESSAGE is placed at y=20 in a larger font, and each line of text
        /// follows 15 units lower. With width 800, the heading font is 27.5, the line font is 19.5,
        /// and the lines sit at y 35, 50 and onward.
        /// </summary>
        private static SvgDocument SvgTextFrame(string index, RoofDesign roof, int screenWidth, string text, bool useExternalStyles)
        {
            var heightOffset = 0f;
            var svgdoc = new SvgDocument();
            svgdoc.ID = $"svg{index}";
            svgdoc.Height = new SvgUnit(SvgUnitType.Percentage, 100);
            svgdoc.Width = new SvgUnit(SvgUnitType.Percentage, 100);
            // heightOffset is 0, so the viewBox is square.
            svgdoc.ViewBox = new SvgViewBox(0, 0, screenWidth, screenWidth + heightOffset);
            var rect = new SvgRectangle();
            rect.X = 5;
            rect.Y = 5;
            // Width and height are screenWidth-5 from an origin of 5, so the border's right and
            // bottom edges land exactly on screenWidth.
            rect.Height = screenWidth-5;
            rect.Width = screenWidth-5;
            rect.Stroke= new SvgColourServer(Color.Silver);
            rect.StrokeWidth = 1;
            rect.Fill= new SvgColourServer(Color.Transparent);
            svgdoc.Children.Add(rect);
            var offsetY = 20;
            svgdoc.Children.Add(CreateText(DataTranslation.ERRORMESSAGE, 20, offsetY, Color.DarkRed, 0.034375f * screenWidth, useExternalStyles, SvgStyles.svgerrorcaptionstyle));
            // Splitting on '\r' and '\n' separately turns every "\r\n" into a line plus an empty
            // entry, so Windows line breaks leave a blank 15-unit row between lines.
            foreach (var line in text.Split ('\r','\n'))
            {
                offsetY += 15;
                svgdoc.Children.Add(CreateText(line, 20, offsetY, Color.Black, 0.024375f * screenWidth, useExternalStyles, SvgStyles.svgerrorcaptionstyle));
            }
            return svgdoc;
        }


        /// <summary>
        /// Roof drawing as SVG markup with CSS classes. title and objectInfo are passed through to
        /// the header text.
        /// </summary>
        public static string SvgRoofDesignToString(string index, RoofDesign roof, int screenWidth,
            string selectedOutlineName, bool showParameters, PatternType patternType, string title="",string[] objectInfo=null)
        {
            var svgdoc = SvgRoofDesign(index, roof, screenWidth, selectedOutlineName, showParameters, patternType, true, title, objectInfo);

            return SVGDocumentToString(svgdoc);
        }

        /// <summary>
        /// Whole object (outlines, edge labels, edges and corners) as SVG markup; patternType is
        /// the byte value of PatternType.
        /// </summary>
        public static string SvgDmdObjectToString(string index, DmdObject obj, int screenWidth, int screenHeight, byte patternType)
        {
            var svgdoc = SvgDmdObject(index, obj, screenWidth, screenHeight, patternType, true);
            return SVGDocumentToString(svgdoc);
        }

        /// <summary>
        /// Object with PV panel layout as SVG markup.
        /// </summary>
        public static string SvgDmdObjectPVToString(string index, DmdObject obj, int screenWidth,
            int screenHeight, byte patternType)
        {
            var svgdoc = SvgDmdObjectPV(index, obj, screenWidth, screenHeight, patternType, true);
            return SVGDocumentToString(svgdoc);
        }


        /// <summary>
        /// Roof drawing as a square PNG with inline styles. No title or object info is passed, so
        /// the builder's defaults apply.
        /// </summary>
        public static byte[] SvgObjectToBitmap(string index, RoofDesign roof, int screenWidth,
            string selectedOutlineName, bool showParameters, PatternType patternType)
        {
            using (var memoryStream = new MemoryStream())
            {
                var svgdoc = SvgRoofDesign(index, roof, screenWidth, selectedOutlineName, showParameters, patternType, false);
                // Draw renders at screenWidth by screenWidth, matching the square viewBox of
                // SvgRoofDesign.
                var image = svgdoc.Draw(screenWidth, screenWidth);
                image.Save(memoryStream, ImageFormat.Png);
                return memoryStream.ToArray();

            }
        }

        /// <summary>
        /// In external mode, adds a class and returns; the class is added only when none is
        /// present, so the first style applied to an element wins. In inline mode, it picks a case
        /// by runtime type name. Only rectangles, text and polylines get stroke, fill, opacity or
        /// width from the style's DefaultStyles; groups, circles, lines and paths stay unchanged.
        /// </summary>
        private static void ApplyDefaultStyle(SvgElement element, bool useExternalStyles, StyleStruct style)
        {
            if (useExternalStyles)
            {
                if (!element.CustomAttributes.ContainsKey("class"))
                {
                    element.CustomAttributes.Add("class", style.StyleName);
                }

                return;
            }

            switch (element.GetType().ToString())
            {
                // The inline values must be boxed Color objects for "stroke" and "fill".
                // "fill-opacity" and "stroke-width" are parsed with float.Parse, which uses the
                // current culture, so their text form must suit it.
                case "Svg.SvgRectangle":
                    (element as SvgRectangle).Stroke =
                        new SvgColourServer((Color) style.DefaultStyles["stroke"]);
                    (element as SvgRectangle).Fill =
                        new SvgColourServer((Color) style.DefaultStyles["fill"]);
                    (element as SvgRectangle).FillOpacity = float.Parse(style.DefaultStyles["fill-opacity"].ToString());
                        (element as SvgRectangle).StrokeWidth =
                            new SvgUnit(float.Parse(style.DefaultStyles["stroke-width"].ToString()));
                        break;
                // Text reads "font-family" as well and puts the fill colour into both Color and
                // Fill.
                case "Svg.SvgText":
                    (element as SvgText).StrokeWidth =
                        new SvgUnit(float.Parse(style.DefaultStyles["stroke-width"].ToString()));
                    (element as SvgText).FontFamily = style.DefaultStyles["font-family"].ToString();
                    (element as SvgText).Stroke =
                        new SvgColourServer((Color) style.DefaultStyles["stroke"]);
                    (element as SvgText).Color =
                        new SvgColourServer((Color) style.DefaultStyles["fill"]);
                    (element as SvgText).Fill =
                        new SvgColourServer((Color) style.DefaultStyles["fill"]);
                    break;
                case "Svg.SvgPolyline":
                    (element as SvgPolyline).Stroke =
                        new SvgColourServer((Color) style.DefaultStyles["stroke"]);
                    (element as SvgPolyline).Fill =
                        new SvgColourServer((Color) style.DefaultStyles["fill"]);
                    (element as SvgPolyline).FillOpacity = float.Parse(style.DefaultStyles["fill-opacity"].ToString());
                    (element as SvgPolyline).StrokeWidth =
                        new SvgUnit(float.Parse(style.DefaultStyles["stroke-width"].ToString()));
                    break;
            }
        }

        /// <summary>
        /// Draws the PV panels placed on one outline. Only the first layer whose optimising product
        /// has DmdMaterialDefinitionID 25 is used; without such a layer an empty group is returned.
        /// Each result becomes a four-corner polygon inset by 10 from its panel rectangle. Its y
        /// values are flattened by the cosine of the slope, and it is rotated with the outline.
        /// </summary>
        private static SvgGroup SvgPanels(DmdOutline outline, SvgPatternServer pattern)
        {
            var sg = new SvgGroup();

            var usage = outline.DmdOutlinesLayers.FirstOrDefault(p =>
                p.OptimizingProductRef != null && p.OptimizingProductRef.DmdMaterialDefinitionID == 25);

            if (usage == null) return sg;

            // Rotation pivot: the outline contour's first point, with y negated to match the panel
            // corners.
            var center = new Point(outline.ContourShape.DmdPoints[0].X,-outline.ContourShape.DmdPoints[0].YCalc);
            
            // On a vertical plane the panel's Width runs along x and its Height along y; otherwise
            // the two are swapped.
            var vertical = usage.RoofingAssemblyPlane == RoofingAssemblyPlane.Vertical;

            foreach (var reqUsage in usage.ResultsList)
            {
                var sp = new SvgPolyline {Points = new SvgPointCollection()};
                // The ID combines the outline name and the panel position, so each panel can be
                // found by name and placement.
                sp.ID = $"pv_{usage.DmdOutline.OutlineName}!{reqUsage.PositionX}-{reqUsage.PositionY}";

                // First corner, the bottom-left inset by 10. y is negated and then multiplied by
                // cos(slope): 0.017453292519943295 is π/180, so Cos gets the slope in radians.
                // With PositionY 0 and slope 60, y = round(-10 × 0.5) = -5.
                var x = (float)(reqUsage.PositionX+10);
                var y = -(float)(reqUsage.PositionY+10);
                y = (float)Math.Round(y * Math.Cos(0.017453292519943295 * (double)outline.Slope.Value), 0);
                var p1 = DemandCalculator.Core.Math.RotatePoint(new Point(x,y), center, DemandCalculator.Core.Math.ToRadians((double)outline.Angle));
                
                sp.Points.Add(new SvgUnit((float) p1.X));
                sp.Points.Add(new SvgUnit((float) p1.Y));

                if (vertical)
                {
                    // Second corner. For example, PositionX 0, Width 1000, vertical gives x = 990.
                    x = (float)(reqUsage.PositionX+reqUsage.ReqTransportRef.Width-10);
                    y = -(float)(reqUsage.PositionY+10);
                    y = (float)Math.Round(y * Math.Cos(0.017453292519943295 * (double)outline.Slope.Value), 0);
                }
                else
                {
                    x = (float)(reqUsage.PositionX+reqUsage.ReqTransportRef.Height-10);
                    y = -(float)(reqUsage.PositionY+10);
                    y = (float)Math.Round(y * Math.Cos(0.017453292519943295 * (double)outline.Slope.Value), 0);
                }
                p1 = DemandCalculator.Core.Math.RotatePoint(new Point(x,y), center, DemandCalculator.Core.Math.ToRadians((double)outline.Angle));

                sp.Points.Add(new SvgUnit((float) p1.X));
                sp.Points.Add(new SvgUnit((float) p1.Y));

                if (vertical)
                {
                    // Third corner. With Height 1700 and slope 60, y = round(-1690 × 0.5) = -845.
                    x = (float)(reqUsage.PositionX+reqUsage.ReqTransportRef.Width-10);
                    y = -(float)(reqUsage.PositionY+reqUsage.ReqTransportRef.Height-10);
                    y = (float)Math.Round(y * Math.Cos(0.017453292519943295 * (double)outline.Slope.Value), 0);
                }
                else
                {
                    x = (float)(reqUsage.PositionX+reqUsage.ReqTransportRef.Height-10);
                    y = -(float)(reqUsage.PositionY+reqUsage.ReqTransportRef.Width-10);
                    y = (float)Math.Round(y * Math.Cos(0.017453292519943295 * (double)outline.Slope.Value), 0);
                }
                p1 = DemandCalculator.Core.Math.RotatePoint(new Point(x,y), center, DemandCalculator.Core.Math.ToRadians((double)outline.Angle));

                sp.Points.Add(new SvgUnit((float) p1.X));
                sp.Points.Add(new SvgUnit((float) p1.Y));

                if (vertical)
                {
                    x = (float)(reqUsage.PositionX+10);
                    y = -(float)(reqUsage.PositionY + reqUsage.ReqTransportRef.Height-10);
                    y = (float)Math.Round(y * Math.Cos(0.017453292519943295 * (double)outline.Slope.Value), 0);
                }
                else
                {
                    x = (float)(reqUsage.PositionX+10);
                    y = -(float)(reqUsage.PositionY+reqUsage.ReqTransportRef.Width-10);
                    y = (float)Math.Round(y * Math.Cos(0.017453292519943295 * (double)outline.Slope.Value), 0);
                }
                p1 = DemandCalculator.Core.Math.RotatePoint(new Point(x,y), center, DemandCalculator.Core.Math.ToRadians((double)outline.Angle));

                sp.Points.Add(new SvgUnit((float) p1.X));
                sp.Points.Add(new SvgUnit((float) p1.Y));

                // Panels use the PV pattern as their fill. The 20-wide white stroke gives the gaps
                // between neighbouring panels.
                sp.Fill = pattern;
                sp.StrokeWidth = 20;
                sp.Stroke = new SvgColourServer(Color.White);

                sg.Children.Add(sp);
            }

            sg.Transforms = new SvgTransformCollection();
            // Offsets are cut to int before translating, as everywhere else in this class.
            var translate = new SvgTranslate((int) outline.OffsetX, (int) outline.OffsetY);
            sg.Transforms.Add(translate);

            return sg;
        }
        
        /// <summary>
        /// Draws one outline as a closed polygon. The points of every shape are joined into one
        /// polyline. Each point is rotated by the outline angle around the first point of its own
        /// shape, so that first point stays in place. The fill depends on the pattern type and the
        /// angle, and an optional centred caption is added. The whole group is translated by the
        /// outline offsets.
        /// </summary>
        private static SvgGroup SvgOutline(DmdOutline outline, byte patternType, SvgPatternServer patternDark, SvgPatternServer patternLight, Color lineColor, float lineWidth, ShowText showTexts = ShowText.Full)
        {
            var gp = new SvgGroup();
            var poly = new SvgPolyline()
            {
                Points = new SvgPointCollection()
            };

            foreach (var shape in outline.DmdShapes)
            {
                var center = new Point(shape.DmdPoints[0].X, -shape.DmdPoints[0].YCalc);
                foreach (var point in shape.DmdPoints)
                {
                    var x = (float) point.X;
                    var y = -(float) point.YCalc;
                    var p1 = DemandCalculator.Core.Math.RotatePoint(new Point(x, y), center, DemandCalculator.Core.Math.ToRadians((double)outline.Angle));
                    poly.Points.Add(new SvgUnit((float) p1.X));
                    poly.Points.Add(new SvgUnit((float) p1.Y));
                }
            }

            // Repeats the first x and y to close the polygon. If there are no points at all, the
            // list indexer throws ArgumentOutOfRangeException.
            poly.Points.Add(poly.Points[0]);
            poly.Points.Add(poly.Points[1]);

            // With PatternType.None the fill is transparent and no stroke is set. Otherwise
            // outlines at angle 0 or 270 use the dark pattern and all others the light one, both
            // with the given line colour and width.
            if (patternType != (byte)PatternType.None)
            {
                if (outline.Angle.Equals(0) || outline.Angle.Equals(270))
                {
                    poly.Fill = patternDark;
                    poly.Stroke = new SvgColourServer(lineColor);
                    poly.StrokeWidth = lineWidth;
                }
                else
                {
                    poly.Fill = patternLight;
                    poly.Stroke = new SvgColourServer(lineColor);
                    poly.StrokeWidth = lineWidth;
                }
            }
            else
            {
                poly.Fill = new SvgColourServer(Color.Transparent);
            }

            // The caption size comes from the smaller side of the contour's bounding box: fontSize
            // × 600 = 0.0815 × textWidth. For example, 4000 by 6000 gives 326.
            var min_x = outline.ContourShape.DmdPoints.Min(s => s.X);
            var width = Math.Abs(outline.ContourShape.DmdPoints.Max(s => s.X) - min_x);
            var min_y = outline.ContourShape.DmdPoints.Min(s => s.Y);
            var height = Math.Abs(outline.ContourShape.DmdPoints.Max(s => s.Y) - min_y);

            float textWidth = width < height ? (float)width : (float)height;
            float fontSize = 0.20375f * textWidth / 1500;

            SvgGroup svgText = null;
            var text = string.Empty;
            if (showTexts != ShowText.None)
            {
                // The caption starts at the centre of the polygon's bounds; the bounds are taken
                // before the group's translate is applied.
                double textX = poly.Bounds.X + poly.Bounds.Width / 2;
                double textY = poly.Bounds.Y + poly.Bounds.Height / 2;
                switch (showTexts)
                {
                    // Simplified shows only the name and moves it toward one edge by angle: a 180
                    // outline puts it at 6/7 of the height and a 0 outline at 1/7; 90 and 270 do
                    // the same horizontally.
                    case ShowText.Simplified:
                        text = $"{outline.OutlineName}";
                        if (outline.Angle.Equals(180))
                        {
                            textY = poly.Bounds.Y + poly.Bounds.Height / 7 * 6;
                        }
                        if (outline.Angle.Equals(0))
                        {
                            textY = poly.Bounds.Y + poly.Bounds.Height / 7;
                        }
                        if (outline.Angle.Equals(90))
                        {
                            textX = poly.Bounds.X + poly.Bounds.Width / 7 * 6;
                        }
                        if (outline.Angle.Equals(270))
                        {
                            textX = poly.Bounds.X + poly.Bounds.Width / 7;
                        }
                        break;
                    case ShowText.Full:
                        // Full shows the name and slope on one line and the area on the next. The
                        // "\r\n" here is what CreateText splits on when it matches
                        // Environment.NewLine.
                        text = $"{outline.OutlineName} {outline.SlopeDescription}\r\n{outline.OutlineArea}m²";
                        break;
                }
                // The caption is always inline-styled (false), so the white colour is written onto
                // the elements even when the rest of the drawing uses classes.
                svgText = CreateText(text, textX, textY, Color.White, fontSize*600, false, SvgStyles.svgerrorcaptionstyle, SvgTextAnchor.Middle);
            }
            gp.Children.Add(poly);
            if (showTexts != ShowText.None)
            {
                gp.Children.Add(svgText);
            }

            gp.Transforms = new SvgTransformCollection();
            var translate = new SvgTranslate((int) outline.OffsetX, (int) outline.OffsetY);
            gp.Transforms.Add(translate);

            return gp;
        }

        /// <summary>
        /// PV view of an object. It draws white-edged outlines with short names, then for each
        /// outline its panels and a selection polygon, then the roof edges and corners. After that
        /// it fits the whole group to the viewport and fills the patterns for the final scale.
        /// </summary>
        private static SvgDocument SvgDmdObjectPV(string index, DmdObject obj, int screenWidth,
            int screenHeight, byte patternType, bool useExternalStyles)
        {
            var scale = 1f;

            var svgdoc = new SvgDocument();
            svgdoc.ID = $"svg{index}";
            svgdoc.Height = new SvgUnit(SvgUnitType.Percentage, 100);
            svgdoc.Width = new SvgUnit(SvgUnitType.Percentage, 100);
            svgdoc.ViewBox = new SvgViewBox(0, 0, screenWidth, screenHeight);
            var svgPatternDarkGray = new SvgPatternServer();
            var svgPatternLightGray = new SvgPatternServer();
            var svgPVPanel = new SvgPatternServer();

            // Empty index gives the IDs "stopMH" and "stopMV", which ParameterLine refers to.
            svgdoc.Children.Add(StopM_H(string.Empty));
            svgdoc.Children.Add(StopM_V(string.Empty));

            // The pattern servers go into the defs while still empty; they are filled below, once
            // the scale is known.
            var defs = new SvgDefinitionList();
            defs.Children.Add(svgPatternDarkGray);
            defs.Children.Add(svgPatternLightGray);
            defs.Children.Add(svgPVPanel);

            svgdoc.Children.Add(defs);
            

            var out_group = new SvgGroup();
            var outgroup = new SvgGroup();
            
            foreach (var outline in obj.DmdOutlines)
            {
                // White outline strokes 4 wide, with names only.
                var outputOutline = SvgOutline(outline, patternType, svgPatternDarkGray, svgPatternLightGray, Color.White, 4f, ShowText.Simplified);
                outgroup.Children.Add(outputOutline);
            }

            foreach (var outline in obj.DmdOutlines)
            {
                // Selection polygons sit in their own groups and follow the same per-shape
                // rotation as SvgOutline, so they line up with the filled outlines. Their IDs are
                // the outline name plus "_selection".
                var out_group2 = new SvgGroup();
                outgroup.Children.Add(out_group2);
                
                var svgPPanels = SvgPanels(outline, svgPVPanel);
                outgroup.Children.Add(svgPPanels);

                var selection = new SvgPolyline {Points = new SvgPointCollection()};
                selection.ID = $"{outline.OutlineName}_selection";

                foreach (var shape in outline.DmdShapes)
                {
                    var center = new Point(shape.DmdPoints[0].X, -shape.DmdPoints[0].YCalc);
                    foreach (var point in shape.DmdPoints)
                    {
                        var x = (float) point.X;
                        var y = -(float) point.YCalc;
                        var p1 = DemandCalculator.Core.Math.RotatePoint(new Point(x, y), center,
                            DemandCalculator.Core.Math.ToRadians((double)outline.Angle));
                        selection.Points.Add(new SvgUnit((float) p1.X));
                        selection.Points.Add(new SvgUnit((float) p1.Y));
                    }
                }

                selection.Points.Add(selection.Points[0]);
                selection.Points.Add(selection.Points[1]);

                ApplyDefaultStyle(selection, useExternalStyles, SvgStyles.svgoutline);

                selection.Transforms = new SvgTransformCollection();
                var translate = new SvgTranslate((int) outline.OffsetX, (int) outline.OffsetY);
                selection.Transforms.Add(translate);

                out_group2.Children.Add(selection);
            }
            
            // Roof edges and corners are drawn from raw X and Y, without the y negation, rotation
            // or outline offsets used for outlines.
            if (obj.DmdObjectRoofs != null)
            {
                foreach (var roof in obj.DmdObjectRoofs)
                {
                    foreach (var edge in roof.EdgeList)
                    {
                        var svgline = Line((float) edge.Point1.X, (float) edge.Point1.Y, (float) edge.Point2.X,
                            (float) edge.Point2.Y);
                        svgline.ID = RoofEdgeReader.GetStyleID(edge.RoofEdgeType, edge.PID1, edge.PID2);
                        ApplyDefaultStyle(svgline, useExternalStyles, SvgStyles.svgedgestyle(edge.RoofEdgeType));
                        outgroup.Children.Add(svgline);
                    }

                    foreach (var point in roof.PointsList)
                    {
                        var circle = Circle(CornerReader.GetStyleID((byte) point.CornerType, point.PID), (float) point.X,
                            (float) point.Y);
                        ApplyDefaultStyle(circle, useExternalStyles, SvgStyles.svgcorner);
                        outgroup.Children.Add(circle);
                    }
                }
            }

            // The fit uses the larger side plus a 500-unit margin, times 0.9. For example, bounds
            // of 10000 by 6000 with screenWidth 1000 give 1000/10500 × 0.9 ≈ 0.0857.
            var screenWidthComputed = outgroup.Bounds.Width;
            var screenHeightComputed = outgroup.Bounds.Height;
            
            if (screenWidthComputed > screenHeightComputed)
            {
                scale = (screenWidth / (screenWidthComputed + 500))*0.9f;
            }
            else
            {
                scale = (screenHeight / (screenHeightComputed + 500))*0.9f;
            }
            // screenWidth / 2 is integer division. offsetX centres the scaled width and removes
            // the scaled bounds origin. offsetY uses half the height minus half the scaled y
            // origin.
            var offsetX = (screenWidth / 2) - (outgroup.Bounds.Width * scale / 2) - (outgroup.Bounds.X * scale);
            var offsetY = screenHeight - (screenHeight / 2) - (outgroup.Bounds.Y * scale / 2);
            // The translate comes before the scale in the list, so in SVG the scale applies first
            // and the translate is in screen units.
            var outGroupTransform = new SvgTranslate(offsetX, offsetY);
            outgroup.Transforms = new SvgTransformCollection();
            outgroup.Transforms.Add(outGroupTransform);

            // out_group stays empty and transparent; it is added after outgroup.
            out_group.Fill = new SvgColourServer(Color.Transparent);

            // Patterns get 1/scale, so after the group's scale their tiles keep the same on-screen
            // size.
            SetPatternDark((PatternType)patternType, index, svgPatternDarkGray, 1 / scale);
            SetPatternLight((PatternType)patternType, index, svgPatternLightGray, 1 / scale);
            PvPanelPattern(index, svgPVPanel, 1 / scale);

            var gscale = new SvgScale(scale, scale);
            outgroup.Transforms.Add(gscale);

            svgdoc.Children.Add(outgroup);
            svgdoc.Children.Add(out_group);

            return svgdoc;
        }
        
        /// <summary>
        /// Full object view: the same pipeline as SvgDmdObjectPV without panels. It draws black
        /// outlines 2 wide with full captions, and every roof edge gets its length written in white
        /// along it.
        /// </summary>
        private static SvgDocument SvgDmdObject(string index, DmdObject obj, int screenWidth,
            int screenHeight, byte patternType, bool useExternalStyles)
        {
            var scale = 1f;

            var svgdoc = new SvgDocument();
            svgdoc.ID = $"svg{index}";
            svgdoc.Height = new SvgUnit(SvgUnitType.Percentage, 100);
            svgdoc.Width = new SvgUnit(SvgUnitType.Percentage, 100);
            svgdoc.ViewBox = new SvgViewBox(0, 0, screenWidth, screenHeight);
            var svgPatternDarkGray = new SvgPatternServer();
            var svgPatternLightGray = new SvgPatternServer();

            svgdoc.Children.Add(StopM_H(string.Empty));
            svgdoc.Children.Add(StopM_V(string.Empty));

            var defs = new SvgDefinitionList();
            defs.Children.Add(svgPatternDarkGray);
            defs.Children.Add(svgPatternLightGray);

            svgdoc.Children.Add(defs);
            
            var out_group = new SvgGroup();
            var outgroup = new SvgGroup();

            foreach (var outline in obj.DmdOutlines)
            {
                var outputOutline = SvgOutline(outline, patternType, svgPatternDarkGray, svgPatternLightGray, Color.Black, 2f, ShowText.Full);
                outgroup.Children.Add(outputOutline);
            }

            // DmdObjectRoofs may be null, as checked further down. Roofs without points are
            // skipped, since Max and Min need at least one point.
            if (obj.DmdObjectRoofs != null)
            foreach (var roof in obj.DmdObjectRoofs)
            {
                if (!roof.PointsList.Any()) continue;
                // The label size comes from the larger side of the roof's point box: fontSize ×
                // 600 ≈ 0.01358 × textWidth, so 9000 gives about 122.
                var maxx = roof.PointsList.Max(x => x.X);
                var minx = roof.PointsList.Min(x => x.X);
                var maxy = roof.PointsList.Max(x => x.Y);
                var miny = roof.PointsList.Min(x => x.Y);
                var harea = maxx - minx;
                var varea = maxy - miny;

                float textWidth = harea > varea ? (float)harea : (float)varea;
                float fontSize = 0.20375f * textWidth / 9000;

                foreach (var edge in roof.EdgeList)
                {
                    // The cast runs before the division: a Distance of 2537.8 becomes 2537, and
                    // integer division by 10 gives "253cm".
                    var svgText = CreateTextRotated($@"{(int)edge.Distance() / 10}cm", edge.Point1.X, edge.Point1.Y, edge.Point2.X,edge.Point2.Y, Color.White, fontSize * 600, false, SvgStyles.svgerrorcaptionstyle, SvgTextAnchor.Middle);
                    outgroup.Children.Add(svgText);
                }
            }

            // Selection polygons are built the same way as in the PV view.
            foreach (var outline in obj.DmdOutlines)
            {
                var out_group2 = new SvgGroup();
                outgroup.Children.Add(out_group2);

                var selection = new SvgPolyline {Points = new SvgPointCollection()};
                selection.ID = $"{outline.OutlineName}_selection";

                foreach (var shape in outline.DmdShapes)
                {
                    var center = new Point(shape.DmdPoints[0].X, -shape.DmdPoints[0].YCalc);
                    foreach (var point in shape.DmdPoints)
                    {
                        var x = (float) point.X;
                        var y = -(float) point.YCalc;
                        var p1 = DemandCalculator.Core.Math.RotatePoint(new Point(x, y), center,
                            DemandCalculator.Core.Math.ToRadians((double)outline.Angle));
                        selection.Points.Add(new SvgUnit((float) p1.X));
                        selection.Points.Add(new SvgUnit((float) p1.Y));
                    }
                }

                selection.Points.Add(selection.Points[0]);
                selection.Points.Add(selection.Points[1]);

                ApplyDefaultStyle(selection, useExternalStyles, SvgStyles.svgoutline);

                selection.Transforms = new SvgTransformCollection();
                var translate = new SvgTranslate((int) outline.OffsetX, (int) outline.OffsetY);
                selection.Transforms.Add(translate);

                out_group2.Children.Add(selection);
            }
            
            // Edges and corners come after the labels and selections, so they are drawn on top of
            // them.
            if (obj.DmdObjectRoofs != null)
            {
                foreach (var roof in obj.DmdObjectRoofs)
                {
                    foreach (var edge in roof.EdgeList)
                    {
                        var svgline = Line((float) edge.Point1.X, (float) edge.Point1.Y, (float) edge.Point2.X,
                            (float) edge.Point2.Y);
                        svgline.ID = RoofEdgeReader.GetStyleID(edge.RoofEdgeType, edge.PID1, edge.PID2);
                        ApplyDefaultStyle(svgline, useExternalStyles, SvgStyles.svgedgestyle(edge.RoofEdgeType));
                        outgroup.Children.Add(svgline);
                    }

                    foreach (var point in roof.PointsList)
                    {
                        var circle = Circle(CornerReader.GetStyleID((byte) point.CornerType, point.PID), (float) point.X,
                            (float) point.Y);
                        ApplyDefaultStyle(circle, useExternalStyles, SvgStyles.svgcorner);
                        outgroup.Children.Add(circle);
                    }
                }
            }

            // Same fit rule as the PV view: larger side plus 500, times 0.9, centred with the same
            // offsets.
            var screenWidthComputed = outgroup.Bounds.Width;
            var screenHeightComputed = outgroup.Bounds.Height;
            
            if (screenWidthComputed > screenHeightComputed)
            {
                scale = (screenWidth / (screenWidthComputed + 500))*0.9f;
            }
            else
            {
                scale = (screenHeight / (screenHeightComputed + 500))*0.9f;
            }
            var offsetX = (screenWidth / 2) - (outgroup.Bounds.Width * scale / 2) - (outgroup.Bounds.X * scale);
            var offsetY = screenHeight - (screenHeight / 2) - (outgroup.Bounds.Y * scale / 2);
            var outGroupTransform = new SvgTranslate(offsetX, offsetY);
            outgroup.Transforms = new SvgTransformCollection();
            outgroup.Transforms.Add(outGroupTransform);

            out_group.Fill = new SvgColourServer(Color.Transparent);

            // The patterns are filled only after the scale is known, using 1/scale for the tile
            // size.
            SetPatternDark((PatternType)patternType, index, svgPatternDarkGray, 1 / scale);
            SetPatternLight((PatternType)patternType, index, svgPatternLightGray, 1 / scale);
            
            var gscale = new SvgScale(scale, scale);
            outgroup.Transforms.Add(gscale);

            svgdoc.Children.Add(outgroup);
            svgdoc.Children.Add(out_group);

            return svgdoc;
        }

        /// <summary>
        /// Roof drawing with an optional header. It draws the title and the object-info pairs, then
        /// the pattern-filled outlines and selection polygons, then the roof edges and corners. It
        /// fits the drawing into a square viewport and can add the dimension overlay in screen
        /// coordinates. Unlike the object views, the outlines are not rotated point by point; each
        /// polyline gets a translate and a rotate transform.
        /// </summary>
        private static SvgDocument SvgRoofDesign(string index, RoofDesign roof, int screenWidth,
            string selectedOutlineName, bool showParameters, PatternType patternType, bool useExternalStyles, string title="",string[] objectInfo=null)
        {
            var heightOffset = 0f;
            // Label size for the dimension overlay: with width 1000 it is 29.375.
            var textFontSize = screenWidth * 0.029375f;
            var scale = 1f;

            var svgdoc = new SvgDocument();
            svgdoc.ID = $"svg{index}";
            svgdoc.Height = new SvgUnit(SvgUnitType.Percentage, 100);
            svgdoc.Width = new SvgUnit(SvgUnitType.Percentage, 100);
            svgdoc.ViewBox = new SvgViewBox(0, 0, screenWidth, screenWidth + heightOffset);
            var svgPatternDarkGray = new SvgPatternServer();
            var svgPatternLightGray = new SvgPatternServer();

            svgdoc.Children.Add(StopM_H(string.Empty));
            svgdoc.Children.Add(StopM_V(string.Empty));

            var defs = new SvgDefinitionList();
            defs.Children.Add(svgPatternDarkGray);
            defs.Children.Add(svgPatternLightGray);

            svgdoc.Children.Add(defs);

            var title_group = new SvgGroup();
            svgdoc.Children.Add(title_group);

            // With a title the first info row sits at 35, without one at 30. Rows are 10 apart.
            var offsetY = 25;
            if (title != string.Empty)
            {
                title_group.Children.Add(TextBlock(title, 20, offsetY, SvgTextAnchor.Start, new SvgUnit(SvgUnitType.Pixel,9)));
                offsetY += 5;
            }

            // Info is used only when it has an even, non-zero count: even indexes are light-grey
            // captions at x=20 and odd indexes are values at x=75 on the same row. An odd count
            // shows nothing.
            if (objectInfo!=null && objectInfo.Length > 0 && objectInfo.Length %2 ==0)
            {
                var viertical = 5;

                for (var k = 0; k < objectInfo.Length; k++)
                {
                    if (k % 2 == 0)
                    {
                        title_group.Children.Add(
                            TextBlock(objectInfo[k], 20, offsetY + viertical, SvgTextAnchor.Start,
                                new SvgUnit(SvgUnitType.Pixel, 9), Color.LightGray));
                    }
                    else
                    {
                        title_group.Children.Add(
                            TextBlock(objectInfo[k], 75, offsetY + viertical, SvgTextAnchor.Start,
                                new SvgUnit(SvgUnitType.Pixel, 9)));
                        // The row moves down only after a value, so each caption and its value
                        // share a row.
                        viertical += 10;
                    }
                }
            }

            var out_group = new SvgGroup();
            var outgroup = new SvgGroup();
            svgdoc.Children.Add(outgroup);
            foreach (var outline in roof.DmdObject.DmdOutlines)
            {
                var group = new SvgGroup();
                outgroup.Children.Add(group);
                var poly = new SvgPolyline()
                {
                    Points = new SvgPointCollection()
                };

                foreach (var shape in outline.DmdShapes)
                {
                    foreach (var point in shape.DmdPoints)
                    {
                        var x = (float) point.X;
                        var y = -(float) point.YCalc;
                        poly.Points.Add(new SvgUnit(x));
                        poly.Points.Add(new SvgUnit(y));
                    }
                }

                poly.Points.Add(poly.Points[0]);
                poly.Points.Add(poly.Points[1]);
                // Outlines at angle 0 or 270 get the dark pattern; all others get the light one.
                if (patternType != PatternType.None)
                {
                    if (outline.Angle.Equals(0) || outline.Angle.Equals(270))
                    {
                        poly.Fill = svgPatternDarkGray;
                    }
                    else
                    {
                        poly.Fill = svgPatternLightGray;
                    }
                }
                else
                {
                    poly.Fill = new SvgColourServer(Color.Transparent);
                }

                poly.StrokeWidth = 2;
                poly.Stroke = new SvgColourServer(Color.Black);
                poly.Transforms = new SvgTransformCollection();
                var translate =
                    new SvgTranslate((int) (outline.OffsetX), (int) (outline.OffsetY));
                poly.Transforms.Add(translate);
                // The rotation pivots on the polyline's first stored point in local coordinates.
                // Because the translate comes first in the list, that point stays fixed at its
                // offset position.
                var rotation = new SvgRotate((float) outline.Angle, (float) ((List<SvgUnit>) poly.Points)[0],
                    (float) ((List<SvgUnit>) poly.Points)[1]);
                poly.Transforms.Add(rotation);
                group.Children.Add(poly);
            }

            foreach (var outline in roof.DmdObject.DmdOutlines)
            {
                var group = new SvgGroup();
                outgroup.Children.Add(group);

                var selection = new SvgPolyline {Points = new SvgPointCollection()};
                selection.ID = $"{outline.OutlineName}_selection";

                foreach (var shape in outline.DmdShapes)
                {
                    foreach (var point in shape.DmdPoints)
                    {
                        var x = (float) point.X;
                        var y = -(float) point.YCalc;
                        selection.Points.Add(new SvgUnit(x));
                        selection.Points.Add(new SvgUnit(y));
                    }
                }

                selection.Points.Add(selection.Points[0]);
                selection.Points.Add(selection.Points[1]);

                // Selection polygons get the same translate and rotation as the filled outlines,
                // so they stay aligned with them.
                ApplyDefaultStyle(selection, useExternalStyles, SvgStyles.svgoutline);

                selection.Transforms = new SvgTransformCollection();
                var translate =
                    new SvgTranslate((int) (outline.OffsetX), (int) (outline.OffsetY));
                selection.Transforms.Add(translate);
                var rotation = new SvgRotate((float) outline.Angle,
                    (float) ((List<SvgUnit>) selection.Points)[0],
                    (float) ((List<SvgUnit>) selection.Points)[1]);
                selection.Transforms.Add(rotation);

                group.Children.Add(selection);
            }

            if (roof.DmdObject.DmdObjectRoofs != null)
            {
                foreach (var roofObj in roof.DmdObject.DmdObjectRoofs)
                {
                    foreach (var edge in roofObj.EdgeList)
                    {
                        var svgline = Line((float) edge.Point1.X, (float) edge.Point1.Y, (float) edge.Point2.X,
                            (float) edge.Point2.Y);
                        svgline.ID = RoofEdgeReader.GetStyleID(edge.RoofEdgeType, edge.PID1, edge.PID2);
                        ApplyDefaultStyle(svgline, useExternalStyles, SvgStyles.svgedgestyle(edge.RoofEdgeType));
                        outgroup.Children.Add(svgline);
                    }

                    foreach (var point in roofObj.PointsList)
                    {
                        var circle = Circle(CornerReader.GetStyleID((byte) point.CornerType, point.PID), (float) point.X,
                            (float) point.Y);
                        ApplyDefaultStyle(circle, useExternalStyles, SvgStyles.svgcorner);
                        outgroup.Children.Add(circle);
                    }
                }
            }

            // The scale uses the bounds of the whole document, header included: width plus x
            // origin, or the height if that is larger, plus a 1000 margin, times 0.7. For example,
            // 8000 + 500 with width 1000 gives 1000/9500 × 0.7 ≈ 0.0737.
            var screenWidthComputed = svgdoc.Bounds.Width + svgdoc.Bounds.X;
            if (screenWidthComputed < svgdoc.Bounds.Height)
            {
                screenWidthComputed = svgdoc.Bounds.Height;
            }

            scale = (screenWidth / (screenWidthComputed + 1000))*0.7f;
            SetPatternDark(patternType, index, svgPatternDarkGray, 1f / scale);
            SetPatternLight(patternType, index, svgPatternLightGray, 1f / scale);
            if (patternType == PatternType.Tile)
            {
                TilePatternDark(index, svgPatternDarkGray, 1f / scale);
                TilePatternLight(index, svgPatternLightGray, 1f / scale);
            }
            else if (patternType == PatternType.Trapez)
            {
                TrapezPatternDark(index, svgPatternDarkGray, 1f / scale);
                TrapezPatternLight(index, svgPatternLightGray, 1f / scale);
            }

            // Integer offsets that centre the scaled bounds; screenWidth stands for the height
            // too, because the viewport is square.
            var offsetX = screenWidth / 2 - ((int) (svgdoc.Bounds.Width * scale / 2) + (int) (svgdoc.Bounds.X * scale));
            var offsetY2 = screenWidth - screenWidth / 2 - ((int) (svgdoc.Bounds.Height / 2 * scale) + (int) (svgdoc.Bounds.Y * scale));

            // Here the scale comes before the translate, so the translate is in unscaled units.
            // Dividing the offsets by scale gives the same screen offset as in the object views.
            var scaleTransform = new SvgScale(scale, scale);
            outgroup.Transforms = new SvgTransformCollection();
            outgroup.Transforms.Add(scaleTransform);

            var translateTransform = new SvgTranslate(offsetX / scale, offsetY2 / scale);
            outgroup.Transforms.Add(translateTransform);

            out_group.Fill = new SvgColourServer(Color.Transparent);

            // The overlay is added to the untransformed group, with scale as scaleXY and the
            // offsets as centres, so it maps model lengths to screen coordinates itself.
            if (showParameters)
            {
                out_group.Children.Add(DrawParameters(index, roof, screenWidth, scale, offsetX, offsetY2, textFontSize,useExternalStyles));
            }

            svgdoc.Children.Add(out_group);

            return svgdoc;
        }


        /// <summary>
        /// Serialises the document to text through a memory stream, rewinding to the start before
        /// reading it back.
        /// </summary>
        private static string SVGDocumentToString(SvgDocument svgdoc)
        {
            using (var stream = new MemoryStream())
            {
                svgdoc.Write(stream, true);
                // Without rewinding, the reader would start at the end of the written data and
                // return an empty string.
                stream.Position = 0;
                var sr = new StreamReader(stream);

                // If the markup has no line break, IndexOfAny returns -1 and Substring throws. The
                // kept part begins with the line break character itself.
                var str = sr.ReadToEnd();
                // Everything before the first line break is dropped, which removes the first
                // line the writer emits (the XML declaration), so the markup can be embedded
                // inline.
                return str.Substring(str.IndexOfAny(new[] { '\r', '\n' }));
            }
        }
    }
}
