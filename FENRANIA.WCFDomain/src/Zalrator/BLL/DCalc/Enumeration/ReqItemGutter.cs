/*
 * Allocates lengths of gutter stock from a layer's material, using up partly consumed transports
 * before starting new ones. FindReqTransport looks up or adds a transport by width, while
 * CreateItem turns a requested length into a fractional Usage of the calibrated LENGTH and picks a
 * partial transport that still has room for it. SetReqTransport then fixes the chosen transport's
 * width and pricing width to the full stock length with height 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Zalrator.BLL.DCalc.Model;
namespace Zalrator.BLL.DCalc.Enumeration
{
   public class ReqItemGutter
    {
        public const string ConstReqType = "Zalrator.BLL.DCalc.Enumeration.ReqItemGutter";

        public static ReqTransport FindReqTransport(DmdOutlinesLayer layer, double length)
        {
            DmdObjectMaterial doMaterial = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);

            // Matches on Width, which a new item takes from the length.
            ReqTransport foundRH = doMaterial.ResultsSheetList.Where(p => p.Width == length).FirstOrDefault();
            // A new transport gets only its material, type, product and width; it goes straight
            // into ResultsSheetList and a change is raised.
            if (foundRH == null)
            {
                foundRH = new ReqTransport();
                foundRH.DmdObjectMaterialsRef = doMaterial;
                foundRH.ReqType = ConstReqType;
                foundRH.OptimizationProductID = layer.OptimizationProductID;
                foundRH.Width = length;

                doMaterial.ResultsSheetList.Add(foundRH);

                doMaterial.RaiseChange();

            }

            return foundRH;
        }
        

       

       
       
       
        public static Point[] DefaultPattern(ReqUsage usage)
        {
            return null;
        }

        public static ReqUsage CreateItem(DmdOutlinesLayer layer, Point startPosition, int length)
        {
                ReqUsage reqUsage = new ReqUsage();
                DmdObjectMaterial doMaterial = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);

                int maxLength = Convert.ToInt32(layer.OutlineLayerCalibrationDefByName("LENGTH").CalibrationParamValue);
                ReqTransport rqTran = null;

                // The length's share of one stock length, rounded to two places: 300 of 600 gives
                // 0.50, leaving a reverseFactor of 0.50.
                double usePercent = Math.Round((length / (double)maxLength), 2);
                double reverseFactor = 1 - usePercent;

                // Only partly used items whose quantity is at most the leftover share, so the
                // piece still fits, are taken, and the fullest one is chosen first.
                List<ReqTransport> scraps = doMaterial.ResultsSheetList.Where(p => p.Quantity < 1 && p.Quantity <= reverseFactor ).ToList();
                if (scraps.Count > 0)
                {
                    rqTran = scraps.OrderByDescending(t => t.Quantity).FirstOrDefault();
                }
                else
                {
                    // With no fitting partial transport, one for the layer's product with ID -1 is
                    // reused or created.
                    rqTran = doMaterial.FindOrCreateRT(p => p.OptimizationProductID == layer.OptimizationProductID && p.ReqTransportID == -1);
                }
                // Resets the chosen transport to the full LENGTH, whether it was a partial one or
                // new.
                SetReqTransport(rqTran, maxLength, layer);
                if (rqTran.ReqTransportID == 0)
                {
                    doMaterial.Add(rqTran);
                }
                reqUsage.OutlineLayer = layer;
                reqUsage.ReqTransportID = rqTran.ReqTransportID;
                // Unlike the diamond and soffit items, this usage goes into the layer's results
                // only, not into the transport's UsageReferenceList.
                reqUsage.Usage = usePercent;
                reqUsage.PositionX = startPosition.X;
                reqUsage.PositionY = startPosition.Y;

                layer.ResultsList.Add(reqUsage);
                return reqUsage;
        }

        public static void SetReqTransport(ReqTransport rqTran, double length, DmdOutlinesLayer layer)
        {
            rqTran.Width = length;
            rqTran.PricingWidth = length;
            rqTran.Height = 1;
            rqTran.ReqType = ConstReqType;
            rqTran.OptimizationProductID = layer.OptimizationProductID;
        }
    }
}
