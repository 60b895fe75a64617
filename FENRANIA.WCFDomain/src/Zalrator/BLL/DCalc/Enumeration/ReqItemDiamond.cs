/*
 * Builds and describes square diamond items on an outline layer: one ReqTransport sized to the
 * layer's tile, and ReqUsage entries that place it at points. CreateItem and FindReqTransport both
 * fetch the layer's DmdObjectMaterial, reuse or create a transport through FindOrCreateRT, stamp
 * it with SetReqTransport, and register it with the material while its ID is still 0. The other
 * static helpers read a usage's position, size, pattern or tooltip, or remove and copy usages.
 */
using System.Text;
using System.Windows;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class ReqItemDiamond
    {
        public const string ConstReqType = "Zalrator.BLL.DCalc.Enumeration.ReqItemDiamond";

        /// <summary>
        /// The predicate accepts any non-null transport, and SetReqTransport then overwrites
        /// whichever one is found, so it always leaves with the tile size, this type and the
        /// layer's product; a transport with ID 0 is added and the material is told of the change.
        /// </summary>
        public static ReqTransport FindReqTransport(DmdOutlinesLayer layer)
            {
            DmdObjectMaterial doMaterial = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
            ReqTransport foundRH = doMaterial.FindOrCreateRT(p => p !=null);
            
            SetReqTransport(foundRH, layer);
            if (foundRH.ReqTransportID == 0)
            {
                doMaterial.Add(foundRH);

                doMaterial.RaiseChange();

            }
            
            return foundRH;
        }
        
        public static string SheetTooltip(ReqUsage item)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format( "ID:{0}",item.ReqTransportRef.ReqTransportID) );

            sb.AppendLine(string.Format("(x;y)=>({0};{1})", item.PositionX,item.PositionY));
            return sb.ToString() ;
        }


       

       
       
       
        /// <summary>
        /// Corners sit at half the transport's size around the origin: for Width 40 and Height 20
        /// the points are (0,10), (20,10), (20,-10), (-20,-10).
        /// </summary>
        public static Point[] DefaultPattern(ReqUsage usage)
        {
            
            double w = usage.ReqTransportRef.Width / 2;
            double h = usage.ReqTransportRef.Height / 2;
            return new Point[4] { new Point(0, h), new Point(w, h), new Point(w, -h), new Point(-w, -h)};
        }

        public static void DeleteItem(ReqUsage item)
        {
            ReqTransport parent = item.ReqTransportRef;
            item.OutlineLayer.RemoveUsage(item);
        }
       
        /// <summary>
        /// Makes the transport a square of the layer's TileSize and tags it with this class's type
        /// and the layer's product.
        /// </summary>
        public static void SetReqTransport(ReqTransport rqTran, DmdOutlinesLayer layer)
        {
            rqTran.Height = layer.TileSize;
            rqTran.Width = layer.TileSize;
            rqTran.ReqType = ConstReqType;
            rqTran.OptimizationProductID = layer.OptimizationProductID;
        }

        public static Point Position(ReqUsage reqTransport)
        {
            return new Point(reqTransport.PositionX, reqTransport.PositionY);
        }

        /// <summary>
        /// Returns 0 when the usage has no transport; Height below does the same.
        /// </summary>
        public static double Width(ReqUsage reqTransport)
        {
            if (reqTransport.ReqTransportRef != null)
            {
                return reqTransport.ReqTransportRef.Width;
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

        public static ReqUsage CreateItem(DmdOutlinesLayer layer, Point position)
        {
            ReqUsage reqUsage = new ReqUsage();
            DmdObjectMaterial doMaterial = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);            
            // Unlike FindReqTransport, reuse here is limited to a transport of this type for the
            // layer's product, and no change is raised after adding a new one.
            ReqTransport rqTran = doMaterial.FindOrCreateRT(p => p != null && p.ReqType == ConstReqType && p.OptimizationProductID == layer.OptimizationProductID);
            SetReqTransport(rqTran, layer);
            if (rqTran.ReqTransportID == 0)
            {
                doMaterial.Add(rqTran);
            }
            
            reqUsage.OutlineLayer = layer;
            reqUsage.ReqTransportID = rqTran.ReqTransportID;
            // Each diamond counts as one whole unit, and the usage is listed both under its
            // transport and in the layer's results.
            reqUsage.Usage =1;
            reqUsage.PositionX = position.X;
            reqUsage.PositionY = position.Y;
            rqTran.UsageReferenceList.Add(reqUsage);
            layer.ResultsList.Add(reqUsage);
            return reqUsage;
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
        /// The copy keeps only the transport ID and position; layer, Usage and Pattern stay at
        /// their defaults and it is put in no list.
        /// </summary>
        public static ReqUsage Clone(ReqUsage item)
        {
            ReqUsage newItem = new ReqUsage();
            newItem.ReqTransportID = item.ReqTransportID;
            newItem.PositionX = item.PositionX;
            newItem.PositionY = item.PositionY;
            return newItem;
        }
    }
}
