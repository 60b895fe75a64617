/*
 * Places soffit panels on a layer and tracks how much of each stock panel is used.
 * CreateSoffitItem turns a piece height into a share of the calibrated PANEL_LENGTH, attaches it
 * to a given transport or a fresh one sized EFFECTIVE_WIDTH by PANEL_LENGTH, stores a rectangle
 * outline as the usage's Pattern and lists the usage on both transport and layer. ExistingScrap
 * and ExistingScrapLength search the material's ResultsSheetList for partly used transports to cut
 * from, and CloneReqUsage rebuilds a usage through CreateSoffitItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Zalrator.BLL.DCalc.Model;
using FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Enumeration
{
   public class ReqItemSoffit
    {
        public const string ConstReqType = "Zalrator.BLL.DCalc.Enumeration.ReqItemSoffit";

        
        

        /// <summary>
        /// After ID and position the tooltip shows pricing width over height; for a partial usage
        /// (Usage below 1) it adds a localized heading and every usage sharing the transport, as
        /// outline name and share.
        /// </summary>
        public static string SheetTooltip(ReqUsage item)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format("ID:{0}", item.ReqTransportRef.ReqTransportID));

            sb.AppendLine(string.Format("(x;y)=>({0};{1})", item.PositionX, item.PositionY));
            sb.AppendLine(string.Format("{0}/{1}", item.ReqTransportRef.PricingWidth, item.ReqTransportRef.Height));
            if (item.Usage < 1.0)
            {
                sb.AppendLine(DataTranslation.OCCURS  );
            foreach (var o in item.ReqTransportRef.UsageReferenceList)
            {
                sb.AppendLine(string.Format("{0} - {1}", o.OutlineLayer.DmdOutline.OutlineName, o.Usage));
            }
            }
            return sb.ToString();
        }
        

        

       

       
       
       
        public static Point[] DefaultPattern(ReqUsage usage)
        {
            return null;
        }

         public static void DeleteItem(ReqUsage item)
        {
            ReqTransport parent = item.ReqTransportRef;
            item.OutlineLayer.RemoveUsage(item);
        }
        
        /// <summary>
        /// Width and height come from the caller, but the pricing width is always the layer's
        /// TOTAL_WIDTH calibration value.
        /// </summary>
        public static void SetReqTransport(ReqTransport rqTran, double width, double length, DmdOutlinesLayer layer)
        {
            rqTran.Height = length;
            rqTran.Width = width;
            rqTran.PricingWidth = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("TOTAL_WIDTH").CalibrationParamValue );
            rqTran.ReqType = ConstReqType;
            rqTran.OptimizationProductID = layer.OptimizationProductID;
        }

        public static Point Position(ReqUsage reqTransport)
        {
            return new Point(reqTransport.PositionX, reqTransport.PositionY);
        }

        public static double Width(ReqUsage reqTransport)
        {
            if (reqTransport.ReqTransportRef != null)
            {
                return reqTransport.ReqTransportRef.Width;
            }
            return 0;
        }


        public static ReqTransport ExistingScrap(DmdOutlinesLayer layer, double height)
        {
            DmdObjectMaterial doMaterial = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);

            double effectiveWidth = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
            double panelLength = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("PANEL_LENGTH").CalibrationParamValue);
            // The height's share of a panel is truncated to three places: 1250 of 4000 is 0.3125,
            // kept as 0.312, so transports with Quantity up to 0.688 qualify.
            double reqUsage = Math.Floor(height / panelLength * 1000) / 1000;
            List<ReqTransport> scraps = doMaterial.ResultsSheetList.Where(p => p.Quantity <= (1 - reqUsage)).OrderBy(x => x.Width).ToList();
            // The narrowest qualifying transport is returned, or null when none has room.
            if (scraps.Count > 0)
                return scraps.FirstOrDefault();
            return null;

        }

        public static double ExistingScrapLength(DmdOutlinesLayer layer, double width, double stdLength)
        {

            DmdObjectMaterial doMaterial = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);

            double effectiveWidth = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);

            int maxRoundingLength = Convert.ToInt32(layer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue);
            // An int over a double gives a fraction: a rounding length of 100 over an effective
            // width of 500 yields 0.2, the least unused share (1 - Quantity) a scrap must keep.
            double limit = (maxRoundingLength / effectiveWidth);
            string scrapOrientation = "V";
            // Pieces narrower than the effective width look for horizontal scraps ("H"), all
            // others for vertical ones ("V"), matched against TagOrientation.
            if (width < effectiveWidth)
                scrapOrientation = "H";

            List<ReqTransport> scraps = doMaterial.ResultsSheetList.Where(p => p.Quantity < 1 && p.Width >= width && ((1 - p.Quantity) >= limit) && (p.TagOrientation == scrapOrientation)).OrderBy(x => x.Width).ToList();
            if (scraps.Count > 0)
            {
                ReqTransport firstElement = scraps.FirstOrDefault();
                // A vertical scrap yields its unused share of stdLength, e.g. Quantity 0.25 of
                // 4000 gives 3000; a horizontal one yields the full stdLength, and 0 means no
                // scrap matched.
                if (scrapOrientation == "V")
                    return ((1 - firstElement.Quantity) * stdLength);
                else
                    return stdLength;
            }
            
            return 0;

        }


        public static double Height(ReqUsage reqTransport)
        {
            if (reqTransport.ReqTransportRef != null)
            {
                return reqTransport.ReqTransportRef.Height;
            }
            return 0;
        }

        public static ReqUsage CreateSoffitItem(DmdOutlinesLayer layer, Point position, double height, ReqTransport tran,RoofEdgeUnifiedType side)
        {
            ReqUsage reqUsage = new ReqUsage();
            DmdObjectMaterial doMaterial = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);

            double effectiveWidth = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
            double panelLength = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("PANEL_LENGTH").CalibrationParamValue);


            ReqTransport rqTran = tran;
            // Truncated share of one panel, by the same rule as in ExistingScrap.
            double reqUsage1 =Math.Floor( height / panelLength*1000)/1000;
            
            reqUsage.Usage = reqUsage1;


            // A transport passed in is used as it is; only a newly created one is sized to
            // EFFECTIVE_WIDTH by PANEL_LENGTH and registered while its ID is 0.
            if (rqTran == null)
            {
                rqTran = doMaterial.CreateRT();
                SetReqTransport(rqTran, effectiveWidth, panelLength, layer);
                if (rqTran.ReqTransportID == 0)
                {
                    doMaterial.Add(rqTran);
                }
            }
            reqUsage.OutlineLayer = layer;
            reqUsage.ReqTransportID = rqTran.ReqTransportID;
            reqUsage.PositionX = position.X;
            reqUsage.PositionY = position.Y;
            // The outline uses the effective width and the piece height, not the panel length,
            // oriented by side.
            reqUsage.Pattern = MetadataOperation.ArrayToPattern(DrawPattern(reqUsage,effectiveWidth,height, side));
            rqTran.UsageReferenceList.Add(reqUsage);
            layer.ResultsList.Add(reqUsage);
            return reqUsage;
        }

        public static Point[] PiecePattern(ReqUsage usage,double x1,double w)
        {
            
            // Starts at x1 on the baseline and uses the transport's height rather than a piece
            // height.
            return new Point[4] { new Point(x1, 0), new Point(w, 0), new Point(0, usage.ReqTransportRef.Height), new Point(-w, 0) };
        }

        public static Point[] DrawPattern(ReqUsage usage, double w, double h,RoofEdgeUnifiedType side)
        {
            Point[] pattern = new Point[4];
            // Eaves lays the width along x and the height along y; every other side, None
            // included, swaps the two.
            if (side==RoofEdgeUnifiedType.Eaves)
            {
                pattern[0] = new Point(0, 0);
                pattern[1] = new Point(w, 0);
                pattern[2] = new Point(0, h);
                pattern[3] = new Point(-w, 0);
            }
            else
            {
                pattern[0] = new Point(0, 0);
                pattern[1] = new Point(h, 0);
                pattern[2] = new Point(0, w);
                pattern[3] = new Point(-h, 0);
            }
            return pattern; 
        }

        public static Point[] GetStoredPattern(ReqUsage usage)
        {
            return MetadataOperation.PatternToArray(usage.Pattern);
        }

        public static bool ItemEquals(ReqTransport item1, ReqTransport item2)
        {
            return false;
        }

        /// <summary>
        /// Copies only the transport ID and position, leaving layer, Usage and Pattern unset and
        /// the copy in no list.
        /// </summary>
        public static ReqUsage Clone(ReqUsage item)
        {
            ReqUsage newItem = new ReqUsage();
            newItem.ReqTransportID = item.ReqTransportID;
            newItem.PositionX = item.PositionX;
            newItem.PositionY = item.PositionY;
            return newItem;
        }

        internal static ReqUsage CloneReqUsage(DmdOutlinesLayer layer, ReqUsage usage)
        {
            // Passing the source's transport means no new transport is made and the copy joins its
            // UsageReferenceList; the transport's height stands in for the piece height, so the
            // computed Pattern and Usage are then replaced by the source's.
            var reqUsage = CreateSoffitItem(layer, new Point (usage.PositionX, usage.PositionY), usage.ReqTransportRef.Height,usage.ReqTransportRef , RoofEdgeUnifiedType.None);
            reqUsage.Pattern = usage.Pattern;
            reqUsage.Usage = usage.Usage;
            return reqUsage;
        }
    }
}
