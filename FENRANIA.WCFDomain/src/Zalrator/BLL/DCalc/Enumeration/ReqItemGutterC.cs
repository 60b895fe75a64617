/*
 * Creates count-based gutter items: one unit-sized transport per layer product, reused through
 * FindOrCreateRT, and a usage whose Usage is the given quantity rather than a share of a length.
 */
using System.Windows;
using Zalrator.BLL.DCalc.Model;
namespace Zalrator.BLL.DCalc.Enumeration
{
   public class ReqItemGutterC
    {
        public const string ConstReqType = "Zalrator.BLL.DCalc.Enumeration.ReqItemGutterC";

        public static ReqUsage CreateItem(DmdOutlinesLayer layer, Point startPosition, double qty)
        {
            ReqUsage reqUsage = new ReqUsage();
            DmdObjectMaterial doMaterial = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
            ReqTransport rqTran = doMaterial.FindOrCreateRT(p => p.OptimizationProductID == layer.OptimizationProductID);
            SetReqTransport(rqTran, layer);
            // A new transport is registered while its ID is 0, before the usage copies that ID.
            if (rqTran.ReqTransportID == 0)
            {
                doMaterial.Add(rqTran);
            }
            reqUsage.OutlineLayer = layer;
            reqUsage.ReqTransportID = rqTran.ReqTransportID;
            reqUsage.Usage = qty;
            reqUsage.PositionX = startPosition.X;
            reqUsage.PositionY = startPosition.Y;

            layer.ResultsList.Add( reqUsage);
            return reqUsage;
        }

        /// <summary>
        /// Width, pricing width and height are fixed at 1, so the transport's size carries no
        /// measure of its own; the amount lives in each usage's Usage.
        /// </summary>
        public static void SetReqTransport(ReqTransport rqTran, DmdOutlinesLayer layer)
        {
            
            rqTran.Width = 1;
            rqTran.PricingWidth = 1;
            rqTran.Height = 1;
            rqTran.ReqType = ConstReqType;
            rqTran.OptimizationProductID = layer.OptimizationProductID;
        }
    }
}
