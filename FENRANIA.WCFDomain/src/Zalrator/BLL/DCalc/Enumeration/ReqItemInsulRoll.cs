/*
 * Handles insulation-roll requests on an outline layer. CreateInsulationItem and CreateItem turn a
 * cut size into a usage (ReqUsage) whose Usage is its share of one roll. Each binds that usage to
 * a roll transport (ReqTransport) of the layer's material, either reused or newly created, and
 * registers it on both the transport and the layer's results. ExistingScrap and
 * ExistingScrapLength search the material's result sheets for partly used rolls (Quantity below
 * 1.0). The remaining methods read sizes, outlines and tooltip text back from a usage; the size
 * readers return 0 without a transport, while the pattern and tooltip methods need one.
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
    public class ReqItemInsulRoll
    {
        /// <summary>
        /// SetReqTransport writes this into ReqType, marking each transport it prepares as a roll.
        /// </summary>
        public const string ConstReqType = "Zalrator.BLL.DCalc.Enumeration.RqItemInsulRoll";
        /// <summary>
        /// Puts the ID, position and PricingWidth/Height on separate lines. A usage below one whole
        /// roll also lists every usage on the same transport with its outline name and share.
        /// </summary>
        public static string SheetTooltip(ReqUsage item)
        {

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(String.Format("ID:{0}", item.ReqTransportRef.ReqTransportID));
            sb.AppendLine(String.Format("(x;y)=>({0};{1})", item.PositionX, item.PositionY));
            sb.AppendLine(String.Format("{0}/{1}", item.ReqTransportRef.PricingWidth, item.ReqTransportRef.Height));
            if (item.Usage < 1.0)
            {
                sb.AppendLine(DataTranslation.OCCURS);
                foreach(ReqUsage occur in item.ReqTransportRef.UsageReferenceList)
                {
                    sb.AppendLine(String.Format("{0} - {1}", occur.OutlineLayer.DmdOutline.OutlineName, occur.Usage));
                }
            }

            return sb.ToString();
        }
        /// <summary>
        /// Returns an origin followed by three steps: +h along X, w along Y and −h back. For a
        /// partial usage, TagOrientation chooses which side shrinks: Width 1000, Height 10000,
        /// Usage 0.3 and "H" give w 300 and the points (0,0), (10000,0), (0,300), (−10000,0).
        /// </summary>
        public static Point[] DefaultPattern(ReqUsage usage)
        {
            double h = usage.ReqTransportRef.Height;
            double w = usage.ReqTransportRef.Width;
            if (usage.Usage < 1.0)
            {
                if (usage.ReqTransportRef.TagOrientation == "H")
                {
                    w = w * usage.Usage;
                }
                else if (usage.ReqTransportRef.TagOrientation == "V")
                {
                    h = h * usage.Usage;
                }
            }
            return new Point[] {
                new Point(0.0, 0.0),
                new Point(h, 0.0),
                new Point(0.0, w),
                new Point(-h, 0.0)
            };
        }
        /// <summary>
        /// The layer's RemoveUsage does the removal; the transport is not changed here.
        /// </summary>
        public static void DeleteItem(ReqUsage item)
        {
            ReqTransport tran = item.ReqTransportRef;
            item.OutlineLayer.RemoveUsage(item);
        }
        /// <summary>
        /// Height takes the length argument. Under by-weight pricing PricingWidth comes from
        /// TOTAL_WIDTH; otherwise it copies Width.
        /// </summary>
        public static void SetReqTransport(ReqTransport rqTran, double width, double length, DmdOutlinesLayer layer)
        {
            rqTran.Height = length;
            rqTran.Width = width;
            if (layer.OptimizingProductRef.PricingMethodID == (int)Calabrate.PricingMethod.ByWeight)
            {
                rqTran.PricingWidth = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("TOTAL_WIDTH").CalibrationParamValue);
            }
            else
            {
                rqTran.PricingWidth = rqTran.Width;
            }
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
            else return 0.0;
        }
        /// <summary>
        /// Returns the narrowest partial roll at least as wide as the piece, with the piece's
        /// orientation and an unused share of at least LENGTH_ROUNDING / EFFECTIVE_WIDTH (100 /
        /// 1000 = 0.1), or null.
        /// </summary>
        public static ReqTransport ExistingScrap(DmdOutlinesLayer layer, double width, double stdLength)
        {
            DmdObjectMaterial rqMat;

            rqMat = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
            double effectiveWidth = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
            int lengthRounding = Convert.ToInt32(layer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue);
            double limit = lengthRounding / effectiveWidth;
            string scrapOrientation = "V";
            // A piece narrower than EFFECTIVE_WIDTH is an H strip; anything else is V.
            if (width < effectiveWidth) scrapOrientation = "H";
            var result = rqMat.ResultsSheetList
                        .Where(
                            p => p.Quantity < 1.0
                            && p.Width >= width
                            && (1.0 - p.Quantity) >= limit
                            && p.TagOrientation == scrapOrientation)
                        .OrderBy(x=>x.Width)
                        .ToList();
            // An H strip must also fit in the unused width: at EFFECTIVE_WIDTH 1000 and Quantity
            // 0.6 only pieces under 400 wide match.
            if(scrapOrientation=="H")
            {
                result = result.Where(p => ((1.0 - p.Quantity) * effectiveWidth) > width).ToList();
            }
            if (result.Count > 0) return result.FirstOrDefault();
            return null;
        }
        /// <summary>
        /// Uses the same filter as ExistingScrap without the width-share test and returns a length
        /// instead of the roll, or 0 when nothing matches.
        /// </summary>
        public static double ExistingScrapLength(DmdOutlinesLayer layer, double width, double stdLength)
        {
            DmdObjectMaterial rqMat;
            double scrapLength;

            rqMat = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
            double effectiveWidth = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
            int lengthRounding = Convert.ToInt32(layer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue);
            double limit = lengthRounding / effectiveWidth;
            string scrapOrientation = "V";
            if (width < effectiveWidth) scrapOrientation = "H";
            var result = rqMat.ResultsSheetList
                        .Where(
                            p => p.Quantity < 1.0
                            && p.Width >= width
                            && (1.0 - p.Quantity) >= limit
                            && p.TagOrientation == scrapOrientation)
                        .OrderBy(x => x.Width)
                        .ToList();
            if (result.Count > 0)
            {
                ReqTransport item = result.FirstOrDefault();
                // For V, Quantity 0.25 with stdLength 10000 leaves 7500; an H roll returns
                // stdLength whole.
                if (scrapOrientation=="V") scrapLength = ((1.0 - item.Quantity) * stdLength);
                else scrapLength = stdLength;
                return scrapLength;
            }
            return 0.0;
        }
        public static double Height(ReqUsage reqTransport)
        {
            if (reqTransport.ReqTransportRef != null)
            {
                return reqTransport.ReqTransportRef.Height;
            }
            else return 0.0;
        }
        /// <summary>
        /// Tag "H" gives Width × Usage and any other tag gives Height × Usage, so a 10000 roll at
        /// Usage 0.25 gives 2500.
        /// </summary>
        public static double HeightOrLength(ReqUsage reqUsage)
        {
            if (reqUsage.ReqTransportRef != null)
            {
                string orientation = reqUsage.ReqTransportRef.Tag;
                if (!string.IsNullOrEmpty(orientation) && orientation == "H")
                {
                    return reqUsage.ReqTransportRef.Width * reqUsage.Usage;
                }
                else
                {
                    return reqUsage.ReqTransportRef.Height * reqUsage.Usage;
                }
            }
            else return 0.0;
        }
        /// <summary>
        /// Records a roll piece of length × width at position. Usage is the length share of the
        /// roll, or the width share of EFFECTIVE_WIDTH for a narrower piece. When tran is given the
        /// piece is booked on it; otherwise a new roll EFFECTIVE_WIDTH wide and one roll length
        /// long is created.
        /// </summary>
        public static ReqUsage CreateInsulationItem(
            DmdOutlinesLayer layer, 
            Point position, 
            double length, 
            double width,
            ReqTransport tran)
        {
            ReqUsage item = new ReqUsage();
            DmdObjectMaterial rqMat;

            rqMat = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
            double effectiveWidth = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
            double overlayLength = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("OVERLAP_LENGTH").CalibrationParamValue);
            // The calibration value is scaled by 1000, so LENGTH_RM 10 gives a roll length of
            // 10000; a 2500-long full-width piece then has Usage 0.25.
            double stdLength = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("LENGTH_RM").CalibrationParamValue) * 1000;
            int lengthRounding = Convert.ToInt32(layer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue);
            double limit = (lengthRounding / effectiveWidth);

            ReqTransport rqTran = tran;

            double qty = length / stdLength;
            if (width < effectiveWidth) qty = width / effectiveWidth;
            item.Usage = qty;
            if (rqTran == null)
            {
                rqTran = rqMat.CreateRT();
                SetReqTransport(rqTran, effectiveWidth, stdLength, layer);
                // A new roll is tagged H for a narrow piece, V for a full-width piece shorter than
                // the roll, and left untagged when one piece takes all of it.
                if (width < effectiveWidth)
                {
                    rqTran.Tag = "H";
                }
                else
                {
                    if (length < stdLength)
                    {
                        rqTran.Tag = "V";
                    }
                }
                // Only a roll whose ID is still 0 is added to the material.
                if (rqTran.ReqTransportID == 0)
                {
                    rqMat.Add(rqTran);
                }
            }
            item.OutlineLayer = layer;
            item.ReqTransportID = rqTran.ReqTransportID;
            item.PositionX = position.X;
            item.PositionY = position.Y;
            rqTran.UsageReferenceList.Add(item);
            layer.ResultsList.Add(item);
            return item;
        }
        /// <summary>
        /// Places a roll piece of width × height at position. With useWaste, Usage is the piece's
        /// width share of EFFECTIVE_WIDTH rounded to two places, and a partial roll with enough
        /// unused share may take the piece; without useWaste the piece takes a whole roll. A new
        /// roll is EFFECTIVE_WIDTH wide and as long as height, not LENGTH_RM.
        /// </summary>
        public static ReqUsage CreateItem(
          DmdOutlinesLayer layer, Point position, double width, double height, bool useWaste)
        {
            ReqUsage item = new ReqUsage();
            DmdObjectMaterial rqMat;
            ReqTransport scrap;

            scrap = null;
            rqMat = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
            double effectiveWidth = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
            if (useWaste)
            {
                // For example, width 300 on EFFECTIVE_WIDTH 1000 gives 0.3. A share of 1 or more
                // skips the search but is still stored, so a 1250-wide piece records 1.25 on a new
                // roll.
                double requiredQty = Math.Round(width / effectiveWidth, 2);
                if (requiredQty < 1)
                {
                    double limit = (1.0 - requiredQty);
                    List<ReqTransport> results;
                    // Any partial roll whose unused share covers the piece qualifies, whatever its
                    // width or orientation, and the lowest Quantity comes first. For a 0.3 piece,
                    // rolls at 0.5 and 0.65 both fit, and the 0.5 roll, which has more left, is
                    // chosen.
                    results = rqMat.ResultsSheetList
                        .Where(
                            p => ((1.0 - p.Quantity) >= requiredQty)
                            && p.Quantity < 1.0)
                        .OrderBy(x => x.Quantity)
                        .ToList();
                    if (results.Count > 0) scrap = results.FirstOrDefault();
                }
                item.Usage = requiredQty;
            }
            else item.Usage = 1.0;
            // The new roll is created only when no partial roll is reused, whether because none
            // fits or because useWaste is off.
            if (scrap == null)
            {
                scrap = rqMat.CreateRT();
                SetReqTransport(scrap, effectiveWidth, height, layer);
                if (scrap.ReqTransportID == 0)
                {
                    rqMat.Add(scrap);
                }
            }

            item.OutlineLayer = layer;
            item.ReqTransportID = scrap.ReqTransportID;
            item.PositionX = position.X;
            item.PositionY = position.Y;
            // Listing the usage on the roll lets SheetTooltip show every piece that shares it.
            scrap.UsageReferenceList.Add(item);
            layer.ResultsList.Add(item);
            return item;
        }
        public static Point[] PiecePattern(ReqUsage usage, double x1, double w)
        {
            return new Point[] {
                new Point(x1, 0.0),
                new Point(w, 0.0),
                new Point(0.0, usage.ReqTransportRef.Height),
                new Point(-w, 0.0)
            };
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
        /// Copies only the transport ID and position, leaving out layer, usage and pattern.
        /// </summary>
        public static ReqUsage Clone(ReqUsage item)
        {
            ReqUsage tag = new ReqUsage();
            tag.ReqTransportID = item.ReqTransportID;
            tag.PositionX = item.PositionX;
            tag.PositionY = item.PositionY;
            return tag;
        }
        /// <summary>
        /// Rebuilds the usage on the given layer against the same transport, so no roll is created,
        /// then restores the source's Pattern and Usage over the computed share.
        /// </summary>
        internal static ReqUsage CloneReqUsage(DmdOutlinesLayer layer, ReqUsage usage)
        {
            ReqUsage nUsage;
            nUsage = ReqItemInsulRoll.CreateInsulationItem(
                layer, new Point(usage.PositionX, usage.PositionY), usage.ReqTransportRef.Width, usage.ReqTransportRef.Height, usage.ReqTransportRef);

            nUsage.Pattern = usage.Pattern;
            nUsage.Usage = usage.Usage;
            return nUsage;
        }
    }
}
