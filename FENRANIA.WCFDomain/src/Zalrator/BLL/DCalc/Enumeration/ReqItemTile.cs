/*
 * Places tiles that share one ReqTransport per material. The transport is the material's first
 * sheet, or a new one sized from MAX_EFFECTIVE_WIDTH and MAX_EFFECTIVE_LENGTH. Arrow moves shift a
 * tile by one row or column: the minimum effective length or width from calibration plus the
 * layer's slot gap. MoveValidate moves at most one such step per axis per call, and only once the
 * drag passes half the minimum effective size read from calibration.
 */
using Zalrator.BLL.DCalc;
using Zalrator.BLL.DCalc.Model;
using System;
using System.Linq;
using System.Windows;

    namespace Zalrator.BLL.DCalc.Enumeration
    {
        public class ReqItemTile
        {
            public const string ConstReqType = "Zalrator.BLL.DCalc.Enumeration.RqItemTile";
            
            public static ReqTransport FindReqTransport(DmdOutlinesLayer layer) {
                DmdObjectMaterial dmdObjectMaterial = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
                // Any existing sheet is reused whatever its size; the calibration maximums apply
                // only when the list is empty.
                ReqTransport transport = dmdObjectMaterial.ResultsSheetList.FirstOrDefault();
                if(transport == null) {
                    transport = new ReqTransport();
                    transport.Width = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("MAX_EFFECTIVE_WIDTH").CalibrationParamValue);
                    transport.Height = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("MAX_EFFECTIVE_LENGTH").CalibrationParamValue);
                    transport.DmdObjectMaterialsRef = dmdObjectMaterial;
                }
                // Runs on found and new transports alike, rewriting type, product and pricing
                // width each time.
                SetReqTransport(transport, layer);
                if (transport.ReqTransportID == 0) {
                    dmdObjectMaterial.Add(transport);
                    dmdObjectMaterial.RaiseChange();
                }
                return transport;
            }


            

            /// <summary>
            /// Returns false when the existence check fails, which turns off vertical snapping.
            /// Otherwise it is true once the vertical drag exceeds half of MIN_EFFECTIVE_LENGTH,
            /// e.g. more than 150 for 300.
            /// </summary>
            private static bool VSensitivePassed(ReqUsage item, Point newPosition) {

                if(item.OutlineLayer.OutlineLayerCalibrationDefExists("MIN_EFFECTIVE_WIDTH")) {
                    double min_effective_length_row = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MIN_EFFECTIVE_LENGTH").CalibrationParamValue);
                    double difference_row = Math.Abs(item.PositionY - newPosition.Y);
                    return difference_row > min_effective_length_row/2;
                }
                return false;
            }

            /// <summary>
            /// Returns false when MIN_EFFECTIVE_WIDTH is not defined, which turns off horizontal
            /// snapping. Otherwise it is true once the horizontal drag exceeds half that width.
            /// </summary>
            private static bool HSensitivePassed(ReqUsage item, Point newPosition) {

                if (item.OutlineLayer.OutlineLayerCalibrationDefExists("MIN_EFFECTIVE_WIDTH")) {
                    double min_effective_length_column = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MIN_EFFECTIVE_WIDTH").CalibrationParamValue);
                    double difference_column = Math.Abs(item.PositionX - newPosition.X);
                    return difference_column > min_effective_length_column/2;
                }
                return false;
            }

            /// <summary>
            /// Each axis moves one step at most, however far the drag goes. Example: X 0 dragged to
            /// 700 with MinEffectiveWidth 300 and SlotX 10 gives xMove -700, so X becomes 310.
            /// </summary>
            public static Point MoveValidate(ReqUsage item, Point newPosition) {

                double xMove = Position(item).X - newPosition.X;
                double yMove = Position(item).Y - newPosition.Y;
               
                // Steps use the layer's MinEffectiveLength and MinEffectiveWidth properties, while
                // the drag thresholds read calibration values.
                double moduleLengthRow = item.OutlineLayer.MinEffectiveLength + item.OutlineLayer.SlotY;
                double moduleLengthColumn = item.OutlineLayer.MinEffectiveWidth + item.OutlineLayer.SlotX;


                Point fp = ReqItemTile.Position(item);
                if (HSensitivePassed(item, newPosition)) {
                    // A positive xMove means the target lies left, so the step is subtracted;
                    // otherwise it is added.
                    fp.X = fp.X - ((xMove > 0) ? (moduleLengthColumn) : -(moduleLengthColumn));
                    item.PositionX = fp.X;
                }
                if (VSensitivePassed(item, newPosition)) {
                    fp.Y = fp.Y - ((yMove > 0) ? (moduleLengthRow) : -(moduleLengthRow));
                    item.PositionY = fp.Y;
                }

                return fp;
            }

            


            /// <summary>
            /// One row is MIN_EFFECTIVE_LENGTH plus SlotY. Example: 300 and 10 move the tile down
            /// by 310.
            /// </summary>
            public static void MoveDown(ReqUsage item) {

                double moduleLengthRow = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MIN_EFFECTIVE_LENGTH").CalibrationParamValue);
                moduleLengthRow += item.OutlineLayer.SlotY;
                item.PositionY -= moduleLengthRow;
            }
            public static void MoveUp(ReqUsage item) {

                double moduleLengthRow = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MIN_EFFECTIVE_LENGTH").CalibrationParamValue);
                moduleLengthRow += item.OutlineLayer.SlotY;
                item.PositionY += moduleLengthRow;
            }

            /// <summary>
            /// One column is MIN_EFFECTIVE_WIDTH plus SlotX.
            /// </summary>
            public static void MoveLeft(ReqUsage item) {

                double moduleLengthColumn = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MIN_EFFECTIVE_WIDTH").CalibrationParamValue);
                moduleLengthColumn += item.OutlineLayer.SlotX;
                item.PositionX -= moduleLengthColumn;
            }

            public static void MoveRight(ReqUsage item) {
                double moduleLengthColumn = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MIN_EFFECTIVE_WIDTH").CalibrationParamValue);
                moduleLengthColumn += item.OutlineLayer.SlotX;
                item.PositionX += moduleLengthColumn;
            }

            /// <summary>
            /// The usage takes the shared transport's ID as it stands after FindReqTransport, with
            /// a full usage of 1.
            /// </summary>
            public static ReqUsage CreateItem(DmdOutlinesLayer layer, Point position) {
                ReqUsage reqUsage = new ReqUsage();
                ReqTransport transport = FindReqTransport(layer);
                reqUsage.OutlineLayer = layer;
                reqUsage.ReqTransportID = transport.ReqTransportID;
                reqUsage.Usage = 1;
                reqUsage.PositionX = position.X;
                reqUsage.PositionY = position.Y;
                transport.UsageReferenceList.Add(reqUsage);
                layer.ResultsList.Add(reqUsage);
                return reqUsage;
            }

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
            /// Pricing width simply follows the physical width here.
            /// </summary>
            public static void SetReqTransport(ReqTransport rqTran, DmdOutlinesLayer layer) {
                rqTran.ReqType = ConstReqType;
                rqTran.OptimizationProductID = layer.OptimizationProductID;
                rqTran.PricingWidth = rqTran.Width;
            }

            public static Point Position(ReqUsage reqUsage) {
                return new Point(reqUsage.PositionX, reqUsage.PositionY);
            }

            /// <summary>
            /// Returns false for every pair of transports.
            /// </summary>
            public static bool ItemEquals(ReqTransport item1, ReqTransport item2) {
                return false;

            }
            /// <summary>
            /// Copies only the transport ID and position; the copy has no layer and is placed in no
            /// list.
            /// </summary>
            public static ReqUsage Clone(ReqUsage item) {
                ReqUsage result = new ReqUsage();
                result.ReqTransportID = item.ReqTransportID;
                result.PositionX = item.PositionX;
                result.PositionY = item.PositionY;
                return result;
            }

            /// <summary>
            /// Goes through CreateItem, so the copy joins the target layer's shared transport and
            /// lists; only the position is carried over.
            /// </summary>
            internal static ReqUsage CloneReqUsage(DmdOutlinesLayer layer, ReqUsage usage) {
                return CreateItem(layer, new Point(usage.PositionX, usage.PositionY));
            }
        }
    }
