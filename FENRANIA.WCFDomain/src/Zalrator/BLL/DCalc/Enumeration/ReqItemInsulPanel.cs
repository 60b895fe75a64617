/*
 * Handles insulation-panel requests on an outline layer. CreateInsulationItem turns a cut size
 * into a usage (ReqUsage) whose Usage is its share of one standard sheet. It binds that usage to a
 * sheet transport (ReqTransport) of the layer's material and registers it on both the transport
 * and the layer. ExistingScrap and ExistingScrapLength search the material's result sheets for
 * partly used ones (Quantity below 1.0) that a new piece could be cut from. The other methods read
 * sizes, outlines and tooltip text back from a usage; Width, Height and HeightOrLength return 0
 * when there is no transport, while the pattern and tooltip methods need one.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using FENRANIA.Localization;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class ReqItemInsulPanel
    {
        /// <summary>
        /// SetReqTransport writes this value into ReqType, marking each transport it sets up as a
        /// panel sheet.
        /// </summary>
        public const string ConstReqType = "Zalrator.BLL.DCalc.Enumeration.RqItemInsulPanel";
        /// <summary>
        /// Puts the transport ID, the usage position and PricingWidth/Height on separate lines. A
        /// usage smaller than a whole sheet also gets a heading and one line for each usage on the
        /// same transport, with its outline name and share, so a shared sheet shows every piece cut
        /// from it.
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
                foreach (ReqUsage occur in item.ReqTransportRef.UsageReferenceList)
                {
                    sb.AppendLine(String.Format("{0} - {1}", occur.OutlineLayer.DmdOutline.OutlineName, occur.Usage));
                }
            }

            return sb.ToString();
        }
        /// <summary>
        /// Returns a start point at the origin followed by three steps (+h along X, w along Y, −h
        /// back), the same start-then-steps layout PiecePattern uses. A partial usage shrinks the
        /// side named by TagOrientation: with Height 2400, Width 1200, Usage 0.5 and "V", h becomes
        /// 1200 and the points are (0,0), (1200,0), (0,1200), (−1200,0).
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
            return new System.Windows.Point[] {
                new Point(0.0, 0.0),
                new Point(h, 0.0),
                new Point(0.0, w),
                new Point(-h, 0.0)
            };
        }
        /// <summary>
        /// The owning layer's RemoveUsage does the removal; this method leaves the transport itself
        /// unchanged.
        /// </summary>
        public static void DeleteItem(ReqUsage item)
        {
            ReqTransport tran = item.ReqTransportRef;
            item.OutlineLayer.RemoveUsage(item);
        }
        /// <summary>
        /// Height takes the length argument and Width takes the width. By-weight pricing takes
        /// PricingWidth from the layer's TOTAL_WIDTH calibration value; any other pricing method
        /// reuses Width.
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
        /// Returns a partly used sheet that a piece of the given width could come from, or null.
        /// Candidates have Quantity below 1.0, are at least as wide as the piece and carry the
        /// orientation the piece would get, and the narrowest is returned first.
        /// </summary>
        public static ReqTransport ExistingScrap(DmdOutlinesLayer layer, double width, double stdLength)
        {
            DmdObjectMaterial rqMat;

            rqMat = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
            double effectiveWidth = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
            int lengthRounding = Convert.ToInt32(layer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue);
            double limit = lengthRounding / effectiveWidth;
            string scrapOrientation = "V";
            // A piece narrower than EFFECTIVE_WIDTH counts as an H strip and anything else as V;
            // with EFFECTIVE_WIDTH 1200, a 600-wide piece is H.
            if (width < effectiveWidth) scrapOrientation = "H";
            var result = rqMat.ResultsSheetList
                        .Where(
                            p => p.Quantity < 1.0
                            && p.Width >= width
                            && p.TagOrientation==scrapOrientation)
                        .OrderBy(x=>x.Width)
                        .ToList();
            // H candidates must also fit in the unused width share. With EFFECTIVE_WIDTH 1000, a
            // sheet at Quantity 0.6 leaves 400, so a 300 piece matches and a 500 piece does not.
            // Exactly 400 fails because the test is strict.
            if (scrapOrientation == "H")
            {
                result = result.Where(p => ((1.0 - p.Quantity) * effectiveWidth )> width).ToList();
            }

            if (result.Count > 0) return result.FirstOrDefault();
            return null;
        }
        /// <summary>
        /// Returns the length still free on the best matching partial sheet, or 0 when none
        /// matches. There is no width-share test here, but the unused share must reach
        /// LENGTH_ROUNDING / EFFECTIVE_WIDTH, for example 100 / 1000 = 0.1.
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
                // A V sheet offers the unused fraction of stdLength, so Quantity 0.25 with
                // stdLength 2400 gives 1800. An H sheet returns stdLength whole.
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
        /// Reads Tag, not TagOrientation. Tag "H" gives Width × Usage and anything else gives
        /// Height × Usage, so Height 2400 at Usage 0.5 gives 1200.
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
        /// Records a panel piece of length × width at position. Usage is the piece's share of
        /// EFFECTIVE_LENGTH, or its share of EFFECTIVE_WIDTH when it is narrower: with 1200 × 2400
        /// sheets, a full-width piece 1200 long gives 0.5, and so does a piece 600 wide. A given
        /// tran is used as it is; otherwise a new full-size sheet is created.
        /// </summary>
        public static ReqUsage CreateInsulationItem(
            DmdOutlinesLayer layer
            , Point position
            , double length
            , double width
            , ReqTransport tran
            )
        {
            ReqUsage item = new ReqUsage();
            DmdObjectMaterial rqMat;

            rqMat = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
            double effectiveWidth = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
            double effectiveLength = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("EFFECTIVE_LENGTH").CalibrationParamValue);
            int lengthRounding = Convert.ToInt32(layer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue);
            double limit = (lengthRounding / effectiveWidth);

            ReqTransport rqTran = tran;

            double qty = length / effectiveLength;
            if (width < effectiveWidth) qty = width / effectiveWidth;
            item.Usage = qty;
            if (rqTran == null) {
                rqTran = rqMat.CreateRT();
                SetReqTransport(rqTran, effectiveWidth, effectiveLength, layer);
                // Tag marks how a new sheet is used: H for a narrow piece, V for a full-width
                // piece shorter than the sheet, and nothing for a whole sheet.
                if (width < effectiveWidth)
                {
                    rqTran.Tag = "H";
                }
                else
                {
                    if (length < effectiveLength)
                    {
                        rqTran.Tag = "V";
                    }
                }
                // Only a sheet whose ID is still 0 is added to the material.
                if (rqTran.ReqTransportID == 0)
                {
                    rqMat.Add(rqTran);
                }
            }
            item.OutlineLayer = layer;
            item.ReqTransportID = rqTran.ReqTransportID;
            item.PositionX = position.X;
            item.PositionY = position.Y;
            // Listing the usage on its sheet is what lets SheetTooltip show every piece that
            // shares the sheet.
            rqTran.UsageReferenceList.Add(item);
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
        /// Copies only the transport ID and position; the copy has no layer, usage or pattern and
        /// is not in any list.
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
        /// Rebuilds the usage on the given layer against the same transport, so no new sheet is
        /// created. It then overwrites Pattern and Usage with the source values, replacing the
        /// share that CreateInsulationItem computed.
        /// </summary>
        internal static ReqUsage CloneReqUsage(DmdOutlinesLayer layer, ReqUsage usage)
        {
            ReqUsage nUsage;
            nUsage = ReqItemInsulPanel.CreateInsulationItem(
                layer, new Point(usage.PositionX, usage.PositionY), usage.ReqTransportRef.Width, usage.ReqTransportRef.Height, usage.ReqTransportRef);

            nUsage.Pattern = usage.Pattern;
            nUsage.Usage = usage.Usage;
            return nUsage;
        }
    }
}
