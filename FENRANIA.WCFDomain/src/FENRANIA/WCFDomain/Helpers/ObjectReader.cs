/*
 * Builds quantity summaries of a roof model for display: outline areas, roof edge lengths by kind
 * and corner point counts by kind. DmdObjectReader registers one ObjectItemInfo per summary line.
 * Each one pairs a resource symbol and a unit with an ObjectReader subclass and hands that reader
 * the shared DmdObject. DmdObjectReader.Read fills every reader's Items list, and only after that
 * do GetTotalString and GetSummaryString show anything. GetTotalString sums the quantities and
 * GetSummaryString lists the single elements, formatted by the reader's ObjectReaderKind. The edge
 * and corner subclasses differ only in the flag or corner type their constructors store for the
 * shared Read filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip.Compression;
using Newtonsoft.Json;
using FENRANIA.Localization;
using Svg;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;

namespace FENRANIA.WCFDomain.Helpers
{
    /// <summary>
    /// One element found by a reader; StyleID and LocalizationPointer tie the listed quantity back
    /// to the model part it came from.
    /// </summary>
    public class ObjectReaderItem
    {
        public string ReaderItemName { get; set; } // name of an element
        public string StyleID { get; set; }
        public double Qty { get; set; } // numerical value
        public object LocalizationPointer { get; set; } // pointer to object like DmdOutline, DmdWall, dmdRoofEdge...
    }

    /// <summary>
    /// Base for all readers: Items starts empty and Read only appends to it, so DmdObject must be
    /// set before Read and a second Read lists each element twice.
    /// </summary>
    public abstract class ObjectReader
    {
        public ObjectReader()
        {
            Items = new List<Helpers.ObjectReaderItem>();
        }

        /// <summary>
        /// Chooses how DmdObjectReader.FormatElement renders each item, e.g. with an area unit, a
        /// length unit or the name only.
        /// </summary>
        public ObjectReaderKind ObjectReaderKind
        { get; set; }

        /// <summary>
        /// Empty here; subclasses call it first and then append their own items.
        /// </summary>
        public virtual void Read()
        {
        }

        public List<ObjectReaderItem> Items
        { get; set; }

        public DmdObject DmdObject
        { get; set; }
    }

    public class AreaObjectReader : ObjectReader
    {
        public AreaObjectReader()
        {
            ObjectReaderKind = ObjectReaderKind.Area;
        }

        /// <summary>
        /// Adds one item per outline with its area as Qty; an outline named "P1" gets the StyleID
        /// "P1_selection".
        /// </summary>
        public override void Read()
        {
            base.Read();

            foreach (var item in DmdObject.DmdOutlines)
            {
                Items.Add(new ObjectReaderItem
                              {
                                  ReaderItemName = item.OutlineName,
                                  StyleID = string.Format("{0}_selection", item.OutlineName),
                                  LocalizationPointer = item,
                                  Qty = item.OutlineArea
                              });
            }
        }
    }

    public class RoofEdgeReader : ObjectReader
    {
        /// <summary>
        /// Bit flag that Read tests on each edge; only the subclass constructors set it.
        /// </summary>
        protected RoofEdgeType edgeType;

        public RoofEdgeReader()
        {
            ObjectReaderKind = ObjectReaderKind.Flashings;
        }

        /// <summary>
        /// Names the class after the RoofEdgeUnifiedType value equal to the whole edge-type byte,
        /// except that any edge with the Support bit is named Side; ids 3 and 7 then give
        /// "Side_3_7".
        /// </summary>
        public static string GetStyleID(byte edgeType, int id1, int id2)
        {
            string objectClass = ((RoofEdgeUnifiedType)edgeType).ToString();

            if (MathAlgorithms.IsBitSet(edgeType, (byte)RoofEdgeType.Support))
            {
                objectClass = RoofEdgeUnifiedType.Side.ToString();
            }

            return string.Format("{0}_{1}_{2}", objectClass, id1, id2);
        }

        public override void Read()
        {
            base.Read();

            foreach (var roof in DmdObject.DmdObjectRoofs)
            {
                // Matches by bit, not by equality, so an edge whose type carries several flags is
                // listed by every reader whose flag it has.
                foreach (var edge in roof.EdgeList.Where(p => MathAlgorithms.IsBitSet(p.RoofEdgeType, (byte)edgeType)).ToList())
                {
                    // The raw Distance() is divided by 1000 and rounded to two decimals, so 4567
                    // becomes 4.57.
                    var dist = Math.Round(edge.Distance() / 1000, 2);

                    // Names the edge by its end point ids, e.g. "3->7".
                    Items.Add(
                        new ObjectReaderItem
                                {
                                    ReaderItemName = string.Format("{0}->{1}", edge.PID1, edge.PID2),
                                    StyleID = GetStyleID(edge.RoofEdgeType, edge.PID1, edge.PID2),
                                    LocalizationPointer = edge,
                                    Qty = dist
                                });
                }
            }
        }
    }

    public class RoofEdgeHoodReader : RoofEdgeReader
    {
        public RoofEdgeHoodReader() : base()
        { edgeType = RoofEdgeType.Hood; }
    }

    public class RoofEdgeRidgeReader : RoofEdgeReader
    {
        public RoofEdgeRidgeReader()
            : base()
        { edgeType = RoofEdgeType.Ridge; }
    }

    public class RoofEdgeBasketReader : RoofEdgeReader
    {
        public RoofEdgeBasketReader()
            : base()
        { edgeType = RoofEdgeType.Basket; }
    }

    public class RoofEdgeVergeReader : RoofEdgeReader
    {
        public RoofEdgeVergeReader()
            : base()
        { edgeType = RoofEdgeType.Verge; }
    }

    public class CornerReader : ObjectReader
    {
        /// <summary>
        /// Unlike the edge flag, this is compared for exact equality with each point's CornerType.
        /// </summary>
        protected CornerType cornerType;

        public CornerReader()
        {
            ObjectReaderKind = ObjectReaderKind.Corners;
        }

        /// <summary>
        /// Uses the GutterEndingType member with the same number as the corner style, plus the
        /// point id, e.g. "{name}_12".
        /// </summary>
        public static string GetStyleID(byte cornerStyle, int id)
        {
            string objectClass = ((GutterEndingType)cornerStyle).ToString();
            return string.Format("{0}_{1}", objectClass, id);
        }

        public override void Read()
        {
            base.Read();

            foreach (var roof in DmdObject.DmdObjectRoofs)
            {
                foreach (var point in roof.PointsList.Where(p => p.CornerType == cornerType).ToList())
                {
                    // Qty is 1 per point, so SummaryQty for a corner reader is the number of
                    // matching points.
                    Items.Add(
                        new ObjectReaderItem
                        {
                            ReaderItemName = string.Format("{0}", point.PID),
                            StyleID = GetStyleID((byte)point.CornerType, point.PID),
                            LocalizationPointer = point,
                            Qty = 1
                        });
                }
            }
        }
    }

    public class InsideCorner90Reader : CornerReader
    {
        public InsideCorner90Reader()
        { cornerType = CornerType.InsideCorner90; }
    }

    public class InsideCornerUntypicalReader : CornerReader
    {
        public InsideCornerUntypicalReader()
        { cornerType = CornerType.InsideCornerUntypical; }
    }

    public class OutsideCorner90Reader : CornerReader
    {
        public OutsideCorner90Reader()
        { cornerType = CornerType.OutsideCorner90; }
    }

    public class OutsideCornerUntypicalReader : CornerReader
    {
        public OutsideCornerUntypicalReader()
        { cornerType = CornerType.OutsideCornerUntypical; }
    }

    public class EndCapLeftReader : CornerReader
    {
        public EndCapLeftReader()
        { cornerType = CornerType.EndCapLeft; }
    }

    public class EndCapLeftOrRightReader : CornerReader
    {
        public EndCapLeftOrRightReader()
        { cornerType = CornerType.EndCapLeftOrRight; }
    }

    public class EndCapRightReader : CornerReader
    {
        public EndCapRightReader()
        { cornerType = CornerType.EndCapRight; }
    }

    /// <summary>
    /// One summary line: a resource symbol for its caption, a unit text, and the reader that
    /// supplies its quantities.
    /// </summary>
    public class ObjectItemInfo
    {
        private DmdObject dmdObject;

        public ObjectItemInfo(DmdObject obj, ObjectReader reader)
        {
            dmdObject = obj;
            Reader = reader;
            // The reader has no other source for the model, and its Read walks DmdObject directly.
            reader.DmdObject = obj;
        }

        public string ObjectItemInfoSymbol
        {
            get;
            set;
        }

        public string ObjectItemInfoName
        {
            get
            {
                return LocalizedStrings.GetGlobalResourceString(ObjectItemInfoSymbol);
            }
        }

        public double SummaryQty
        {
            get
            {
                // Sums over whatever Read has added so far, so it is 0 before DmdObjectReader.Read
                // runs.
                return Reader.Items.Sum(k => k.Qty);
            }
        }

        public string Uom
        {
            get;
            set;
        }

        public ObjectReader Reader
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Owns the fixed list of summary lines for one model; the constructor registers them but reads
    /// nothing yet.
    /// </summary>
    public class DmdObjectReader
    {
        private DmdObject dmdObject;

        public DmdObjectReader(DmdObject dmdObj)
        {
            dmdObject = dmdObj;
            RegisterInfoElements();
        }

        /// <summary>
        /// Area items show as "[P1=12.5m²]", flashings with "m", corners as the bare name, and an
        /// unlisted kind as an empty string.
        /// </summary>
        private string FormatElement(ObjectReaderItem item, ObjectReaderKind kind)
        {
            switch (kind)
            {
                case ObjectReaderKind.Area:
                    return string.Format("[{0}={1}m²]", item.ReaderItemName, item.Qty);
                case ObjectReaderKind.Flashings:
                    return string.Format("[{0}={1}m]", item.ReaderItemName, item.Qty);
                case ObjectReaderKind.Corners:
                    return string.Format("[{0}]", item.ReaderItemName);
                case ObjectReaderKind.Accesories:
                    return string.Format("[{0}={1}]", item.ReaderItemName, item.Qty);
                default:
                    return string.Empty;
            }
        }

        public string GetTotalString(string objectItemInfoSymbol)
        {
            // The symbol must match a registered ObjectItemInfoSymbol, and the first match wins;
            // the result is e.g. "12.5 m2".
            var item = InfoElements.Where(p => p.ObjectItemInfoSymbol == objectItemInfoSymbol).FirstOrDefault();

            return string.Format("{0} {1}", item.SummaryQty, item.Uom);
        }

        public string GetSummaryString(string objectItemInfoSymbol)
        {
            string summaryStr = string.Empty;

            var item = InfoElements.Where(p => p.ObjectItemInfoSymbol == objectItemInfoSymbol).FirstOrDefault();

            // Each element is followed by ", ", the last one too, so two edges give "[3->7=4.57m],
            // [7->9=2.1m], ".
            foreach (var inner in item.Reader.Items)
            {
                summaryStr += FormatElement(inner, item.Reader.ObjectReaderKind) + ", ";
            }

            return summaryStr;
        }

        /// <summary>
        /// Registers eleven lines in display order; each gets its own new reader, so no reader
        /// state is shared between lines.
        /// </summary>
        private void RegisterInfoElements()
        {
            InfoElements = new List<ObjectItemInfo>();

            // area
            InfoElements.Add(new ObjectItemInfo(dmdObject, new AreaObjectReader())
            {
                ObjectItemInfoSymbol = "AREA",
                Uom = "m2",
            });

            // edge types - hood
            InfoElements.Add(new ObjectItemInfo(dmdObject, new RoofEdgeHoodReader())
            {
                ObjectItemInfoSymbol = "ROOFEDGETYPE_HOOD",
                Uom = "m"
            });

            // edge types - ridge
            InfoElements.Add(new ObjectItemInfo(dmdObject, new RoofEdgeRidgeReader())
            {
                ObjectItemInfoSymbol = "ROOFEDGETYPE_RIDGE",
                Uom = "m"
            });

            // edge types - basket
            InfoElements.Add(new ObjectItemInfo(dmdObject, new RoofEdgeBasketReader())
            {
                ObjectItemInfoSymbol = "ROOFEDGETYPE_BASKET",
                Uom = "m"
            });

            // edge types - verge
            InfoElements.Add(new ObjectItemInfo(dmdObject, new RoofEdgeVergeReader())
            {
                ObjectItemInfoSymbol = "ROOFEDGETYPE_VERGE",
                Uom = "m"
            });

            // corner types - in90
            InfoElements.Add(new ObjectItemInfo(dmdObject, new InsideCorner90Reader())
            {
                ObjectItemInfoSymbol = "CORNERTYPE_INSIDECORNER90",
                Uom = "szt"
            });

            // corner types - inunt
            InfoElements.Add(new ObjectItemInfo(dmdObject, new InsideCornerUntypicalReader())
            {
                ObjectItemInfoSymbol = "CORNERTYPE_INSIDECORNERUNTYPICAL",
                Uom = "szt"
            });

            // corner types - out90
            InfoElements.Add(new ObjectItemInfo(dmdObject, new OutsideCorner90Reader())
            {
                ObjectItemInfoSymbol = "CORNERTYPE_OUTSIDECORNER90",
                Uom = "szt"
            });

            // corner types - outunt
            InfoElements.Add(new ObjectItemInfo(dmdObject, new OutsideCornerUntypicalReader())
            {
                ObjectItemInfoSymbol = "CORNERTYPE_OUTSIDECORNERUNTYPICAL",
                Uom = "szt"
            });

            // corner types - endcapleft
            InfoElements.Add(new ObjectItemInfo(dmdObject, new EndCapLeftReader())
            {
                ObjectItemInfoSymbol = "CORNERTYPE_ENDCAPLEFT",
                Uom = "szt"
            });

            // corner types - endcapright
            InfoElements.Add(new ObjectItemInfo(dmdObject, new EndCapRightReader())
            {
                ObjectItemInfoSymbol = "CORNERTYPE_ENDCAPRIGHT",
                Uom = "szt"
            });
        }

        public IList<ObjectItemInfo> InfoElements
        {
            get;
            set;
        }

        public void Read()
        {
            // Must run before the totals or summaries are read, and only once, because readers
            // append without clearing.
            foreach (var item in InfoElements)
            {
                item.Reader.Read();
            }
        }
    }
}
