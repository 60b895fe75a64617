/*
 * Builds an SVG drawing of a demand-calc object's outlines and returns it as XML text. Both public
 * builders follow the same path. Each outline becomes a closed polyline in a root group. The
 * document bounds are then measured in model units to derive one scale factor. Two arrowhead
 * markers are added, and finally the drawing groups are scaled and shifted to fit a square canvas
 * of screenWidth pixels. CreateSvgDoccument first copies stored parameter values into the object
 * builder and draws a dashed, arrow-tipped line with a text label for each builder parameter;
 * SvgObject draws outlines only and highlights one by name.
 */
using System;
using System.Linq;
using FENRANIA.WCFDomain.Core.RoofRepository;
using Svg;
using Svg.DataTypes;
using Svg.Transforms;
using Zalrator.BLL.DCalc.Model;
using DemandCalcLib.Core.ObjectRepository;
using System.Windows.Forms;
using DemandCalcLib.Core;
using System.IO;
using System.Drawing;

namespace DemandCalcLib.Core
{
public static class SVGCreator
    {
    /// <summary>
    /// Maps an outline hue index to a fill colour: 1 to 3 give fixed HTML colours, 4 and 5 give
    /// named colours, and every other value, including 0 and negatives, falls to BlueViolet.
    /// </summary>
    public static System.Drawing.Color GetColor(int n)
    {
        switch (n)
        {
            case 1:
                return System.Drawing.ColorTranslator.FromHtml("#ED8329");
            case 2:
                return System.Drawing.ColorTranslator.FromHtml("#F39C38");
            case 3:
                return System.Drawing.ColorTranslator.FromHtml("#EA721F");
            case 4:
                return System.Drawing.Color.Crimson;
            case 5:
                return System.Drawing.Color.Yellow;
            default:
                return System.Drawing.Color.BlueViolet;
        }
    }

    /// <summary>
    /// Builds a label as a group: a white rectangle added before the text, so the text paints over
    /// it. Sizes grow with scale and text length. For example, scale 0.01 and "AB" give font size
    /// 200 and a box 312 wide (156 each side of x) and 260 tall.
    /// </summary>
    public static SvgGroup CreateText(string text, double x, double y, System.Drawing.Color color, float scale)
    {
        SvgGroup svgtextgroup = new SvgGroup();

        SvgText svgtext = new SvgText()
        {
            Nodes = { new SvgContentNode { Content=text } },
            Text=text,
            FontSize=scale * 20000,
            StrokeWidth=1,
            FontFamily="Verdana",
            FontWeight=SvgFontWeight.Normal,
            FontStyle=SvgFontStyle.Normal
        };
        svgtext.X.Add(new SvgUnit((float) x));
        // The y argument is negated to match the flipped vertical axis used for outline points,
        // and the baseline sits scale*10000 below it, which is half the font size.
        svgtext.Y.Add(new SvgUnit((float) -y+ scale *10000));
        svgtext.Stroke = new SvgColourServer(System.Drawing.Color.Black);
        svgtext.Color = new SvgColourServer(System.Drawing.Color.Black);
        svgtext.Fill = new SvgColourServer(System.Drawing.Color.Black);
        svgtext.LengthAdjust = SvgTextLengthAdjust.Spacing;
        svgtext.TextAnchor = SvgTextAnchor.Middle;

        SvgRectangle rectangle = new SvgRectangle();
        // The box is centred on x, reaching scale*7800 per character to each side; vertically it
        // spans from -y - scale*12000 to -y + scale*14000. Empty text gives a zero-width box.
        rectangle.X = (float) x - scale *7800*text.Length;
        rectangle.Y = (float) -y - scale *12000;
        rectangle.Width = 2*(scale * 7800 * text.Length);
        rectangle.Height = scale* 26000;
        rectangle.Fill = new SvgColourServer(System.Drawing.Color.White);
        rectangle.Stroke = new SvgColourServer(System.Drawing.Color.Transparent);
        rectangle.StrokeWidth = 10;
        rectangle.FillRule = SvgFillRule.EvenOdd;
        svgtextgroup.Children.Add(rectangle);
        
        svgtextgroup.Children.Add(svgtext);
        
        
        return svgtextgroup;
    }
    /// <summary>
    /// Places a label at the midpoint of a segment. For example, (0,0) to (1000,400) puts it at
    /// (500,200). Black is passed as the colour.
    /// </summary>
    public static SvgGroup CreateText(string text, double x1, double y1, double x2, double y2, float scale)
    {
        double centerx = (x1+x2)/2;
        double centery = (y1+ y2)/2;

        return CreateText(text, centerx, centery, System.Drawing.Color.Black,scale);
    }

    /// <summary>
    /// Renders outlines only. The outline whose OutlineName equals selectedOutlineName gets a red
    /// fill and a stroke of 20 instead of 10; when no name matches, nothing is highlighted.
    /// </summary>
    public static string SvgObject(DmdObject dmdobject, RoofDesign roof, int screenWidth, 
        string selectedOutlineName)
    {
        
        // Overwritten once the outlines have been measured; until then no transform uses it.
        float scale = 1f;
       
        SvgDocument svgDocument = new SvgDocument();
        svgDocument.Height = screenWidth;
        svgDocument.Width = screenWidth;
        // ViewBox equals the pixel size, so at document level one user unit is one pixel; the
        // silver frame is inset 5 from the top-left corner.
        svgDocument.ViewBox = new SvgViewBox(0,0, screenWidth, screenWidth);
        SvgRectangle svgRectangle = new SvgRectangle();
        svgRectangle.X = 5;
        svgRectangle.Y = 5;
        svgRectangle.Height = (float)(screenWidth - 5);
        svgRectangle.Width=(float)(screenWidth - 5);
        svgRectangle.Stroke = new SvgColourServer(System.Drawing.Color.Silver);
        svgRectangle.StrokeWidth = 1;
        svgRectangle.Fill = new SvgColourServer(System.Drawing.Color.Transparent);
        svgDocument.Children.Add(svgRectangle);

        //ROOF
        SvgGroup svgGroup = new SvgGroup();
        // The group is attached before it is filled, so svgDocument.Bounds later includes every
        // outline added to it.
        svgDocument.Children.Add(svgGroup);
        

        foreach (DmdOutline dmdoutline in dmdobject.DmdOutlines)
        {
            SvgGroup outlineGroup = new SvgGroup();
            svgGroup.Children.Add(outlineGroup);

            SvgPolygon polygon = new SvgPolygon();
            SvgPolyline polyline = new SvgPolyline();
            polyline.Points = new SvgPointCollection();

            foreach (DmdShape dmdshape in dmdoutline.DmdShapes)
            {
                foreach (DmdPoint point in dmdshape.DmdPoints)
                {
                    float x = (float)point.X;
                    // Y is negated because SVG y grows downward while model y grows upward; points
                    // from all shapes of an outline are joined into one polyline in order.
                    float y = (float)-point.YCalc;

                    polyline.Points.Add(new SvgUnit(x));
                    polyline.Points.Add(new SvgUnit(y));
                }
            }
            //Zamyka why
            polyline.Points.Add(polyline.Points[0]);
            // Repeating the first x and y closes the outline back to its start. An outline with no
            // points makes Points[0] throw an out-of-range exception.
            polyline.Points.Add(polyline.Points[1]);

            
            // The fill comes from the outline's hue through GetColor and is replaced by red below
            // if this outline is the selected one.
            polyline.Fill = new SvgColourServer(GetColor(dmdoutline.OutlineHue));
            polyline.Color = new SvgColourServer(System.Drawing.Color.Red);
            polyline.Stroke = new SvgColourServer(System.Drawing.Color.Black);

            if (dmdoutline.OutlineName == selectedOutlineName)
            {
                polyline.StrokeWidth = new Svg.SvgUnit(SvgUnitType.User, 20);
                polyline.Fill = new SvgColourServer(System.Drawing.Color.Red);
            }
            else
            {
                polyline.StrokeWidth = new Svg.SvgUnit(SvgUnitType.User, 10);
            }
            
            polyline.Transforms = new SvgTransformCollection();
            // Offsets are truncated to whole units. Because translate is listed before rotate, the
            // rotation acts on the raw points and the shift is applied afterwards.
            SvgTranslate tran = new SvgTranslate((int)dmdoutline.OffsetX,
                (int)dmdoutline.OffsetY);
            
            polyline.Transforms.Add(tran);
            // The pivot is the first vertex, read from the first two coordinates, and the angle is
            // in degrees, so the outline turns about its own starting corner.
            SvgRotate rotate = new SvgRotate((float)dmdoutline.Angle, (float)polyline.Points[0],
                (float)polyline.Points[1]);
            polyline.Transforms.Add(rotate);
            
            outlineGroup.Children.Add(polyline);
        }
        // Bounds are read before any scale is applied, so they are in model units and take the far
        // right or top edge of all outlines. Markers and the view group's transforms are added
        // only after this, so they do not affect the measurement.
        float max = svgDocument.Bounds.Width + svgDocument.Bounds.X;
        // Model y was negated, so -Bounds.Y is how far the drawing reaches above the origin. max
        // keeps the larger of that and the right edge, giving one size for a square fit.
        if (max < -svgDocument.Bounds.Y)
            max = -svgDocument.Bounds.Y;
        // For example, screenWidth 800 and max 9000 give 800 / 10000 * 0.8 = 0.064. A drawing 9000
        // units across then fills 576 pixels, and the extra 1000 plus the 0.8 factor leave a
        // margin.
        scale = (float)screenWidth / (max + 1000)*0.8f;

        // Marker units are the stroke width, so the arrowhead grows with the width of the line
        // that uses it.
        SvgMarker start = new SvgMarker();
        start.ID = "arrowStart";
        start.RefX = (SvgUnit) (-2f);
        start.RefY = (SvgUnit)(0f);
        start.MarkerWidth = (SvgUnit)(10f);
        start.MarkerHeight = (SvgUnit)(10f);
        start.ViewBox = new SvgViewBox(-6, -6, 15, 15);
        start.MarkerUnits = SvgMarkerUnits.StrokeWidth;

        // The start arrowhead points left: its tip is at (-1,0) and its back edge is at x = 8,
        // spanning y from -5 to 5.
        SvgPolygon arrow=new SvgPolygon();
        arrow.Points = new SvgPointCollection();
        arrow.Points.Add(new SvgUnit(-1f));
        arrow.Points.Add(new SvgUnit(0f));
        arrow.Points.Add(new SvgUnit(8f));
        arrow.Points.Add(new SvgUnit(5f));
        arrow.Points.Add(new SvgUnit(8f));
        arrow.Points.Add(new SvgUnit(0f));
        arrow.Points.Add(new SvgUnit(8f));
        arrow.Points.Add(new SvgUnit(-5f));
        arrow.Fill = new SvgColourServer(System.Drawing.Color.Red);
        arrow.Stroke = new SvgColourServer(System.Drawing.Color.Black);
        arrow.StrokeWidth = new SvgUnit(SvgUnitType.Pixel, 1f);
        start.Children.Add(arrow);
        svgDocument.Children.Add(start);

        SvgMarker end = new SvgMarker();
        end.ID = "arrowEnd";
        end.RefX = (SvgUnit)(-2f);
        end.RefY = (SvgUnit)(0f);
        end.MarkerWidth = (SvgUnit)(10f);
        end.MarkerHeight = (SvgUnit)(10f);
        end.ViewBox = new SvgViewBox(-11, -11, 17, 17);
        end.MarkerUnits = SvgMarkerUnits.StrokeWidth;

        // The end arrowhead mirrors the start one: its tip is at (-1,0) and its back edge is at x
        // = -10, so it points right, along the line's direction.
        SvgPolygon arrow2 = new SvgPolygon();
        arrow2.Points = new SvgPointCollection();
        arrow2.Points.Add(new SvgUnit(-10f));
        arrow2.Points.Add(new SvgUnit(0f));
        arrow2.Points.Add(new SvgUnit(-10f));
        arrow2.Points.Add(new SvgUnit(5f));
        arrow2.Points.Add(new SvgUnit(-1f));
        arrow2.Points.Add(new SvgUnit(0f));
        arrow2.Points.Add(new SvgUnit(-10f));
        arrow2.Points.Add(new SvgUnit(-5f));
        arrow2.Fill = new SvgColourServer(System.Drawing.Color.Red);
        arrow2.Stroke = new SvgColourServer(System.Drawing.Color.Black);
        arrow2.StrokeWidth = new SvgUnit(SvgUnitType.Pixel, 1f);
        end.Children.Add(arrow2);
        svgDocument.Children.Add(end);

        // Centres horizontally: half the screen minus half the scaled right edge. For example, 800
        // / 2 - (9000 * 0.064) / 2 = 400 - 288 = 112.
        int centx = screenWidth/2 - (int)(((svgDocument.Bounds.Width + svgDocument.Bounds.X) * scale)) / 2;
        // The two truncated products differ by about -Bounds.Y / 2 * scale, so this is screenWidth
        // rounded up by half, plus half the scaled height above the origin. For example, Height
        // 6000 and Y -6000 at scale 0.064 give 400 + 384 - 192 = 592.
        int centy = screenWidth - screenWidth/2 + ((int)(((svgDocument.Bounds.Height - svgDocument.Bounds.Y) / 2) * scale) - (int)((svgDocument.Bounds.Height / 2) * scale));
        // Scale is listed before translate, so the translation works in scaled units; dividing
        // centx and centy by scale makes the final shift exactly centx, centy pixels.
        Svg.Transforms.SvgScale svgScale4 = new SvgScale(scale, scale);
        svgGroup.Transforms = new SvgTransformCollection();
        svgGroup.Transforms.Add(svgScale4);
        Svg.Transforms.SvgTranslate translate5 = new SvgTranslate(centx / scale,
            centy / scale);
        svgGroup.Transforms.Add(translate5);

        // A second group gets the same scale and shift as the outline group, so anything placed in
        // it lines up with the outlines.
        SvgGroup svgGroup2 = new SvgGroup();
        Svg.Transforms.SvgScale svgScale5 = new SvgScale(scale, scale);
        svgGroup2.Transforms = new SvgTransformCollection();
        svgGroup2.Transforms.Add(svgScale5);
        Svg.Transforms.SvgTranslate translate6 = new SvgTranslate(centx / scale,
            centy / scale);
        svgGroup2.Transforms.Add(translate6);

        svgDocument.Children.Add(svgGroup2);
        return (SVGDocumentToString(svgDocument));
    }

    /// <summary>
    /// Sets the builder's DmdObject before reading Parameters. For each builder parameter, it
    /// copies ParValue from the first DmdObjectParameter whose ParID equals the parameter's ID;
    /// parameters without a match keep their current value.
    /// </summary>
    public static string CreateSvgDoccument(DmdObject dmdobject, IObjectBuilder objectBuilder, 
        int screenWidth)
    {
        objectBuilder.DmdObject = dmdobject;
        ObjectParameterCollection pars = objectBuilder.Parameters;
        foreach (ObjectParameter par in pars)
        {
            DmdObjectParameter dopar = dmdobject.DmdObjectParameters.Where(p => p.ParID == par.ID).
                FirstOrDefault();
            if (dopar != null) par.Value = (double) dopar.ParValue;
        }
        
        float scale = 1f;

        SvgDocument svgDocument = new SvgDocument();
        svgDocument.Height = screenWidth;
        svgDocument.Width = screenWidth;
        svgDocument.ViewBox = new SvgViewBox(0, 0, screenWidth, screenWidth);
        SvgRectangle svgRectangle = new SvgRectangle();
        svgRectangle.X = 5;
        svgRectangle.Y = 5;
        svgRectangle.Height = (float)(screenWidth - 5);
        svgRectangle.Width = (float)(screenWidth - 5);
        svgRectangle.Stroke = new SvgColourServer(System.Drawing.Color.Silver);
        svgRectangle.StrokeWidth = 1;
        svgRectangle.Fill = new SvgColourServer(System.Drawing.Color.Transparent);
        svgDocument.Children.Add(svgRectangle);

        //ROOF
        SvgGroup svgGroup = new SvgGroup();
        svgDocument.Children.Add(svgGroup);

        // Counts parameters so that each dimension line gets the next colour index.
        int i = 0;
        foreach (DmdOutline dmdoutline in dmdobject.DmdOutlines)
        {
            SvgGroup outlineGroup = new SvgGroup();
            svgGroup.Children.Add(outlineGroup);

            SvgPolygon polygon = new SvgPolygon();
            SvgPolyline polyline = new SvgPolyline();
            polyline.Points = new SvgPointCollection();

            foreach (DmdShape dmdshape in dmdoutline.DmdShapes)
            {
                foreach (DmdPoint point in dmdshape.DmdPoints)
                {
                    float x = (float)point.X;
                    float y = -(float)point.YCalc;


                    polyline.Points.Add(new SvgUnit(x));
                    polyline.Points.Add(new SvgUnit(y));
                }
            }
            //Zamyka why
            polyline.Points.Add(polyline.Points[0]);
            polyline.Points.Add(polyline.Points[1]);

            
            polyline.Fill = new SvgColourServer(System.Drawing.Color.MintCream);
            polyline.Fill = new SvgColourServer(GetColor(dmdoutline.OutlineHue));
            polyline.Color = new SvgColourServer(System.Drawing.Color.Red);
            polyline.Stroke = new SvgColourServer(System.Drawing.Color.Black);
            
            // All outlines get the same stroke of 10 here; this builder has no selection
            // highlight.
            polyline.StrokeWidth = new Svg.SvgUnit(SvgUnitType.User, 10);
            polyline.Transforms = new SvgTransformCollection();
            SvgTranslate tran = new SvgTranslate((int)dmdoutline.OffsetX,
                (int)dmdoutline.OffsetY);

            polyline.Transforms.Add(tran);
            SvgRotate rotate = new SvgRotate((float)dmdoutline.Angle, (float)polyline.Points[0],
                (float)polyline.Points[1]);
           
            polyline.Transforms.Add(rotate);
          
            outlineGroup.Children.Add(polyline);
        }

        // The bounds are taken before the parameter group is attached, so dimension lines and
        // labels do not change the scale.
        float max = svgDocument.Bounds.Width + svgDocument.Bounds.X;
        if (max < -svgDocument.Bounds.Y)
            max = -svgDocument.Bounds.Y;
        scale = (float)screenWidth / (max + 1000) * 0.8f;

        SvgMarker start = new SvgMarker();
        start.ID = "arrowStart";
        start.RefX = (SvgUnit)(-2f);
        start.RefY = (SvgUnit)(0f);
        start.MarkerWidth = (SvgUnit)(10f);
        start.MarkerHeight = (SvgUnit)(10f);
        start.ViewBox = new SvgViewBox(-6, -6, 15, 15);
        start.MarkerUnits = SvgMarkerUnits.StrokeWidth;

        SvgPolygon arrow = new SvgPolygon();
        arrow.Points = new SvgPointCollection();
        arrow.Points.Add(new SvgUnit(-1f));
        arrow.Points.Add(new SvgUnit(0f));
        arrow.Points.Add(new SvgUnit(8f));
        arrow.Points.Add(new SvgUnit(5f));
        arrow.Points.Add(new SvgUnit(8f));
        arrow.Points.Add(new SvgUnit(0f));
        arrow.Points.Add(new SvgUnit(8f));
        arrow.Points.Add(new SvgUnit(-5f));
        arrow.Fill = new SvgColourServer(System.Drawing.Color.Red);
        arrow.Stroke = new SvgColourServer(System.Drawing.Color.Black);
        arrow.StrokeWidth = new SvgUnit(SvgUnitType.Pixel, 1f);
        start.Children.Add(arrow);
        svgDocument.Children.Add(start);

        SvgMarker end = new SvgMarker();
        end.ID = "arrowEnd";
        end.RefX = (SvgUnit)(-2f);
        end.RefY = (SvgUnit)(0f);
        end.MarkerWidth = (SvgUnit)(10f);
        end.MarkerHeight = (SvgUnit)(10f);
        end.ViewBox = new SvgViewBox(-11, -11, 17, 17);
        end.MarkerUnits = SvgMarkerUnits.StrokeWidth;

        SvgPolygon arrow2 = new SvgPolygon();
        arrow2.Points = new SvgPointCollection();
        arrow2.Points.Add(new SvgUnit(-10f));
        arrow2.Points.Add(new SvgUnit(0f));
        arrow2.Points.Add(new SvgUnit(-10f));
        arrow2.Points.Add(new SvgUnit(5f));
        arrow2.Points.Add(new SvgUnit(-1f));
        arrow2.Points.Add(new SvgUnit(0f));
        arrow2.Points.Add(new SvgUnit(-10f));
        arrow2.Points.Add(new SvgUnit(-5f));
        arrow2.Fill = new SvgColourServer(System.Drawing.Color.Red);
        arrow2.Stroke = new SvgColourServer(System.Drawing.Color.Black);
        arrow2.StrokeWidth = new SvgUnit(SvgUnitType.Pixel, 1f);
        end.Children.Add(arrow2);
        svgDocument.Children.Add(end);

        SvgGroup svgParametersGroup = new SvgGroup();

        // Parameter endpoints are in the same model units as the outlines, with y negated the same
        // way and truncated to whole units.
        foreach (ObjectParameter par in pars)
        {
            SvgPolyline line = new SvgPolyline();
            line.Points = new SvgPointCollection();

            line.Points.Add(new SvgUnit((int)par.Point1X));
            line.Points.Add(new SvgUnit((int)-par.Point1Y));
            line.Points.Add(new SvgUnit((int)par.Point2X));
            line.Points.Add(new SvgUnit((int) -par.Point2Y));

            line.Fill = new SvgColourServer(System.Drawing.Color.MintCream);
            // The post-increment means the first parameter uses GetColor(0), which is BlueViolet,
            // the second uses hue 1, and so on.
            line.Fill = new SvgColourServer(GetColor(i++));
            line.Color = new SvgColourServer(System.Drawing.Color.Black);
            line.Stroke = new SvgColourServer(System.Drawing.Color.Black);
            line.StrokeDashArray = new SvgUnitCollection();
            // Dashes are 200 on and 200 off in model units, so they shrink along with the rest of
            // the group when it is scaled.
            line.StrokeDashArray.Add(new SvgUnit((float)200));
            line.StrokeDashArray.Add(new SvgUnit((float)200));
            // The markers are referenced by the IDs given to them above, so those IDs and these
            // URIs must stay in step.
            line.MarkerStart = new Uri("url(#arrowStart)",UriKind.Relative);
            line.MarkerEnd = new Uri("url(#arrowEnd)", UriKind.Relative);
            // With stroke-width marker units, a 50-unit stroke makes each 10-unit marker 500 model
            // units across before the group scale.
            line.StrokeWidth = new SvgUnit(50);
            svgParametersGroup.Children.Add(line);
            // The label is centred on the line. Its font size is scale*20000 inside a group that
            // is scaled again by scale, so at scale 0.064 the font is 1280 model units, about 82
            // pixels on screen.
            svgParametersGroup.Children.Add(CreateText(par.ID, par.Point1X, par.Point1Y,
                par.Point2X, par.Point2Y,scale));

           
        }

        
        // The same centring as in SvgObject. It is computed after the markers are added but before
        // the parameter group is attached to the document.
        int centx = screenWidth / 2 - (int)(((svgDocument.Bounds.Width + svgDocument.Bounds.X) * scale)) / 2;
        int centy = screenWidth - screenWidth / 2 + ((int)(((svgDocument.Bounds.Height - svgDocument.Bounds.Y) / 2) * scale) - (int)((svgDocument.Bounds.Height / 2) * scale));
        Svg.Transforms.SvgScale svgScale4 = new SvgScale(scale, scale);
        svgGroup.Transforms = new SvgTransformCollection();
        svgGroup.Transforms.Add(svgScale4);
        Svg.Transforms.SvgTranslate translate5 = new SvgTranslate(centx / scale,
            centy / scale);
        svgGroup.Transforms.Add(translate5);

        Svg.Transforms.SvgScale svgScale5 = new SvgScale(scale, scale);
        svgParametersGroup.Transforms = new SvgTransformCollection();
        svgParametersGroup.Transforms.Add(svgScale5);
        Svg.Transforms.SvgTranslate translate6 = new SvgTranslate(centx / scale,
            centy / scale);
        svgParametersGroup.Transforms.Add(translate6);
        
        

        // Attached last, so the dimension lines and labels paint above the outlines.
        svgDocument.Children.Add(svgParametersGroup);

        return (SVGDocumentToString(svgDocument));
    }

    /// <summary>
    /// Writes the document into memory and reads it back as a string. The stream is rewound to
    /// position 0 first, or the reader would start at the end and return an empty string.
    /// </summary>
    private static string SVGDocumentToString(SvgDocument svgdoc)
    {
        using (MemoryStream memoryStream = new MemoryStream())
        {
            StringWriter stringWriter = new StringWriter();
            svgdoc.Write(memoryStream, true);
            memoryStream.Position = 0;

            StreamReader streamReader = new StreamReader(memoryStream);
            return streamReader.ReadToEnd();
        }
    }

   
}
}
