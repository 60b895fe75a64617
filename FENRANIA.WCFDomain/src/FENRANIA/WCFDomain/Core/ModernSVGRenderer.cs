/*
 * Draws a roof as an SVG string from a DmdObject and the roof calculation's parameter measures,
 * then stores the markup on the roof model. SetSize must run before RenderSvg, because it sets the
 * roof, the calculation and the Scale that every drawing step reads. RenderDocument rebuilds the
 * shared svgdoc on each call. It adds pattern defs, one group per outline, edge length labels and
 * parameter lines with HTML inputs embedded through foreignObject. It then translates each
 * outline, centres the whole drawing, and appends a separate group of Bootstrap modal popups. The
 * inputs carry Knockout-style data-bind attributes that index into the roof's ParamsList, so the
 * page can edit parameter values in place.
 */
using DemandCalcLib.Helpers;
using FENRANIA.WCFDomain.Core.ModernRoofLib;
using FENRANIA.WCFDomain.Helpers;
using Svg;
using Svg.Transforms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Numerics;
using Zalrator.BLL.DCalc.Model;
using static FENRANIA.WCFDomain.Core.ModernRoofLib.ModernRoof;

namespace FENRANIA.WCFDomain.Core
{
    public class ModernSVGRenderer : IDisposable
    {
        /// <summary>
        /// Source geometry: its DmdOutlines become the drawn polygons, and the edges of its
        /// DmdObjectRoofs get length labels.
        /// </summary>
        DmdObject dmdObject;
        /// <summary>
        /// Replaced by InitializeDoc at the start of every RenderDocument; every later step appends
        /// to this instance.
        /// </summary>
        SvgDocument svgdoc;
        /// <summary>
        /// Set by RegisterPatterns on each render and placed in the document's defs.
        /// </summary>
        SvgPatternServer patternLight = null;
        SvgPatternServer patternDark = null;
        /// <summary>
        /// Passed to GetRoofParamDescription to pick the tooltip text shown on valid inputs.
        /// </summary>
        string langID = null;
        /// <summary>
        /// When true, CreateCircleInline uses a smaller offset from the line midpoint for the
        /// circle's foreignObject.
        /// </summary>
        bool isAppleEnvironment = false;

        /// <summary>
        /// The body is empty, so a using block around the renderer releases nothing.
        /// </summary>
        public void Dispose()
        {
            ;
        }

        /// <summary>
        /// Only stores its arguments; sourceModernRoof and roofCalc stay null until SetSize is
        /// called.
        /// </summary>
        public ModernSVGRenderer(DmdObject obj, String langID, bool isAppleEnvironment)
        {
            this.dmdObject = obj;
            this.langID = langID;
            this.isAppleEnvironment = isAppleEnvironment;
        }

        public FENRANIA.WCFDomain.Core.ModernRoofLib.SvgView View { get; set; }

        /// <summary>
        /// Defaults of 500 apply until SetSize; both values form the viewBox and are the target
        /// area that TransformSvg centres the drawing in.
        /// </summary>
        private float SvgWidth { get; set; } = 500;
        private float SvgHeight { get; set; } = 500;
        /// <summary>
        /// Multiplier from model coordinates to SVG user units; it stays 1 until SetSize computes
        /// it.
        /// </summary>
        private float Scale { get; set; } = 1;

        private FENRANIA.WCFDomain.Core.ModernRoofLib.ModernRoof sourceModernRoof { get; set; }
        private FENRANIA.WCFDomain.Core.ModernRoofLib.IModernRoofCalc roofCalc { get; set; }

        /// <summary>
        /// The 80-unit box size is used to centre the foreignObjects on a line midpoint.
        /// PutInputParams also uses inputHeight as the step for parameter offsets.
        /// </summary>
        float inputHeight = 80;
        float inputWidth = 80;

        /// <summary>
        /// Example: width 800 and height 600 give bi = 800. With MaxRoofSize 10000, Scale = 800 *
        /// 0.9 / 10000 * 0.1 = 0.0072, so a length of 10000 maps to 72 user units. A MaxRoofSize of
        /// 0 gives Infinity from the double division rather than an exception.
        /// </summary>
        public void SetSize(FENRANIA.WCFDomain.Core.ModernRoofLib.IModernRoofCalc roofCalc, double width, double height)
        {
            this.sourceModernRoof = roofCalc._Roof;
            this.roofCalc = roofCalc;

            SvgHeight = height.ToFloat();
            SvgWidth = width.ToFloat();

            float bi = SvgWidth > SvgHeight ? SvgWidth : SvgHeight;

            double maxRoofSize = roofCalc.MaxRoofSize();

            Scale = (float)(bi * 0.9 / maxRoofSize * 0.1);
        }

        /// <summary>
        /// Requires SetSize first, since both sourceModernRoof and Scale come from there.
        /// </summary>
        public void RenderSvg()
        {
            this.sourceModernRoof.SVG = Draw2DToString();
        }

        /// <summary>
        /// A width and height of 100% let the SVG fill its container, while the viewBox fixes the
        /// inner coordinates to SvgWidth by SvgHeight, so the browser scales the drawing.
        /// </summary>
        void InitializeDoc(String ID)
        {
            svgdoc = new SvgDocument();

            svgdoc.ID = ID;
            svgdoc.Height = new SvgUnit(SvgUnitType.Percentage, 100);
            svgdoc.Width = new SvgUnit(SvgUnitType.Percentage, 100);
            svgdoc.ViewBox = new SvgViewBox(0, 0, this.SvgWidth, this.SvgHeight);
        }

        /// <summary>
        /// Builds a solid-fill tile of 12 by 24 units, times scale. UserSpaceOnUse puts the tile in
        /// the same coordinates as the scaled outlines. The index suffix keeps the pattern ID
        /// unique within the document.
        /// </summary>
        static SvgPatternServer SolidPatternDark(String index, float scale)
        {
            SvgPatternServer sps = new SvgPatternServer
            {
                Width = new SvgUnit(12 * scale),
                Height = new SvgUnit(24 * scale),
                PatternUnits = SvgCoordinateUnits.UserSpaceOnUse,
                X = 0.0F,
                Y = 0.0F,
                PatternContentUnits = SvgCoordinateUnits.UserSpaceOnUse
            };
            sps.ID = "SolidDark" + index.ToString();

            SvgRectangle svgrec = new SvgRectangle
            {
                X = new SvgUnit(0),
                CornerRadiusX = new SvgUnit(0),
                CornerRadiusY = new SvgUnit(0),
                Y = new SvgUnit(0),
                Width = new SvgUnit(12 * scale),
                Height = new SvgUnit(24 * scale),
                Fill = new SvgColourServer(System.Drawing.ColorTranslator.FromHtml("#AFAAA9"))
            };

            sps.Children.Add(svgrec);
            sps.CustomAttributes.Add("class", "svg-outline-dark");
            return sps;
        }

        /// <summary>
        /// Same tile as SolidPatternDark, but with a different fill, ID prefix and CSS class.
        /// </summary>
        static SvgPatternServer SolidPatternLight(String index, float scale)
        {
            SvgPatternServer sps = new SvgPatternServer
            {
                Width = new SvgUnit(12 * scale),
                Height = new SvgUnit(24 * scale),
                PatternUnits = SvgCoordinateUnits.UserSpaceOnUse,
                X = 0.0F,
                Y = 0.0F,
                PatternContentUnits = SvgCoordinateUnits.UserSpaceOnUse
            };
            sps.ID = "SolidLight" + index.ToString();


            SvgRectangle svgrec = new SvgRectangle
            {
                X = new SvgUnit(0),
                Y = new SvgUnit(0),
                CornerRadiusX = new SvgUnit(0),
                CornerRadiusY = new SvgUnit(0),
                Width = new SvgUnit(12 * scale),
                Height = new SvgUnit(24 * scale),
                Fill = new SvgColourServer(System.Drawing.ColorTranslator.FromHtml("#DFDCD3"))
            };
            sps.Children.Add(svgrec);
            sps.CustomAttributes.Add("class", "svg-outline-light");
            
            return sps;
        }

        /// <summary>
        /// Must run after InitializeDoc because it reads svgdoc.ID. The defs are added before
        /// globalGroup, so they come first in the output.
        /// </summary>
        void RegisterPatterns()
        {
            SvgDefinitionList defs = new SvgDefinitionList();

            this.patternLight = SolidPatternLight(this.svgdoc.ID + "_patternL", Scale);
            this.patternDark = SolidPatternDark(this.svgdoc.ID + "_patternD", Scale);

            defs.Children.Add(this.patternDark);
            defs.Children.Add(this.patternLight);

            svgdoc.Children.Add(defs);
        }

        /// <summary>
        /// The point collection is a flat x,y list, so the four values form exactly one segment.
        /// </summary>
        SvgPolyline Line(string id, string cssclass, float x1, float y1, float x2, float y2)
        {
            SvgPolyline svgLine = new SvgPolyline();
            svgLine.ID = id;
            svgLine.CustomAttributes.Add("class", cssclass);
            svgLine.Points = new SvgPointCollection();
            svgLine.Points.Add(new SvgUnit(x1));
            svgLine.Points.Add(new SvgUnit(y1));
            svgLine.Points.Add(new SvgUnit(x2));
            svgLine.Points.Add(new SvgUnit(y2));

            return svgLine;
        }

        /// <summary>
        /// For example, a parameter type of Slope gives "svg-par-line-slope".
        /// </summary>
        string ParamTypeLineCssClass(ModernRoofLib.ModernRoofParamType parType)
        {
            return "svg-par-line-" + parType.ToString().ToLower();
        }

        /// <summary>
        /// Labels each roof edge with its length at the edge midpoint, rotated to lie along the
        /// edge. These labels go straight into the outer group, so the translations and rotations
        /// applied to outline groups do not move them.
        /// </summary>
        void PutLinesMeasures(SvgGroup group)
        {
            foreach (DmdObjectRoof oRoof in dmdObject.DmdObjectRoofs)
            {
                foreach (DmdRoofEdge edge in oRoof.EdgeList)
                {
                    // An edge is skipped when one end belongs to exactly one outline and the other
                    // end to more than two. The check runs in both directions, so point order does
                    // not matter.
                    if ((edge.Point1.NumberOfOutlinesConected() == 1) && (edge.Point2.NumberOfOutlinesConected() > 2))
                        continue;
                    if ((edge.Point2.NumberOfOutlinesConected() == 1) && (edge.Point1.NumberOfOutlinesConected() > 2))
                        continue;

                    // Coordinates are scaled and then rounded to one decimal, so labels sit on a
                    // 0.1-unit grid.
                    float x1 = (float)(Math.Round((edge.Point1.X * Scale), 1));
                    float y1 = (float)(Math.Round((edge.Point1.Y * Scale), 1));
                    float x2 = (float)(Math.Round((edge.Point2.X * Scale), 1));
                    float y2 = (float)(Math.Round((edge.Point2.Y * Scale), 1));

                    // Example: a Distance of 4235 gives 423.5, and Math.Round's default to-even
                    // rule turns that into 424, so the text is "424cm " with a trailing space.
                    String text = String.Format("{0}cm ", Math.Round(edge.Distance() / 10, 0));

                    // The vector runs from Point2 to Point1, and Atan2 returns degrees in (-180,
                    // 180]. For example, Point1 at (10,0) and Point2 at (0,0) give (1,0) and 0°.
                    // If both points coincide, normalizing the zero vector yields NaN components.
                    Vector2 dirVec = Vector2.Normalize(System.Numerics.Vector2.Subtract(new System.Numerics.Vector2(x1, y1), new System.Numerics.Vector2(x2, y2)));
                    double angle = Math.Atan2(dirVec.Y, dirVec.X) * 180 / Math.PI;


                    Vector2 lineCenter = FENRANIA.WCFDomain.Helpers.VectorHelper.VectorsCenter(new System.Numerics.Vector2(x1, y1), new System.Numerics.Vector2(x2, y2));

                    float x = lineCenter.X;
                    float y = lineCenter.Y;

                    // The text is anchored at the midpoint and then rotated about that same point,
                    // so it turns in place instead of swinging away from the edge.
                    SvgGroup t1 = CreateText(text, x, y, "svg-flat-description", SvgTextAnchor.Middle);
                    SvgRotate sr = new SvgRotate((float)angle, x, y);
                    t1.Transforms = new SvgTransformCollection();
                    t1.Transforms.Add(sr);

                    group.Children.Add(t1);
                }
            }
        }

        /// <summary>
        /// For each visible measure, draws a dimension line and adds two overlays: an inline input
        /// for extra-large screens and a tappable circle for smaller ones.
        /// </summary>
        void PutInputParams(SvgGroup group)
        {
            foreach (ModernRoofLib.ModernRoofParamMeasure param in roofCalc.Measures)
            {
                ModernRoofLib.ModernRoofParam modernRoofParam = param.Param;

                if (modernRoofParam.Visible == false) continue;
                // A parameter tied to a control parameter is drawn only while ParControlValue
                // returns true for that control's code.
                if (!string.IsNullOrEmpty(modernRoofParam.ControlParamDependent))
                {
                    if (sourceModernRoof.ParControlValue(modernRoofParam.ControlParamDependent) == false)
                    {
                        continue;
                    }
                }

                string cssStyle = "svg-par-line " + ParamTypeLineCssClass(modernRoofParam.RoofParamType);

                float x1 = param.MeasureX1(this.Scale, 10);
                float y1 = param.MeasureY1(this.Scale, 10);
                float x2 = param.MeasureX2(this.Scale, 10);
                float y2 = param.MeasureY2(this.Scale, 10);

                // Each offset unit shifts the line by inputHeight * 0.75 = 60 user units. For
                // example, an OffsetY of -1 lowers both y values by 60. The x offset uses
                // inputHeight as well.
                x1 = x1 + (float)(inputHeight * param.OffsetX * 0.75);
                x2 = x2 + (float)(inputHeight * param.OffsetX * 0.75);
                y1 = y1 + (float)(inputHeight * param.OffsetY * 0.75);
                y2 = y2 + (float)(inputHeight * param.OffsetY * 0.75);

                // Slope parameters still get their input and circle below; only the visible line
                // is left out.
                if (modernRoofParam.RoofParamType != ModernRoofLib.ModernRoofParamType.Slope) //Slope shouldn't have line
                {
                    // The y values are negated only here, to match the flipped y of the outlines.
                    // CreateInputInline and CreateCircleInline do their own negation, so they
                    // receive the unflipped values.
                    group.Children.Add(Line("line_" + modernRoofParam.RoofParamCode, cssStyle, x1, -y1, x2, -y2));
                }
                group.Children.Add(CreateInputInline(modernRoofParam, x1, y1, x2, y2));

                group.Children.Add(CreateCircleInline(modernRoofParam, x1, y1, x2, y2));                
            }
        }

        /// <summary>
        /// Applies the same Visible and control-dependency filter as PutInputParams, so each circle
        /// rendered there has a matching modal here with the ID roof-dimensions-code.
        /// </summary>
        void PutModals(SvgGroup group)
        {
            // All modals share one HTML div with the ID svgFooter1, and that div is the only child
            // added to the group.
            var ev = new NonSvgElement("div", SvgNamespaces.SvgNamespace);
            ev.ID = "svgFooter1"; 

            foreach (ModernRoofLib.ModernRoofParamMeasure param in roofCalc.Measures)
            {
                ModernRoofLib.ModernRoofParam modernRoofParam = param.Param;

                if (modernRoofParam.Visible == false) continue;
                if (!string.IsNullOrEmpty(modernRoofParam.ControlParamDependent))
                {
                    if (sourceModernRoof.ParControlValue(modernRoofParam.ControlParamDependent) == false)
                    {
                        continue;
                    }
                }
                ev.Nodes.Add(PopupParameterDiv(modernRoofParam));
            }
            group.Children.Add(ev);
        }

        /// <summary>
        /// Does nothing unless the group holds a polyline with the ID "poly_" plus the outline
        /// name. It replaces any existing transform list on the group.
        /// </summary>
        void TransformOutline(DmdOutline outline, SvgElement outlineGroup)
        {
            SvgPolyline fig = null;
            SvgElement el = outlineGroup.Children.Where(p => p.ID == "poly_" + outline.OutlineName).FirstOrDefault();
             
            if (el != null)
            {
                fig = el as SvgPolyline;
            }

            if (fig != null)
            {
                outlineGroup.Transforms = new SvgTransformCollection();

                // The casts apply to the offsets before scaling, so an OffsetX of 12.7 becomes 12
                // * Scale.
                var translate11 = new SvgTranslate((int)outline.OffsetX * Scale, (int)outline.OffsetY * Scale);
                outlineGroup.Transforms.Add(translate11);

                // The rotation pivots on the polyline's first vertex, which already has a flipped
                // y. SVG applies the last transform in the list first, so the group is rotated
                // about that vertex in local space and then translated.
                var rotation1 = new SvgRotate((float)outline.Angle, fig.Points[0], fig.Points[1]);
                outlineGroup.Transforms.Add(rotation1);
            }
        }

        /// <summary>
        /// Builds one outline group: a closed polyline of every shape's points in order, plus an
        /// area label at the polygon's centroid.
        /// </summary>
        SvgGroup SvgOutline(DmdOutline outline, bool bindParams)
        {
            SvgGroup outlineGroup = new SvgGroup();
            outlineGroup.ID = "group_" + outline.OutlineName;

            SvgPolyline fig = new SvgPolyline();
            fig.Points = new SvgPointCollection();

            foreach (DmdShape shape in outline.DmdShapes)
            {
                foreach (DmdPoint point in shape.DmdPoints)
                {
                    float px = (float)point.X * Scale;
                    // The y value is negated because SVG's y axis points down, which keeps the
                    // model's upward direction pointing up on screen.
                    float py = (float)-point.YCalc * Scale;

                    fig.Points.Add(new SvgUnit(px));
                    fig.Points.Add(new SvgUnit(py));
                }
            }

            // Repeating the first x,y pair closes the shape. An outline with no points would fail
            // here when reading Points[0].
            fig.Points.Add(fig.Points[0]);
            fig.Points.Add(fig.Points[1]);

            // Outlines at 0° or 270° get the dark CSS class, and every other angle gets the light
            // one.
            if (outline.Angle.Equals(0) || outline.Angle.Equals(270))
                fig.CustomAttributes.Add("class", "svg-outline-dark");
            else
                fig.CustomAttributes.Add("class", "svg-outline-light");

            fig.StrokeWidth = new SvgUnit(2);
            fig.Stroke = new SvgColourServer(Color.Black);

            // TransformOutline and RenderDocument find elements through this ID and "group_" plus
            // the same name, so outline names must be unique to get distinct transforms.
            fig.ID = "poly_" + outline.OutlineName;
            outlineGroup.Children.Add(fig);

            var text = String.Format("{0}m²", outline.OutlineArea);

            var listOfPoints = new List<PointF>();

            // The pairs are rebuilt as PointF values for the centroid calculation, including the
            // repeated closing point.
            for (int i = 0; i < fig.Points.Count; i+=2)
            {
                listOfPoints.Add(new PointF((float)fig.Points[i], (float)fig.Points[i + 1]));
            }

            var polygon = new Polygon(listOfPoints.ToArray());
            var result = polygon.FindCentroid();

            var x = result.X;
            var y = result.Y;

            SvgGroup t1 = CreateText(text, x, y, "svg-flat-description", SvgTextAnchor.Middle);
            // TransformOutline later rotates the whole outline group by Angle, so an outline at
            // 180° would show its label upside down. Turning the label another 180° here leaves it
            // upright, while 90° and 270° outlines keep sideways labels.
            if (outline.Angle.Equals(180))
            {
                SvgRotate sr = new SvgRotate((float)outline.Angle, x, y);
                t1.Transforms = new SvgTransformCollection();
                t1.Transforms.Add(sr);
            }
            outlineGroup.Children.Add(t1);

            return outlineGroup;
        }

        /// <summary>
        /// Example: with a viewBox width of 500 and bounds at x -100 with width 200, translateX =
        /// 250 - 100 + 100 = 250, which puts the content at 150..350 and centres it. SvgHeight -
        /// SvgHeight / 2 is simply half the height, so y is centred the same way.
        /// </summary>
        void TransformSvg(SvgGroup group)
        {
            float translateX = this.SvgWidth / 2 - group.Bounds.Width / 2 - group.Bounds.X;
            float translateY = this.SvgHeight - this.SvgHeight / 2 - group.Bounds.Height / 2 - group.Bounds.Y;

            SvgTranslate tt1 = new SvgTranslate(translateX, translateY);
            
            group.Transforms = new SvgTransformCollection();
            group.Transforms.Add(tt1);

            group.Fill = new SvgColourServer(Color.Transparent);
        }


        /// <summary>
        /// Splits only on Environment.NewLine, so the separator that breaks lines depends on the
        /// platform. Example: a y of 10 and a fontSize of 12 place three lines at 10, 22 and 34.
        /// </summary>
        public SvgGroup CreateTextMultiline(string text, double x, double y, string cssStyle, float fontSize, SvgTextAnchor archor = SvgTextAnchor.Start)
        {
            var lines = text.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None);

            SvgGroup svgGroup = new SvgGroup();

            for (int i = 0; i < lines.Length; i++)
            {
                var line = lines[i];
                SvgText svgText = new SvgText();

                svgText.Nodes.Add(new SvgContentNode() { Content = line });
                svgText.Text = line;

                svgText.TextAnchor = archor;

                svgText.X.Add(new SvgUnit((float)x));
                svgText.Y.Add(new SvgUnit((float)y + (fontSize * i)));
                svgText.CustomAttributes.Add("class", cssStyle);

                svgText.LengthAdjust = SvgTextLengthAdjust.Spacing;
                svgGroup.Children.Add(svgText);
            }

            return svgGroup;
        }

        /// <summary>
        /// The text is wrapped in a group so callers can set Transforms on the group;
        /// PutLinesMeasures and SvgOutline do this for rotation.
        /// </summary>
        public SvgGroup CreateText(string text, float x, float y, string cssStyle, SvgTextAnchor archor = SvgTextAnchor.Start)
        {
            SvgGroup svgGroup = new SvgGroup();

            SvgText svgText = new SvgText();

            svgText.Text = text;

            svgText.TextAnchor = archor;

            svgText.X.Add(new SvgUnit(x));
            svgText.Y.Add(new SvgUnit(y));

            svgText.CustomAttributes.Add("class", cssStyle);

            svgText.LengthAdjust = SvgTextLengthAdjust.Spacing;

            svgGroup.Children.Add(svgText);

            return svgGroup;
        }

        /// <summary>
        /// For example, Slope gives "svg-par-input-slope", which sits next to the matching line
        /// class from ParamTypeLineCssClass.
        /// </summary>
        string GetCssParamClass(ModernRoofLib.ModernRoofParamType parType)
        {
            return "svg-par-input-" + parType.ToString().ToLower();
        }

        /// <summary>
        /// Builds the Bootstrap input group shown only on extra-large screens. The parameter's
        /// position in ParamsList becomes the Knockout binding index. If the param instance is not
        /// in the list, IndexOf returns -1 and the binding path reads ParamsList()[-1].
        /// </summary>
        SvgElement InlineParameterDiv(ModernRoofLib.ModernRoofParam param)
        {
            int i = sourceModernRoof.ParamsList.IndexOf(param);

            NonSvgElement divSvg = new NonSvgElement("div", SvgNamespaces.SvgNamespace);
            divSvg.CustomAttributes.Add("class", "d-none d-xl-block"); ;

            NonSvgElement inputGroupDiv = new NonSvgElement("div", SvgNamespaces.SvgNamespace);
            inputGroupDiv.CustomAttributes.Add("class", "input-group");

            NonSvgElement uomLabel = new NonSvgElement("label", SvgNamespaces.SvgNamespace);
            uomLabel.CustomAttributes.Add("class", "input-group-text svg-input-uom");
            uomLabel.CustomAttributes.Add("for", param.RoofParamCode);

            string uomString = sourceModernRoof.ParamUom(param.RoofParamCode);
            uomLabel.Content = uomString;

            NonSvgElement input = new NonSvgElement("input", SvgNamespaces.SvgNamespace);
            input.CustomAttributes.Add("type", "text");

            input.CustomAttributes.Add("data-toggle", "tooltip");
            input.CustomAttributes.Add("data-placement", "top");

            // The error state takes priority: the tooltip shows the error text, and no modified
            // marker is added, even when the value differs from the default.
            if (param.HasError())
            {
                input.CustomAttributes.Add("title", param.Error);
                input.CustomAttributes.Add("class", "form-control svg-input-error " + GetCssParamClass(param.RoofParamType));
            }
            else
            { 

                input.CustomAttributes.Add("title", param.GetRoofParamDescription(langID));

                string inputClass = "form-control svg-input " + GetCssParamClass(param.RoofParamType); 
                // Adds svg-input-modified whenever Value differs from DefaultValue under !=, so
                // edited parameters can be styled apart from the rest.
                if (param.Value != param.DefaultValue)
                {
                    inputClass += " svg-input-modified";
                }
                input.CustomAttributes.Add("class", inputClass);
            }

            input.CustomAttributes.Add("data-bind", String.Format("value: selectedRoof().ParamsList()[{0}].Value, valueUpdate: 'change'", i));
            // The ID matches the label's for attribute. The popup version appends "_p", so the two
            // inputs for one parameter never share an ID.
            input.ID = param.RoofParamCode;

            inputGroupDiv.Nodes.Add(input);

            inputGroupDiv.Nodes.Add(uomLabel);
            divSvg.Nodes.Add(inputGroupDiv);

            return divSvg;
        }

        /// <summary>
        /// Builds a Bootstrap modal for small screens, with the ID roof-dimensions-code.
        /// CircleParameterDiv targets this ID, and the input carries the same tooltip, classes and
        /// Knockout binding as the inline version.
        /// </summary>
        SvgElement PopupParameterDiv(ModernRoofLib.ModernRoofParam param)
        {
            int i = sourceModernRoof.ParamsList.IndexOf(param);

            NonSvgElement divSvg = new NonSvgElement("div", SvgNamespaces.SvgNamespace);
            divSvg.CustomAttributes.Add("class", "d-block d-xl-none");

            NonSvgElement dimensions = new NonSvgElement("div", SvgNamespaces.SvgNamespace);
            dimensions.ID = "roof-dimensions-" + param.RoofParamCode;
            dimensions.CustomAttributes.Add("class", "modal fade");
            dimensions.CustomAttributes.Add("tabindex", "-1");
            dimensions.CustomAttributes.Add("aria-labelledby", "ModalLabel-" + param.RoofParamCode);
            dimensions.CustomAttributes.Add("aria-hidden", "true");

            NonSvgElement modalDialog = new NonSvgElement("div", SvgNamespaces.SvgNamespace);
            modalDialog.CustomAttributes.Add("class", "modal-dialog");
            dimensions.Nodes.Add(modalDialog);

            NonSvgElement modalContent = new NonSvgElement("div", SvgNamespaces.SvgNamespace);
            modalContent.CustomAttributes.Add("class", "modal-content");
            modalDialog.Nodes.Add(modalContent);


            NonSvgElement modalHeader = new NonSvgElement("div", SvgNamespaces.SvgNamespace);
            modalHeader.CustomAttributes.Add("class", "modal-header");

            NonSvgElement h5 = new NonSvgElement("h5", SvgNamespaces.SvgNamespace);
            h5.CustomAttributes.Add("class", "modal-title");
            h5.ID = "ModalLabel-" + param.RoofParamCode;

            modalHeader.Nodes.Add(h5);
            modalContent.Nodes.Add(modalHeader);

            NonSvgElement modalBody = new NonSvgElement("div", SvgNamespaces.SvgNamespace);
            modalBody.CustomAttributes.Add("class", "modal-body");

            NonSvgElement modalForm = new NonSvgElement("form", SvgNamespaces.SvgNamespace);
            modalForm.CustomAttributes.Add("class", "form-horizontal");
            // Pressing Enter in the form hides this modal through jQuery, and returning false
            // stops the browser from submitting the page.
            modalForm.CustomAttributes.Add("onsubmit", "$('#" + dimensions.ID + "').modal('hide'); return false;");

            NonSvgElement inputGroupDiv = new NonSvgElement("div", SvgNamespaces.SvgNamespace);
            inputGroupDiv.CustomAttributes.Add("class", "input-group");

            NonSvgElement uomLabel = new NonSvgElement("label", SvgNamespaces.SvgNamespace);
            uomLabel.CustomAttributes.Add("class", "input-group-text svg-input-uom");
            uomLabel.CustomAttributes.Add("for", param.RoofParamCode);

            string uomString = sourceModernRoof.ParamUom(param.RoofParamCode);
            uomLabel.Content = uomString;

            NonSvgElement input = new NonSvgElement("input", SvgNamespaces.SvgNamespace);
            input.CustomAttributes.Add("type", "text");

            input.CustomAttributes.Add("data-toggle", "tooltip");
            input.CustomAttributes.Add("data-placement", "top");


            if (param.HasError())
            {
                input.CustomAttributes.Add("title", param.Error);
                input.CustomAttributes.Add("class", "form-control svg-input-error " + GetCssParamClass(param.RoofParamType));
            }
            else
            { 
                input.CustomAttributes.Add("title", param.GetRoofParamDescription(langID));

                string inputClass = "form-control svg-input " + GetCssParamClass(param.RoofParamType);
                if (param.Value != param.DefaultValue)
                {
                    inputClass = inputClass + " svg-input-modified";
                }
                input.CustomAttributes.Add("class", inputClass);
            }


            input.CustomAttributes.Add("data-bind", String.Format("value: selectedRoof().ParamsList()[{0}].Value, valueUpdate: 'change'", i));
            input.ID = param.RoofParamCode + "_p";

            inputGroupDiv.Nodes.Add(input);
            inputGroupDiv.Nodes.Add(uomLabel);
            modalForm.Nodes.Add(inputGroupDiv);
            modalBody.Nodes.Add(modalForm);
            modalContent.Nodes.Add(modalBody);

            NonSvgElement modalFooter = new NonSvgElement("div", SvgNamespaces.SvgNamespace);
            modalFooter.CustomAttributes.Add("class", "modal-footer");

            NonSvgElement okBtn = new NonSvgElement("button", SvgNamespaces.SvgNamespace);
            okBtn.CustomAttributes.Add("type", "button");
            okBtn.CustomAttributes.Add("class", "btn btn-primary");
            okBtn.CustomAttributes.Add("data-bs-dismiss", "modal");
            okBtn.Content = "OK";
            modalFooter.Nodes.Add(okBtn);

            modalContent.Nodes.Add(modalFooter);

            divSvg.Nodes.Add(dimensions);

            return divSvg;
        }


        /// <summary>
        /// The pulsating circle opens the matching modal through data-bs-toggle and data-bs-target,
        /// so its target string must match the ID that PopupParameterDiv builds.
        /// </summary>
        SvgElement CircleParameterDiv(ModernRoofLib.ModernRoofParam param)
        {
            int i = sourceModernRoof.ParamsList.IndexOf(param);

            NonSvgElement outter = new NonSvgElement("div", SvgNamespaces.SvgNamespace);
            outter.CustomAttributes.Add("class", "d-block d-xl-none");
            outter.CustomAttributes.Add("style", "position: fixed !important");

            NonSvgElement blobContainer = new NonSvgElement("div", SvgNamespaces.SvgNamespace);
            blobContainer.CustomAttributes.Add("class", "blob-container");

            NonSvgElement blobCircle = new NonSvgElement("div", SvgNamespaces.SvgNamespace);
            blobCircle.CustomAttributes.Add("class", "pulsating-circle");
            blobCircle.CustomAttributes.Add("data-bs-toggle", "modal");
            blobCircle.CustomAttributes.Add("data-bs-target", "#roof-dimensions-" + param.RoofParamCode);
            blobCircle.CustomAttributes.Add("role", "button");
            blobCircle.CustomAttributes.Add("style", "position: fixed !important");

            blobCircle.Nodes.Add(new NonSvgElement("p", SvgNamespaces.SvgNamespace));

            blobContainer.Nodes.Add(blobCircle);


            outter.Nodes.Add(blobContainer);

            return outter;
        }

        /// <summary>
        /// Positions the 80 by 80 foreignObject so its centre sits on the line midpoint in
        /// flipped-y space, then rotates it about that midpoint.
        /// </summary>
        SvgElement CreateInputInline(ModernRoofLib.ModernRoofParam param, float x1, float y1, float x2, float y2)
        {
            SvgGroup inputGroup = new SvgGroup();

            inputGroup.CustomAttributes.Add("class", "d-none d-xl-block");

            // Example: x1,y1 at (0,0) and x2,y2 at (100,0) give the direction (-1,0), which is
            // 180°. The fold below turns that into 0°, so input boxes on horizontal lines stay
            // upright whichever way the points run.
            Vector2 dirVec = Vector2.Normalize(System.Numerics.Vector2.Subtract(new System.Numerics.Vector2(x1, y1), new System.Numerics.Vector2(x2, y2)));
            double angle = Math.Atan2(dirVec.Y, dirVec.X) * 180 / Math.PI;

            Vector2 lineCenter = FENRANIA.WCFDomain.Helpers.VectorHelper.VectorsCenter(new System.Numerics.Vector2(x1, y1), new System.Numerics.Vector2(x2, y2));

            float x = lineCenter.X;
            float y = -lineCenter.Y;

            x = x + (-inputWidth / 2);
            y = y + (-inputHeight / 2);

            SvgForeignObject fObj = new SvgForeignObject();
            fObj.CustomAttributes.Add("x", x.ToString());
            fObj.CustomAttributes.Add("y", y.ToString());
            fObj.CustomAttributes.Add("class", "svg-input-container");
            fObj.CustomAttributes.Add("style", "position: fixed !important");

            NonSvgElement centered = new NonSvgElement("div", SvgNamespaces.SvgNamespace);
            centered.CustomAttributes.Add("class", "d-flex align-items-center h-100 position-fixed");

            centered.Nodes.Add(InlineParameterDiv(param));

            fObj.Nodes.Add(centered);

            inputGroup.Children.Add(fObj);

            // Atan2 yields values in (-180, 180], so only exactly 180 is folded here, and negative
            // angles such as -90 pass through unchanged.
            if (angle >= 180)
                angle = angle - 180;
            SvgRotate sr = new SvgRotate(angle.ToFloat(), lineCenter.X, -lineCenter.Y);

            inputGroup.Transforms = new SvgTransformCollection();
            inputGroup.Transforms.Add(sr);
            return inputGroup;
        }


        /// <summary>
        /// Places the circle overlay much like CreateInputInline. On Apple the offset is a quarter
        /// of the width and an eighth of the height: with 80-unit boxes that gives -20 and -10
        /// instead of -40 and -40.
        /// </summary>
        SvgElement CreateCircleInline(ModernRoofLib.ModernRoofParam param, float x1, float y1, float x2, float y2)
        {
            SvgGroup inputGroup = new SvgGroup();
            inputGroup.CustomAttributes.Add("class", "d-block d-xl-none");

            Vector2 dirVec = Vector2.Normalize(System.Numerics.Vector2.Subtract(new System.Numerics.Vector2(x1, y1), new System.Numerics.Vector2(x2, y2)));
            double angle = Math.Atan2(dirVec.Y, dirVec.X) * 180 / Math.PI;

            Vector2 lineCenter = FENRANIA.WCFDomain.Helpers.VectorHelper.VectorsCenter(new System.Numerics.Vector2(x1, y1), new System.Numerics.Vector2(x2, y2));

            float x = lineCenter.X;
            float y = -lineCenter.Y;

            if (this.isAppleEnvironment == false)
            {
                x = x + (-inputWidth / 2);
                y = y + (-inputHeight/2);
            }
            else
            {
                x = x + (-inputWidth / 4);
                y = y + (-inputHeight / 8);
            }

            if (angle >= 180)
                angle = angle - 180;

            SvgForeignObject fObj = new SvgForeignObject();
            fObj.CustomAttributes.Add("x", x.ToString());
            fObj.CustomAttributes.Add("y", y.ToString());
            fObj.CustomAttributes.Add("class", "svg-input-container");
            fObj.CustomAttributes.Add("style", "position: fixed !important");

            NonSvgElement centered = new NonSvgElement("div", SvgNamespaces.SvgNamespace);
            centered.CustomAttributes.Add("class", "d-flex align-items-center h-100 position-fixed");
            centered.CustomAttributes.Add("style", "position: fixed !important");
            centered.Nodes.Add(CircleParameterDiv(param));

            fObj.Nodes.Add(centered);

            inputGroup.Children.Add(fObj);

            SvgRotate sr = new SvgRotate(angle.ToFloat(), lineCenter.X, -lineCenter.Y);

            inputGroup.Transforms = new SvgTransformCollection();
            inputGroup.Transforms.Add(sr);

            // Example: a vertical line with y1 above y2 gives the direction (0,1), so the angle is
            // 90 and the group is wrapped with the svg-webkit-fix-h class. A horizontal line at
            // 180 folds to 0 and gets svg-webkit-fix-w. Any other angle returns the group
            // unwrapped.
            if (angle == 90 || angle == 270)
            {
                SvgGroup zx = new SvgGroup();
                zx.CustomAttributes.Add("class", "svg-webkit-fix-h");
         
                zx.Nodes.Add(inputGroup);

                // The zero translate gives the wrapper its own transform attribute without moving
                // it.
                SvgTranslate st = new SvgTranslate(0f, 0f);
                zx.Transforms = new SvgTransformCollection();
                zx.Transforms.Add(st);

                return zx;
            }

            if (angle == 0 || angle == 180)
            {
                SvgGroup zx = new SvgGroup();
                zx.CustomAttributes.Add("class", "svg-webkit-fix-w");
         
                zx.Nodes.Add(inputGroup);

                SvgTranslate st = new SvgTranslate(0f, 0f);
                zx.Transforms = new SvgTransformCollection();
                zx.Transforms.Add(st);

                return zx;
            }

            return inputGroup;
        }

        /// <summary>
        /// The order matters here. The outline groups must already be in globalGroup before the
        /// lookup by ID, and TransformSvg reads Bounds only after all content and outline
        /// transforms are in place. The modal group is added outside globalGroup, so it is not
        /// centred or translated.
        /// </summary>
        SvgDocument RenderDocument()
        {
            this.InitializeDoc("svg1");

            this.RegisterPatterns();

            SvgGroup globalGroup = new SvgGroup();

            foreach (DmdOutline outline in dmdObject.DmdOutlines)
            {
                SvgGroup outlineGroup = SvgOutline(outline, true);
                globalGroup.Children.Add(outlineGroup);
            }

            PutLinesMeasures(globalGroup);


            PutInputParams(globalGroup);

            svgdoc.Children.Add(globalGroup);

            foreach (DmdOutline outline in dmdObject.DmdOutlines)
            {
                // If two outlines share a name, both lookups find the first group, and the second
                // call replaces the first outline's transforms.
                SvgElement fg = globalGroup.Children.Where(p => p.ID == "group_" + outline.OutlineName).FirstOrDefault();

                if (fg != null)
                {
                    TransformOutline(outline, fg);
                }
            }


            TransformSvg(globalGroup);


            SvgGroup globalGroupModal = new SvgGroup();
            // The modal container is visible only below the extra-large breakpoint, the same rule
            // as the circles that open the modals.
            globalGroupModal.CustomAttributes.Add("class", "d-block d-xl-none");
            PutModals(globalGroupModal);
            svgdoc.Children.Add(globalGroupModal);

            return svgdoc;
        }

        /// <summary>
        /// Renders a fresh document, serializes it into a memory stream, and reads it back as text.
        /// </summary>
        string Draw2DToString()
        {
            using (MemoryStream m = new MemoryStream())
            {
                SvgDocument svgDocument = this.RenderDocument();

                // Write to the stream
                StringWriter writer = new StringWriter();
                svgDocument.Write(m, true);
                // Return the XML


                m.Position = 0;
                // The stream is rewound just before this read because Write leaves the position at
                // the end; reading from there would return an empty string. The returned text
                // keeps the line break found by IndexOfAny as its first character, and text with
                // no line break makes Substring throw.
                var strr = new StreamReader(m).ReadToEnd();
                // Drops everything before the first line break, i.e. the XML declaration line
                // the writer emits, so the SVG can be embedded inline.
                return strr.Substring(strr.IndexOfAny(new[] { '\r', '\n' }));
            }
        }

    }
}
