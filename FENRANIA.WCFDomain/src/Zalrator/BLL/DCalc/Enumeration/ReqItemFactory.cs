/*
 * Routes operations on requirement items (ReqUsage) to per-type static handlers such as
 * ReqItemSheetT or ReqItemSheetP. The handler is picked by a string type code, read either from
 * the item's ReqTransportRef.ReqType or from a reqType argument supplied by the caller. T and P
 * sheets get the widest support (resize, move, divide, delete, height, position), while other
 * types appear only in some methods. A missing ReqTransportRef usually gives a no-op or a neutral
 * value. Unknown types either fall back to a neutral value or throw NotSupportedException,
 * depending on the method.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

using Zalrator.BLL.DCalc.Model;
using RoofingAssemblyPlaneType = Zalrator.BLL.DCalc.Enumeration.RoofingAssemblyPlane;

namespace Zalrator.BLL.DCalc.Enumeration
{
    /// <summary>
    /// Fabryka dla elementow zapotrzebowania
    /// </summary>
    public class ReqItemFactory
    {
        /// <summary>
        /// Returns the point a resize should actually use. Without a transport reference the
        /// candidate passes unchanged, and T and P sheets let their own handler correct it. A tile
        /// returns edgePoint (the assignment to newPoint has no effect outside), so a tile resize
        /// never moves its edge. Every other type throws.
        /// </summary>
        public static Point ResizeValidate(ReqUsage item, Point edgePoint, Point newPoint)
        {
            if (item.ReqTransportRef == null)
                return newPoint;

            switch (item.ReqTransportRef.ReqType)
            {
                case ReqUsage.C.ReqSheetT:
                    return ReqItemSheetT.ResizeValidate(item, edgePoint, newPoint);

                case ReqUsage.C.ReqSheetP:
                    return ReqItemSheetP.ResizeValidate(item, edgePoint, newPoint);

                case ReqUsage.C.ReqTile:
                    return newPoint = edgePoint;

                default:
                    throw new NotSupportedException(string.Format("'ResizeValidate' nie wspierane przez {0}", item.ReqTransportRef.ReqType));
            }
        }
        public static string SheetTooltip(ReqUsage item)
        {
            // A missing reference becomes an empty type code, so it falls through to the default
            // empty tooltip instead of dereferencing null. Only T, P and M sheets produce text.
            string itemType = item.ReqTransportRef == null ? string.Empty : item.ReqTransportRef.ReqType;
            switch (itemType)
            {
                case ReqUsage.C.ReqSheetT:
                    return ReqItemSheetT.SheetTooltip(item);

                case ReqUsage.C.ReqSheetP:
                    return ReqItemSheetP.SheetTooltip(item);

                case ReqUsage.C.ReqSheetM:
                    return ReqItemSheetM.SheetTooltip(item);

                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Walidacja kandydata do przesunięcia.
        /// Przesunięcie BLOKU w góre - taki sam jak przejście na kolejną sekcję.
        /// Nie mogą nachodzić na siebie.
        /// Przesunięcie BLOKU w dół 
        /// </summary>
        /// <param name="item"></param>
        /// <param name="newPosition"></param>
        /// <returns>przywrócona pozycja</returns>
        public static Point MoveValidate(ReqUsage item, Point newPosition)
        {
            // With no transport reference the requested position is accepted as it is. Otherwise
            // each supported type validates the move through its own handler.
            if (item.ReqTransportRef == null)
                return newPosition;

            switch (item.ReqTransportRef.ReqType)
            {
                case ReqUsage.C.ReqSheetT:
                    return ReqItemSheetT.MoveValidate(item, newPosition);

                case ReqUsage.C.ReqSheetP:
                    return ReqItemSheetP.MoveValidate(item, newPosition);

                case ReqUsage.C.ReqSheetM:
                    return ReqItemSheetM.MoveValidate(item, newPosition);

                case ReqUsage.C.ReqTile:
                    return ReqItemTile.MoveValidate(item, newPosition);

                // Insulation panels and rolls, like every unlisted type, get back the item's
                // current PositionX/PositionY. The returned point therefore cancels the move and
                // the item stays where it was.
                case ReqUsage.C.ReqInsulPanel:
                case ReqUsage.C.ReqInsulRoll:
                    return new Point(item.PositionX, item.PositionY);

                default:
                    return new Point(item.PositionX, item.PositionY);
            }
        }

        public static SheetJoin GetSheetJoinAtPoint(ReqUsage item, Point point)
        {
            // Returns a join with empty Text when there is no reference, but null for types other
            // than P and T, so callers must handle both an empty join and null.
            if (item.ReqTransportRef == null)
                return new SheetJoin() { Text = string.Empty };

            switch (item.ReqTransportRef.ReqType)
            {
                case ReqUsage.C.ReqSheetP:
                    return ReqItemSheetP.FindJoinAtPoint(item, point);

                case ReqUsage.C.ReqSheetT:
                    return ReqItemSheetT.FindJoinAtPoint(item, point);

                default:
                    return null;
            }
        }

        public static SheetJoin DrawupReqUsageText(ReqUsage item, Point point)
        {
            // Same pattern as GetSheetJoinAtPoint, but the sheet handlers build a descriptive
            // SheetJoin for the point. Non-sheet types get null and a missing reference gets empty
            // Text.
            if (item.ReqTransportRef == null)
                return new SheetJoin() { Text = string.Empty };

            switch (item.ReqTransportRef.ReqType)
            {
                case ReqUsage.C.ReqSheetP:
                    return ReqItemSheetP.SheetDescription(item, point);

                case ReqUsage.C.ReqSheetT:
                    return ReqItemSheetT.SheetDescription(item, point);

                default:
                    return null;
            }
        }
        /// <summary>
        /// Wyliczenie domyślnego kroku pod względem poziomym dla podanego elementu
        /// </summary>
        public static double DefaultHorizontalMove(ReqUsage item)
        {
            // The horizontal step for an item with no transport reference is 10, the same value
            // used as the floor for P sheets below.
            if (item.ReqTransportRef == null)
                return 10;

            double width;
            switch (item.ReqTransportRef.ReqType)
            {
                case ReqUsage.C.ReqSheetP:
                    width = 0;
                    // For P sheets the source depends on the layer's plane. A horizontal plane
                    // uses EffectiveWidth; any other plane parses the LENGTH_ROUNDING calibration
                    // value with double.Parse, which throws on text that is not a number.
                    if (item.OutlineLayer.RoofingAssemblyPlane == RoofingAssemblyPlaneType.Horizontal) // wyliczenie szerokości gorizontalnej przy ustawieniu gorizontalnym
                        width = item.OutlineLayer.EffectiveWidth;
                    else
                        width = double.Parse(item.OutlineLayer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue); // wyliczenie szerokości gorizontalnej przy ustawieniu vertykalnym
                    // The floor of 10 applies only to P sheets: a parsed value of 5 becomes 10,
                    // while 25 stays 25. T, M and tile widths below are returned as they are.
                    if (width < 10) // minimum krok domyślny
                        width = 10;
                    break;

                case ReqUsage.C.ReqSheetT:
                    width = item.OutlineLayer.EffectiveWidth;
                    break;

                case ReqUsage.C.ReqSheetM:
                    // M sheets take their step from the wave width computed by their handler,
                    // while tiles use the layer's smallest effective width.
                    width = ReqItemSheetM.WavesWidth(item.OutlineLayer);
                    break;

                case ReqUsage.C.ReqTile:
                    width = item.OutlineLayer.MinEffectiveWidth;
                    break;

                default:
                    // Any other type with a reference has no defined horizontal step and throws.
                    throw new NotSupportedException(string.Format("'DefaultHorizontalMove' nie wspierane przez {0}", item.ReqTransportRef.ReqType));
            }
            return width;
        }

        public static ReqTransport ExistingScrap(DmdOutlinesLayer layer, string constReqType, double height, double stdLength)
        {
            // Looks up an existing scrap transport for insulation rolls, insulation panels and
            // soffits. Soffits are matched by height alone, so stdLength is not passed to them.
            // Any other type yields null.
            switch (constReqType)
            {
                case ReqUsage.C.ReqInsulRoll:
                    return ReqItemInsulRoll.ExistingScrap(layer, height, stdLength);

                case ReqUsage.C.ReqInsulPanel:
                    return ReqItemInsulPanel.ExistingScrap(layer, height, stdLength);

                case ReqUsage.C.ReqSoffit:
                    return ReqItemSoffit.ExistingScrap(layer, height);
            }
            return null;
        }

        public static double ExistingScrapLength(DmdOutlinesLayer layer, string constReqType, double height, double stdLength)
        {
            // Only insulation panels and rolls report a scrap length. Every other type returns 0.
            switch (constReqType)
            {
                case ReqUsage.C.ReqInsulPanel:
                    return ReqItemInsulPanel.ExistingScrapLength(layer, height, stdLength);

                case ReqUsage.C.ReqInsulRoll:
                    return ReqItemInsulRoll.ExistingScrapLength(layer, height, stdLength);
            }
            return 0;
        }


        /// <summary>
        /// Wyliczenie domyślnego kroku w zależnosci od jazu konstrukcyjnego
        /// </summary>
        public static double DefaultMove(ReqUsage item)
        {
            // A horizontal plane uses the vertical step and any other plane the horizontal one.
            // Both callees return 10 when the item has no transport reference, but OutlineLayer
            // itself is read here first.
            if (item.OutlineLayer.RoofingAssemblyPlane == RoofingAssemblyPlaneType.Horizontal)
                return DefaultVerticalMove(item);
            else
                return DefaultHorizontalMove(item);
        }
        /// <summary>
        /// Wyliczenie domyślnego kroku pod względem pioniowym dla podanego elementu
        /// </summary>
        public static double DefaultVerticalMove(ReqUsage item)
        {
            // With no transport reference the vertical step is 10.
            if (item.ReqTransportRef == null)
                return 10;

            double h;
            switch (item.ReqTransportRef.ReqType)
            {
                case ReqUsage.C.ReqSheetP:
                    h = 0;
                    // Mirror of the horizontal case for P sheets: here the horizontal plane parses
                    // LENGTH_ROUNDING and the other plane uses EffectiveWidth, so the two axes
                    // swap sources when the plane changes.
                    if (item.OutlineLayer.RoofingAssemblyPlane == RoofingAssemblyPlaneType.Horizontal)
                        h = double.Parse(item.OutlineLayer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue);
                    else
                        h = item.OutlineLayer.EffectiveWidth;
                    // The floor here is 1, not 10. For example, a LENGTH_ROUNDING of 0.5 gives a
                    // step of 1.
                    if (h < 1)
                        h = 1;
                    break;

                // T and M sheets both step vertically by the layer's ModuleLength, and tiles by
                // the smallest effective length.
                case ReqUsage.C.ReqSheetT:
                case ReqUsage.C.ReqSheetM:
                    h = item.OutlineLayer.ModuleLength;
                    break;

                case ReqUsage.C.ReqTile:
                    h = item.OutlineLayer.MinEffectiveLength;
                    break;

                default:
                    throw new NotSupportedException(string.Format("'DefaultVerticalMove' nie wspierane przez {0}", item.ReqTransportRef.ReqType));
            }
            return h;
        }

        public static bool SheetCanBeRounded(DmdOutlinesLayer layer, ReqUsage reqUsage)
        {
            // ReqTransportRef is read without a null check, so callers must pass an item that has
            // one. Types other than T and P are always reported as roundable.
            switch (reqUsage.ReqTransportRef.ReqType)
            {
                case ReqUsage.C.ReqSheetT:
                    return ReqItemSheetT.SheetCanBeRounded(layer, reqUsage);
                case ReqUsage.C.ReqSheetP:
                    return ReqItemSheetP.SheetCanBeRounded(layer, reqUsage);
            }
            return true;
        }

        public static void MoveLeft(ReqUsage item)
        {
            // Only T and P sheets can be nudged; a missing reference or any other type is ignored
            // silently. The same rule holds for MoveRight, MoveUp and MoveDown.
            if (item.ReqTransportRef == null)
                return;
            switch (item.ReqTransportRef.ReqType)
            {
                case ReqUsage.C.ReqSheetT:
                    ReqItemSheetT.MoveLeft(item);
                    break;

                case ReqUsage.C.ReqSheetP:
                    ReqItemSheetP.MoveLeft(item);
                    break;

                default:
                    break;
            }
        }
        public static void MoveRight(ReqUsage item)
        {
            // Same dispatch as MoveLeft, sending the item to its sheet handler's MoveRight.
            if (item.ReqTransportRef == null)
                return;
            switch (item.ReqTransportRef.ReqType)
            {
                case ReqUsage.C.ReqSheetT:
                    ReqItemSheetT.MoveRight(item);
                    break;
                case ReqUsage.C.ReqSheetP:
                    ReqItemSheetP.MoveRight(item);
                    break;
                default:
                    break;
            }
        }
        public static void MoveUp(ReqUsage r)
        {
            // Same dispatch as MoveLeft, sending the item to its sheet handler's MoveUp.
            if (r.ReqTransportRef == null)
                return;
            switch (r.ReqTransportRef.ReqType)
            {
                case ReqUsage.C.ReqSheetT:
                    ReqItemSheetT.MoveUp(r);
                    break;

                case ReqUsage.C.ReqSheetP:
                    ReqItemSheetP.MoveUp(r);
                    break;

                default:
                    break;
            }
        }
        public static void MoveDown(ReqUsage r)
        {
            // Same dispatch as MoveLeft, sending the item to its sheet handler's MoveDown.
            if (r.ReqTransportRef == null)
                return;
            switch (r.ReqTransportRef.ReqType)
            {
                case ReqUsage.C.ReqSheetT:
                    ReqItemSheetT.MoveDown(r);
                    break;

                case ReqUsage.C.ReqSheetP:
                    ReqItemSheetP.MoveDown(r);
                    break;

                default:
                    break;
            }
        }

        public static double ValidateCutH(DmdOutlinesLayer layer, double newHeight)
        {
            // Returns the requested height unchanged for every layer.
            return newHeight; // domyślnie nie obliczamy
        }
        /// <summary>
        /// Podział wszystkich elementów zapotrzebowania
        /// </summary>
        /// <param name="cutter"></param>
        public static void DivideIn(DmdOutlinesLayer layer, double cutter, bool fillWholeRange)
        {
            // The single cut position is wrapped in a one-element array to match DivideInH. The
            // loop walks a ToList snapshot, so it is unaffected if dividing changes ResultsList.
            // Items without a reference are skipped, and any item of a type other than T or P
            // throws partway through the loop.
            double[] cutters = new double[] { cutter };
            foreach (ReqUsage item in layer.ResultsList.ToList())
                DivideInH(item, cutters, fillWholeRange);
        }
        public static bool IsSheetCaption(ReqUsage item)
        {
            // True for exactly the types for which SheetCaption returns non-empty text: T, P and M
            // sheets and the two insulation types.
            if (item.ReqTransportRef == null)
                return false;

            switch (item.ReqTransportRef.ReqType)
            {
                case ReqUsage.C.ReqSheetT:
                case ReqUsage.C.ReqSheetP:
                case ReqUsage.C.ReqSheetM:
                case ReqUsage.C.ReqInsulRoll:
                case ReqUsage.C.ReqInsulPanel:
                    return true;
            }
            return false;
        }
        public static void DivideIn(ReqUsage item, bool fillWholeRange)
        {
            // An item with no reference returns before the layer is marked as manually adjusted.
            if (item.ReqTransportRef == null)
                return;
            double[] cutters = new double[1];
            switch (item.ReqTransportRef.ReqType)
            {
                case ReqUsage.C.ReqSheetT:
                    // Cuts at the item's vertical middle. For example, PositionY 100 and height
                    // 400 give 300. For T sheets that midpoint is passed through FindBeginSheet to
                    // get the cut position; P sheets use the midpoint directly.
                    cutters[0] = ReqItemSheetT.FindBeginSheet(item.OutlineLayer, item.PositionY + (Height(item) / 2));
                    ReqItemSheetT.DivideInH(item, cutters, fillWholeRange);
                    break;

                case ReqUsage.C.ReqSheetP:
                    cutters[0] = item.PositionY + (Height(item) / 2);
                    ReqItemSheetP.DivideInH(item, cutters, fillWholeRange);
                    break;

                default:
                    throw new NotSupportedException(string.Format("'DivideInH' nie wspierane przez {0}", item.ReqTransportRef.ReqType));
            }
            // Reached only after a successful T or P division, since other types throw first. The
            // layer is flagged as manually adjusted.
            item.OutlineLayer.HumanAdjustment = true;
        }

        public static void DivideInH(ReqUsage item, double[] cutters, bool fillWholeRange)
        {
            // Unlike the single-item DivideIn, this overload uses the caller's cut positions and
            // does not set HumanAdjustment.
            if (item.ReqTransportRef == null)
                return;

            switch (item.ReqTransportRef.ReqType)
            {
                case ReqUsage.C.ReqSheetT:
                    ReqItemSheetT.DivideInH(item, cutters, fillWholeRange);
                    break;

                case ReqUsage.C.ReqSheetP:
                    ReqItemSheetP.DivideInH(item, cutters, fillWholeRange);
                    break;

                default:
                    throw new NotSupportedException(string.Format("'DivideInH' nie wspierane przez {0}", item.ReqTransportRef.ReqType));
            }
        }
        /// <summary>
        /// Cięcie bloku elementów zapotrzebowania w poziomie
        /// </summary>
        /// <param name="layer">Warstwa obliczeń</param>
        /// <param name="cutters">miejsce do podzialu</param>
        /// <param name="fillWholeRange">wypelnienie calego bloku</param>
        public static void DivideInH(DmdOutlinesLayer layer, double[] cutters, bool fillWholeRange)
        {
            // The original cut is kept because cutters[0] is overwritten per item. When
            // AlternationJoin is positive, items in an even band number above 0 are cut
            // AlternationJoin lower, which staggers the cuts between neighbouring bands.
            double cutterO = cutters[0];
            // BandNumber receives this fixed copy, so band numbers are computed against the list
            // as it stood before any item was divided.
            ObservableCollection<ReqUsage> listToDivide = new ObservableCollection<ReqUsage>(layer.ResultsList.ToList());
            foreach (ReqUsage item in listToDivide)
            {
                if (layer.AlternationJoin > 0)
                {
                    int num = layer.BandNumber(item, listToDivide);
                    // Example with cutterO 1000 and AlternationJoin 150: band 2 or 4 is cut at
                    // 850, while band 0, 1 or 3 is cut at 1000. The caller's array is changed in
                    // place and keeps the value used for the last item.
                    if (num > 0 && num % 2 == 0)
                        cutters[0] = cutterO - layer.AlternationJoin;
                    else
                        cutters[0] = cutterO;
                }
                // Each item goes through the single-item overload, which throws for types other
                // than T and P.
                ReqItemFactory.DivideInH(item, cutters, fillWholeRange);
            }
        }

        public static void DivideSheetInH(ReqUsage item, double[] cutters, bool fillWholeRange)
        {
            DivideInH(item, cutters, fillWholeRange); // jednakowa realizacja dla wszystkich rodzajów arkuszy (perforated)
        }

        public static ReqUsage CreateFlashing(string reqType, DmdOutlinesLayer layer, Point startPoint, int length)
        {
            // The creation methods up to CreateCorner return null when reqType does not match,
            // instead of throwing.
            if (reqType == ReqUsage.C.ReqFlashing)
                return ReqItemFlashing.CreateItem(layer, startPoint, length);
            return null;
        }

        public static ReqUsage CreatePvRail(string reqType, DmdOutlinesLayer layer, Point startPoint, int length)
        {
            // Creates a PV rail of the given length at startPoint when reqType matches, otherwise
            // null.
            if (reqType == ReqUsage.C.ReqPvRail)
                return ReqItemPvRail.CreateItem(layer, startPoint, length);
            return null;

        }


        public static ReqUsage CreatePointGutter(string reqType, DmdOutlinesLayer layer, Point startPoint)
        {
            // A point gutter is created with a fixed length of 1.
            if (reqType == ReqUsage.C.ReqGutterC)
                return ReqItemGutterC.CreateItem(layer, startPoint, 1);
            return null;

        }


        public static ReqUsage CreateGutter(string reqType, DmdOutlinesLayer layer, Point startPoint, int length)
        {
            // Creates a gutter of the given length at startPoint when reqType matches, otherwise
            // null.
            if (reqType == ReqUsage.C.ReqGutter)
                return ReqItemGutter.CreateItem(layer, startPoint, length);
            return null;
        }


        public static ReqUsage CreateAccessory(string reqType, DmdOutlinesLayer layer, double qty)
        {
            // Accessories are created from a quantity only, with no position.
            if (reqType == ReqUsage.C.ReqAcc)
                return ReqItemAccessory.CreateItem(layer, qty);
            return null;
        }

        public static ReqUsage CreatePvAccessory(string reqType, DmdOutlinesLayer layer, Point startPoint)
        {
            // Creates a PV accessory at startPoint when reqType matches, otherwise null.
            if (reqType == ReqUsage.C.ReqPvAcc)
                return ReqItemPvAcc.CreateItem(layer, startPoint);
            return null;
        }

        public static ReqUsage CreateCorner(string reqType, DmdOutlinesLayer layer, Point startPoint)
        {
            // Creates a corner at startPoint when reqType matches, otherwise null.
            if (reqType == ReqUsage.C.ReqCorner)
                return ReqItemCorner.CreateItem(layer, startPoint);
            return null;

        }

        /// <summary>
        /// Sprawdz czy dlugosc elementu jest niezerowa i czy jest ona wielokrotnoscia jednostkowej dlugosci taśmy
        /// Klasa ReqItemCanvasL odwoluje się do tej metody tylko raz w procedurze walidacji kandydata do zmiany
        /// wysokości. Procedura walidacji w przypadku braku wyników zwraca Nan i zmiana wysokości nie następuje
        /// </summary>
        /// <param name="height">Wysokość</param>
        /// <returns>Poprawiona wysokość</returns>
        public static double CheckDimension(string reqType, DmdOutlinesLayer layer, double height)
        {
            // Only T sheets have their height checked; every other type gets its height back
            // unchanged.
            if (reqType == ReqUsage.C.ReqSheetT)
                return ReqItemSheetT.CheckHeight(layer, height);
            return height;
        }

        public static ReqUsage CreatePvPanel(DmdOutlinesLayer layer, Point position)
        {
            // No type code is checked here: a PV panel is always created.
            return ReqItemPvPanel.CreateItem(layer, position);
        }

        public static ReqUsage CreateSheet(string reqType, DmdOutlinesLayer layer, Point position, double height)
        {
            // Only T and P sheets can be created this way; any other code throws.
            switch (reqType)
            {
                case ReqUsage.C.ReqSheetT:
                    return ReqItemSheetT.CreateItem(layer, position, height);

                case ReqUsage.C.ReqSheetP:
                    return ReqItemSheetP.CreateItem(layer, position, height);

                default:
                    throw new NotSupportedException(string.Format("'CreateSheet' nie wspierane przez {0}", reqType));
            }
        }
        public static ReqUsage CloneReqUsage(string reqType, DmdOutlinesLayer layer, ReqUsage usage)
        {
            // The type comes from reqType, not from usage, so the caller chooses the handler. Nine
            // types can be cloned; others such as soffits, diamonds, gutters or PV items throw.
            switch (reqType)
            {
                case ReqUsage.C.ReqSheetT:
                    return ReqItemSheetT.CloneReqUsage(layer, usage);

                case ReqUsage.C.ReqSheetP:
                    return ReqItemSheetP.CloneReqUsage(layer, usage);
                
                case ReqUsage.C.ReqSheetM:
                    return ReqItemSheetM.CloneReqUsage(layer, usage);
                
                case ReqUsage.C.ReqTile:
                    return ReqItemTile.CloneReqUsage(layer, usage);
                
                case ReqUsage.C.ReqCorner:
                    return ReqItemCorner.CloneReqUsage(layer, usage);
                
                case ReqUsage.C.ReqAcc:
                    return ReqItemAccessory.CloneReqUsage(layer, usage);

                case ReqUsage.C.ReqFlashing:
                    return ReqItemFlashing.CloneReqUsage(layer, usage);

                case ReqUsage.C.ReqInsulPanel:
                    return ReqItemInsulPanel.CloneReqUsage(layer, usage);

                case ReqUsage.C.ReqInsulRoll:
                    return ReqItemInsulRoll.CloneReqUsage(layer, usage);

                default:
                    throw new NotSupportedException(string.Format("'CloneReqUsage' nie wspierane przez {0}", reqType));
            }
        }

        public static ReqUsage CreateDiamondTile(string reqType, DmdOutlinesLayer layer, Point position)
        {
            // From here on, a mismatched type code throws rather than returning null as the
            // earlier Create methods do.
            if (reqType == ReqUsage.C.ReqDiamond)
                return ReqItemDiamond.CreateItem(layer, position);
            else
                throw new NotSupportedException(string.Format("'CreateDiamondTile' nie wspierane przez {0}", reqType));
        }
        public static ReqUsage CreateModule(string reqType, DmdOutlinesLayer layer, Point position, double width)
        {
            // Creates an M sheet of the given width; any other code throws.
            if (reqType == ReqUsage.C.ReqSheetM)
                return ReqItemSheetM.CreateItem(layer, position, width);
            else
                throw new NotSupportedException(string.Format("'CreateModule' nie wspierane przez {0}", reqType));
        }
        public static ReqUsage CreateModule(string reqType, DmdOutlinesLayer layer, Point position, double width, double height, UseWaste useWaste)
        {
            // Overload that also passes height and the waste setting to the M sheet handler.
            if (reqType == ReqUsage.C.ReqSheetM)
                return ReqItemSheetM.CreateItem(layer, position, width, height, useWaste);
            else
                throw new NotSupportedException(string.Format("'CreateModule' nie wspierane przez {0}", reqType));
        }
        public static ReqUsage CreateInsulationItem(string reqType, DmdOutlinesLayer layer, Point position, double width, double length, ReqTransport tran)
        {
            // Width and length are passed on to the handlers in the order length, then width.
            switch (reqType)
            {
                case ReqUsage.C.ReqInsulPanel:
                    return ReqItemInsulPanel.CreateInsulationItem(layer, position, length, width, tran);

                case ReqUsage.C.ReqInsulRoll:
                    return ReqItemInsulRoll.CreateInsulationItem(layer, position, length, width, tran);

                default:
                    throw new NotSupportedException(string.Format("'CreateInsulationItem' nie wspierane przez {0}", reqType));
            }
        }
        public static ReqUsage CreateSoffitItem(string reqType, DmdOutlinesLayer layer, Point position, double height, ReqTransport tran, RoofEdgeUnifiedType side)
        {
            // Creates a soffit on the given side with the supplied transport; any other code
            // throws.
            if (reqType == ReqUsage.C.ReqSoffit)
                return ReqItemSoffit.CreateSoffitItem(layer, position, height, tran, side);
            else
                throw new NotSupportedException(string.Format("'CreateSoffitItem' nie wspierane przez {0}", reqType));
        }

        internal static ReqUsage CreateTile(string constReqType, DmdOutlinesLayer calculatingOutlineLayer, Point point)
        {
            // Creates a tile at the given point; any other code throws.
            if (constReqType == ReqUsage.C.ReqTile)
                return ReqItemTile.CreateItem(calculatingOutlineLayer, point);
            else
                throw new NotSupportedException(string.Format("'CreateTile' nie wspierane przez {0}", constReqType));
        }

        public static void Delete(ReqUsage item)
        {
            // A missing reference leaves the layer's HumanAdjustment unchanged.
            if (item.ReqTransportRef == null)
                return; // nic nie usuwamy


            switch (item.ReqTransportRef.ReqType)
            {
                case ReqUsage.C.ReqSheetT:
                    ReqItemSheetT.DeleteItem(item);
                    break;

                case ReqUsage.C.ReqSheetP:
                    ReqItemSheetP.DeleteItem(item);
                    break;

                default:
                    throw new NotSupportedException(string.Format("'Delete' nie wspierane przez {0}", item.ReqTransportRef.ReqType));
            }
            // Reached only after a T or P deletion, since other types throw before the layer is
            // flagged.
            item.OutlineLayer.HumanAdjustment = true;
        }
        public static string SheetCaption(ReqUsage item)
        {
            // "?" marks a missing reference, while an unsupported type gives an empty string, so
            // the two cases stay distinguishable.
            if (item.ReqTransportRef == null)
                return "?";


            switch (item.ReqTransportRef.ReqType)
            {
                case ReqUsage.C.ReqSheetT:
                    // Sheets are labelled with the transport height, formatted in the current
                    // culture.
                    return string.Format("{0}", item.ReqTransportRef.Height);

                case ReqUsage.C.ReqSheetP:
                    return string.Format("{0}", item.ReqTransportRef.Height);

                case ReqUsage.C.ReqSheetM:
                case ReqUsage.C.ReqInsulPanel:
                case ReqUsage.C.ReqInsulRoll:
                    // M sheets and insulation items are labelled with the transport's TempID
                    // instead of a size.
                    return string.Format("{0}", item.ReqTransportRef.TempID);

                default:
                    return string.Empty;

            }
        }

        public static bool PolygonDrawing(ReqUsage item)
        {
            if (item.ReqTransportRef == null)
                return false;

            // Only diamond tiles are drawn as polygons.
            return (item.ReqTransportRef.ReqType == ReqUsage.C.ReqDiamond);
        }

        public static Point[] PatternPoints(ReqUsage item)
        {
            // Without a reference there is nothing to draw, so an empty array is returned.
            if (item.ReqTransportRef == null)
                return new Point[] { };

            // A non-empty stored pattern on the item always wins over the type's default outline.
            if (item.Pattern != null && item.Pattern.Length > 0)
                return MetadataOperation.PatternToArray(item.Pattern);

            switch (item.ReqTransportRef.ReqType)
            {
                case ReqUsage.C.ReqSheetP:
                    return ReqItemSheetP.DefaultPattern(item);

                case ReqUsage.C.ReqSheetT:
                    return ReqItemSheetT.DefaultPattern(item);

                case ReqUsage.C.ReqFlashing:
                    return ReqItemFlashing.DefaultPattern(item);

                case ReqUsage.C.ReqSheetM:
                    // M sheets and soffits read a stored pattern through their handler, while the
                    // other listed types build a default one.
                    return ReqItemSheetM.GetStoredPattern(item);

                case ReqUsage.C.ReqTile:
                    return ReqItemTile.DefaultPattern(item);

                case ReqUsage.C.ReqInsulRoll:
                    return ReqItemInsulRoll.DefaultPattern(item);

                case ReqUsage.C.ReqInsulPanel:
                    return ReqItemInsulPanel.DefaultPattern(item);

                case ReqUsage.C.ReqSoffit:
                    return ReqItemSoffit.GetStoredPattern(item);

                case ReqUsage.C.ReqPvPanel:
                    return ReqItemPvPanel.DefaultPattern(item);

                case ReqUsage.C.ReqDiamond:
                    return ReqItemDiamond.DefaultPattern(item);
                default:
                    // Unlisted types, such as gutters, corners or accessories, return null here,
                    // unlike the empty array returned for a missing reference.
                    return null;
            }
        }

        public static void SetHeight(ReqUsage reqItem, double newHeight)
        {
            if (reqItem.ReqTransportRef == null)
                return;
            // Only T and P sheets change height; other types and a missing reference are ignored.
            switch (reqItem.ReqTransportRef.ReqType)
            {
                case ReqUsage.C.ReqSheetP:
                    ReqItemSheetP.SetHeight(reqItem, newHeight);
                    break;
                case ReqUsage.C.ReqSheetT:
                    ReqItemSheetT.SetHeight(reqItem, newHeight);
                    break;
                default:
                    break;
            }
        }

        public static Point Position(ReqUsage reqItem)
        {
            // ReqTransportRef is read without a null check, and every type other than P and T
            // throws.
            switch (reqItem.ReqTransportRef.ReqType)
            {
                case ReqUsage.C.ReqSheetP:
                    return ReqItemSheetP.Position(reqItem);
                case ReqUsage.C.ReqSheetT:
                    return ReqItemSheetT.Position(reqItem);
                default:
                    throw new NotSupportedException(string.Format("'Position' nie wspierane przez {0}", reqItem.ReqTransportRef.ReqType));
            }
        }

        public static double Height(ReqUsage reqItem)
        {
            // A missing reference or a type other than P or T gives a height of 0. DivideIn relies
            // on this value to find the item's midpoint.
            if (reqItem.ReqTransportRef == null)
                return 0;
            switch (reqItem.ReqTransportRef.ReqType)
            {
                case ReqUsage.C.ReqSheetP:
                    return ReqItemSheetP.Height(reqItem);
                case ReqUsage.C.ReqSheetT:
                    return ReqItemSheetT.Height(reqItem);
            }
            return 0;
        }

        public static double Width(ReqUsage reqItem)
        {
            // Same rule as Height: 0 for a missing reference or any type other than P or T.
            if (reqItem.ReqTransportRef == null)
                return 0;
            switch (reqItem.ReqTransportRef.ReqType)
            {
                case ReqUsage.C.ReqSheetP:
                    return ReqItemSheetP.Width(reqItem);
                case ReqUsage.C.ReqSheetT:
                    return ReqItemSheetT.Width(reqItem);
                default:
                    return 0;
            }
        }
    }
}
