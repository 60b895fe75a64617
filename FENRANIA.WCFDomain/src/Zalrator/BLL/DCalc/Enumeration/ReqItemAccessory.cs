/*
 * Creates accessory requests for an outline layer. CreateItem finds the layer material's transport
 * for the layer's optimization product, or creates one, resets it to a 1 × 1 unit of this request
 * type, and records a usage with the given quantity on the layer's result list.
 */
using System.Windows;
using Zalrator.BLL.DCalc.Model;


namespace Zalrator.BLL.DCalc.Enumeration
{
    public class ReqItemAccessory
    {
        public const string ConstReqType = "Zalrator.BLL.DCalc.Enumeration.ReqItemAcc";

        static public ReqUsage CreateItem(DmdOutlinesLayer layer, double qty)
        {
            ReqUsage item = new ReqUsage();
            DmdObjectMaterial rqMat;

            rqMat = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
            ReqTransport rqTran = rqMat.FindOrCreateRT(delegate (ReqTransport p)
            {
                return p.OptimizationProductID == layer.OptimizationProductID;
            });
            // This runs on a found transport and on a new one alike, so a matched transport is
            // also reset to unit size. Only one with ID 0 is added to the material.
            SetReqTransport(rqTran, layer);
            if (rqTran.ReqTransportID == 0)
            {
                rqMat.Add(rqTran);
            }
            item.OutlineLayer = layer;
            item.ReqTransportID = rqTran.ReqTransportID;
            item.Usage = qty;
            Rect rect = layer.DmdOutline.ContourShape.ShapeBoundary;
            item.PositionX = 0.0;
            item.PositionY = rect.Top;
            layer.ResultsList.Add(item);
            return item;
        }
        public static void SetReqTransport(ReqTransport rqTran, DmdOutlinesLayer layer)
        {
            rqTran.Width = 1.0;
            rqTran.PricingWidth = 1.0;
            rqTran.Height = 1.0;
            rqTran.ReqType = ConstReqType;
            rqTran.OptimizationProductID = layer.OptimizationProductID;
        }

        /// <summary>
        /// Rebuilds the usage through CreateItem with the same quantity, so the copy gets a fresh
        /// position rather than the source's coordinates.
        /// </summary>
        internal static ReqUsage CloneReqUsage(DmdOutlinesLayer layer, ReqUsage usage)
        {
            return CreateItem(layer,usage.Usage);
        }
    }
}
