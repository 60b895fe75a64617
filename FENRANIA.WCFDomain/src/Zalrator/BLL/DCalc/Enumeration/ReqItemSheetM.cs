/*
 * Manages sheets that come in several widths, with one ReqTransport per exact width on a material.
 * A sheet's height is derived from MODULE_LENGTH times MODULES_COUNT plus OVERLAP_LENGTH, and its
 * pricing width comes from TOTAL_WIDTH or the sheet width, depending on the product's pricing
 * method. Items move vertically by MODULE_LENGTH and horizontally by one wave width, which is
 * EFFECTIVE_WIDTH divided by WAVES_COUNT. MoveValidate snaps dragged positions onto that grid. The
 * five-argument CreateItem can place a narrow piece on an existing offcut of the same height
 * instead of opening a new sheet, recording the share it takes in Usage.
 */
using Zalrator.BLL.DCalc;
using Zalrator.BLL.DCalc.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

    namespace Zalrator.BLL.DCalc.Enumeration
    {
        public class ReqItemSheetM
        {
            /// <summary>
            /// Stored in ReqType by both SetReqTransport overloads.
            /// </summary>
            public const string ConstReqType = "Zalrator.BLL.DCalc.Enumeration.RqItemSheetM";
            
            public static ReqTransport FindReqTransport(DmdOutlinesLayer layer, double width) {
                DmdObjectMaterial dmdObjectMaterial = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
                // Widths are matched by exact double equality, so 1000 and 1000.0001 lead to two
                // separate transports.
                ReqTransport transport = dmdObjectMaterial.FindOrCreateRT(p => p.Width == width);
                // Height, pricing width, type and product are recomputed even for a transport that
                // already existed.
                SetReqTransport(transport, width, layer);
                if (transport.ReqTransportID == 0) {
                    dmdObjectMaterial.Add(transport);
                    dmdObjectMaterial.RaiseChange();
                }
                return transport;
            }
            /// <summary>
            /// Builds three lines: the transport ID, the position, and pricing width over height. A
            /// usage below 1 is only part of a sheet, so every usage sharing the transport is then
            /// listed with its outline name and share. Example: a 0.4 piece sharing with a 0.5
            /// piece elsewhere lists both outlines.
            /// </summary>
            public static string SheetTooltip(ReqUsage item) {
                StringBuilder builder = new StringBuilder();
                builder.AppendLine(String.Format("ID:{0}", item.ReqTransportRef.ReqTransportID));
                builder.AppendLine(String.Format("(x;y)=>({0};{1})", item.PositionX, item.PositionY));
                builder.AppendLine(String.Format("{0}/{1}", item.ReqTransportRef.PricingWidth, item.ReqTransportRef.Height));
                if (item.Usage < 1) {
                    builder.AppendLine(FENRANIA.Localization.DataTranslation.OCCURS);
                    foreach (ReqUsage usage in item.ReqTransportRef.UsageReferenceList) {
                        builder.AppendLine(String.Format("{0} - {1}", usage.OutlineLayer.DmdOutline.OutlineName, usage.Usage));
                    }
                }
                return builder.ToString();
            }

            /// <summary>
            /// Does nothing when the width is unchanged. Width reads 0 for an item without a
            /// transport, so such an item is always moved unless newWidth is 0.
            /// </summary>
            public static void SetWidth(ReqUsage item, double newWidth) {
                if (Width(item) != newWidth) {
                    ReqTransport oldTransportReq = item.ReqTransportRef;
                    DmdOutlinesLayer layer = item.OutlineLayer;
                    // The item leaves ResultsList before it is relinked, and layer.AddUsage
                    // re-adds it once its ReqTransportID points at the transport for the new
                    // width.
                    layer.ResultsList.Remove(item);
                    ReqTransport transport = FindReqTransport(item.OutlineLayer, newWidth);
                    item.ReqTransportID = transport.ReqTransportID;
                    layer.AddUsage(item);
                    DmdObjectMaterial dmdObjectMaterial = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
                    // The old transport is removed from the material only after the item has been
                    // moved off it.
                    dmdObjectMaterial.Remove(oldTransportReq);
                    dmdObjectMaterial.RaiseChange();
                }
            }

            /// <summary>
            /// Same step as MoveDown: one MODULE_LENGTH downward.
            /// </summary>
            public static void MoveDownModule(ReqUsage item) {
                double moduleLength = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
                item.PositionY -= moduleLength;
            }
            public static void MoveUpModule(ReqUsage item) {
                double moduleLength = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
                item.PositionY += moduleLength;
            }
            /// <summary>
            /// Steps by one wave width. Example: EFFECTIVE_WIDTH 1100 and WAVES_COUNT 6 move the
            /// item by about 183.33. A WAVES_COUNT of 0 divides a double by zero and yields
            /// infinity rather than throwing.
            /// </summary>
            public static void MoveLeft(ReqUsage item) {
                double roofEffectiveWidth = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
                int wavesCount = Convert.ToInt32(item.OutlineLayer.OutlineLayerCalibrationDefByName("WAVES_COUNT").CalibrationParamValue);
                double singleWaveWidth = roofEffectiveWidth/wavesCount;
                item.PositionX -= singleWaveWidth;
            }
            public static void MoveRight(ReqUsage item) {
                double roofEffectiveWidth = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
                int wavesCount = Convert.ToInt32(item.OutlineLayer.OutlineLayerCalibrationDefByName("WAVES_COUNT").CalibrationParamValue);
                double singleWaveWidth = roofEffectiveWidth / wavesCount;
                item.PositionX += singleWaveWidth;
            }

            /// <summary>
            /// Exposes the same wave width the horizontal moves and MoveValidate use.
            /// </summary>
            public static double WavesWidth(DmdOutlinesLayer layer) {
                double roofEffectiveWidth = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
                int wavesCount = Convert.ToInt32(layer.OutlineLayerCalibrationDefByName("WAVES_COUNT").CalibrationParamValue);
                return roofEffectiveWidth / wavesCount;
            }
           
            public static void MoveUp(ReqUsage r) {
                double moduleLength = Convert.ToDouble(r.OutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
                r.PositionY += moduleLength;
            }

            public static void MoveDown(ReqUsage r) {
                double moduleLength = Convert.ToDouble(r.OutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
                r.PositionY -= moduleLength;
            }

            /// <summary>
            /// Full-sheet outline: start, then Width along X, Height along Y, and Width back.
            /// </summary>
            public static Point[] DefaultPattern(ReqUsage usage) {
                return new Point[] { 
                    new Point(0, 0), 
                    new Point(usage.ReqTransportRef.Width, 0), 
                    new Point(0, usage.ReqTransportRef.Height), 
                    new Point(-usage.ReqTransportRef.Width, 0) 
                };
            }
            public static void DeleteItem(ReqUsage item) {
                ReqTransport rqTran = item.ReqTransportRef;
                item.OutlineLayer.RemoveUsage(item);
            }

            /// <summary>
            /// Height is cut to a whole number. Example: MODULE_LENGTH 350, MODULES_COUNT 4 and
            /// OVERLAP_LENGTH 120.5 give 1520.5, stored as 1520.
            /// </summary>
            public static void SetReqTransport(ReqTransport rqTran, double width, DmdOutlinesLayer layer) {
                int modulesCount = Convert.ToInt32(layer.OutlineLayerCalibrationDefByName("MODULES_COUNT").CalibrationParamValue);
                double overlapLength = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("OVERLAP_LENGTH").CalibrationParamValue);
                int singleItemHeight =
                    (int)(((Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue)) *
                    modulesCount) + overlapLength);
                rqTran.Height = singleItemHeight;
                rqTran.Width = width;
                // With the L_m or P_m pricing method the sheet is priced on TOTAL_WIDTH; otherwise
                // it is priced on its own width.
                if (layer.OptimizingProductRef.PricingMethodID == (int)PricingMethodName.L_m || layer.OptimizingProductRef.PricingMethodID == (int)PricingMethodName.P_m) {
                    rqTran.PricingWidth = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("TOTAL_WIDTH").CalibrationParamValue);
                } else {
                    rqTran.PricingWidth = rqTran.Width;
                }
                rqTran.ReqType = ConstReqType;
                rqTran.OptimizationProductID = layer.OptimizationProductID;
            }

            /// <summary>
            /// Takes the height as given, with no module arithmetic or truncation; the pricing rule
            /// is the same as in the other overload.
            /// </summary>
            public static void SetReqTransport(ReqTransport rqTran, double width, double height, DmdOutlinesLayer layer) {
                rqTran.Height = height;
                rqTran.Width = width;
                if (layer.OptimizingProductRef.PricingMethodID == (int)PricingMethodName.L_m || layer.OptimizingProductRef.PricingMethodID == (int)PricingMethodName.P_m) {
                    rqTran.PricingWidth = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("TOTAL_WIDTH").CalibrationParamValue);
                } else {
                    rqTran.PricingWidth = rqTran.Width;
                }
                rqTran.ReqType = ConstReqType;
                rqTran.OptimizationProductID = layer.OptimizationProductID;
            }

            public static Point Position(ReqUsage reqTransport) {
                return new Point(reqTransport.PositionX, reqTransport.PositionY);
            }

            /// <summary>
            /// Returns 0 when the usage has no linked transport.
            /// </summary>
            public static double Width(ReqUsage reqTransport) {
                return reqTransport.ReqTransportRef == null ? 0 : reqTransport.ReqTransportRef.Width;
            }
            
            public static double Height(ReqUsage reqTransport) {
                return reqTransport.ReqTransportRef == null ? 0 : reqTransport.ReqTransportRef.Height;
            }

            /// <summary>
            /// Clamps the height to MIN_LENGTH and MAX_LENGTH first. A height inside one of the
            /// product's not-allowed ranges is then pushed one past that range's end. Example:
            /// limits 500 to 8000 with a forbidden range 2000 to 2100 turn 2050 into 2101 and 9000
            /// into 8000.
            /// </summary>
            public static double CheckHeight(DmdOutlinesLayer layer, double height) {
                double minHeight = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("MIN_LENGTH").CalibrationParamValue);
                double maxHeight = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("MAX_LENGTH").CalibrationParamValue);
                if (height > maxHeight) {
                    return maxHeight;
                }
                if (height < minHeight) {
                    return minHeight;
                }

                NotAllowedDimension notAllowedDimension = layer.OptimizingProductRef.NotAllowedDimensionsList.Where(p => p.FromDim <= height && p.ToDim >= height)
                    .FirstOrDefault();

                if (notAllowedDimension != null)
                {
                    height = notAllowedDimension.ToDim + 1;
                }

                return height;
            }

            /// <summary>
            /// A horizontal drag only counts once it exceeds half a wave width. Example: a wave of
            /// 183.33 needs more than 91.67.
            /// </summary>
            private static bool HSensitivePassed(ReqUsage item, Point newPosition) {
                double roofEffectiveWidth = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
                int wavesCount = Convert.ToInt32(item.OutlineLayer.OutlineLayerCalibrationDefByName("WAVES_COUNT").CalibrationParamValue);
                double singleWaveWidth = roofEffectiveWidth / wavesCount;
                double difference = Math.Abs(item.PositionX - newPosition.X);
                return difference > singleWaveWidth / 2;
            }

            /// <summary>
            /// Always true, so MoveValidate snaps Y on every call.
            /// </summary>
            private static bool VSensitivePassed(ReqUsage item, Point newPosition) {
                return true;
            }

            /// <summary>
            /// Each move is the current position minus the target, so a positive value means the
            /// target lies left or below. Example: X 0 dragged to -200 with a wave of 183.33 gives
            /// xMove 200 and a ratio of 1.09, so 1 step; X becomes -183.33.
            /// </summary>
            public static Point MoveValidate(ReqUsage item, Point newPosition) {
                double xMove = Position(item).X - newPosition.X;
                double yMove = Position(item).Y - newPosition.Y;
                double moduleLength = 1;
                // When MODULE_LENGTH is absent the vertical step falls back to 1, so Y snaps to
                // whole units.
                if (item.OutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH") != null) {
                    moduleLength = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
                }
                double roofEffectiveWidth = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
                int wavesCount = Convert.ToInt32(item.OutlineLayer.OutlineLayerCalibrationDefByName("WAVES_COUNT").CalibrationParamValue);
                double singleWaveWidth = roofEffectiveWidth / wavesCount;
                Point fp = ReqItemSheetM.Position(item);
                if (HSensitivePassed(item, newPosition)) {
                    // Steps are rounded to the nearest whole step, the same way in both
                    // directions. Example: a -1.2 step ratio gives -1, and 1.2 gives 1.
                    int stepsX = Convert.ToInt32(Math.Round(xMove / singleWaveWidth, MidpointRounding.AwayFromZero));
                    // The item is updated in place as well as through the returned point; X stays
                    // unchanged when the drag is under half a wave.
                    fp.X = fp.X - stepsX * singleWaveWidth;
                    item.PositionX = fp.X;
                }
                if (VSensitivePassed(item, newPosition)) {
                    int stepsY = Convert.ToInt32(Math.Round(yMove / moduleLength, MidpointRounding.AwayFromZero));
                    fp.Y = fp.Y - stepsY * moduleLength;
                    item.PositionY = fp.Y;
                }

                return fp;
            }

            /// <summary>
            /// Same lookup as FindReqTransport, written inline; here the material raises no change
            /// after adding a new transport.
            /// </summary>
            public static ReqUsage CreateItem(DmdOutlinesLayer layer, Point position, double width) {
                ReqUsage reqUsage = new ReqUsage();
                DmdObjectMaterial dmdObjectMaterial = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
                ReqTransport transport = dmdObjectMaterial.FindOrCreateRT(p => p.Width == width);
                SetReqTransport(transport, width, layer);
                if (transport.ReqTransportID == 0) {
                    dmdObjectMaterial.Add(transport);
                }
                reqUsage.OutlineLayer = layer;
                reqUsage.ReqTransportID = transport.ReqTransportID;
                reqUsage.Usage = 1;
                reqUsage.PositionX = position.X;
                reqUsage.PositionY = position.Y;
                transport.UsageReferenceList.Add(reqUsage);
                layer.ResultsList.Add(reqUsage);
                return reqUsage;
            }
            /// <summary>
            /// Without waste, the item takes a full new sheet with Usage 1.
            /// </summary>
            public static ReqUsage CreateItem(DmdOutlinesLayer layer, Point position, double width, double height, UseWaste useWaste) {
                ReqUsage reqUsage = new ReqUsage();
                DmdObjectMaterial dmdObjectMaterial = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
                double roofEffectiveWidth = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
                ReqTransport transport = null;
                // The share is width over EFFECTIVE_WIDTH rounded to two places. Example: 550 over
                // 1100 gives 0.5; a share of 1 or more, such as 1.5 for 1650, skips the offcut
                // search.
                if(useWaste == UseWaste.Yes || useWaste == UseWaste.YesSplitInto2Parts) {
                    double requiredQty = Math.Round(width / roofEffectiveWidth, 2);
                    if (requiredQty < 1) {
                        // Picks the offcut of the same height with the smallest used share whose
                        // free part (1 - Quantity) still covers the need; full sheets are skipped.
                        List<ReqTransport> orderList = dmdObjectMaterial.ResultsSheetList.Where(p => (1 - p.Quantity) >= requiredQty && p.Quantity < 1 && p.Height == height)
                            .OrderBy(x => x.Quantity).ToList();
                        if (orderList.Count > 0) {
                           transport = orderList.FirstOrDefault();
                        }
                    }
                    // Split mode takes the offcut's whole free share. Example: an offcut with
                    // Quantity 0.3 gives Usage 0.7 whatever the width asked for.
                    if (useWaste == UseWaste.YesSplitInto2Parts && transport != null) {
                        requiredQty = 1 - transport.Quantity;
                    }
                    reqUsage.Usage = requiredQty;
                } else {
                    reqUsage.Usage = 1;
                }
                // A new sheet gets EFFECTIVE_WIDTH as its width rather than the requested width,
                // together with the given height.
                if (transport == null) {
                    transport = dmdObjectMaterial.CreateRT();
                    SetReqTransport(transport, roofEffectiveWidth, height, layer);
                    if (transport.ReqTransportID == 0) {
                        dmdObjectMaterial.Add(transport);
                    }
                }
                reqUsage.OutlineLayer = layer;
                reqUsage.ReqTransportID = transport.ReqTransportID;
                reqUsage.PositionX = position.X;
                reqUsage.PositionY = position.Y;
                transport.UsageReferenceList.Add(reqUsage);
                layer.ResultsList.Add(reqUsage);
                return reqUsage;
            }

            /// <summary>
            /// The outline is scaled by the share taken. Example: Usage 0.5 on a 1100 sheet gives
            /// pieces 550 wide; x1 offsets the first point along X.
            /// </summary>
            public static Point[] PiecePattern(ReqUsage usage, double x1) {
                double width = usage.Usage*usage.ReqTransportRef.Width;
                return new Point[] { 
                    new Point(x1, 0), 
                    new Point(width, 0), 
                    new Point(0, usage.ReqTransportRef.Height), 
                    new Point(-width, 0) 
                };

            }
            public static Point[] GetStoredPattern(ReqUsage usage) {
                return usage.Pattern.PatternToArray();
            }
            /// <summary>
            /// Returns false for every pair of transports.
            /// </summary>
            public static bool ItemEquals(ReqTransport item1, ReqTransport item2) {
                return false;

            }
            /// <summary>
            /// Copies only the transport ID and position; layer, Usage and Pattern are not copied,
            /// and the copy is placed in no list.
            /// </summary>
            public static ReqUsage Clone(ReqUsage item) {
                ReqUsage result = new ReqUsage();
                result.ReqTransportID = item.ReqTransportID;
                result.PositionX = item.PositionX;
                result.PositionY = item.PositionY;
                return result;
            }

            internal static ReqUsage CloneReqUsage(DmdOutlinesLayer layer, ReqUsage usage) {
                // Re-created with the target layer's ModularUseWaste setting, so the copy may land
                // on an existing offcut.
                ReqUsage result = CreateItem(layer, new Point(usage.PositionX, usage.PositionY), usage.ReqTransportRef.Width, usage.ReqTransportRef.Height, layer.ModularUseWaste);
                result.Pattern = usage.Pattern;
                // Overwrites the share CreateItem computed with the source's Usage.
                result.Usage = usage.Usage;
                return result;
            }
        }
    }
