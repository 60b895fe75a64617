/*
 * Static helpers that place, resize, cut, merge and describe sheets on an outline layer. Each
 * sheet is a ReqUsage that holds a position and points by ID to a ReqTransport, which holds its
 * length (Height) and width; the layer's material holds the transports. Calibration values are
 * read from the layer by name and used to snap positions and lengths. The layer's
 * RoofingAssemblyPlane chooses the axes: with Vertical, sheet length runs along Y and sheets step
 * across X by effective width, and otherwise the two roles swap. A resize runs ResizeValidate,
 * then ResizeValidateX or ResizeValidateY, then Increase/DecreaseSheetModule, SetHeight and
 * FindReqTransport, and the snap helpers pull edges onto nearby neighbours when the material's
 * SnapSheet flag is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using FENRANIA.Localization;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.BLL.DCalc.Enumeration
{
    /// <summary>
    /// Every member is static, and the constant is the only state the class holds. Every change
    /// goes through the layer's ResultsList, the usages and the material's transport collection.
    /// </summary>
    public class ReqItemSheetP
    {

        /// <summary>
        /// SetReqTransport writes this value into ReqType on each transport it configures, so
        /// transports set up here share one type tag.
        /// </summary>
        public const String ConstReqType = "Zalrator.BLL.DCalc.Enumeration.RqItemSheetP";

        /// <summary>
        /// Returns the material's transport whose Height equals height exactly, or a new one from
        /// FindOrCreateRT, after resetting its widths, type and product from the layer. A transport
        /// whose ReqTransportID is 0 is treated as not yet stored, so it is added to the material
        /// and a change is raised. The height is not rounded here, unlike in CreateItem, and the
        /// equality test is exact, so 2999.9999 and 3000 give different transports.
        /// </summary>
        public static ReqTransport FindReqTransport(DmdOutlinesLayer layer, double height)
        {
            DmdObjectMaterial dm = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
            ReqTransport rt = dm.FindOrCreateRT(p => p.Height == height);
            // An existing transport is also rewritten, which keeps it in step with the layer's
            // current EFFECTIVE_WIDTH and pricing method.
            SetReqTransport(rt, height, layer);
            if (rt.ReqTransportID == 0)
            {
                dm.Add(rt);
                dm.RaiseChange();
            }
            return rt;
        }

        /// <summary>
        /// Two lines: the position, then pricing width over length. For example, a sheet at (0,
        /// 1200) with pricing width 1000 and length 3000 gives "(x;y)=&gt;(0;1200)" and
        /// "1000/3000".
        /// </summary>
        public static String SheetTooltip(ReqUsage item)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(String.Format("(x;y)=>({0};{1})", item.PositionX, item.PositionY));
            sb.AppendLine(String.Format("{0}/{1}", item.ReqTransportRef.PricingWidth, item.ReqTransportRef.Height));

            return sb.ToString();
        }

        /// <summary>
        /// Builds a new usage of one sheet at position, with its length rounded up to a multiple of
        /// LENGTH_ROUNDING, and registers it on both the transport and the layer. For example,
        /// height 2951 with rounding 50 gives Ceiling(59.02) = 60, so the length is 3000.
        /// </summary>
        public static ReqUsage CreateItem(DmdOutlinesLayer layer, Point position, double height)
        {
            ReqUsage usage = new ReqUsage();
            DmdObjectMaterial dm = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
            int min = layer.OutlineLayerCalibrationDefExists("LENGTH_ROUNDING") ? Convert.ToInt32(layer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue) : 1;
            // A zero or negative LENGTH_ROUNDING is treated as 1, which prevents a division by
            // zero and keeps the rounding upward.
            if (min <= 0) min = 1;
            height = Math.Ceiling(height / min) * min;
            ReqTransport rt = dm.FindOrCreateRT(p => p.Height == height);
            SetReqTransport(rt, height, layer);

            // No change is raised here, unlike in FindReqTransport. DivideInH raises one after it
            // has built all of its pieces.
            if (rt.ReqTransportID == 0)
            {
                dm.Add(rt);
            }
            usage.OutlineLayer = layer;
            usage.ReqTransportID = rt.ReqTransportID;
            // The grouped transport ID starts out equal to the item's own transport ID.
            usage.ReqGroupedTransportID = rt.ReqTransportID;
            usage.Usage = 1;
            usage.PositionX = position.X;
            usage.PositionY = position.Y;
            // The usage is listed in two places, on the transport's UsageReferenceList and on the
            // layer's ResultsList. DeleteItem removes it through layer.RemoveUsage.
            rt.UsageReferenceList.Add(usage);
            layer.ResultsList.Add(usage);
            return usage;
        }

        /// <summary>
        /// Removes the usage through its own layer and then raises a change on that layer's
        /// material so that views refresh.
        /// </summary>
        public static void DeleteItem(ReqUsage item)
        {
            DmdOutlinesLayer layer = item.OutlineLayer;
            layer.RemoveUsage(item);
            layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer).RaiseChange();
        }

        /// <summary>
        /// The sheet start moves down by BottomEmergency only when y equals exactly the Y of the
        /// point that ShapeMinYPoint returns for the contour. Any other y is returned unchanged.
        /// </summary>
        public static double FindBeginSheetV(DmdOutlinesLayer layer, double y)
        {
            if (y == EntityOperations.ShapeMinYPoint(layer.DmdOutline.ContourShape).Y)
                return y - layer.BottomEmergency;
            else
                return y;
        }

        /// <summary>
        /// Same as FindBeginSheetV, but the test is EntityOperations.IsYonHood on the contour
        /// instead of an exact match with the lowest point.
        /// </summary>
        public static double FindBeginSheetVWholeHood(DmdOutlinesLayer layer, double y)
        {
            if (EntityOperations.IsYonHood(layer.DmdOutline.ContourShape, y))
                return y - layer.BottomEmergency;
            else
                return y;
        }

        /// <summary>
        /// Compares x with the X of the point that ShapeMinYPoint returns, and on a match subtracts
        /// BottomEmergency.
        /// </summary>
        public static double FindBeginSheetH(DmdOutlinesLayer layer, double x)
        {
            if (x == EntityOperations.ShapeMinYPoint(layer.DmdOutline.ContourShape).X)
                return x - layer.BottomEmergency;
            else
                return x;
        }

        /// <summary>
        /// Decides what a click at point does to item: it merges the item with a neighbour across a
        /// short side, or it splits the item at that point. A merge is chosen when any short-side
        /// neighbour has its start or end within 200 of the point along the sheet axis, and the
        /// first such neighbour is taken. No sheet is changed here; the returned SheetJoin only
        /// describes the join.
        /// </summary>
        public static SheetJoin FindJoinAtPoint(ReqUsage item, Point point)
        { 
            SheetJoin sj = new SheetJoin();

            sj.Vertical = item.OutlineLayer.RoofingAssemblyPlane == RoofingAssemblyPlane.Vertical;
            sj.InvestigationPoint = point;

            var usages = item.GetNeightbouringReqUsageShortSides();

            if (sj.Vertical)
            {
                // Merge length is the sum of both lengths minus the layer's OverlapLenth. For
                // example, 3000 + 2000 - 150 = 4850.
                ReqUsage merge = usages.Where(x => Math.Abs(x.PositionY - point.Y) <= 200 || Math.Abs(x.PositionY + x.ReqTransportRef.Height - point.Y) <= 200).FirstOrDefault();
                if (merge != null)
                {
                    sj.SheetJoinType = SheetJoinType.Merge;
                    // Usage1 is always the sheet with the lower start and Usage2 the other one,
                    // whichever of them was clicked.
                    sj.Usage1 = item.PositionY < merge.PositionY ? item : merge;
                    sj.Usage2 = item.PositionY < merge.PositionY ? merge : item;
                    sj.NewLength1 = item.ReqTransportRef.Height + merge.ReqTransportRef.Height - item.OutlineLayer.OverlapLenth;
                    // Only the Y of FixedPoint carries meaning here: it is the far end of the
                    // upper sheet.
                    sj.FixedPoint = new Point(0, sj.Usage2.PositionY + sj.Usage2.ReqTransportRef.Height);
                }
                else
                {
                    sj.SheetJoinType = SheetJoinType.Split;
                    sj.Usage1 = item;
                    sj.Usage2 = null;
                    // CutValidate snaps the cut onto a nearby neighbour start or rounds it down to
                    // LENGTH_ROUNDING, so the lengths below use the snapped point.
                    point = CutValidate(item, point);
                    sj.FixedPoint = point;
                    // Example: the item starts at Y 1000 with length 3000, the cut snaps to 2500
                    // and the overlap is 150. Then NewLength1 = 1650 and NewLength2 = 1500, and
                    // together they are the original length plus one overlap.
                    sj.NewLength1 = point.Y - item.PositionY + item.OutlineLayer.OverlapLenth;
                    sj.NewLength2 = item.ReqTransportRef.Height + item.PositionY - point.Y;
                }
            }
            else
            {
                // In the horizontal plane the sheet length (Height) runs along X, so the same
                // tests use PositionX.
                ReqUsage merge = usages.Where(x => Math.Abs(x.PositionX - point.X) <= 200 || Math.Abs(x.PositionX + x.ReqTransportRef.Height - point.X) <= 200).FirstOrDefault();
                if (merge != null)
                {
                    sj.SheetJoinType = SheetJoinType.Merge;
                    sj.Usage1 = item.PositionX < merge.PositionX ? item : merge;
                    sj.Usage2 = item.PositionX < merge.PositionX ? merge : item;
                    sj.NewLength1 = item.ReqTransportRef.Height + merge.ReqTransportRef.Height - item.OutlineLayer.OverlapLenth;
                    // Only the X of FixedPoint carries meaning: it is the far end of the sheet
                    // further along X.
                    sj.FixedPoint = new Point(sj.Usage2.PositionX + sj.Usage2.ReqTransportRef.Height, 0);
                }
                else
                {
                    sj.SheetJoinType = SheetJoinType.Split;
                    sj.Usage1 = item;
                    sj.Usage2 = null;
                    point = CutValidate(item, point);
                    sj.FixedPoint = point;
                    sj.NewLength1 = point.X - item.PositionX + item.OutlineLayer.OverlapLenth;
                    sj.NewLength2 = item.ReqTransportRef.Height + item.PositionX - point.X;
                }
            }

            return sj;
        }

        /// <summary>
        /// Runs FindJoinAtPoint and attaches a multi-line description to its result. The lines are
        /// size with unit, position, plane letter with the probed point, then the localized merge
        /// or split label with the length arithmetic, for example "3000+2000 =&gt; 4850" or
        /// "3000=&gt;1650+1500".
        /// </summary>
        public static SheetJoin SheetDescription(ReqUsage item, Point point)
        {
            SheetJoin sj = FindJoinAtPoint(item, point);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(String.Format("{0}x{1}{2}", item.ReqTransportRef.Width, item.ReqTransportRef.Height, item.OutlineLayer.BaseUom));
            sb.AppendLine(String.Format("(x,y)=>({0},{1})", item.PositionX, item.PositionY));

            if (sj.Vertical)
            {
                sb.AppendLine(String.Format("V : ({0},{1}):", sj.InvestigationPoint.X, sj.InvestigationPoint.Y));
            }
            else
            {
               sb.AppendLine(String.Format("H: ({0},{1}):", sj.InvestigationPoint.X, sj.InvestigationPoint.Y));
            }

            if (sj.SheetJoinType == SheetJoinType.Merge)
            {
                // A missing sheet counts as length 0 in the text, so no null is dereferenced.
                double height1 = sj.Usage1 != null ? sj.Usage1.ReqTransportRef.Height : 0;
                double height2 = sj.Usage2 != null ? sj.Usage2.ReqTransportRef.Height : 0;
                sb.AppendLine(DataTranslation.MERGE);
                sb.AppendLine(String.Format("{0}+{1} => {2}", height1, height2, sj.NewLength1));
            }
            if (sj.SheetJoinType == SheetJoinType.Split)
            {
                double height1 = sj.Usage1 != null ? sj.Usage1.ReqTransportRef.Height : 0;
                sb.AppendLine(DataTranslation.SPLIT);
                sb.AppendLine(String.Format("{0}=>{1}+{2}", height1, sj.NewLength1, sj.NewLength2));
            }

            sj.Text = sb.ToString();
            return sj;
        }

        #region snap
        //私有成员：
        private static bool SnapSheetResizeV(ReqUsage item, ref double diff, byte edge)
        {
            // For a resize drag of no more than 150, this looks for a long-side neighbour whose
            // end (edge 0) or start (edge 1) lies strictly within 150 of the item's matching edge.
            // On a match, diff is replaced by that neighbour's absolute edge coordinate, not by a
            // delta; the callers convert it back into a length change.
            if (Math.Abs(diff) > 150)
                return false;

            List<ReqUsage> neighbourList = item.GetNeighbouringReqUsageLongSides();
            if (neighbourList.Count > 0)
            {
                if (edge == 0)
                {
                    List<ReqUsage> searchList = neighbourList.Where(p => p.PositionY + p.ReqTransportRef.Height + 150 > item.PositionY + item.ReqTransportRef.Height &&
                                                                         p.PositionY + p.ReqTransportRef.Height - 150 < item.PositionY + item.ReqTransportRef.Height).ToList();
                    if (searchList.Count > 0)
                    {
                        // Picks the neighbour whose edge is nearest. On a tie the Aggregate keeps
                        // the later element, because the comparison is strict.
                        ReqUsage first = searchList.Aggregate((i1, i2) =>
                                       Math.Abs((i1.PositionY + i1.ReqTransportRef.Height) - (item.PositionY + item.ReqTransportRef.Height)) <
                                       Math.Abs((i2.PositionY + i2.ReqTransportRef.Height) - (item.PositionY + item.ReqTransportRef.Height))
                                       ? i1 : i2);
                        diff = first.PositionY + first.ReqTransportRef.Height;
                        return true;
                    }
                }
                else if (edge == 1)
                {
                    // For edge 1 the comparison uses sheet starts, so the result is the
                    // neighbour's PositionY.
                    List<ReqUsage> searchList = neighbourList.Where(p => p.PositionY + 150 > item.PositionY && p.PositionY - 150 < item.PositionY).ToList();
                    if (searchList.Count > 0)
                    {
                        ReqUsage first = searchList.Aggregate((i1, i2) =>
                                       Math.Abs(i1.PositionY - item.PositionY) <
                                       Math.Abs(i2.PositionY - item.PositionY)
                                       ? i1 : i2);
                        diff = first.PositionY;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Horizontal counterpart of SnapSheetResizeV with the edge codes swapped: edge 1 compares
        /// sheet ends along X, and edge 0 compares sheet starts. This matches how ResizeValidateX
        /// passes them.
        /// </summary>
        private static bool SnapSheetResizeH(ReqUsage item, ref double diff, byte edge)
        {
            if (Math.Abs(diff) > 150)
                return false;

            List<ReqUsage> neighbourList = item.GetNeighbouringReqUsageLongSides();
            if (neighbourList.Count > 0)
            {
                if (edge == 1)
                {
                    List<ReqUsage> searchList = neighbourList.Where(p => p.PositionX + p.ReqTransportRef.Height + 150 > item.PositionX + item.ReqTransportRef.Height &&
                                                                         p.PositionX + p.ReqTransportRef.Height - 150 < item.PositionX + item.ReqTransportRef.Height).ToList();
                    if (searchList.Count > 0)
                    {
                        ReqUsage first = searchList.Aggregate((i1, i2) =>
                                       Math.Abs((i1.PositionX + i1.ReqTransportRef.Height) - (item.PositionX + item.ReqTransportRef.Height)) <
                                       Math.Abs((i2.PositionX + i2.ReqTransportRef.Height) - (item.PositionX + item.ReqTransportRef.Height))
                                       ? i1 : i2);
                        diff = first.PositionX + first.ReqTransportRef.Height;
                        return true;
                    }
                }
                else if (edge == 0)
                {
                    List<ReqUsage> searchList = neighbourList.Where(p => p.PositionX + 150 > item.PositionX && p.PositionX - 150 < item.PositionX).ToList();
                    if (searchList.Count > 0)
                    {
                        ReqUsage first = searchList.Aggregate((i1, i2) =>
                                       Math.Abs(i1.PositionX - item.PositionX) <
                                       Math.Abs(i2.PositionX - item.PositionX)
                                       ? i1 : i2);
                        diff = first.PositionX;
                        return true;
                    }
                }
            }
            return false;
        }

        //edge的取值
        //0 tail
        //1 head
        //2 middle 
        private static bool SnapSheetMoveH(ReqUsage item, ref double movement, out int edge)
        {
            // The snap range is the largest multiple of LENGTH_ROUNDING that does not exceed 150.
            // For example, rounding 40 gives (int)3.75 * 40 = 120, and rounding 1 gives 150; a
            // rounding above 150 gives 0, and then no neighbour can match.
            double lengthRounding = item.OutlineLayer.OutlineLayerCalibrationDefExists("LENGTH_ROUNDING") ?
                double.Parse(item.OutlineLayer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue) : 1;//用于修正最小吸附距离
            double snap = (int)(150 / lengthRounding) * lengthRounding;//15cm
            edge = 0;
            // movement is the already rounded step from MoveValidate. The neighbours are compared
            // with the item's position before the move.
            if (Math.Abs(movement) > snap)
                return false;

            List<ReqUsage> neighbourList = item.GetNeighbouringReqUsageLongSides();
            if (neighbourList.Count > 0)
            {
                // Alignment of starts is tested first and wins over alignment of ends. movement
                // then becomes the neighbour's absolute PositionX and edge becomes 2.
                List<ReqUsage> oppoSearchList = neighbourList.Where(p => p.PositionX + snap > item.PositionX && p.PositionX - snap < item.PositionX).ToList();
                if (oppoSearchList.Count > 0)
                {
                    edge = 2;
                    ReqUsage oppoFirst = oppoSearchList.Aggregate((i1, i2) => Math.Abs(i1.PositionX - item.PositionX) < Math.Abs(i2.PositionX - item.PositionX)
                   ? i1 : i2);
                    movement = oppoFirst.PositionX;
                    return true;
                }
                List<ReqUsage> searchList = neighbourList.Where(p => p.PositionX + p.ReqTransportRef.Height + snap > item.PositionX + item.ReqTransportRef.Height &&
                                                                         p.PositionX + p.ReqTransportRef.Height - snap < item.PositionX + item.ReqTransportRef.Height).ToList();
                if (searchList.Count > 0)
                {
                    //多个都在范围内的，对齐最近的那个
                    edge = 1;
                    ReqUsage first = searchList.Aggregate((i1, i2) =>
                                   Math.Abs((i1.PositionX + i1.ReqTransportRef.Height) - (item.PositionX + item.ReqTransportRef.Height)) <
                                   Math.Abs((i2.PositionX + i2.ReqTransportRef.Height) - (item.PositionX + item.ReqTransportRef.Height))
                                   ? i1 : i2);
                    // Aligns ends: the neighbour's end minus the item's own length. For example, a
                    // neighbour at 1000 with length 3000 and an item of length 2000 give X 2000,
                    // so both sheets end at 4000.
                    movement = first.PositionX + first.ReqTransportRef.Height - item.ReqTransportRef.Height;
                    return true;
                }
            }
            edge = 0;
            return false;
        }

        /// <summary>
        /// Y-axis version of SnapSheetMoveH, with the same snap range and the same priority of
        /// start alignment over end alignment. On success, movement holds an absolute PositionY and
        /// not a step.
        /// </summary>
        private static bool SnapSheetMoveV(ReqUsage item, ref double movement, out int edge)
        {
            double lengthRounding = item.OutlineLayer.OutlineLayerCalibrationDefExists("LENGTH_ROUNDING") ?
                double.Parse(item.OutlineLayer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue) : 1;//用于修正最小吸附距离
            double snap = (int)(150 / lengthRounding) * lengthRounding;
            edge = 0;
            if (Math.Abs(movement) > snap)
                return false;

            List<ReqUsage> neighbourList = item.GetNeighbouringReqUsageLongSides();
            if (neighbourList.Count > 0)
            {
                List<ReqUsage> oppoSearchList = neighbourList.Where(p => p.PositionY + snap > item.PositionY && p.PositionY - snap < item.PositionY).ToList();
                if (oppoSearchList.Count > 0)
                {
                    edge = 2;
                    ReqUsage oppoFirst = oppoSearchList.Aggregate((i1, i2) => Math.Abs(i1.PositionY - item.PositionY) < Math.Abs(i2.PositionY - item.PositionY)
                   ? i1 : i2);
                    movement = oppoFirst.PositionY;
                    return true;
                }
                List<ReqUsage> searchList = neighbourList.Where(p => p.PositionY + p.ReqTransportRef.Height + snap > item.PositionY + item.ReqTransportRef.Height &&
                                                                     p.PositionY + p.ReqTransportRef.Height - snap < item.PositionY + item.ReqTransportRef.Height).ToList();

                if (searchList.Count > 0)
                {
                    edge = 1;

                    ReqUsage first = searchList.Aggregate((i1, i2) =>
                                   Math.Abs((i1.PositionY + i1.ReqTransportRef.Height) - (item.PositionY + item.ReqTransportRef.Height)) <
                                   Math.Abs((i2.PositionY + i2.ReqTransportRef.Height) - (item.PositionY + item.ReqTransportRef.Height))
                                   ? i1 : i2);
                    movement = first.PositionY + first.ReqTransportRef.Height - item.ReqTransportRef.Height;
                    return true;
                }
            }
            edge = 0;
            return false;
        }
        #endregion

        /// <summary>
        /// Moves the item toward newPosition in whole steps and writes the result into
        /// item.PositionX and item.PositionY; the same point is returned. deltaX and deltaY are the
        /// old position minus the new one, so they are positive when the drag heads toward lower
        /// coordinates. Across sheets the step is EFFECTIVE_WIDTH, which must exist. Along a sheet
        /// the step is MODULE_LENGTH, which defaults to 1. Each axis moves only if its sensitivity
        /// test passes.
        /// </summary>
        public static Point MoveValidate(ReqUsage item, Point newPosition)
        {
            RoofingAssemblyPlane roofingAssemblyPlane = RoofingAssemblyPlane.Vertical;

            double deltaX = Position(item).X - newPosition.X;
            double deltaY = Position(item).Y - newPosition.Y;

            double rounding = 1;
            // MODULE_LENGTH is read through a null check on the definition, while the other
            // lookups in this method expect their definition to exist.
            if (item.OutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH") != null)
                rounding = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
            double effectiveWidth = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);

            roofingAssemblyPlane = item.OutlineLayer.RoofingAssemblyPlane;

            Point usagePoint = Position(item);

            if (HSensitivePassed(item, newPosition, roofingAssemblyPlane))
            {
                if (roofingAssemblyPlane == RoofingAssemblyPlane.Vertical)
                {
                    // Across the sheet direction, the item moves by the nearest whole number of
                    // effective widths, alike in both directions: deltaX 2400 or -2400 with width
                    // 1000 moves it by 2000.
                    int ispace = Convert.ToInt32(Math.Round(deltaX / effectiveWidth, MidpointRounding.AwayFromZero));
                    usagePoint.X -= ispace * effectiveWidth;
                    item.PositionX = usagePoint.X;
                }
                else
                {
                    // Math.Floor is not symmetric. With step 100, a delta of 230 moves the item by
                    // 200 toward lower X, while a delta of -230 gives floor(-2.3) = -3 and moves
                    // it by 300 toward higher X.
                    int deltaInt = Convert.ToInt32(Math.Floor(deltaX / rounding));
                    double final = deltaInt * rounding;

                    if (item.OutlineLayer.ObjectMaterial.SnapSheet)
                    {
                        int edge = 0;
                        // When the snap succeeds, final holds an absolute coordinate and is
                        // assigned; otherwise it is still a step and is subtracted.
                        if (SnapSheetMoveH(item, ref final, out edge))
                        {
                            //在方法中将移动量设置为对应的edge
                            usagePoint.X = final;
                        }
                        else
                            usagePoint.X -= final;
                    }
                    else
                        usagePoint.X -= deltaInt * rounding;
                    item.PositionX = usagePoint.X;
                }
            }

            if (VSensitivePassed(item, newPosition, roofingAssemblyPlane))
            {
                if (roofingAssemblyPlane == RoofingAssemblyPlane.Vertical)
                {
                    // Same floor-based stepping along Y. For example, a move from Y 1000 to 1230
                    // with step 100 gives -300, so the item lands at 1300.
                    double delatInt = Convert.ToInt32(Math.Floor(deltaY / rounding)) * rounding;

                    if (item.OutlineLayer.ObjectMaterial.SnapSheet)
                    {
                        int edge = 0;
                        if (SnapSheetMoveV(item, ref delatInt, out edge))
                        {
                            usagePoint.Y = delatInt;
                        }
                        else
                            usagePoint.Y -= delatInt;
                    }
                    else
                        usagePoint.Y -= delatInt;
                    item.PositionY = usagePoint.Y;
                }
                else
                {
                    // Across sheets in the horizontal plane the item moves along Y in whole
                    // effective widths, rounded to the nearest count with midpoints away from
                    // zero.
                    int ispace = Convert.ToInt32(Math.Round(deltaY / effectiveWidth, MidpointRounding.AwayFromZero));
                    usagePoint.Y -= ispace * effectiveWidth;
                    item.PositionY = usagePoint.Y;
                }
            }

            return usagePoint;
        }

        /// <summary>
        /// Along-sheet moves pass once they reach LENGTH_ROUNDING (default 1). Across-sheet moves
        /// must exceed half the effective width; for example, with width 1000 a move of 500 is
        /// ignored and 501 passes.
        /// </summary>
        private static bool VSensitivePassed(ReqUsage item, Point newPosition, RoofingAssemblyPlane assemblyPane)
        {
            if (assemblyPane == RoofingAssemblyPlane.Vertical)
            {
                double rounding = 1;
                if (item.OutlineLayer.OutlineLayerCalibrationDefExists("LENGTH_ROUNDING"))
                    rounding = double.Parse(item.OutlineLayer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue);

                return Math.Abs(newPosition.Y - Position(item).Y) >= rounding;
            }
            else
            {
                double effectiveWidth = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
                return Math.Abs(item.PositionY - newPosition.Y) > effectiveWidth / 2;
            }
        }

        /// <summary>
        /// Makes a new sheet on layer, which may differ from the usage's own layer, at the same
        /// position and length. CreateItem rounds the length again with that layer's
        /// LENGTH_ROUNDING and registers the copy there.
        /// </summary>
        internal static ReqUsage CloneReqUsage(DmdOutlinesLayer layer, ReqUsage usage)
        {
            return CreateItem(layer, new Point(usage.PositionX, usage.PositionY), usage.ReqTransportRef.Height);
        }

        /// <summary>
        /// Mirror of VSensitivePassed for X. In the vertical plane X is the across-sheet axis,
        /// which needs more than half the effective width; otherwise X needs at least
        /// LENGTH_ROUNDING.
        /// </summary>
        private static bool HSensitivePassed(ReqUsage item, Point newPosition, RoofingAssemblyPlane assemblyPane)
        {
            if (assemblyPane == RoofingAssemblyPlane.Vertical)
            {
                double effectiveWidth = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
                return Math.Abs(item.PositionX - newPosition.X) > effectiveWidth / 2;
            }
            else
            {
                double rounding = 1;
                if (item.OutlineLayer.OutlineLayerCalibrationDefExists("LENGTH_ROUNDING"))
                    rounding = double.Parse(item.OutlineLayer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue);
                return Math.Abs(newPosition.X - Position(item).X) >= rounding;
            }
        }

        /// <summary>
        /// Lengthens the sheet by Diff and returns false without changing anything when |Diff| is
        /// below LENGTH_ROUNDING or the new length would exceed MAX_LENGTH. Both definitions are
        /// required. Diff is a ref parameter, so the caller receives the change actually applied
        /// and uses it to shift the start when the start edge was dragged.
        /// </summary>
        public static bool IncreaseSheetModule(ReqUsage item, ref double Diff, byte edge)
        {
            double rounding = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue);
            if (rounding > Math.Abs(Diff))
                return false;

            double maxLength = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MAX_LENGTH").CalibrationParamValue);
            RoofingAssemblyPlane roofingAssemblyPlane = item.OutlineLayer.RoofingAssemblyPlane;

            rounding = Diff;
            // MAX_LENGTH is checked against the Diff before snapping; the snapped value is not
            // checked again.
            if (Height(item) + Diff > maxLength)
                return false;

            if (item.OutlineLayer.ObjectMaterial.SnapSheet)
            {
                double _diff = Diff;
                if (roofingAssemblyPlane == RoofingAssemblyPlane.Vertical)
                {
                    if (SnapSheetResizeV(item, ref _diff, edge))
                    {
                        // Converts the snapped coordinate into a length change. For example, an
                        // item at Y 1000 with length 3000 and a neighbour ending at 4100 gives
                        // |4100 - 1000 - 3000| = 100.
                        rounding = edge == 0 ? Math.Abs(_diff - item.PositionY - Height(item)) : Math.Abs(item.PositionY - _diff);
                        if (Math.Abs(rounding) < 150)
                            Diff = rounding;
                    }
                }
                else
                {
                    if (SnapSheetResizeH(item, ref _diff, edge))
                    {
                        rounding = edge == 0 ? Math.Abs(item.PositionX - _diff) : Math.Abs(_diff - item.PositionX - Height(item));
                        if (Math.Abs(rounding) < 150)
                            Diff = rounding;
                    }
                }
            }

            // SetHeight moves the item onto a transport that has the new length.
            SetHeight(item, Height(item) + Diff);

            return true;
        }

        /// <summary>
        /// Shortens the sheet by Diff and refuses when |Diff| is below LENGTH_ROUNDING or the
        /// result would fall below MIN_LENGTH; for example, length 3000, Diff 500 and minimum 1000
        /// give 2500. The snapping is the same as in IncreaseSheetModule, and the MIN_LENGTH check
        /// also uses the Diff before snapping.
        /// </summary>
        public static bool DecreaseSheetModule(ReqUsage item, ref double Diff, byte edge)
        {
            double rounding = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue);
            if (rounding > Math.Abs(Diff))
                return false;

            double minLength = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MIN_LENGTH").CalibrationParamValue);
            RoofingAssemblyPlane roofingAssemblyPlane = item.OutlineLayer.RoofingAssemblyPlane;

            if (Height(item) - Diff < minLength)
                return false;
            if (item.OutlineLayer.ObjectMaterial.SnapSheet)
            {
                double _diff = Diff;
                if (roofingAssemblyPlane == RoofingAssemblyPlane.Vertical)
                {
                    if (SnapSheetResizeV(item, ref _diff, edge))
                    {
                        rounding = edge == 0 ? Math.Abs(_diff - item.PositionY - Height(item)) : Math.Abs(item.PositionY - _diff);
                        if (Math.Abs(rounding) < 150)
                            Diff = rounding;
                    }
                }
                else
                {
                    if (SnapSheetResizeH(item, ref _diff, edge))
                    {
                        rounding = edge == 0 ? Math.Abs(item.PositionX - _diff) : Math.Abs(_diff - item.PositionX - Height(item));
                        if (Math.Abs(rounding) < 150)
                            Diff = rounding;
                    }
                }
            }
            SetHeight(item, Height(item) - Diff);

            return true;
        }

        /// <summary>
        /// Moves the sheet along Y by one LENGTH_ROUNDING whatever the assembly plane is.
        /// </summary>
        public static void MoveDownModule(ReqUsage item)
        {
            double rounding = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue);
            item.PositionY -= rounding;
        }

        public static void MoveUpModule(ReqUsage item)
        {
            double rounding = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue);
            item.PositionY += rounding;
        }

        /// <summary>
        /// Resizes along Y by dragging edgePoint toward newPosition. All three coordinates are
        /// truncated to whole units. The edge counts as the start when its Y equals the item's
        /// PositionY, and as the end otherwise. Growing or shrinking at the start also shifts
        /// PositionY by the applied Diff, so the far end stays in place. A change is raised even
        /// when the module call refuses.
        /// </summary>
        private static Point ResizeValidateY(ReqUsage item, Point edgePoint, Point newPosition)
        {
            double rounding = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue);
            double overlap = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("OVERLAP_LENGTH").CalibrationParamValue);

            double originalTailHeight = Convert.ToDouble(decimal.Truncate(Convert.ToDecimal(edgePoint.Y)));
            double newTailHeight = Convert.ToDouble(decimal.Truncate(Convert.ToDecimal(newPosition.Y)));
            double itemTailHeight = Convert.ToDouble(decimal.Truncate(Convert.ToDecimal(item.PositionY)));

            DmdOutlinesLayer layer = item.OutlineLayer;

            double differentLength = Math.Abs(newTailHeight - originalTailHeight);

            Point result = edgePoint;

            // A drag shorter than LENGTH_ROUNDING returns the edge unchanged and raises no change.
            if (Math.Abs(differentLength) < rounding)
            {
                return result;
            }

            if (newTailHeight > originalTailHeight && originalTailHeight != itemTailHeight)
            {
                // Example: an item at Y 1000 with length 3000 and its end dragged from 4000 to
                // 4730 gives Diff 730, length 3730 and a result Y of 4730. Diff is not rounded to
                // a LENGTH_ROUNDING multiple on this path.
                if (IncreaseSheetModule(item, ref differentLength, 0))
                {
                    result.Y = item.PositionY + Height(item);
                }
            }
            else if (newTailHeight < originalTailHeight && originalTailHeight == itemTailHeight)
            {
                if (IncreaseSheetModule(item, ref differentLength, 1))
                {
                    // Growing at the start: the start moves down by the same amount that the
                    // length grew.
                    item.PositionY -= differentLength;
                    result.Y = item.PositionY;
                }
            }
            else if (newTailHeight < originalTailHeight && originalTailHeight != itemTailHeight)
            {
                if (DecreaseSheetModule(item, ref differentLength, 0))
                {
                    result.Y = item.PositionY + Height(item);
                }

            }
            else if (newTailHeight > originalTailHeight && originalTailHeight == itemTailHeight)
            {
                if (DecreaseSheetModule(item, ref differentLength, 1))
                {
                    item.PositionY += differentLength;
                    result.Y = item.PositionY;
                }

            }

            layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer).RaiseChange();
            return result;
        }

        /// <summary>
        /// X version of ResizeValidateY. The edge counts as the start when its truncated X equals
        /// the truncated PositionX; moving the start toward lower X grows the sheet and shifts
        /// PositionX back by the applied Diff.
        /// </summary>
        private static Point ResizeValidateX(ReqUsage item, Point edgePoint, Point newPosition)
        {
            double rounding = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue);
            double overlap = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("OVERLAP_LENGTH").CalibrationParamValue);

            double originalHeadWidth = Convert.ToDouble(decimal.Truncate(Convert.ToDecimal(edgePoint.X)));
            double newHeadWidth = Convert.ToDouble(decimal.Truncate(Convert.ToDecimal(newPosition.X)));
            double itemHeadWidth = Convert.ToDouble(decimal.Truncate(Convert.ToDecimal(item.PositionX)));

            DmdOutlinesLayer layer = item.OutlineLayer;
            double differentLength = Math.Abs(newHeadWidth - originalHeadWidth);

            Point result = edgePoint;
            if (Math.Abs(differentLength) < rounding)
            {
                return result;
            }

            if (newHeadWidth < originalHeadWidth && originalHeadWidth == itemHeadWidth)
            {
                if (IncreaseSheetModule(item, ref differentLength, 0))
                {
                    item.PositionX -= differentLength;
                    result.X = item.PositionX;
                }
            }
            else if (newHeadWidth > originalHeadWidth && originalHeadWidth != itemHeadWidth)
            {
                if (IncreaseSheetModule(item, ref differentLength, 1))
                {
                    result.X = item.PositionX + Height(item);
                }
            }
            else if (newHeadWidth > originalHeadWidth && originalHeadWidth == itemHeadWidth)
            {
                if (DecreaseSheetModule(item, ref differentLength, 0))
                {
                    item.PositionX += differentLength;
                    result.X = item.PositionX;
                }
            }
            else if (newHeadWidth < originalHeadWidth && originalHeadWidth != itemHeadWidth)
            {
                if (DecreaseSheetModule(item, ref differentLength, 1))
                {
                    result.X = item.PositionX + Height(item);
                }
            }
            layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer).RaiseChange();
            return result;

        }

        /// <summary>
        /// Sends the cut to the axis along which sheets run in the layer's plane.
        /// </summary>
        public static Point CutValidate(ReqUsage item, Point cutPoint)
        {
            if (item.OutlineLayer.RoofingAssemblyPlane == RoofingAssemblyPlane.Vertical)
                return CutValidateY(item, cutPoint);
            else
                return CutValidateX(item, cutPoint);
        }

        /// <summary>
        /// Snaps a cut along X onto the start of the nearest long-side neighbour closer than 150;
        /// OrderBy is stable, so the first one wins a tie. Otherwise it keeps the cut. In both
        /// cases the value is truncated to a LENGTH_ROUNDING multiple, which defaults to 1 here.
        /// For example, 2468 with rounding 50 gives (int)49.36 * 50 = 2450.
        /// </summary>
        public static Point CutValidateX(ReqUsage item, Point cutPoint)
        {
            Point result = cutPoint;

            double rounding = item.OutlineLayer.OutlineLayerCalibrationDefExists("LENGTH_ROUNDING") ?
                    Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue) : 1;//用于修正最小吸附距离
            double overlap = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("OVERLAP_LENGTH").CalibrationParamValue);
            double originalCutPoint = Convert.ToDouble(decimal.Truncate(Convert.ToDecimal(cutPoint.X)));
            double itemCutPoint = Convert.ToDouble(decimal.Truncate(Convert.ToDecimal(item.PositionX)));
            DmdOutlinesLayer layer = item.OutlineLayer;

            //获取第一个差值最小的结果
            ReqUsage merge = item.GetNeighbouringReqUsageLongSides().Where(p => Math.Abs(p.PositionX - cutPoint.X) < 150).OrderBy(k => Math.Abs(k.PositionX - cutPoint.X)).FirstOrDefault();
            if (merge != null)
            {
                // The int cast truncates toward zero, so negative coordinates round up toward zero
                // rather than down.
                result.X = (int)(merge.PositionX / rounding) * rounding;
            }
            else
                result.X = (int)(result.X / rounding) * rounding;

            return result;
        }

        /// <summary>
        /// Y version of CutValidateX, except that LENGTH_ROUNDING has no default here and must be
        /// defined.
        /// </summary>
        public static Point CutValidateY(ReqUsage item, Point cutPoint)
        {
            Point result = cutPoint;

            double rounding = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue);
            double overlap = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("OVERLAP_LENGTH").CalibrationParamValue);
            double originalCutPoint = Convert.ToDouble(decimal.Truncate(Convert.ToDecimal(cutPoint.Y)));
            double itemCutPoint = Convert.ToDouble(decimal.Truncate(Convert.ToDecimal(item.PositionY)));
            DmdOutlinesLayer layer = item.OutlineLayer;

            ReqUsage merge = item.GetNeighbouringReqUsageLongSides().Where(p => Math.Abs(p.PositionY - cutPoint.Y) < 150).OrderBy(k => Math.Abs(k.PositionY - cutPoint.Y)).FirstOrDefault();
            if (merge != null)
            {
                result.Y = (int)(merge.PositionY / rounding) * rounding;
            }
            else
                result.Y = (int)(result.Y / rounding) * rounding;  

            return result;
        }

        /// <summary>
        /// Sends the resize to the axis along which sheets run in the layer's plane.
        /// </summary>
        public static Point ResizeValidate(ReqUsage item, Point edgePoint, Point newPosition)
        {
            if (item.OutlineLayer.RoofingAssemblyPlane == RoofingAssemblyPlane.Vertical)
                return ResizeValidateY(item, edgePoint, newPosition);
            else
                return ResizeValidateX(item, edgePoint, newPosition);
        }

        /// <summary>
        /// Changes a sheet's length by pointing the item at a transport with the new length.
        /// FindReqTransport finds that transport or adds it. The old transport is then passed to
        /// the material's Remove without its UsageReferenceList being checked. Nothing happens when
        /// the length is already equal.
        /// </summary>
        public static void SetHeight(ReqUsage item, double newHeight)
        {
            if (Height(item) != newHeight)
            {
                ReqTransport rt = item.ReqTransportRef;
                DmdOutlinesLayer layer = item.OutlineLayer;
                ReqTransport newRT = FindReqTransport(item.OutlineLayer, newHeight);
                item.ReqTransportID = newRT.ReqTransportID;
                DmdObjectMaterial dm = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
                dm.Remove(rt);
                dm.RaiseChange();
            }
        }

        /// <summary>
        /// Returns four points built from the sheet's size, with width widened by
        /// CoverVerticalOverlap. In the vertical plane, width 1000, overlap 50 and length 3000 give
        /// (0,0), (1050,0), (0,3000) and (-1050,0). The horizontal plane swaps length and widened
        /// width between the axes.
        /// </summary>
        public static Point[] DefaultPattern(ReqUsage usage)
        {
            RoofingAssemblyPlane roofingAssemblyPlane = usage.OutlineLayer.RoofingAssemblyPlane;
            double coverVerticalOverlap = usage.OutlineLayer.CoverVerticalOverlap;

            Point[] pointsResult = new Point[4];
            pointsResult[0] = new Point(0, 0);

            if (roofingAssemblyPlane == RoofingAssemblyPlane.Vertical)
            {
                pointsResult[1] = new Point(usage.ReqTransportRef.Width + coverVerticalOverlap, 0);
                pointsResult[2] = new Point(0, usage.ReqTransportRef.Height);
                pointsResult[3] = new Point(-usage.ReqTransportRef.Width - coverVerticalOverlap, 0);
            }
            else
            {
                pointsResult[1] = new Point(usage.ReqTransportRef.Height, 0);
                pointsResult[2] = new Point(0, usage.ReqTransportRef.Width + coverVerticalOverlap);
                pointsResult[3] = new Point(-usage.ReqTransportRef.Height, 0);
            }

            return pointsResult;
        }

        /// <summary>
        /// Overwrites a transport's length, its width from EFFECTIVE_WIDTH, its pricing width, its
        /// ReqType and its product from the layer. Pricing width equals the effective width unless
        /// the product's pricing method is P_m, in which case TOTAL_WIDTH is used.
        /// </summary>
        public static void SetReqTransport(ReqTransport rqTran, double height, DmdOutlinesLayer layer)
        {
            rqTran.Height = height;
            rqTran.Width = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
            rqTran.PricingWidth = rqTran.Width;

            if (layer.OptimizingProductRef.PricingMethodID == (int)PricingMethodName.P_m)
            {
                //使用传输材的计算价格宽度
                rqTran.PricingWidth = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("TOTAL_WIDTH").CalibrationParamValue);
            }

            rqTran.ReqType = ConstReqType;
            rqTran.OptimizationProductID = layer.OptimizationProductID;
        }

        /// <summary>
        /// Clamps height into [MIN_LENGTH, MAX_LENGTH]. A missing bound is taken as height itself,
        /// so that side does not clamp. The maximum is tested first and wins if the two bounds
        /// overlap.
        /// </summary>
        private static double CheckHeight(DmdOutlinesLayer layer, double height)
        {
            double minLength = layer.OutlineLayerCalibrationDefExists("MIN_LENGTH") ? Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("MIN_LENGTH").CalibrationParamValue) : height;
            double maxLength = layer.OutlineLayerCalibrationDefExists("MAX_LENGTH") ? Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("MAX_LENGTH").CalibrationParamValue) : height;

            if (height > maxLength)
                return maxLength;
            if (height < minLength)
                return minLength;
            return height;
        }

        /// <summary>
        /// True when no sheet in the layer's ResultsList has exactly the same X and a greater Y,
        /// meaning the sheet is the highest one in its column. The sheet itself never counts,
        /// because its Y is not greater.
        /// </summary>
        public static bool SheetCanBeRounded(DmdOutlinesLayer layer, ReqUsage reqUsage)
        {
            ReqUsage ru = layer.ResultsList.Where(p => p.PositionX == reqUsage.PositionX &&
                                                       p.PositionY > reqUsage.PositionY).FirstOrDefault();
            return ru == null;
        }


        /// <summary>
        /// Replaces reqTran with consecutive pieces cut at the cutter coordinates. Each piece is
        /// extended by OVERLAP_LENGTH so that neighbours overlap, and its length is clamped by
        /// CheckHeight. A final piece takes the rest of the length. The original is deleted only
        /// when at least one cutter was used; otherwise it is returned alone, and likewise when
        /// cutters is null.
        /// </summary>
        public static List<ReqUsage> DivideInH(ReqUsage reqTran, double[] cutters, bool fillWholeRange)
        {
            List<ReqUsage> result = new List<ReqUsage>();
            DmdOutlinesLayer layer = reqTran.OutlineLayer;

            double overlap = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("OVERLAP_LENGTH").CalibrationParamValue);
            RoofingAssemblyPlane roofingAssemblyPlane = layer.RoofingAssemblyPlane;
            RoofingAssemblyMode roofingAssemblyMode = layer.RoofingAssemblyMode;

            if (cutters == null)
            {
                result.Add(reqTran);
                return result;
            }

            double lastPosition = 0;
            if (roofingAssemblyPlane == RoofingAssemblyPlane.Vertical)
                lastPosition = Position(reqTran).Y;
            else
                lastPosition = Position(reqTran).X;

            double height;
            double usedHeight = 0;
            Point position = Position(reqTran);

            for (int i = 0; i <= cutters.Length - 1; i++)
            {
                double en = 0;
                if (roofingAssemblyPlane == RoofingAssemblyPlane.Vertical)
                {
                    en = reqTran.PositionY;
                }
                else
                {
                    en = reqTran.PositionX;
                }
                // && binds tighter than ||, so fillWholeRange accepts every cutter. Without it, a
                // cutter must lie strictly inside the original span; en is the start of the
                // original sheet and does not follow the pieces. Cutters are used in array order.
                if (fillWholeRange || cutters[i] > en &&
                    cutters[i] < reqTran.ReqTransportRef.Height + en)
                {
                    // Example: a sheet at Y 0 with length 6000, overlap 150 and cutter 2500 gives
                    // a first piece of 2650 at Y 0. The next piece starts at 2500.
                    height = Math.Abs(cutters[i] - lastPosition) + overlap;
                    height = CheckHeight(layer, height);
                    ReqUsage usage = CreateItem(layer, position, height);
                    // The position advances by the clamped length, while CreateItem may round the
                    // piece up; the next start therefore ignores that rounding.
                    lastPosition = lastPosition + height - overlap;
                    if (roofingAssemblyPlane == RoofingAssemblyPlane.Vertical)
                    {
                        position.Y = position.Y + height - overlap;
                    }
                    else
                    {
                        position.X = position.X + height - overlap;
                    }
                    result.Add(usage);
                    usedHeight += height - overlap;
                }
            }

            if (result.Count > 0)
            {
                // The last piece is the original length minus what was used. In the example that
                // is 6000 - 2500 = 3500 at Y 2500, which ends exactly at 6000.
                height = Math.Abs(Height(reqTran) - usedHeight);
                height = CheckHeight(layer, height);
                ReqUsage usage = CreateItem(layer, position, height);
                result.Add(usage);
                // The original usage is removed only after its position and length have been read
                // for all of the pieces.
                DeleteItem(reqTran);
            }
            else
            {
                result.Add(reqTran);
            }
            layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer).RaiseChange();
            return result;
        }

        public static bool ItemEquals(ReqUsage item1, ReqUsage item2)
        {
            return false;
        }

        /// <summary>
        /// Returns a copy of the position; changing the returned point does not move the item.
        /// </summary>
        public static Point Position(ReqUsage reqTransport)
        {
            return new Point(reqTransport.PositionX, reqTransport.PositionY);
        }

        /// <summary>
        /// A usage without a transport reads as width 0.
        /// </summary>
        public static double Width(ReqUsage reqTransport)
        {
            return reqTransport.ReqTransportRef != null ? reqTransport.ReqTransportRef.Width : 0;
        }

        /// <summary>
        /// A usage without a transport reads as length 0. The resize and height checks build on
        /// this value.
        /// </summary>
        public static double Height(ReqUsage reqTransport)
        {
            return reqTransport.ReqTransportRef != null ? reqTransport.ReqTransportRef.Height : 0;
        }

        /// <summary>
        /// A light copy that holds only the transport ID and the position. It has no layer and is
        /// registered nowhere, unlike CloneReqUsage, which creates a full sheet.
        /// </summary>
        public static ReqUsage Clone(ReqUsage item)
        {
            ReqUsage result = new ReqUsage();
            {
                result.ReqTransportID = item.ReqTransportID;
                result.PositionX = item.PositionX;
                result.PositionY = item.PositionY;
            }
            return result;
        }

        /// <summary>
        /// Steps one EFFECTIVE_WIDTH along X whatever the plane is. MoveUp and MoveDown step by
        /// LENGTH_ROUNDING along Y in the same way, as do MoveUpModule and MoveDownModule.
        /// </summary>
        public static void MoveLeft(ReqUsage item)
        {
            double x = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
            item.PositionX -= x;
        }

        public static void MoveRight(ReqUsage item)
        {
            double x = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
            item.PositionX += x;
        }

        public static void MoveUp(ReqUsage r)
        {
            double x = Convert.ToDouble(r.OutlineLayer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue);
            r.PositionY += x;
        }

        public static void MoveDown(ReqUsage r)
        {
            double y = Convert.ToDouble(r.OutlineLayer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue);
            r.PositionY -= y;
        }
    }
}
