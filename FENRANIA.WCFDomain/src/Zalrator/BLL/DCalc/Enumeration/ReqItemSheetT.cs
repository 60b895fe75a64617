/*
 * Static helpers that place, size, move, split and merge sheet usages on an outline layer. Each
 * helper reads module length, overlap, rounding, width and min/max limits from the layer's
 * calibration parameters by name. Each usage points at a transport record kept per height in the
 * object material: FindReqTransport finds or creates the record for a height, and SetHeight and
 * MoveToLayer re-point a usage at another record and then raise a change on the material. Resize
 * and move validation change a usage one module or one effective width at a time, so results stay
 * on the module grid. Much of the length arithmetic treats a full-modular length as the overlap
 * plus a whole number of modules.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Windows;
namespace Zalrator.BLL.DCalc.Enumeration
{
    public class ReqItemSheetT
    {
        /// <summary>
        /// Written into ReqType of every transport record prepared by SetReqTransport.
        /// </summary>
        public const string ConstReqType = "Zalrator.BLL.DCalc.Enumeration.RqItemSheetT";

        /// <summary>
        /// Looks up the layer's object material for a record whose Height equals height exactly, as
        /// a double compared with ==, or gets a fresh one from FindOrCreateRT. In both cases
        /// SetReqTransport then overwrites its height, widths, type and product from the layer.
        /// </summary>
        public static Model.ReqTransport FindReqTransport(Model.DmdOutlinesLayer layer, double height)
        {
            var dmdObjectMaterial = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
            var reqTransport = dmdObjectMaterial.FindOrCreateRT(p => p.Height == height);
            SetReqTransport(reqTransport, height,layer);
            // An ID of 0 is taken as a record not yet in the material, so it is added there and a
            // change is raised; existing records are returned as they are.
            if (reqTransport.ReqTransportID == 0)
            {
                dmdObjectMaterial.Add(reqTransport);
                dmdObjectMaterial.RaiseChange();
            }
            return reqTransport;
        }

        /// <summary>
        /// Three lines: position, pricing width over height, then the usage's Line2 text.
        /// </summary>
        public static string SheetTooltip(Model.ReqUsage item)
        { 
            var sb = new System.Text.StringBuilder();
            sb.AppendLine(String.Format("(x;y)=>({0};{1})", item.PositionX, item.PositionY));
            sb.AppendLine(String.Format("{0}/{1}", item.ReqTransportRef.PricingWidth, item.ReqTransportRef.Height));
            sb.AppendLine(item.Line2);

            return sb.ToString();
        }
        /// <summary>
        /// Does nothing when the height is unchanged. The usage leaves ResultsList before the new
        /// record is looked up and is added back through AddUsage with the new ID. Afterwards the
        /// previous record is removed from the material and the change is raised.
        /// </summary>
        public static void SetHeight(Model.ReqUsage item, double newHeight)
        {
            if (Height(item) != newHeight) {
                var oldRT = item.ReqTransportRef;
                var layer = item.OutlineLayer;
                layer.ResultsList.Remove(item);
                var newReqTran = FindReqTransport(item.OutlineLayer,  newHeight);
                item.ReqTransportID = newReqTran.ReqTransportID;
                layer.AddUsage(item);
                var objMaterial = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
                objMaterial.Remove(oldRT);
                objMaterial.RaiseChange();
            }
        }

        /// <summary>
        /// The height is captured before the usage leaves its old layer, then reused to find or
        /// create a record of the same height in the target layer's material. Only the target
        /// layer's material raises a change.
        /// </summary>
        public static void MoveToLayer(Model.ReqUsage item, Model.DmdOutlinesLayer layer)
        {
            if (item.OutlineLayer != layer) {
                var itemHeight = item.ReqTransportRef.Height;
                item.OutlineLayer.RemoveUsage(item);
                
                var newReqTran = FindReqTransport(layer,  itemHeight);
                item.ReqTransportID = newReqTran.ReqTransportID;
                item.OutlineLayer = layer;
                
                layer.AddUsage(item);
                layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer).RaiseChange();
            }
        }

        /// <summary>
        /// Vertical layers snap the cut's Y; any other plane goes to CutValidateX, which hands back
        /// the point as given.
        /// </summary>
        public static Point CutValidate(Model.ReqUsage item, Point cutPoint)
        {
            if (item.OutlineLayer.RoofingAssemblyPlane == RoofingAssemblyPlane.Vertical) {
                return CutValidateY(item, cutPoint);
            }
            return CutValidateX(item, cutPoint);
        }

        public static Point CutValidateX(Model.ReqUsage item, Point cutPoint)
        {
            return cutPoint;
        }

        /// <summary>
        /// Only Y is adjusted; X passes through. Y is first cut down to a multiple of
        /// LENGTH_ROUNDING, taken from the nearest long-side neighbour or else from the cut itself,
        /// and then replaced by the nearest module grid line from FindBeginSheetNearest.
        /// </summary>
        public static Point CutValidateY(Model.ReqUsage item, Point cutPoint)
        {
            var point = cutPoint;
            
            var roundParam = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue);
            var overlapLength = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("OVERLAP_LENGTH").CalibrationParamValue);
            var moduleHeigth = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
            var row = Convert.ToDouble(decimal.Truncate(Convert.ToDecimal(cutPoint.Y)));
            var originalRow = Convert.ToDouble(decimal.Truncate(Convert.ToDecimal(item.PositionY)));

            var outlineLayer = item.OutlineLayer;
            // Takes neighbours whose PositionY lies within 150 units of the cut and keeps the one
            // closest to it.
            var usagePhantom = item.GetNeighbouringReqUsageLongSides().Where(p => Math.Abs(p.PositionY - cutPoint.Y) < 150).OrderBy(k => Math.Abs(k.PositionY - cutPoint.Y)).FirstOrDefault();
                                                                      
            
            if(usagePhantom != null){
                // The int cast truncates toward zero, e.g. a neighbour at 1234.7 with rounding 10
                // gives (int)123.47 = 123, so 1230.
                point.Y = (int)(usagePhantom.PositionY / roundParam) * roundParam;
            }else{
                point.Y = (int)(point.Y / roundParam) * roundParam;
            }

            // The rounded value only decides which grid line is nearest; the grid line is what is
            // returned.
            point.Y = FindBeginSheetNearest(outlineLayer, point.Y);
            return point;
        }

        /// <summary>
        /// Chooses between merging with a neighbour and splitting at the point. Vertical layers
        /// compare Y, all others X. A short-side neighbour whose start or end lies within 200 units
        /// of the point gives a Merge; otherwise the sheet is split there.
        /// </summary>
        public static SheetJoin FindJoinAtPoint(Model.ReqUsage item, Point point)
        {
            var sheetJoin = new SheetJoin();

            sheetJoin.Vertical = (item.OutlineLayer.RoofingAssemblyPlane == RoofingAssemblyPlane.Vertical);
            sheetJoin.InvestigationPoint = point;

            var neighbouringItems = item.GetNeightbouringReqUsageShortSides();
            if(sheetJoin.Vertical){
                // FirstOrDefault keeps the first match in neighbour order, not the closest one.
                var usagePhantom = neighbouringItems.Where(x => Math.Abs(x.PositionY - point.Y) <= 200 || Math.Abs(x.PositionY + x.ReqTransportRef.Height - point.Y) <= 200).FirstOrDefault();

                if (usagePhantom != null){
                    // Merge
                    sheetJoin.SheetJoinType = SheetJoinType.Merge;
                    // Usage1 is the one with the smaller position; on equal positions the
                    // neighbour becomes Usage1.
                    sheetJoin.Usage1 = item.PositionY < usagePhantom.PositionY ? item : usagePhantom;
                    sheetJoin.Usage2 = item.PositionY < usagePhantom.PositionY ? usagePhantom : item;
                    // The merged length drops one overlap, e.g. 1200 + 850 with overlap 150 gives
                    // 1900.
                    sheetJoin.NewLength1 = item.ReqTransportRef.Height + usagePhantom.ReqTransportRef.Height - item.OutlineLayer.OverlapLenth;

                    // Fix Point for Merge' Height
                    sheetJoin.FixedPoint = new Point(0, sheetJoin.Usage2.PositionY + sheetJoin.Usage2.ReqTransportRef.Height);                    
                }else{
                    // Split
                    sheetJoin.SheetJoinType = SheetJoinType.Split;
                    sheetJoin.Usage1 = item;
                    sheetJoin.Usage2 = null;
                    point = CutValidate(item, point);
                    sheetJoin.FixedPoint = point;
                    // The first piece keeps an overlap past the cut. E.g. a sheet at Y 0 of height
                    // 2000, cut at 1200, overlap 150, gives 1350 and 800, one overlap more than
                    // the original in total.
                    sheetJoin.NewLength1 = point.Y - item.PositionY + item.OutlineLayer.OverlapLenth;
                    sheetJoin.NewLength2 = item.ReqTransportRef.Height + item.PositionY - point.Y;
                }
            }else{
                var usagePhantom = neighbouringItems.Where(x => Math.Abs(x.PositionX - point.X) <= 200 || Math.Abs(x.PositionX + x.ReqTransportRef.Height - point.X) <= 200).FirstOrDefault();
                if (usagePhantom != null)
                {
                    // Merge
                    sheetJoin.SheetJoinType = SheetJoinType.Merge;
                    sheetJoin.Usage1 = item.PositionX < usagePhantom.PositionX ? item : usagePhantom;
                    sheetJoin.Usage2 = item.PositionX < usagePhantom.PositionX ? usagePhantom : item;
                    sheetJoin.NewLength1 = item.ReqTransportRef.Height + usagePhantom.ReqTransportRef.Height - item.OutlineLayer.OverlapLenth;

                    // Fix Point for Merge' Height
                    sheetJoin.FixedPoint = new Point(0, sheetJoin.Usage2.PositionX + sheetJoin.Usage2.ReqTransportRef.Height);
                }else{
                    // Split
                    sheetJoin.SheetJoinType = SheetJoinType.Split;
                    sheetJoin.Usage1 = item;
                    sheetJoin.Usage2 = null;
                    // The layer is not vertical here, so CutValidate returns the point unchanged
                    // and the split uses the raw X.
                    point = CutValidate(item, point);
                    sheetJoin.FixedPoint = point;
                    sheetJoin.NewLength1 = point.X - item.PositionX + item.OutlineLayer.OverlapLenth;
                    sheetJoin.NewLength2 = item.ReqTransportRef.Height + item.PositionX - point.X;                    
                }
            }
            return sheetJoin;
        }
        /// <summary>
        /// Runs FindJoinAtPoint and puts a text on the result into Text. The text holds width x
        /// height with the layer's base unit, the position, a V or H line with the point, and a
        /// localized merge or split line. An example of that last line is "1200+850 =&gt; 1900" or
        /// "2000=&gt;1350+800".
        /// </summary>
        public static SheetJoin SheetDescription(Model.ReqUsage item, Point point)
        {
            var sheetJoin = FindJoinAtPoint(item, point );      
            var sb = new System.Text.StringBuilder( );
            sb.AppendLine(String.Format("{0}x{1}{2}", item.ReqTransportRef.Width, item.ReqTransportRef.Height, item.OutlineLayer.BaseUom));
            sb.AppendLine(String.Format("(x,y)=>({0},{1})", item.PositionX, item.PositionY));
            if ( sheetJoin.Vertical ) {
                sb.AppendLine(String.Format("V : ({0},{1}):", sheetJoin.InvestigationPoint.X, sheetJoin.InvestigationPoint.Y));
            }else{
                sb.AppendLine(String.Format("H: ({0},{1}):", sheetJoin.InvestigationPoint.X, sheetJoin.InvestigationPoint.Y));
            }
            if (sheetJoin.SheetJoinType == SheetJoinType.Merge) {
                var itemH1 = sheetJoin.Usage1 != null ?sheetJoin.Usage1.ReqTransportRef.Height : 0;
                var itemH2 = sheetJoin.Usage2 != null ? sheetJoin.Usage2.ReqTransportRef.Height : 0;
                sb.AppendLine( FENRANIA.Localization.DataTranslation.MERGE);
                sb.AppendLine( String.Format("{0}+{1} => {2}",itemH1 ,itemH2,sheetJoin.NewLength1)); 
            }
            if (sheetJoin.SheetJoinType == SheetJoinType.Split) {
                var itemH1 =sheetJoin.Usage1 != null ?  sheetJoin.Usage1.ReqTransportRef.Height : 0;
                sb.AppendLine(FENRANIA.Localization.DataTranslation.SPLIT);
                sb.AppendLine(String.Format("{0}=>{1}+{2}", itemH1,sheetJoin.NewLength1,sheetJoin.NewLength2));
            }
            sheetJoin.Text = sb.ToString( );
            return sheetJoin;
        }
        /// <summary>
        /// The layer argument is not used; true whenever the usage's length is not full modular.
        /// </summary>
        public static bool SheetCanBeRounded(Model.DmdOutlinesLayer layer, Model.ReqUsage reqUsage)
        {
            return !IsFullModular(reqUsage);
        }

        /// <summary>
        /// Clamps the span to MIN_LENGTH..MAX_LENGTH and then rounds the part past the overlap up
        /// to whole modules. E.g. begin 0, end 1000, module 350, overlap 150: ceil(850/350) = 3, so
        /// 1050 + 150 = 1200. Because the clamp comes before rounding, the result can pass
        /// MAX_LENGTH when MAX_LENGTH less the overlap is not a multiple of the module.
        /// </summary>
        public static double FindEndSheet(Model.DmdOutlinesLayer layer, double beginy, double endy)
        {
            var length = endy - beginy;
            var modulesize = Convert.ToDouble( layer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
            var overlap = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("OVERLAP_LENGTH").CalibrationParamValue);
            var minlen = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("MIN_LENGTH").CalibrationParamValue);
            var maxlen = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("MAX_LENGTH").CalibrationParamValue);
            if(length < minlen) 
            {
                length = minlen;
            }

            if (length > maxlen)
            {
                length = maxlen;
            }

            endy = beginy + (Math.Ceiling((length - overlap) / modulesize) * modulesize) + overlap;
            return endy;
        }

        static bool VSensitivePassed(Model.ReqUsage item, Point newPosition)
        {
            return true;
        }
        /// <summary>
        /// A horizontal move starts only once the new X is more than half an EFFECTIVE_WIDTH away
        /// from the usage's X.
        /// </summary>
        static bool HSensitivePassed(Model.ReqUsage item, Point newPosition)
        {
            var start_sensitive_x = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
            return Math.Abs(item.PositionX - newPosition.X) > start_sensitive_x / 2;
        }

        /// <summary>
        /// Moves the usage itself in whole steps and returns its new position. The delta is old
        /// minus new, so a positive X delta steps left and a positive Y delta steps down. E.g. X 0
        /// dragged to 1300 with width 1000: -1.3 rounds to -1, one MoveRight, X becomes 1000. Y 0
        /// dragged to 700 with module 350 gives two MoveUpModule steps, Y 700.
        /// </summary>
        public static Point MoveValidate(Model.ReqUsage item, Point newPosition)
        {
            var deltaPos = new Point( Position(item).X - newPosition.X, Position(item).Y - newPosition.Y);
            var moduleHeight = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
            var effectiveWidth = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
            
            var retPoint = Position(item);
            
            if(HSensitivePassed(item, newPosition)){
                // Rounded to the nearest whole step, the same way in both directions.
                int widthCount =Convert.ToInt32( Math.Round( deltaPos.X / effectiveWidth, MidpointRounding.AwayFromZero));
                for(int i =0;i < Math.Abs(widthCount);i++){
                    if(widthCount > 0){
                        MoveLeft(item);
                    }else{
                        MoveRight(item);
                    }
                }
                retPoint.X = item.PositionX;
            }
            
            if(VSensitivePassed(item, newPosition)){
                int heightCount =Convert.ToInt32( Math.Round( deltaPos.Y / moduleHeight, MidpointRounding.AwayFromZero));
                for(int i =0;i < Math.Abs(heightCount);i++){
                    if(heightCount > 0){
                        MoveDownModule(item);
                    }else{
                        MoveUpModule(item);
                    }
                }    
            // VSensitivePassed returns true, so Y is stepped on every call.
            retPoint.Y = item.PositionY;
            }

            return retPoint;
        }

        /// <summary>
        /// Same test as the overload below, with overlap and module read from the layer's
        /// calibration.
        /// </summary>
        public static bool IsFullModular(Model.ReqUsage item)
        {

            var overlapLength = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("OVERLAP_LENGTH").CalibrationParamValue);
            var moduleHeigth = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
            return IsFullModular(overlapLength, moduleHeigth, ReqItemSheetT.Height(item));
        }

        /// <summary>
        /// Exact floating-point remainder test. With overlap 150 and module 350, 1200 gives 1050 %
        /// 350 = 0, which is true, while 1300 leaves 100 and is false. A module of 0 yields NaN and
        /// so false.
        /// </summary>
        public static bool IsFullModular(double overlap, double modulelen, double lenght)
        {
            return ((lenght - overlap) % modulelen) == 0;
        }

        /// <summary>
        /// Rounds the modules past the overlap up, e.g. 1300 with module 350 and overlap 150 gives
        /// ceil(3.29) = 4. A module of zero or less gives 0.
        /// </summary>
        public static int ModulesCount(double height, double  modulelen, double overlap)
        {
            if (modulelen > 0)
            {
                return (int)Math.Ceiling((height - overlap) / modulelen);
            }
            return 0;
        }

        /// <summary>
        /// Falls back to 1 when either calibration parameter is missing on the layer.
        /// </summary>
        public static int ModulesCount(Model.ReqUsage item)
        {
            if (item.OutlineLayer.OutlineLayerCalibrationDefExists("OVERLAP_LENGTH")
                &&
                item.OutlineLayer.OutlineLayerCalibrationDefExists("MODULE_LENGTH")
                )
            {
                double overlapLength = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("OVERLAP_LENGTH").CalibrationParamValue);
                double moduleHeigth = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
                return ModulesCount(item.ReqTransportRef.Height, moduleHeigth, overlapLength);
            }
            return 1;
        }

        public static void SetFullModularDown(Model.ReqUsage item) {
            double overlapLength = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("OVERLAP_LENGTH").CalibrationParamValue);
            double moduleHeigth = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
            // Floors the height less the overlap, e.g. 1300 with module 350
            // and overlap 150 gives 1200. No MIN_LENGTH check.
            double newheight = Math.Floor((Height(item) - overlapLength) / moduleHeigth) * moduleHeigth + overlapLength;
            // SetHeight leaves the usage alone when the floored height equals the current one.
            ReqItemSheetT.SetHeight(item, newheight);
        }

        /// <summary>
        /// Rounds up to the next full-modular length, e.g. 1300 with module 350 and overlap 150
        /// gives 1550. MAX_LENGTH is not checked.
        /// </summary>
        public static void SetFullModularUp(Model.ReqUsage item)
        {
            double overlapLength = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("OVERLAP_LENGTH").CalibrationParamValue);
            double moduleHeigth = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
            double newheight = Math.Ceiling((Height(item) - overlapLength) / moduleHeigth) * moduleHeigth + overlapLength;
            ReqItemSheetT.SetHeight(item, newheight);
        }

        /// <summary>
        /// Adds one module unless that would pass MAX_LENGTH; false means the height was left as it
        /// was.
        /// </summary>
        public static bool IncreaseSheet(Model.ReqUsage item)
        {
            double moduleHeigth = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
            double maxLength = Convert.ToDouble( item.OutlineLayer.OutlineLayerCalibrationDefByName("MAX_LENGTH").CalibrationParamValue);

            if (Height(item) + moduleHeigth > maxLength) {
                return false;
            }

            ReqItemSheetT.SetHeight(item, Height(item) + moduleHeigth);

            return true;
        }
        /// <summary>
        /// A full-modular sheet grows by one module within MAX_LENGTH. Any other sheet is first
        /// rounded up to full modular, and that path returns true without a limit check.
        /// </summary>
        public static bool IncreaseSheetModule(Model.ReqUsage item)
        {
            if (IsFullModular(item)) {
                double moduleHeigth = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
                double maxLength = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MAX_LENGTH").CalibrationParamValue);

                if (Height(item) + moduleHeigth > maxLength) {
                    return false;
                }
                SetHeight(item, Height(item) + moduleHeigth);
            }
            else {
                SetFullModularUp(item);
            }

            return true;
        }

        /// <summary>
        /// A full-modular sheet shrinks by one module unless it would fall below MIN_LENGTH. Any
        /// other sheet is floored to full modular and true is returned without the MIN_LENGTH
        /// check.
        /// </summary>
        public static bool DecreaseSheetFullModule(Model.ReqUsage item){
            if (IsFullModular(item)) {
                var moduleHeigth = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
                var minHeigth = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MIN_LENGTH").CalibrationParamValue);

                if (Height(item) - moduleHeigth < minHeigth) {
                    return false;
                }
                SetHeight(item, Height(item) - moduleHeigth);
            }
            else {
                SetFullModularDown(item);
            }
            return true;
        }

        /// <summary>
        /// Subtracts one module whether or not the length is full modular, refusing when the result
        /// would be below MIN_LENGTH.
        /// </summary>
        public static bool DecreaseSheetModule(Model.ReqUsage item)
        {
            var moduleHeigth = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
            var minHeigth = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MIN_LENGTH").CalibrationParamValue);

            if (Height(item) - moduleHeigth < minHeigth) {
                return false;
            }
            SetHeight(item, Height(item) - moduleHeigth);

            return true;
        }

        /// <summary>
        /// Lowers PositionY by one MODULE_LENGTH; MoveDown below has the same effect.
        /// </summary>
        public static void MoveDownModule(Model.ReqUsage item)
        {
            var modLength = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
            item.PositionY -= modLength;
        }

        /// <summary>
        /// Raises PositionY by one MODULE_LENGTH; MoveUp below has the same effect.
        /// </summary>
        public static void MoveUpModule(Model.ReqUsage item)
        {
            var modLength = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
            item.PositionY += modLength;
        }

        /// <summary>
        /// MoveLeft and MoveRight shift PositionX by one EFFECTIVE_WIDTH.
        /// </summary>
        public static void MoveLeft(Model.ReqUsage item)
        {
            var effectiveWidth = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
            item.PositionX -= effectiveWidth;
        }
        public static void MoveRight(Model.ReqUsage item)
        {
            var effectiveWidth = Convert.ToDouble(item.OutlineLayer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
            item.PositionX += effectiveWidth;
        }

        public static void MoveUp(Model.ReqUsage r)
        {
            var modLength = Convert.ToDouble(r.OutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
                       
            r.PositionY += modLength;
            
        }

        public static void MoveDown(Model.ReqUsage r)
        {
            var modLength = Convert.ToDouble(r.OutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);

            r.PositionY = r.PositionY - modLength;
        }

        /// <summary>
        /// Resizes the usage from a dragged edge one module per step and returns where that edge
        /// ended up. Y values are truncated to whole numbers first. The step count truncates dy
        /// over the module, e.g. dy 800 with module 350 gives 2. An edge at the usage's own
        /// PositionY counts as its start; any other edge counts as its end.
        /// </summary>
        public static Point ResizeValidate(Model.ReqUsage item, Point edgePoint, Point newPosition)
        {
            var modLength = Convert.ToDecimal( item.OutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
            var overlapLength = Convert.ToDecimal(item.OutlineLayer.OutlineLayerCalibrationDefByName("OVERLAP_LENGTH").CalibrationParamValue);
            var p_y = Convert.ToDecimal(decimal.Truncate(Convert.ToDecimal(edgePoint.Y)));
            var n_y = Convert.ToDecimal(decimal.Truncate(Convert.ToDecimal(newPosition.Y)));
            var y = Convert.ToDecimal(decimal.Truncate(Convert.ToDecimal(item.PositionY)));
            var dy = n_y - p_y;
            var linesCount = Convert.ToInt32( decimal.Truncate(dy / modLength));
            var ret = edgePoint;
            for (int i = 0; i < Math.Abs(linesCount); i++) {
                // The edge and start are not updated inside the loop, so every step takes the same
                // branch. A refused step leaves ret at its last value.
                if (dy > 0 && p_y != y) {
                    if (IncreaseSheetModule(item)) {
                        ret.Y = item.PositionY + Height(item);
                    }
                }
                else if (dy < 0 && p_y == y) {
                    // Dragging the start toward smaller Y lengthens the sheet and then shifts it
                    // one module down. When IncreaseSheetModule only rounded a non-modular length
                    // up, the shift is still a full module.
                    if (IncreaseSheetModule(item)) {
                        MoveDownModule(item);
                        ret.Y = item.PositionY;
                    }
                }
                else if (dy < 0 && p_y != y) {
                    if (DecreaseSheetFullModule(item)) {
                        ret.Y = item.PositionY + Height(item);
                    }
                }
                else if (dy > 0 && p_y == y) {
                    // Dragging the start toward larger Y shortens by one module and shifts the
                    // start up one module.
                    if (DecreaseSheetModule(item)) {
                        MoveUpModule(item);
                        ret.Y = item.PositionY;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the last module grid line at or below y. The grid starts at the shape's lowest Y
        /// minus BottomEmergency. A y below that start gives the start itself. The loop steps one
        /// module at a time and needs a positive MODULE_LENGTH to end.
        /// </summary>
        public static double FindBeginSheet(Model.DmdOutlinesLayer layer, double y)
        {
            var p00Y = EntityOperations.ShapeMinYPoint(layer.DmdOutline.ContourShape).Y - layer.BottomEmergency;
            var modLength = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);

            double temp = p00Y;
            while (temp + modLength <= y)
            {
                temp += modLength;
            }

            return temp;
        }

        /// <summary>
        /// Grid here starts at the shape's lowest Y with no BottomEmergency. Lines n and n+1 are
        /// compared, and ties go to n+1. E.g. start 0, module 350, y 1000: n 2, so 700 is 300 away
        /// and 1050 is 50 away, and 1050 is returned. Because n of 0 is raised to 1, y 100 returns
        /// 350 rather than 0.
        /// </summary>
        private static double FindBeginSheetNearest(Model.DmdOutlinesLayer layer, double y)
        {
            var p00Y = EntityOperations.ShapeMinYPoint(layer.DmdOutline.ContourShape).Y;
            var modLength = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);

            double n = (int)((y - p00Y) / modLength);
            if (n == 0)
            {
                n = 1;
            }
            var d1 = Math.Abs(p00Y + n * modLength - y);
            var d2 = Math.Abs(p00Y + (n + 1) * modLength - y);
            if (d1 < d2)
            {
                return p00Y + n * modLength;
            }
            else
            {
                return p00Y + (n + 1) * modLength;
            }
         }

        /// <summary>
        /// A length that is not full modular for the layer's OverlapLenth and ModuleLength is
        /// rounded up to LENGTH_ROUNDING, e.g. 1234 with rounding 10 becomes 1240. A rounding of
        /// zero or less is treated as 1. The new usage is then linked to the transport record for
        /// that height and appended to both the record's usage list and the layer's ResultsList.
        /// </summary>
        public static Model.ReqUsage CreateItem( Model.DmdOutlinesLayer layer, Point position, double height)
        {
            var itm = new Model.ReqUsage();
            var roundParam = Convert.ToInt32(layer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue);
            if (roundParam <= 0) 
            {
                roundParam = 1;
            }
            if (!IsFullModular((double) layer.OverlapLenth, (double) layer.ModuleLength, height))
            {
                height = Math.Ceiling(height / roundParam) * roundParam;
            }
            var reqTransport = FindReqTransport(layer, height);

            itm.OutlineLayer = layer;
            itm.ReqTransportID = reqTransport.ReqTransportID;
            itm.ReqGroupedTransportID = reqTransport.ReqTransportID;
            itm.Usage = 1.0;
            itm.PositionX = position.X;
            itm.PositionY = position.Y;

            reqTransport.UsageReferenceList.Add(itm);
            layer.ResultsList.Add(itm);
            return itm;
        }

        /// <summary>
        /// Four offsets: the origin, one sheet width plus CoverVerticalOverlap across, one sheet
        /// height along, and the same width back.
        /// </summary>
        public static Point[] DefaultPattern(Model.ReqUsage usage)
        {
            double overlap = usage.OutlineLayer.CoverVerticalOverlap;
            return new[]{
                            new Point(0,0),
                            new Point(usage.ReqTransportRef.Width + overlap,0),
                            new Point(0,usage.ReqTransportRef.Height),
                            new Point(-usage.ReqTransportRef.Width - overlap,0)
            };
        }

        /// <summary>
        /// Only position and height are carried over; every other field gets CreateItem's values.
        /// </summary>
        internal static Model.ReqUsage CloneReqUsage( Model.DmdOutlinesLayer layer, Model.ReqUsage usage)
        {
           return CreateItem(layer, new Point(usage.PositionX, usage.PositionY), usage.ReqTransportRef.Height);
        }

        /// <summary>
        /// Takes the usage off its layer; its transport record is not touched here.
        /// </summary>
        public static void DeleteItem(Model.ReqUsage item)
        {
            var reqTransport = item.ReqTransportRef;
            item.OutlineLayer.RemoveUsage(item); 
        }

        /// <summary>
        /// Width comes from EFFECTIVE_WIDTH. Pricing width equals it unless the product uses the
        /// P_m pricing method, which prices by TOTAL_WIDTH instead.
        /// </summary>
        public static void SetReqTransport(Model.ReqTransport rqTran, double height, Model.DmdOutlinesLayer layer)
        {
            rqTran.Height = height;
            rqTran.Width = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
            rqTran.PricingWidth = rqTran.Width;

            if(layer.OptimizingProductRef.PricingMethodID == (int)PricingMethodName.P_m){

                rqTran.PricingWidth = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("TOTAL_WIDTH").CalibrationParamValue);

            }

 
            rqTran.ReqType = ConstReqType;
            rqTran.OptimizationProductID = layer.OptimizationProductID;
        }

        public static Point Position(Model.ReqUsage reqTransport)
        {
            return new Point(reqTransport.PositionX, reqTransport.PositionY);
        }
        /// <summary>
        /// Width and Height return 0 when the usage has no transport record.
        /// </summary>
        public static double Width(Model.ReqUsage reqTransport)
        {
            if (reqTransport.ReqTransportRef != null) {
                return reqTransport.ReqTransportRef.Width;
            }
            return 0;
        }
        public static double Height(Model.ReqUsage reqTransport)
        {
            if (reqTransport.ReqTransportRef != null) {
                return reqTransport.ReqTransportRef.Height;
            }
            return 0;
        }
        /// <summary>
        /// Clamps to MIN_LENGTH..MAX_LENGTH and returns a clamped value at once. A value already
        /// inside the limits that falls in the first not-allowed range containing it, ends
        /// included, becomes one past that range's end. E.g. range 2000–2100 turns 2050 into 2101.
        /// That result is not checked again against MAX_LENGTH or other ranges.
        /// </summary>
        public static double CheckHeight(Model.DmdOutlinesLayer layer, double height)
        {
            var minHeigth = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("MIN_LENGTH").CalibrationParamValue);
            var maxHeigth = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("MAX_LENGTH").CalibrationParamValue);
            if (height > maxHeigth)
            {
                return maxHeigth;
            }
            else if (height < minHeigth)
            {
                height = minHeigth;
                return height;
            }

            var notAllowedLength = layer.OptimizingProductRef.NotAllowedDimensionsList.Where(p => p.FromDim <= height && p.ToDim >= height).FirstOrDefault();
            if (notAllowedLength != null)
            {
                height = notAllowedLength.ToDim + 1;
            }

            return height;
        }

        /// <summary>
        /// Splits a usage at the given Y cutters in array order and returns the new pieces; a null
        /// array returns the usage alone. A cutter is used when it lies strictly inside the sheet,
        /// or always when fillWholeRange is set. Each piece ends at FindEndSheet's module-rounded
        /// end passed through CheckHeight, and the next one starts an overlap before it. E.g. a
        /// sheet at 0 of height 3000 cut at 1000, with module 350 and overlap 150, gives a 1200
        /// piece and then a remainder of 3000 - 1050 = 1950, which CreateItem may round.
        /// </summary>
        public static List<Model.ReqUsage> DivideInH(Model.ReqUsage reqTran, double[] cutters, bool fillWholeRange)
        {
            var ret = new List<Model.ReqUsage>();
            var layer = reqTran.OutlineLayer;
            var overlapLength = Convert.ToDouble(layer.OutlineLayerCalibrationDefByName("OVERLAP_LENGTH").CalibrationParamValue);
            if (cutters == null) {
                ret.Add(reqTran);
                return ret;
            }

            double beginy = Position(reqTran).Y;
            double length;
            double sum = 0.0;
            var pos = Position(reqTran);
            for (int i = 0; i <= cutters.Length - 1; i++) {

                if (fillWholeRange ||
                    (cutters[i] > reqTran.PositionY && cutters[i] < (reqTran.ReqTransportRef.Height + reqTran.PositionY))) {

                    var reqLength = FindEndSheet(layer, beginy, cutters[i]) - beginy;
                    reqLength = CheckHeight(layer, reqLength);
                    var usage1 = ReqItemSheetT.CreateItem(layer, pos, reqLength);
                    beginy += reqLength - overlapLength;
                    pos.Y = pos.Y + reqLength - overlapLength;
                    ret.Add(usage1);
                    sum += reqLength - overlapLength;
                }
            }

            // The remainder piece and deletion of the original happen only when at least one
            // cutter was used; otherwise the original comes back unchanged.
            if (ret.Count > 0) {
                length = Math.Abs(Height(reqTran) - sum);
                length = CheckHeight(layer, length);
                var usage2 = ReqItemSheetT.CreateItem(layer, pos, length);
                ret.Add(usage2);
                DeleteItem(reqTran);
            }
            else {
                ret.Add(reqTran);
            }
            layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer).RaiseChange();
            return ret;
        }

        public static bool ItemEquals(Model.ReqTransport item1, Model.ReqTransport item2)
        {
            return false;
        }
    }
}
