/*
 * Geometry and placement helpers for a layout model. EntityOperations finds the extreme points of
 * shapes and outlines by scanning their point lists, and mirrors shapes by rewriting their
 * coordinates in place. It also compares values with a fixed tolerance of 50 and measures how far
 * the placed results of an outline's layers extend. The outline and flip methods build on the
 * shape-level ones. ReqItemPvAcc and ReqItemPvRail follow one path: fetch the layer's material,
 * find or create a ReqTransport and set its fields, add it to the material when its ReqTransportID
 * is 0, then append a new ReqUsage to the layer's ResultsList.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using Zalrator.BLL.DCalc.Model;
using EnumRoofingAssemblyPlane = Zalrator.BLL.DCalc.Enumeration.RoofingAssemblyPlane;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public static class EntityOperations
    {
        /// <summary>
        /// Accepts either comma or period as the decimal mark by turning both into the current
        /// culture's separator before double.Parse. For example, "3,5" under a period culture
        /// becomes "3.5" and gives 3.5. A value holding both marks, such as "1,234.5", ends up with
        /// two separators and does not parse. Null or empty returns 0, but whitespace still reaches
        /// double.Parse.
        /// </summary>
        public static double ConvertToDouble(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }

            var s = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            value = value.Replace(",", s);
            value = value.Replace(".", s);

            return double.Parse(value);
        }

        /// <summary>
        /// Takes the largest X, then returns the first point in list order that has it, so ties go
        /// to the earlier point. Exact == matches because the maximum is one of the stored values.
        /// An empty point list gives null.
        /// </summary>
        public static DmdPoint ShapeMaxXPoint(DmdShape shape)
        {
            if (shape.DmdPoints.Count == 0)
            {
                return null;
            }
            var pointX = shape.DmdPoints.Max(p => p.X);
            return shape.DmdPoints.Where(i => i.X == pointX).FirstOrDefault();
        }

        /// <summary>
        /// Smallest-X counterpart of ShapeMaxXPoint, with the same tie and empty-list rules.
        /// </summary>
        public static DmdPoint ShapeMinXPoint(DmdShape shape)
        {
            if (shape.DmdPoints.Count == 0)
            {
                return null;
            }
            var pointX = shape.DmdPoints.Min(p => p.X);
            return shape.DmdPoints.Where(i => i.X == pointX).FirstOrDefault();
        }

        /// <summary>
        /// Largest-Y counterpart, again returning the first tied point or null for no points.
        /// </summary>
        public static DmdPoint ShapeMaxYPoint(DmdShape shape)
        {
            if (shape.DmdPoints.Count == 0)
            {
                return null;
            }
            var pointY = shape.DmdPoints.Max(p => p.Y);
            return shape.DmdPoints.Where(i => i.Y == pointY).FirstOrDefault();
        }

        /// <summary>
        /// Smallest-Y counterpart, declared as an extension method, unlike its three siblings.
        /// </summary>
        public static DmdPoint ShapeMinYPoint(this DmdShape shape)
        {
            if (shape.DmdPoints.Count == 0)
            {
                return null;
            }
            var pointY = shape.DmdPoints.Min(p => p.Y);
            return shape.DmdPoints.Where(i => i.Y == pointY).FirstOrDefault();
        }

        /// <summary>
        /// True when any hood edge of the shape's outline contains a point whose Y equals y
        /// exactly, with no tolerance. GetHoodEdges is called before the empty checks, so
        /// DmdOutline must be set even for a shape without points.
        /// </summary>
        public static bool IsYonHood(DmdShape shape, double y)
        {
            var vEdge = shape.DmdOutline.GetHoodEdges();
            if (shape.DmdPoints.Count == 0 || vEdge.Count == 0)
            {
                return false;
            }
            foreach (var item in vEdge)
            {
                // The first edge with a match ends the scan with true; later edges are not
                // examined.
                var point = item.Where(b => b.Y == y).Any();
                if (point)
                    return point;
            }
            return false;
        }


        public static DmdPoint OutlineMaxXPoint(DmdOutline outline)
        {
            // Stays null for an outline with no shapes or no points; otherwise it starts from the
            // first shape's point, or from the first point found when that shape has none.
            DmdPoint pointMax = null!;
            if (outline.DmdShapes.Count > 0)
            {
                pointMax = EntityOperations.ShapeMaxXPoint(outline.DmdShapes[0])!;
            }
            // Shape 0 is visited again here, but the strict comparison leaves the seed unchanged.
            // Shapes without points return null and are skipped, and on equal X the earlier
            // shape's point is kept. Example: shapes whose max X values are 40, 90 and 90 give the
            // point from the second shape.
            foreach (var item in outline.DmdShapes)
            {
                var point = EntityOperations.ShapeMaxXPoint(item);
                if (point != null && (pointMax == null || point.X > pointMax.X))
                {
                    pointMax = point;
                }
            }
            return pointMax;
        }

        /// <summary>
        /// Same seeding and scan as OutlineMaxXPoint, keeping the point with the smallest X; it is
        /// null when no shape has points.
        /// </summary>
        public static DmdPoint OutlineMinXPoint(DmdOutline outline)
        {
            DmdPoint pointMin = null!;
            if (outline.DmdShapes.Count > 0)
            {
                pointMin = EntityOperations.ShapeMinXPoint(outline.DmdShapes[0])!;
            }
            foreach (var item in outline.DmdShapes)
            {
                var point = EntityOperations.ShapeMinXPoint(item);
                if (point != null && (pointMin == null || point.X < pointMin.X))
                {
                    pointMin = point;
                }
            }
            return pointMin;
        }


        /// <summary>
        /// Same scheme over Y, keeping the lowest point across all shapes.
        /// </summary>
        public static DmdPoint OutlineMinYPoint(DmdOutline outline)
        {
            DmdPoint pointMin = null!;
            if (outline.DmdShapes.Count > 0)
            {
                pointMin = EntityOperations.ShapeMinYPoint(outline.DmdShapes[0])!;
            }
            foreach (var item in outline.DmdShapes)
            {
                var point = EntityOperations.ShapeMinYPoint(item);
                if (point != null && (pointMin == null || point.Y < pointMin.Y))
                {
                    pointMin = point;
                }
            }
            return pointMin;
        }

        /// <summary>
        /// Same scheme over Y, keeping the highest point across all shapes.
        /// </summary>
        public static DmdPoint OutlineMaxYPoint(DmdOutline outline)
        {
            DmdPoint pointMax = null!;
            if (outline.DmdShapes.Count > 0)
            {
                pointMax = EntityOperations.ShapeMaxYPoint(outline.DmdShapes[0])!;
            }
            foreach (var item in outline.DmdShapes)
            {
                var point = EntityOperations.ShapeMaxYPoint(item);
                if (point != null && (pointMax == null || point.Y > pointMax.Y))
                {
                    pointMax = point;
                }
            }
            return pointMax;
        }

        /// <summary>
        /// Passes only the X and Y of both points, as System.Windows.Point values, to
        /// MathAlgorithms.Dist and returns its result.
        /// </summary>
        public static double Edge2DLen(this DmdPoint p1, DmdPoint p2)
        {
            return MathAlgorithms.Dist(new Point(p1.X, p1.Y), new Point(p2.X, p2.Y));
        }

        /// <summary>
        /// Takes the midpoint of the shape's Y range as the axis. Example: Y from 10 to 30 gives
        /// axis 20, so a point at Y 12 moves to 28. An empty shape makes ShapeMinYPoint return
        /// null, and reading .Y then throws a NullReferenceException.
        /// </summary>
        public static void ShapeFlipHorizontal(DmdShape shape)
        {
            //axis is available - according to bounding box
            double axisYLine = EntityOperations.ShapeMinYPoint(shape)!.Y + (EntityOperations.ShapeMaxYPoint(shape)!.Y - EntityOperations.ShapeMinYPoint(shape)!.Y)/2;
            ShapeFlipHorizontal(shape, axisYLine);
        }

        /// <summary>
        /// Reflects every point in place: new Y = 2 * yline - Y. With yline 20, Y 5 becomes 35 and
        /// Y 20 stays put. Because the points themselves are changed, the caller sees the flipped
        /// shape without a new one being built.
        /// </summary>
        public static void ShapeFlipHorizontal(DmdShape shape, double yline)
        {
            foreach (var item in shape.DmdPoints)
            {


                item.Y = yline - item.Y + yline;
            }
        }

        /// <summary>
        /// Mirrors across the vertical line through the middle of the X range. Example: X from 0 to
        /// 100 gives axis 50, so X 10 becomes 90. An empty shape throws, as in ShapeFlipHorizontal.
        /// </summary>
        public static void ShapeFlipVertical(DmdShape shape)
        {
            //axis is available - according to bounding box
            double axisXLine = EntityOperations.ShapeMinXPoint(shape)!.X + (EntityOperations.ShapeMaxXPoint(shape)!.X - EntityOperations.ShapeMinXPoint(shape)!.X) / 2;
            ShapeFlipVertical(shape, axisXLine);
        }
        /// <summary>
        /// Treats the edge between two points as vertical when their X values differ by less than
        /// 50. (0,0) and (49,300) count as vertical, while a difference of exactly 50 does not.
        /// </summary>
        internal static bool EdgeIsVertical(DmdPoint minXpoint, DmdPoint prev)
        {
            return Math.Abs(minXpoint.X - prev.X) < 50;            
        }

        /// <summary>
        /// Applies the same strict tolerance of 50 to two plain numbers.
        /// </summary>
        internal static bool EdgeIsParallelOrPerpendicular(double x1, double x2)
        {
            return Math.Abs(x1 - x2) <50;
        }

        /// <summary>
        /// Treats an edge as horizontal when the Y values differ by less than 50, with the same
        /// strict bound.
        /// </summary>
        internal static bool EdgeIsHorizontal(DmdPoint minXpoint, DmdPoint prev)
        {
            return Math.Abs(minXpoint.Y - prev.Y) < 50;
        }

        /// <summary>
        /// Reflects every X in place: new X = 2 * xline - X. For example, xline 50 maps X 80 to 20.
        /// </summary>
        public static void ShapeFlipVertical(DmdShape shape, double xline)
        {
            foreach (var item in shape.DmdPoints)
            {
                item.X = xline - item.X + xline;
            }
        }

        /// <summary>
        /// Values count as equal when they differ by less than 50. So 100 and 149.9 are equal,
        /// while 100 and 150 are not.
        /// </summary>
        public static bool IsEqual(double v1, double v2)
        {
            return Math.Abs(v1 - v2) < 50;
        }

        /// <summary>
        /// Mirrors every member of DmdShapes across one shared axis derived from ContourShape. When
        /// the contour has height, the axis is half of its max Y, and its min Y is not used. A
        /// contour spanning Y 0 to 200 gives axis 100, so Y 30 goes to 170; one spanning 50 to 200
        /// also gives axis 100. ContourShape must have points, or the Y lookups throw.
        /// </summary>
        public static void OutlineFlipHorizontal(DmdOutline outline)
        {
            double axisYLine;

            if (EntityOperations.ShapeMaxYPoint(outline.ContourShape)!.Y > EntityOperations.ShapeMinYPoint(outline.ContourShape)!.Y)
            {
                axisYLine = EntityOperations.ShapeMaxYPoint(outline.ContourShape)!.Y / 2;
            }
            else
            {
                // A flat contour, where max Y equals min Y, puts the axis on that line.
                axisYLine = EntityOperations.ShapeMinYPoint(outline.ContourShape)!.Y;
            }
            foreach (var item in outline.DmdShapes)
            {
                ShapeFlipHorizontal(item, axisYLine);
            }
        }

        /// <summary>
        /// Vertical counterpart of OutlineFlipHorizontal. Example: a contour X range of 0 to 400
        /// gives axis 200, and a flat contour uses its single X.
        /// </summary>
        public static void OutlineFlipVertical(DmdOutline outline)
        {
            double axisXLine;

            if (EntityOperations.ShapeMaxXPoint(outline.ContourShape)!.X > EntityOperations.ShapeMinXPoint(outline.ContourShape)!.X)
            {
                axisXLine = EntityOperations.ShapeMaxXPoint(outline.ContourShape)!.X / 2;
            }
            else
            {
                axisXLine = EntityOperations.ShapeMinXPoint(outline.ContourShape)!.X;
            }
            foreach (var item in outline.DmdShapes)
            {
                ShapeFlipVertical(item, axisXLine);
            }
        }

        /// <summary>
        /// Finds the smallest PositionX over every result in every layer. The seed is the first
        /// layer's first result, so coordinates that are all positive are not clamped to 0. If the
        /// first layer has no results, the seed stays 0. Then a second layer whose results start at
        /// 40 still yields 0, because the scan only lowers the value. No layers also gives 0.
        /// </summary>
        internal static double OutlineLayerMinX(DmdOutline outlineField)
        {
            double minX = 0;
            if (outlineField.DmdOutlinesLayers.Count > 0)
            {
                var rMin = outlineField.DmdOutlinesLayers.FirstOrDefault();
                if (rMin != null && rMin.ResultsList.Count > 0)
                {
                    minX = rMin.ResultsList[0].PositionX;
                }
                foreach (var item in outlineField.DmdOutlinesLayers)
                {
                    foreach (var item2 in item.ResultsList)
                    {
                        if (item2.PositionX < minX)
                        {
                            minX = item2.PositionX;
                        }
                    }
                }
            }
            return minX;
        }
        /// <summary>
        /// Same seeding and scan as OutlineLayerMinX, applied to PositionY.
        /// </summary>
        internal static double OutlineLayerMinY(DmdOutline outlineField)
        {
            double minY = 0;
            if (outlineField.DmdOutlinesLayers.Count > 0)
            {
                var rMin = outlineField.DmdOutlinesLayers.FirstOrDefault();
                if (rMin != null && rMin.ResultsList.Count > 0)
                {
                    minY = rMin.ResultsList[0].PositionY;
                }
                foreach (var item in outlineField.DmdOutlinesLayers)
                {
                    foreach (var item2 in item.ResultsList)
                    {
                        if (item2.PositionY < minY)
                        {
                            minY = item2.PositionY;
                        }
                    }
                }
            }
            return minY;
        }
        /// <summary>
        /// Finds the right-hand extent of all results as PositionX plus each result's horizontal
        /// size. That size is Height * Usage when the layer has a LENGTH_RM calibration or its
        /// plane is not Vertical. It is plain Width on a Vertical layer without LENGTH_RM. Example:
        /// PositionX 100, Height 500 and Usage 0.5 give 350. The seed always uses the first
        /// result's PositionX + Width, whatever the layer kind, and the scan only raises it.
        /// </summary>
        internal static double OutlineLayerMaxX(DmdOutline outlineField)
        {
            double maxX = 0;
            if (outlineField.DmdOutlinesLayers.Count > 0)
            {
                var rMax = outlineField.DmdOutlinesLayers.FirstOrDefault();
                if (rMax != null && rMax.ResultsList.Count > 0)
                {
                    maxX = rMax.ResultsList[0].PositionX + rMax.ResultsList[0].ReqTransportRef!.Width!;
                }
                foreach (var item in outlineField.DmdOutlinesLayers)
                {                    
                    foreach (var item2 in item.ResultsList)
                    {                        
                        // The LENGTH_RM test is made per layer, so layers of different kinds can
                        // sit in one outline.
                        if (item.OutlineLayerCalibrationDefExists("LENGTH_RM"))
                        {
                            if (item2.PositionX + item2.ReqTransportRef!.Height! * item2.Usage > maxX)
                            {
                                maxX = item2.PositionX + item2.ReqTransportRef!.Height! * item2.Usage;
                            }
                        }
                        else if (item.RoofingAssemblyPlane == EnumRoofingAssemblyPlane.Vertical)
                        {
                            if (item2.PositionX + item2.ReqTransportRef!.Width > maxX)
                            {
                                maxX = item2.PositionX + item2.ReqTransportRef!.Width;
                            }
                        }
                        else
                        {
                            if (item2.PositionX + item2.ReqTransportRef!.Height! * item2.Usage > maxX)
                            {
                                maxX = item2.PositionX + item2.ReqTransportRef!.Height! * item2.Usage;
                            }
                        }
                    }
                }
            }
            return maxX;
        }
        /// <summary>
        /// Finds the top extent as PositionY plus a vertical size. Width is used for LENGTH_RM
        /// layers and for non-vertical planes. Height * Usage is used on Vertical layers without
        /// LENGTH_RM. The seed uses Width for LENGTH_RM and otherwise Height with no Usage factor,
        /// and later results can only raise it.
        /// </summary>
        internal static double OutlineLayerMaxY(DmdOutline outlineField)
        {
            double maxY = 0;
            if (outlineField.DmdOutlinesLayers.Count > 0)
            {
                var rMax = outlineField.DmdOutlinesLayers.FirstOrDefault();
                if (rMax != null && rMax.ResultsList.Count > 0)
                {
                    if (rMax.OutlineLayerCalibrationDefExists("LENGTH_RM"))
                    {
                        maxY = rMax.ResultsList[0].PositionY + rMax.ResultsList[0].ReqTransportRef!.Width;
                    }
                    else
                    {
                        maxY = rMax.ResultsList[0].PositionY + rMax.ResultsList[0].ReqTransportRef!.Height!;
                    }
                }
                foreach (var item in outlineField.DmdOutlinesLayers)
                {
                    foreach (var item2 in item.ResultsList)
                    {
                        if (item.OutlineLayerCalibrationDefExists("LENGTH_RM"))
                        {
                            if (item2.PositionY + item2.ReqTransportRef!.Width > maxY)
                            {
                                maxY = item2.PositionY + item2.ReqTransportRef!.Width;
                            }
                        }
                        else if (item.RoofingAssemblyPlane == EnumRoofingAssemblyPlane.Vertical)
                        {
                            if (item2.PositionY + item2.ReqTransportRef!.Height! * item2.Usage > maxY)
                            {
                                maxY = item2.PositionY + item2.ReqTransportRef!.Height! * item2.Usage;
                            }
                        }
                        else
                        {
                            if (item2.PositionY + item2.ReqTransportRef!.Width > maxY)
                            {
                                maxY = item2.PositionY + item2.ReqTransportRef!.Width;
                            }
                        }
                    }
                }
            }
            return maxY;
        }

    }

    /// <summary>
    /// Creates unit-size accessory placements; one ReqTransport per optimization product is shared
    /// by every usage created here.
    /// </summary>
    public class ReqItemPvAcc
    {
        /// <summary>
        /// Written into ReqType of each transport this class configures.
        /// </summary>
        public const string ConstReqType = "Zalrator.BLL.DCalc.Enumeration.ReqItemPvAcc";

        /// <summary>
        /// Looks up the layer's material through its outline's object and gets the transport whose
        /// OptimizationProductID matches the layer. It resets that transport to unit size, then
        /// records a usage of 1 at startPosition. The transport is added to the material only when
        /// ReqTransportID is 0, and the ID is read after that Add.
        /// </summary>
        public static ReqUsage CreateItem(DmdOutlinesLayer layer, Point startPosition)
        {
            ReqUsage usage = new ReqUsage();
            var material = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);

            var rqTran =
                material.FindOrCreateRT(p => p.OptimizationProductID == layer.OptimizationProductID);
            SetReqTransport(rqTran, layer);
            if (rqTran.ReqTransportID == 0)
            {
                material.Add(rqTran);
            }

            usage.OutlineLayer = layer;
            usage.ReqTransportID = rqTran.ReqTransportID;
            usage.Usage = 1;
            usage.PositionX = startPosition.X;
            usage.PositionY = startPosition.Y;
            layer.ResultsList.Add(usage);
            return usage;
        }

        /// <summary>
        /// Overwrites the dimensions even on an existing transport, so every call resets the
        /// product's shared entry to 1 x 1.
        /// </summary>
        public static void SetReqTransport(ReqTransport rqTran, DmdOutlinesLayer layer)
        {
            rqTran.Width = 1;
            rqTran.PricingWidth = 1;
            rqTran.Height = 1;
            rqTran.ReqType = ConstReqType;
            rqTran.OptimizationProductID = layer.OptimizationProductID;
        }

        /// <summary>
        /// Makes a new item at the source's position. Only PositionX and PositionY are taken from
        /// the source usage; the transport is looked up again.
        /// </summary>
        internal static ReqUsage CloneReqUsage(DmdOutlinesLayer layer, ReqUsage usage)
        {
            return CreateItem(layer, new Point(usage.PositionX, usage.PositionY));
        }
    }


    public class ReqItemPvRail
    {
        public const string ConstReqType = "Zalrator.BLL.DCalc.Enumeration.ReqItemPvRail";

        /// <summary>
        /// Looks for an existing sheet entry by Width; when none is found, a new one is created
        /// with Width set to the length, added to the material, and a change is raised.
        /// </summary>
        public static ReqTransport FindReqTransport(DmdOutlinesLayer layer, double length)
        {
            var material = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);

            // Matches on Width alone with exact double equality, taking the first match;
            // OptimizationProductID is not compared.
            var rqTran = material.ResultsSheetList.Where(p => p.Width == length).FirstOrDefault();
            if (rqTran == null)
            {
                rqTran = new ReqTransport();
                rqTran.DmdObjectMaterialsRef = material;
                rqTran.ReqType = ConstReqType;
                rqTran.OptimizationProductID = layer.OptimizationProductID;
                rqTran.Width = length;
                material.ResultsSheetList.Add(rqTran);
                // RaiseChange fires only when a new entry is created, not when an existing one is
                // returned.
                material.RaiseChange();
            }
            return rqTran;
        }

        /// <summary>
        /// Returns null for every input; the usage argument is not read.
        /// </summary>
        public static Point[]? DefaultPattern(ReqUsage usage)
        {
            return null;
        }

        /// <summary>
        /// Places a rail piece with a caller-given usage fraction. The LENGTH and MINSCRAPUSAGE
        /// calibration definitions must exist, or the ! dereference throws. A length equal to the
        /// LENGTH value uses the product's full-length transport. Any other length goes through the
        /// offcut search, and the usage is stored exactly as passed in both cases.
        /// </summary>
        public static ReqUsage CreateItem(DmdOutlinesLayer layer, Point startPosition, double length, double usage)
        {
            ReqUsage usage1 = new ReqUsage();
            var material = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
            int calibrationParam;
            int minScrap;
            calibrationParam = Convert.ToInt32(layer.OutlineLayerCalibrationDefByName("LENGTH")!.CalibrationParamValue);
            minScrap = Convert.ToInt32(layer.OutlineLayerCalibrationDefByName("MINSCRAPUSAGE")!.CalibrationParamValue);
            // Compares a double with the integer calibration length exactly, so 5999.9 against
            // 6000 takes the offcut path.
            if (length == calibrationParam)
            {
                var rqTran = material.FindOrCreateRT(p => p.OptimizationProductID == layer.OptimizationProductID);
                SetReqTransport(rqTran, calibrationParam, layer);
                if (rqTran.ReqTransportID == 0)
                {
                    material.Add(rqTran);
                }
                usage1.OutlineLayer = layer;
                usage1.ReqTransportID = rqTran.ReqTransportID;
                usage1.Usage = usage;
                usage1.PositionX = startPosition.X;
                usage1.PositionY = startPosition.Y;
                layer.ResultsList.Add(usage1);
                return usage1;
            }
            ReqTransport? rqTransport = null;
            // Offcut reuse: an entry qualifies when its Quantity is below 1 and at most 1 - usage.
            // For usage 0.4 the bound is 0.6, so an entry at 0.5 qualifies and one at 0.7 does
            // not.
            double reverseFactor = (1 - usage);
            var aa = material.ResultsSheetList.Where(p => p.Quantity < 1 && p.Quantity <= reverseFactor).ToList();
            if (aa.Count > 0)
            {
                // Among the qualifying entries, the one with the largest Quantity is chosen. With
                // bound 0.6 and candidates at 0.3 and 0.55, it picks 0.55. Candidates come from
                // the whole ResultsSheetList, not only the layer's product.
                rqTransport = aa.OrderByDescending(t => t.Quantity).FirstOrDefault();
            }
            else
            {
                // With no offcut, it falls back to a transport for this product whose
                // ReqTransportID is -1, or to a new one.
                rqTransport = material.FindOrCreateRT(p => p.OptimizationProductID == layer.OptimizationProductID && p.ReqTransportID == -1);
            }
            // Whichever transport was picked, an offcut included, is reset to the full calibration
            // length with Height 1; Quantity is not changed here.
            SetReqTransport(rqTransport, calibrationParam, layer);
            if (rqTransport.ReqTransportID == 0)
            {
                material.Add(rqTransport);
            }
            usage1.OutlineLayer = layer;
            usage1.ReqTransportID = rqTransport.ReqTransportID;
            usage1.Usage = usage;
            usage1.PositionX = startPosition.X;
            usage1.PositionY = startPosition.Y;
            layer.ResultsList.Add(usage1);
            return usage1;
        }

        /// <summary>
        /// Integer-length overload that derives the usage itself. Usage is length / LENGTH rounded
        /// to two decimals. With LENGTH 6000, a length of 1500 gives 0.25, and 1000 gives 0.17
        /// (from 0.1666). A full length stores usage 1.
        /// </summary>
        public static ReqUsage CreateItem(DmdOutlinesLayer layer, Point startPosition, int length)
        {
            ReqUsage usage1 = new ReqUsage();
            var material = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
            int calibrationParam;
            int minScrap;
            calibrationParam = Convert.ToInt32(layer.OutlineLayerCalibrationDefByName("LENGTH")!.CalibrationParamValue);
            minScrap = Convert.ToInt32(layer.OutlineLayerCalibrationDefByName("MINSCRAPUSAGE")!.CalibrationParamValue);
            if (length == calibrationParam)
            {
                var rqTran = material.FindOrCreateRT(p => p.OptimizationProductID == layer.OptimizationProductID);
                SetReqTransport(rqTran, calibrationParam, layer);
                if (rqTran.ReqTransportID == 0)
                {
                    material.Add(rqTran);
                }
                usage1.OutlineLayer = layer;
                usage1.ReqTransportID = rqTran.ReqTransportID;
                usage1.Usage = 1;
                usage1.PositionX = startPosition.X;
                usage1.PositionY = startPosition.Y;
                layer.ResultsList.Add(usage1);
                return usage1;
            }
            ReqTransport? rqTransport = null;
            // Rounding happens before the bound is computed, so the offcut search and the stored
            // Usage use the same value.
            var curentL = Math.Round((length / (double)calibrationParam), 2);
            // With 0.25 the bound is 0.75, so only offcuts with Quantity up to 0.75 can be
            // reused.
            double reverseFactor = (1 - curentL);
            var aa = material.ResultsSheetList.Where(p => p.Quantity < 1 && p.Quantity <= reverseFactor).ToList();
            if (aa.Count > 0)
            {
                rqTransport = aa.OrderByDescending(t => t.Quantity).FirstOrDefault();
            }
            else
            {
                rqTransport = material.FindOrCreateRT(p => p.OptimizationProductID == layer.OptimizationProductID && p.ReqTransportID == -1);
            }
            SetReqTransport(rqTransport, calibrationParam, layer);
            if (rqTransport.ReqTransportID == 0)
            {
                material.Add(rqTransport);
            }
            usage1.OutlineLayer = layer;
            usage1.ReqTransportID = rqTransport.ReqTransportID;
            usage1.Usage = curentL;
            usage1.PositionX = startPosition.X;
            usage1.PositionY = startPosition.Y;
            layer.ResultsList.Add(usage1);
            return usage1;
        }


        /// <summary>
        /// Sets Width and PricingWidth to the given length and Height to 1, and stores the
        /// ReqItemFlashing type name rather than this class's ConstReqType.
        /// </summary>
        public static void SetReqTransport(ReqTransport rqTran, double length, DmdOutlinesLayer layer)
        {
            rqTran.Width = length;
            rqTran.PricingWidth = length;
            rqTran.Height = 1;
            rqTran.ReqType = "Zalrator.BLL.DCalc.Enumeration.ReqItemFlashing";
            rqTran.OptimizationProductID = layer.OptimizationProductID;
        }

        /// <summary>
        /// Clones by passing the source transport's Width as the length, along with its Usage. So a
        /// source whose Width equals the LENGTH calibration takes the full-length branch.
        /// ReqTransportRef must be set. Pattern is assigned from the source after creation.
        /// </summary>
        internal static ReqUsage CloneReqUsage(DmdOutlinesLayer layer, ReqUsage usage)
        {
            var usage1 = CreateItem(layer, new Point(usage.PositionX, usage.PositionY), usage.ReqTransportRef!.Width, usage.Usage);
            usage1.Pattern = usage.Pattern;
            return usage1;
        }
    }
}
