/*
 * Builds the program's drawable pieces at two levels: plain WPF shapes (ellipses, lines, polygons,
 * polylines, text blocks) with fixed brushes and sizes, and graphics elements tied to a surface
 * and to a list of dependency elements, mostly points. Element builders set Surface and
 * Dependencies in an object initializer, and point-like elements are then placed with MoveTo after
 * the surface is assigned. Several builders choose a concrete sheet, segment-detail or label type
 * by matching a fully qualified result class name string, returning null or a generic fallback for
 * names they do not recognise. Others derive new dependency lists from point geometry, such as
 * missing polygon edges and resize handles on sheet edges.
 */
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

using DemandCalculator.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Ellipse = System.Windows.Shapes.Ellipse;
using Line = System.Windows.Shapes.Line;
using Polygon = System.Windows.Shapes.Polygon;
using Polyline = System.Windows.Shapes.Polyline;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using Extensions = DemandCalculator.Core.Extensions;

namespace DemandCalculator.Core
{
    public class Factory
    {
        /// <summary>
        /// Width and height, in device-independent units, of the point ellipses built by both
        /// CreatePointShape overloads.
        /// </summary>
        private const int size = 8;

        /// <summary>
        /// Default point marker: a yellow ellipse of the shared size with a half-unit light gray
        /// outline.
        /// </summary>
        public static System.Windows.Shapes.Shape CreatePointShape()
        {
            return new Ellipse
            {
                Width = size,
                Height = size,
                Fill = new SolidColorBrush(Colors.Yellow),
                Stroke = new SolidColorBrush(Colors.LightGray),
                StrokeThickness = 0.5
            };
        }

        public static System.Windows.Shapes.Shape CreateCrossShape()
        {
            // Polygon closes itself, so these three points give a filled triangle 30 wide and 60
            // tall with its tip at (30,30).
            return new Polygon
            {
                Fill = new SolidColorBrush(Colors.Red),
                Stroke = new SolidColorBrush(Colors.Blue),
                StrokeThickness = 1,
                Points =
                {
                    new Point {X = 0, Y = 0},
                    new Point {X = 30, Y = 30},
                    new Point {X = 0, Y = 60}
                }
            };
        }

        /// <summary>
        /// Draws one diagonal stroke from the top-right (10,0) to the bottom-left (0,10) of a 10 by
        /// 10 box, with the caller's colours.
        /// </summary>
        public static System.Windows.Shapes.Shape CreateMeasurementPointShape(System.Windows.Media.Color fillColor, System.Windows.Media.Color strokeColor)
        {
            return new Line
            {
                X1 = 10,
                Y1 = 0,
                X2 = 0,
                Y2 = 10,
                Width = 10,
                Height = 10,
                Fill = new SolidColorBrush(fillColor),
                Stroke = new SolidColorBrush(strokeColor),
                StrokeThickness = 2
            };
        }

        /// <summary>
        /// Same ellipse as the parameterless overload, but with caller-chosen fill and outline
        /// colours.
        /// </summary>
        public static System.Windows.Shapes.Shape CreatePointShape(System.Windows.Media.Color fillColor, System.Windows.Media.Color strokeColor)
        {
            return new Ellipse
            {
                Width = size,
                Height = size,
                Fill = new SolidColorBrush(fillColor),
                Stroke = new SolidColorBrush(strokeColor),
                StrokeThickness = 0.5
            };
        }

        /// <summary>
        /// The surface is set in the initializer first, and only then does MoveTo place the new
        /// point at the given coordinates.
        /// </summary>
        public static GraphicsFreePoint CreateFreePoint(ISurface surface, Point coordinates)
        {
            var result = new GraphicsFreePoint
            {
                Surface = surface
            };
            result.MoveTo(coordinates);
            return result;
        }

        /// <summary>
        /// The cross gets six fixed points as dependencies, built from offsets relative to its
        /// origin; MoveTo then places the cross itself at the given coordinates.
        /// </summary>
        public static GraphicsCross CreateCross(ISurface surface, Point coordinates)
        {
            var result = new GraphicsCross
            {
                Surface = surface
            };
            // The array reads as two triples, each a center followed by two arms 20 units out:
            // first the horizontal pair (20,0) and (-20,0), then the vertical pair (0,20) and
            // (0,-20).
            var direction = new[]
                {
                    new Point {X = 0, Y = 0}, // center point position
                    new Point {X = 20, Y = 0},
                    new Point {X = -20, Y = 0},
                    new Point {X = 0, Y = 0}, // center point position
                    new Point {X = 0, Y = 20},
                    new Point {X = 0, Y = -20},
                };
            for (int i = 0; i < direction.Length; i++)
            {
                // Each offset becomes its own GraphicsFixedPoint on the same surface, added in
                // array order, so the cross ends up with exactly six dependencies.
                result.Dependencies.Add(CreateFixedPoint(surface, direction[i]));
            }
            result.MoveTo(coordinates);
            return result;
        }

        /// <summary>
        /// Unlike the other builders this one has no Create prefix; it is named after the type it
        /// returns.
        /// </summary>
        public static GraphicsMeasurementPoint GraphicsMeasurementPoint(ISurface surface, Point coordinates)
        {
            var result = new GraphicsMeasurementPoint
            {
                Surface = surface
            };
            result.MoveTo(coordinates);
            return result;
        }


        /// <summary>
        /// The three points are told apart only by their position in the list, point then pointMin
        /// then pointMax, so callers must pass them in that order.
        /// </summary>
        public static GraphicsDependentPoint CreateGraphicsDependentPoint(ISurface surface, IPoint point, IPoint pointMin,
            IPoint pointMax, DependentPointType type)
        {
            var result = new GraphicsDependentPoint();
            result.Surface = surface;
            result.Dependencies = new GraphicsList(new IGraphics[] { point, pointMin, pointMax });
            result.DependentType = type;
            return result;
        }

        /// <summary>
        /// Returns a new, empty list on every call.
        /// </summary>
        internal static List<Polygon> CreatePatternPolygonShape()
        {
            return new List<Polygon>();
        }

        /// <summary>
        /// Same wiring as CreateGraphicsDependentPoint but creates the measurement subclass; the
        /// declared return type is the base class, so callers need a cast to reach members of the
        /// subclass.
        /// </summary>
        public static GraphicsDependentPoint CreateGraphicsMeasurementDependentPoint(ISurface surface, IPoint point,
            IPoint pointMin, IPoint pointMax, DependentPointType type)
        {
            var result = new GraphicsMeasurementDependentPoint();
            result.Surface = surface;
            result.Dependencies = new GraphicsList(new IGraphics[] { point, pointMin, pointMax });
            result.DependentType = type;
            return result;
        }

        public static GraphicsFixedPoint CreateFixedPoint(ISurface surface, Point coordinates)
        {
            var result = new GraphicsFixedPoint
            {
                Surface = surface,
            };
            result.MoveTo(coordinates);
            return result;
        }

        /// <summary>
        /// Produces exactly the same GraphicsLine as CreateGraphicsLine; the two builders differ
        /// only in name.
        /// </summary>
        public static GraphicsLine CreateCuttingLine(ISurface surface, IPoint point1, IPoint point2)
        {
            var result = new GraphicsLine();
            result.Surface = surface;
            result.Dependencies = new GraphicsList(new IGraphics[] { point1, point2 });
            return result;
        }

        public static GraphicsLine CreateGraphicsLine(ISurface surface, IPoint point1, IPoint point2)
        {
            var result = new GraphicsLine();
            result.Surface = surface;
            result.Dependencies = new GraphicsList(new IGraphics[] { point1, point2 });
            return result;
        }

        /// <summary>
        /// The selected flag is copied onto the new dashed line, and the result is handed back
        /// typed as the GraphicsElement base.
        /// </summary>
        public static GraphicsElement CreateGraphicDashedLine(ISurface surface, IPoint point1, IPoint point2, bool selected = false)
        {
            var result = new GraphicsDashedLine();
            result.Surface = surface;
            result.Dependencies = new GraphicsList(new IGraphics[] { point1, point2 });
            result.Selected = selected;
            return result;
        }

        /// <summary>
        /// The distance goes to the constructor, while the dependencies list is assigned as the
        /// same instance rather than copied, so later changes to the caller's list are seen by the
        /// frame point.
        /// </summary>
        public static GraphicsFramePoint CreateGraphicsFramePoint(ISurface surface, IList<IGraphics> dependencies, double distance)
        {
            var result = new GraphicsFramePoint(distance);
            result.Surface = surface;
            result.Dependencies = dependencies;
            return result;
        }

        /// <summary>
        /// Plain light gray line one unit thick; endpoints are left at zero for the caller to set.
        /// </summary>
        public static System.Windows.Shapes.Line CreateLineShape()
        {
            return new Line
            {
                Stroke = new SolidColorBrush(Colors.LightGray),
                StrokeThickness = 1
            };
        }

        /// <summary>
        /// Same colour as CreateLineShape but with half its stroke thickness (0.5).
        /// </summary>
        public static System.Windows.Shapes.Line CreateDashedLine()
        {
            return new Line
            {
                Stroke = new SolidColorBrush(Colors.LightGray),
                StrokeThickness = 0.5,
            };
        }

        /// <summary>
        /// Polygon with the shared default fill brush and no stroke.
        /// </summary>
        public static System.Windows.Shapes.Polygon CreatePolygonShape()
        {
            return new Polygon
            {
                Fill = Factory.CreateDefaultFillBrush()
            };
        }

        /// <summary>
        /// The tickness argument becomes the polygon's stroke thickness; fill and stroke brushes
        /// are used as passed.
        /// </summary>
        public static System.Windows.Shapes.Polygon CreatePolygonShape(System.Windows.Media.Brush brush, System.Windows.Media.Brush stroke, double tickness)
        {
            return new Polygon
            {
                Fill = brush,
                Stroke = stroke,
                StrokeThickness = tickness
            };
        }


        /// <summary>
        /// WPF scales dash array entries by stroke thickness, so {1, 2} at 0.6 gives dashes 0.6
        /// long separated by gaps 1.2 long.
        /// </summary>
        public static System.Windows.Shapes.Polyline CreatePolyLineShape()
        {
            return new Polyline
            {
                Stroke = new SolidColorBrush(Colors.Blue),
                StrokeDashArray = new DoubleCollection { 1, 2 },
                StrokeThickness = 0.6
            };
        }

        /// <summary>
        /// A new brush is made on each call, so changing one shape's brush leaves the others alone;
        /// the brush Opacity of 0.5 halves the colour's full alpha.
        /// </summary>
        public static Brush CreateDefaultFillBrush()
        {
            return new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0xD7, 0x81))
            {
                Opacity = 0.5
            };
        }

        /// <summary>
        /// Opaque brush with no opacity adjustment, unlike the default fill brush.
        /// </summary>
        public static Brush CreateHoleFillBrush()
        {
            return new SolidColorBrush(Color.FromArgb(0xff, 0xf0, 0xf0, 0xf0));
        }

        /// <summary>
        /// Polygon element wired to the surface; the dependencies list is shared with the caller,
        /// not copied.
        /// </summary>
        public static GraphicsPolygon CreatePolygon(ISurface surface, IList<IGraphics> dependencies)
        {
            return new GraphicsPolygon
            {
                Surface = surface,
                Dependencies = dependencies
            };
        }
        /// <summary>
        /// Polyline counterpart of CreatePolygon, wired the same way.
        /// </summary>
        public static GraficsPolyline CreatePolyline(ISurface surface, IList<IGraphics> dependencies)
        {
            return new GraficsPolyline
            {
                Surface = surface,
                Dependencies = dependencies
            };
        }

        /// <summary>
        /// Starts from OnlyText and overrides it for known names: the two sheet names give
        /// TextAndResize, the tile, insulation panel, PV accessory and diamond names give None. Any
        /// other name, including null, which a C# string switch matches to no case, keeps OnlyText.
        /// </summary>
        public static ResizingBehavior GetResizingBehaviour(string resultClassName)
        {
            var result = ResizingBehavior.OnlyText;
            switch (resultClassName)
            {
                case "Zalrator.BLL.DCalc.Enumeration.RqItemSheetT":
                case "Zalrator.BLL.DCalc.Enumeration.RqItemSheetP":
                    result = ResizingBehavior.TextAndResize;
                    break;
                case "Zalrator.BLL.DCalc.Enumeration.RqItemTile":
                case "Zalrator.BLL.DCalc.Enumeration.RqItemInsulPanel":
                case "Zalrator.BLL.DCalc.Enumeration.ReqItemPvAcc":
				case "Zalrator.BLL.DCalc.Enumeration.ReqItemDiamond":
                    result = ResizingBehavior.None;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Routes each recognised result class name to its own helper; the PV panel and diamond
        /// helpers ignore xAlternate, yAlternate and yRows. Unknown names, including the PV rail
        /// and accessory names handled by CreateSegmentDetail, fall through to null, so callers
        /// must check the result.
        /// </summary>
        public static GraphicsSheet CreateSheet(string resultClassName, Int32 xAlternate, Int32 yAlternate, ISurface surface, IList<IGraphics> dependencies,
            List<double> yRows)
        {
            switch (resultClassName)
            {
                case "Zalrator.BLL.DCalc.Enumeration.RqItemTile":
                    return CreateSheetTile(resultClassName, xAlternate, yAlternate, surface, dependencies, yRows);
                case "Zalrator.BLL.DCalc.Enumeration.RqItemSheetT":
                    return CreateSheetSteelTile(resultClassName, xAlternate, yAlternate, surface, dependencies, yRows);
                case "Zalrator.BLL.DCalc.Enumeration.RqItemSheetP":
                    return CreateSheetSteelTrapez(resultClassName, xAlternate, yAlternate, surface, dependencies, yRows);
                case "Zalrator.BLL.DCalc.Enumeration.RqItemSheetM":
                    return CreateSheetSteelModule(resultClassName, xAlternate, yAlternate, surface, dependencies, yRows);
                case "Zalrator.BLL.DCalc.Enumeration.RqItemInsulPanel":
                case "Zalrator.BLL.DCalc.Enumeration.RqItemInsulRoll":
                    return CreateSheetInsulation(resultClassName, xAlternate, yAlternate, surface, dependencies, yRows);
                case "Zalrator.BLL.DCalc.Enumeration.ReqItemSoffit":
                    return CreateSheetSoffit(resultClassName, xAlternate, yAlternate, surface, dependencies, yRows);
                case "Zalrator.BLL.DCalc.Enumeration.ReqItemPvPanel":
                    return CreateSheetPvPanel(resultClassName, surface, dependencies);              
                    case "Zalrator.BLL.DCalc.Enumeration.ReqItemDiamond":
			        return CreateDiamongTile(resultClassName, surface, dependencies);
            }
            // Reached only when no case matched.
            return null;
        }

        /// <summary>
        /// Second switch chooses between the roll and panel types that CreateSheet sends here
        /// together; any other name returns null, which CreateSheet never triggers.
        /// </summary>
        private static GraphicsSheet CreateSheetInsulation(string resultClassName, Int32 xAlternate, Int32 yAlternate,
            ISurface surface, IList<IGraphics> dependencies, List<double> yRows)
        {
            switch (resultClassName)
            {
                case "Zalrator.BLL.DCalc.Enumeration.RqItemInsulRoll":
                    return new GraphicsSheetInsulationRoll(resultClassName, xAlternate, yAlternate)
                    {
                        Surface = surface,
                        Dependencies = dependencies,
                        YRows = yRows
                    };
                case "Zalrator.BLL.DCalc.Enumeration.RqItemInsulPanel":
                    return new GraphicsSheetInsulationPanel(resultClassName, xAlternate, yAlternate)
                    {
                        Surface = surface,
                        Dependencies = dependencies,
                        YRows = yRows
                    };
            }
            return null;
        }

        /// <summary>
        /// The name is checked again even though CreateSheet only calls this for the soffit name; a
        /// mismatch returns null.
        /// </summary>
        private static GraphicsSheet CreateSheetSoffit(string resultClassName, Int32 xAlternate, Int32 yAlternate,
            ISurface surface, IList<IGraphics> dependencies, List<double> yRows)
        {
            switch (resultClassName)
            {
                case "Zalrator.BLL.DCalc.Enumeration.ReqItemSoffit":
                    return new GraphicsSheetSoffit(resultClassName, xAlternate, yAlternate)
                    {
                        Surface = surface,
                        Dependencies = dependencies,
                        YRows = yRows
                    };
            }
            return null;
        }

        /// <summary>
        /// PV panels take only the class name; there are no alternates or row positions to pass on.
        /// </summary>
        private static GraphicsPvPanel CreateSheetPvPanel(string resultClassName, ISurface surface, IList<IGraphics> dependencies)
        {
            switch (resultClassName)
            {
                case "Zalrator.BLL.DCalc.Enumeration.ReqItemPvPanel":
                    return new GraphicsPvPanel(resultClassName)
                    {
                        Surface = surface,
                        Dependencies = dependencies,
                    };
            }
            return null;
        }

        /// <summary>
        /// Reached from CreateSegmentDetail for the PV rail name; returns null for any other name.
        /// </summary>
        private static GraphicsPvRail CreateSheetPvRail(string resultClassName, ISurface surface, IList<IGraphics> dependencies)
        {
            switch (resultClassName)
            {
                case "Zalrator.BLL.DCalc.Enumeration.ReqItemPvRail":
                    return new GraphicsPvRail(resultClassName)
                    {
                        Surface = surface,
                        Dependencies = dependencies,
                    };
            }
            return null;
        }

        /// <summary>
        /// Reached from CreateSegmentDetail for the PV accessory name; returns null for any other
        /// name.
        /// </summary>
        private static GraphicsPvAccessory CreatePvAccessory(string resultClassName, ISurface surface, IList<IGraphics> dependencies)
        {
            switch (resultClassName)
            {
                case "Zalrator.BLL.DCalc.Enumeration.ReqItemPvAcc":
                    return new GraphicsPvAccessory(resultClassName)
                    {
                        Surface = surface,
                        Dependencies = dependencies,
                    };
            }
            return null;
        }

        /// <summary>
        /// Public and unchecked: builds the trapezoid sheet for whatever class name is given,
        /// passing it and the two alternates to the constructor.
        /// </summary>
        public static GraphicsSheetSteelTrapez CreateSheetSteelTrapez(string resultClassName, Int32 xAlternate, Int32 yAlternate, ISurface surface, IList<IGraphics> dependencies,
            List<double> yRows)
        {
            return new GraphicsSheetSteelTrapez(resultClassName, xAlternate, yAlternate)
            {
                Surface = surface,
                Dependencies = dependencies,
                YRows = yRows
            };
        }
        /// <summary>
        /// Builds the module sheet with the given alternates and row positions, without checking
        /// the class name.
        /// </summary>
        public static GraphicsSheetSteelModule CreateSheetSteelModule(string resultClassName, Int32 xAlternate, Int32 yAlternate, ISurface surface, IList<IGraphics> dependencies,
            List<double> yRows)
        {
            return new GraphicsSheetSteelModule(resultClassName, xAlternate, yAlternate)
            {
                Surface = surface,
                Dependencies = dependencies,
                YRows = yRows
            };
        }
        /// <summary>
        /// Alternates are fixed at 0 and 0, and YRows is never set, whatever the caller holds.
        /// </summary>
        public static GraphicsDiamondTile CreateDiamongTile(string resultClassName, ISurface surface, IList<IGraphics> dependencies)
        {
            return new GraphicsDiamondTile(resultClassName, 0, 0)
            {
                Surface = surface,
                Dependencies = dependencies
            };
        }
        /// <summary>
        /// Builds the steel tile sheet with the given alternates and row positions, without
        /// checking the class name.
        /// </summary>
        public static GraphicsSheetSteelTile CreateSheetSteelTile(string resultClassName, Int32 xAlternate, Int32 yAlternate, ISurface surface, IList<IGraphics> dependencies,
            List<double> yRows)
        {
            return new GraphicsSheetSteelTile(resultClassName, xAlternate, yAlternate)
            {
                Surface = surface,
                Dependencies = dependencies,
                YRows = yRows
            };
        }

        /// <summary>
        /// Builds the tile sheet with the given alternates and row positions, without checking the
        /// class name.
        /// </summary>
        public static GraphicsSheetTile CreateSheetTile(string resultClassName, Int32 xAlternate, Int32 yAlternate, ISurface surface, IList<IGraphics> dependencies,
            List<double> yRows)
        {
            return new GraphicsSheetTile(resultClassName, xAlternate, yAlternate)
            {
                Surface = surface,
                Dependencies = dependencies,
                YRows = yRows
            };
        }

        /// <summary>
        /// Accessory element sharing the caller's dependencies list.
        /// </summary>
        public static GraphicsAccessory CreateAccessory(ISurface surface, IList<IGraphics> dependencies)
        {
            return new GraphicsAccessory
            {
                Surface = surface,
                Dependencies = dependencies
            };
        }

        /// <summary>
        /// Chooses the detail type by class name, and for flashing also by the variation string:
        /// gutters, PV rails and PV accessories map directly, flashings map Hood, Ridge, Basket and
        /// Verge to their own types. Any other name or variation, including null, gets a plain
        /// GraphicsSegmentDetail rather than null.
        /// </summary>
        public static GraphicsSegmentDetail CreateSegmentDetail(string resultClassName, string variation, ISurface surface, IList<IGraphics> dependencies)
        {
            switch (resultClassName)
            {
                case "Zalrator.BLL.DCalc.Enumeration.ReqItemGutter":
                    return new GraphicsSegmentDetailGutter
                    {
                        Surface = surface,
                        Dependencies = dependencies
                    };
                case "Zalrator.BLL.DCalc.Enumeration.ReqItemGutterC":
                    return new GraphicsSegmentDetailGutterC
                    {
                        Surface = surface,
                        Dependencies = dependencies
                    };
                // The outer case already matched, so the helper's own name check always passes and
                // it does not return null here.
                case "Zalrator.BLL.DCalc.Enumeration.ReqItemPvRail":
                    return CreateSheetPvRail(resultClassName, surface, dependencies);
                case "Zalrator.BLL.DCalc.Enumeration.ReqItemPvAcc":
                    return CreatePvAccessory(resultClassName, surface, dependencies);
                case "Zalrator.BLL.DCalc.Enumeration.ReqItemFlashing":
                    switch (variation)
                    {
                        case "Hood":
                            return new GraphicsSegmentDetailHood
                            {
                                Surface = surface,
                                Dependencies = dependencies
                            };
                        case "Ridge":
                            return new GraphicsSegmentDetailRidge
                            {
                                Surface = surface,
                                Dependencies = dependencies
                            };
                        case "Basket":
                            return new GraphicsSegmentDetailBasket
                            {
                                Surface = surface,
                                Dependencies = dependencies
                            };
                        case "Verge":
                            return new GraphicsSegmentDetailVerge
                            {
                                Surface = surface,
                                Dependencies = dependencies
                            };
                    }
                    // An unmatched flashing variation leaves the outer switch and takes the
                    // generic fallback below.
                    break;
            }
            return new GraphicsSegmentDetail
            {
                Surface = surface,
                Dependencies = dependencies
            };
        }

        /// <summary>
        /// Convenience overload that wraps the two endpoints in a new GraphicsList.
        /// </summary>
        public static GraphicsSegment CreateSegment(ISurface surface, IPoint point1, IPoint point2)
        {
            return CreateSegment(surface, new GraphicsList(new IGraphics[] { point1, point2 }));
        }

        public static GraphicsSegment CreateSegment(ISurface surface, IList<IGraphics> dependencies)
        {
            return new GraphicsSegment
            {
                Surface = surface,
                Dependencies = dependencies
            };
        }

        /// <summary>
        /// An iterator, so no element is built and the surface is not searched until the caller
        /// enumerates it, and each lookup sees the surface's list at that moment. It yields the
        /// polygon first, then one segment for each closed-ring edge that has no line yet.
        /// </summary>
        public static IEnumerable<IGraphics> CreateFigures(ISurface surface, IList<IGraphics> dependencies)
        {
            yield return CreatePolygon(surface, dependencies);
            for (int i = 0; i < dependencies.Count; i++)
            {
                // Modulo closes the ring: with four dependencies, i = 3 gives j = 0, so the edges
                // are 0-1, 1-2, 2-3 and 3-0.
                int j = (i + 1) % dependencies.Count;
                // A dependency that is not an IPoint becomes null through the as cast and is
                // passed on as null.
                var p1 = dependencies[i] as IPoint;
                var p2 = dependencies[j] as IPoint;
                // Edges already backed by a line in the surface's graphics list are skipped, so
                // only missing edges produce new segments.
                var line = surface.GraphicsList.FindLine(p1, p2);
                if (line == null)
                {
                    yield return CreateSegment(surface, p1, p2);
                }
            }
        }

        /// <summary>
        /// The area reuses the polygon's own dependencies list instance, so both elements refer to
        /// the same points.
        /// </summary>
        public static IGraphics CreateArea(ISurface surface, IGraphics polygon)
        {
            return new GraphicsArea
            {
                Surface = surface,
                Dependencies = polygon.Dependencies
            };
        }

        public static IGraphics CreateArea(ISurface surface, IList<IGraphics> dependencies)
        {
            return new GraphicsArea
            {
                Surface = surface,
                Dependencies = dependencies
            };
        }

        /// <summary>
        /// A null back colour becomes Transparent before reaching the constructor; labelPosition
        /// defaults to 0.
        /// </summary>
        public static DistanceMeasurement CreateDistanceMeasurement(ISurface surface, IList<IGraphics> dependencies, Color? backColour = null, Int32 labelPosition = 0)
        {
            return new DistanceMeasurement(backColour ?? Colors.Transparent)
            {
                Surface = surface,
                Dependencies = dependencies,
                LabelPosition = labelPosition,
            };
        }

        /// <summary>
        /// Unlike the measurement builders, this sets Text and flags it constant, giving a label
        /// with fixed text along the two points.
        /// </summary>
        public static DistanceMeasurement CreateRotatedLabel(ISurface surface, IPoint point1, IPoint point2,
            string text, Color? backColour = null)
        {
            return new DistanceMeasurement(backColour ?? Colors.Transparent)
            {
                Surface = surface,
                Dependencies = new GraphicsList(new IGraphics[] { point1, point2 }),
                Text = text,
                IsConstantText = true
            };
        }

        /// <summary>
        /// The text goes into ProcessedText, and the back colour is required here, with no
        /// transparent default.
        /// </summary>
        public static LabelBase CreateLabel(ISurface surface, IList<IGraphics> dependencies, string text, Color backColour)
        {
            return new LabelBase(backColour)
            {

                Surface = surface,
                Dependencies = dependencies,
                ProcessedText = text
            };
        }

        /// <summary>
        /// No dependencies are set; the label is placed by passing the offset to MoveTo after
        /// construction.
        /// </summary>
        public static LabelWithOffset CreateLabelOffset(ISurface surface, Point offset, string text, Color backColour)
        {
            var result = new LabelWithOffset(backColour)
            {
                Surface = surface,
                ProcessedText = text
            };
            result.MoveTo(offset);
            return result;
        }

        /// <summary>
        /// Wraps the points in a list, resolves a null colour to Transparent, and then calls
        /// ApplyStyle, a step the list overload does not take.
        /// </summary>
        public static DistanceMeasurement CreateDistanceMeasurement(ISurface surface, IPoint point1, IPoint point2, Color? backColour = null, Int32 labelPosition = 0)
        {
            var measure = CreateDistanceMeasurement(surface, new GraphicsList(new IGraphics[] { point1, point2 }), backColour ??Colors.Transparent, labelPosition);
            measure.ApplyStyle();
            return measure;
        }

        /// <summary>
        /// The horizontal flag is given both to the constructor and to the Horizontal property.
        /// </summary>
        public static LabelWithOffsetMovable CreateSizeLabelSheet(ISurface surface, string constantText, string distanceFormat, IPoint point1, IPoint point2, bool showDistance, bool horizontal, string uom, Color? backColour = null)
        {
            return new LabelWithOffsetMovable(horizontal, backColour ?? Colors.Transparent)
            {
                Surface = surface,
                ObjectUom = uom,
                ConstantLabel = constantText,
                DistanceFormat = distanceFormat,
                Dependencies = new GraphicsList(new IGraphics[] { point1, point2 }),
                ShowDistance = showDistance,
                Horizontal = horizontal
            };
        }

		        /// <summary>
		        /// The FormatLabel argument goes to the constructor alongside the horizontal flag
		        /// and the resolved back colour.
		        /// </summary>
		        public static LabelWithOffsetMovable2 CreateSizeLabelSheet2(ISurface surface, FormatLabel e, IPoint point1, IPoint point2, bool horizontal, string uom, Color? backColour = null)
        {
            return new LabelWithOffsetMovable2(horizontal, e, backColour ?? Colors.Transparent)
            {
                Surface = surface,
                Dependencies = new GraphicsList(new IGraphics[] { point1, point2 }),
                Horizontal = horizontal,
                ObjectUom = uom,
            };
        }

        /// <summary>
        /// pointsList is stored as Corners and points as LabelBound, while the dependencies hold
        /// only point1 and point2.
        /// </summary>
        public static LabelWithOffsetMovable3 CreateSizeLabelSheet3(ISurface surface,FormatLabel e, List<IPoint> pointsList, IPoint point1, IPoint point2, bool horizontal,List<Point> points, bool showDistance, string uom, Color? backColour = null)
        {
            return new LabelWithOffsetMovable3(horizontal, e, backColour ?? Colors.Transparent)
            {
                Surface = surface,
                ObjectUom = uom,
                Dependencies = new GraphicsList(new IGraphics[] { point1, point2 }),
                ShowDistance = showDistance,
                Corners = pointsList,
                LabelBound = points,
            };
        }

         /// <summary>
         /// Segment size label: always non-horizontal, distance hidden, showing only the given text
         /// as its constant label.
         /// </summary>
         public static LabelWithOffsetMovable CreateSizeLabelSegment(ISurface surface, IPoint point1, IPoint point2, string text, Color? backColour = null)
        {
            return new LabelWithOffsetMovable(false, backColour ?? Colors.Transparent)
            {
                Surface = surface,
                Dependencies = new GraphicsList(new IGraphics[] { point1, point2 }),
                Horizontal = false,
                ShowDistance = false,
                ConstantLabel = text
            };
        }

        /// <summary>
        /// The fill colour has alpha 200 out of 255, so the area is partly see-through.
        /// </summary>
        public static Polygon CreateAreaShape()
        {
            return new Polygon
            {
                Fill = new SolidColorBrush(Color.FromArgb(200, 200, 200, 200))
            };
        }

        /// <summary>
        /// Area polygon filled with the caller's brush and no stroke.
        /// </summary>
        public static Polygon CreateAreaShape(Brush brush)
        {
            return new Polygon
            {
                Fill = brush
            };
        }

        /// <summary>
        /// The dependencies hold exactly one element, the given free point, added through
        /// GraphicsList.Add with a one-item array.
        /// </summary>
        public static GraphicsCorner CreateCroner(ISurface surface, GraphicsFreePoint point)
        {
            var dependencies = new GraphicsList();
            dependencies.Add(new[] { point as IGraphics });
            return new GraphicsCorner
            {
                Surface = surface,
                Dependencies = dependencies
            };
        }

        /// <summary>
        /// Outline-only ellipse, 40 by 40, with no fill.
        /// </summary>
        public static System.Windows.Shapes.Shape CreateCronerShape()
        {
            return new Ellipse
            {
                Width = 40,
                Height = 40,
                Stroke = new SolidColorBrush(Colors.White),
                StrokeThickness = 0.6
            };
        }

        /// <summary>
        /// A Transparent brush, unlike a null Fill, keeps the polygon's interior hit-testable in
        /// WPF while drawing nothing.
        /// </summary>
        public static Polygon CreateSegmentAShape()
        {
            return new Polygon
            {
                Fill = new SolidColorBrush(Colors.Transparent),
                Stroke = new SolidColorBrush(Colors.White),
                StrokeThickness = 0.6
            };
        }
        /// <summary>
        /// Text block centered both ways in its container and within its own lines; the text is set
        /// by the caller.
        /// </summary>
        public static TextBlock CreateLabelShape()
        {
            return new TextBlock()
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                TextAlignment = TextAlignment.Center,
            };
        }

        /// <summary>
        /// Each provider is called once, x before y, and only the returned numbers are stored, so
        /// later changes behind the delegates do not move the point.
        /// </summary>
        public static GraphicsPointByCoordinates CreatePointByCoordinates(ISurface surface, Func<double> xValueProvider, Func<double> yValueProvider)
        {
            return new GraphicsPointByCoordinates
            {
                Surface = surface,
                X = xValueProvider(),
                Y = yValueProvider()
            };
        }

        /// <summary>
        /// The nested initializer has no new, so it sets Dependencies on the Line object the Axis
        /// already holds and does not replace it.
        /// </summary>
        public static Axis CreateAxis(ISurface surface, IList<IGraphics> dependencies)
        {
            return new Axis
            {
                Surface = surface,
                Line =
                {
                    Dependencies = dependencies
                }
            };
        }

        /// <summary>
        /// Five points, the last repeating the first, outline a 10 by 10 square; the SizeNS cursor
        /// marks it as a vertical resize handle.
        /// </summary>
        public static System.Windows.Shapes.Shape CreateResizePointShape()
        {
            var pc = new System.Windows.Media.PointCollection();
            pc.Add(new Point(0, 0));
            pc.Add(new Point(0, 10));
            pc.Add(new Point(10, 10));
            pc.Add(new Point(10, 0));
            pc.Add(new Point(0, 0));
            return new System.Windows.Shapes.Polygon
            {
                Width = 10,
                Height = 10,
                Fill = CreateDefaultFillBrush(),
                Stroke = new SolidColorBrush(Colors.Green),
                StrokeThickness = 0.8,
                Points = pc,
                Cursor = Cursors.SizeNS
            };
        }

        /// <summary>
        /// Default-filled ellipse with a black outline; its size 8 is written as a literal, not
        /// taken from the shared size constant.
        /// </summary>
        public static System.Windows.Shapes.Shape CreateDependentPointShape()
        {
            return new Ellipse
            {
                Width = 8,
                Height = 8,
                Fill = CreateDefaultFillBrush(),
                Stroke = new SolidColorBrush(Colors.Black),
                StrokeThickness = 0.8
            };
        }

        /// <summary>
        /// A single Y resize handle over the given dependencies list, shared rather than copied.
        /// </summary>
        public static GraphicsResizeYPoint CreateResizeYPoint(ISurface surface, IList<IGraphics> dependencies)
        {
            return new GraphicsResizeYPoint
            {
                Surface = surface,
                Dependencies = dependencies
            };
        }

        /// <summary>
        /// One handle is made for each consecutive pair whose X values differ, with that pair as
        /// its dependencies; the closing pair from last back to first is not checked. Example:
        /// (0,0), (0,5), (4,5) gives only one handle, for the pair at indexes 1 and 2. Fewer than
        /// two dependencies gives an empty list, and a non-point dependency throws when its X is
        /// read.
        /// </summary>
        public static List<IGraphics> CreateResizeYPoints(ISurface surface, IList<IGraphics> dependencies)
        {
            var result = new List<IGraphics>();
            for (int i = 1; i < dependencies.Count; i++)
            {
                if ((dependencies[i - 1] as IPoint).X != (dependencies[i] as IPoint).X)
                {
                    var deps = new List<IGraphics>();
                    deps.Add(dependencies[i - 1]);
                    deps.Add(dependencies[i]);
                    result.Add(new GraphicsResizeYPoint
                    {
                        Surface = surface,
                        Dependencies = deps
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// Fewer than four dependencies gives an empty list, and only the first four are used: the
        /// edge between indexes 1 and 2 and the edge between indexes 0 and 3 each get an X handle
        /// when their Y values differ.
        /// </summary>
        public static List<IGraphics> CreateResizeXPoints(ISurface surface, IList<IGraphics> dependencies)
        {
            var result = new List<IGraphics>();
            if (dependencies.Count < 4) return result;

            if ((dependencies[1] as IPoint).Y != (dependencies[2] as IPoint).Y)
            {
                // The pair is stored in reverse, index 2 before index 1, and likewise 3 before 0
                // below.
                var deps = new List<IGraphics>();
                deps.Add(dependencies[2]);
                deps.Add(dependencies[1]);
                result.Add(new GraphicsResizeXPoint
                {
                    Surface = surface,
                    Dependencies = deps
                });
            }
            if ((dependencies[0] as IPoint).Y != (dependencies[3] as IPoint).Y)
            {
                var deps = new List<IGraphics>();
                deps.Add(dependencies[3]);
                deps.Add(dependencies[0]);
                result.Add(new GraphicsResizeXPoint
                {
                    Surface = surface,
                    Dependencies = deps
                });
            }

            return result;
        }
    }
}
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
