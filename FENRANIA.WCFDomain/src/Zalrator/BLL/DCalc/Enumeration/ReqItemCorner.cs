/*
 * Creates corner requirement usages on an outline layer and links each one to a per-product
 * requirement transport on the layer's material. CreateItem finds or creates that transport,
 * stamps it through SetReqTransport, then adds a usage at the given point to the layer.
 * CloneReqUsage goes through CreateItem.
 */
using System.Linq;
using System.Windows;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.BLL.DCalc.Enumeration {
   public class ReqItemCorner {

		/// <summary>
		/// Stored in ReqType and matched exactly by FindReqTransport, so records saved with any
		/// other value are not found.
		/// </summary>
		public const string ConstReqType = "Zalrator.BLL.DCalc.Enumeration.ReqItemCorner";

      public static ReqTransport FindReqTransport(DmdOutlinesLayer layer) {
         // Reuses the corner record for this product already on the material when there is one,
         // creating it only if none matches.
         var dm = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
         var rqTran = dm.ResultsSheetList.FirstOrDefault(p => p.ReqType == ConstReqType && p.OptimizationProductID == layer.OptimizationProductID);
         if (rqTran == null) {
            rqTran = new ReqTransport {
               DmdObjectMaterialsRef = dm,
               ReqType = ConstReqType,
               OptimizationProductID = layer.OptimizationProductID,
            };
            dm.ResultsSheetList.Add(rqTran);
         }
         return rqTran;
      }

      public static Point[] DefaultPattern(ReqUsage usage) {
         return null;
      }

      public static ReqUsage CreateItem(DmdOutlinesLayer layer, Point startPosition) {
         var item = new ReqUsage();
         var dm = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
         var rqTran = dm.FindOrCreateRT(p => p.OptimizationProductID == layer.OptimizationProductID);
         // This runs on found and new transports alike, so width, pricing width and height are
         // reset to 1 every time.
         ReqItemCorner.SetReqTransport(rqTran, layer);
         // Only a transport whose ID is 0 is passed to dm.Add.
         if (rqTran.ReqTransportID == 0) {
            dm.Add(rqTran);
         }
         item.OutlineLayer = layer;
         item.ReqTransportID = rqTran.ReqTransportID;
         item.Usage = 1;
         item.PositionX = startPosition.X;
         item.PositionY = startPosition.Y;
         layer.ResultsList.Add(item);
         return item;
      }

      public static void SetReqTransport(ReqTransport rqTran, DmdOutlinesLayer layer) {
         rqTran.Width = 1;
         rqTran.PricingWidth = 1;
         rqTran.Height = 1;
         rqTran.ReqType = ReqItemCorner.ConstReqType;
         rqTran.OptimizationProductID = layer.OptimizationProductID;
      }

      internal static ReqUsage CloneReqUsage(DmdOutlinesLayer layer, ReqUsage usage) {
         // Only the position is copied. The clone gets Usage 1 and the transport for the target
         // layer's product.
         return ReqItemCorner.CreateItem(layer, new Point(usage.PositionX, usage.PositionY));
      }
   }
}
