/*
 * Places items on a layer that all share one ReqTransport record per material. FindReqTransport
 * takes the first sheet the layer's DmdObjectMaterial already holds, or builds one sized from the
 * layer's WIDTH and HEIGHT calibration values. It then stamps the transport's type, product and
 * pricing width. CreateItem runs that lookup first, then links a new ReqUsage with a usage of 1
 * into both the transport's usage list and the layer's ResultsList. DefaultPattern gives the
 * item's four outline points, with width and height swapped according to the layer's assembly
 * plane.
 */
using Zalrator.BLL.DCalc;
using Zalrator.BLL.DCalc.Model;
using System;
using System.Linq;
using System.Windows;

    namespace Zalrator.BLL.DCalc.Enumeration
    {
        public class ReqItemPvPanel
        {
            public const string ConstReqType = "Zalrator.BLL.DCalc.Enumeration.ReqItemPvPanel";
            
            public static ReqTransport FindReqTransport(DmdOutlinesLayer layer) {
                DmdObjectMaterial dmdObjectMaterial = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
                // Any existing sheet is taken whatever its size, so every item of this kind on the
                // material points at the same transport; the calibration sizes below are read only
                // when the list is empty.
                ReqTransport transport = dmdObjectMaterial.ResultsSheetList.FirstOrDefault();
                if(transport == null) {
                    transport = new ReqTransport();
                    transport.Width = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("WIDTH").CalibrationParamValue);
                    transport.Height = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("HEIGHT").CalibrationParamValue);
                    transport.DmdObjectMaterialsRef = dmdObjectMaterial;
                }
                // Runs on found and new transports alike, so an existing transport has its type,
                // product and pricing width rewritten on every lookup.
                SetReqTransport(transport, layer);
                // An ID of 0 is treated as not yet stored: the material receives the transport and
                // raises a change, while a transport that already has an ID is left where it is.
                if (transport.ReqTransportID == 0) {
                    dmdObjectMaterial.Add(transport);
                    dmdObjectMaterial.RaiseChange();
                }
                return transport;
            }

            public static ReqUsage CreateItem(DmdOutlinesLayer layer, Point position) {
                ReqUsage reqUsage = new ReqUsage();
                ReqTransport transport = FindReqTransport(layer);
                reqUsage.OutlineLayer = layer;
                // The usage takes whatever ID the transport holds once FindReqTransport has
                // returned.
                reqUsage.ReqTransportID = transport.ReqTransportID;
                reqUsage.Usage = 1;
                reqUsage.PositionX = position.X;
                reqUsage.PositionY = position.Y;
                transport.UsageReferenceList.Add(reqUsage);
                layer.ResultsList.Add(reqUsage);
                return reqUsage;
            }

            /// <summary>
            /// On the Horizontal plane the X steps use Width plus CoverVerticalOverlap and the Y
            /// step uses Height; any other plane swaps the two. Example: Width 1000, overlap 50,
            /// Height 600 gives (0,0),(1050,0),(0,600),(-1050,0) when Horizontal, otherwise
            /// (0,0),(600,0),(0,1050),(-600,0).
            /// </summary>
            public static Point[] DefaultPattern(ReqUsage usage) {
                RoofingAssemblyPlane roofingAssemblyPlane = usage.OutlineLayer.RoofingAssemblyPlane;
                double verticalOverlap = usage.OutlineLayer.CoverVerticalOverlap;
                return new Point[] {
                    new Point(0,0),
                    roofingAssemblyPlane == RoofingAssemblyPlane.Horizontal ? 
                        new Point(usage.ReqTransportRef.Width + verticalOverlap, 0) : new Point(usage.ReqTransportRef.Height, 0),
                    roofingAssemblyPlane == RoofingAssemblyPlane.Horizontal ? 
                        new Point(0, usage.ReqTransportRef.Height) : new Point(0, usage.ReqTransportRef.Width + verticalOverlap),
                    roofingAssemblyPlane == RoofingAssemblyPlane.Horizontal ? 
                        new Point(-usage.ReqTransportRef.Width - verticalOverlap, 0): new Point(-usage.ReqTransportRef.Height, 0)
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
            /// Copies only the transport ID and position; the copy gets no layer, Usage is not
            /// copied, and it is placed in no list.
            /// </summary>
            public static ReqUsage Clone(ReqUsage item) {
                ReqUsage result = new ReqUsage();
                result.ReqTransportID = item.ReqTransportID;
                result.PositionX = item.PositionX;
                result.PositionY = item.PositionY;
                return result;
            }

            /// <summary>
            /// Goes through CreateItem, so the copy is linked to the target layer's shared
            /// transport and registered in both lists; only the position comes from the source.
            /// </summary>
            internal static ReqUsage CloneReqUsage(DmdOutlinesLayer layer, ReqUsage usage) {
                return CreateItem(layer, new Point(usage.PositionX, usage.PositionY));
            }
        }
    }
