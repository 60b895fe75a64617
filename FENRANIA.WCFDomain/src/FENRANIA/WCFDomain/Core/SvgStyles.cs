/*
 * Supplies named SVG style presets and maps roof edge types to them. Each preset pairs a
 * space-separated style name with a dictionary of SVG attribute defaults. Every property getter
 * builds a new StyleStruct and a new dictionary on each read, so changing a returned dictionary
 * does not affect later reads. svgedgestyle casts a raw byte to RoofEdgeUnifiedType and returns
 * the matching edge preset, or the plain segment preset otherwise. Dictionary values are of mixed
 * kinds (System.Drawing.Color, string and int), so code reading DefaultStyles cannot assume a
 * single value type.
 */
using Zalrator.BLL.DCalc.Enumeration;
using System.Collections.Generic;
using System.Drawing;

namespace FENRANIA.WCFDomain.Core
{
    /// <summary>
    /// A struct that holds a reference-type dictionary: copying a StyleStruct copies only the
    /// reference, so the copies share one dictionary.
    /// </summary>
    public struct StyleStruct
    {
        /// <summary>
        /// May hold several space-separated names, as in "svg-selection svg-hood", and several
        /// presets share the same value.
        /// </summary>
        public string StyleName { get; set; }
        /// <summary>
        /// Keys are SVG attribute names such as "stroke" and "stroke-width"; values are typed as
        /// object.
        /// </summary>
        public Dictionary<string, object> DefaultStyles { get; set; }
    }

    public static class SvgStyles
    {
        /// <summary>
        /// The cast does not validate the byte, so a value that matches no listed member falls to
        /// the default svgsegment style. For example, the byte for Eaves returns svghood (red,
        /// stroke-width "4"), and Side, SideLeft and SideRight all return the orange svgverge
        /// style.
        /// </summary>
        public static StyleStruct svgedgestyle(byte roofEdgeType) {
            switch ((RoofEdgeUnifiedType)roofEdgeType)
            {
                case RoofEdgeUnifiedType.Basket:
                    return svgbasket;
                case RoofEdgeUnifiedType.Eaves:
                    return svghood;
                case RoofEdgeUnifiedType.Ridge:
                    return svgridge;
                case RoofEdgeUnifiedType.Side:
                case RoofEdgeUnifiedType.SideLeft:
                case RoofEdgeUnifiedType.SideRight:
                    return svgverge;
                default:
                    return svgsegment;
            }
        }

        /// <summary>
        /// Has the same attributes and values as svgsegment; only the style name differs. With
        /// fill-opacity "0" the fill colour does not show, so shapes appear as black outlines.
        /// </summary>
        public static StyleStruct svgframestyle
        {
            get
            {
                return new StyleStruct
                {
                    StyleName = "svg-frame-style",
                    DefaultStyles = new Dictionary<string, object>
                    {
                        { "stroke", Color.Black },
                        { "fill", Color.Black },
                        { "fill-opacity", "0" },
                        { "stroke-width", "1" }
                    }
                };
            }
        }

        /// <summary>
        /// The fallback returned by svgedgestyle for edge types with no case of their own.
        /// </summary>
        public static StyleStruct svgsegment
        {
            get
            {
                return new StyleStruct
                {
                    StyleName = "svg-segment-style",
                    DefaultStyles = new Dictionary<string, object>
                    {
                        { "stroke", Color.Black },
                        { "fill", Color.Black },
                        { "fill-opacity", "0" },
                        { "stroke-width", "1" }
                    }
                };
            }
        }

        /// <summary>
        /// Adds a Courier New font-family to the segment attributes for text labels.
        /// </summary>
        public static StyleStruct svgsegmentlabel
        {
            get
            {
                return new StyleStruct
                {
                    StyleName = "svg-segment-label-style",
                    DefaultStyles = new Dictionary<string, object>
                    {
                        { "stroke", Color.Black },
                        { "fill", Color.Black },
                        { "fill-opacity", "0" },
                        { "stroke-width", "1" },
                        { "font-family", "Courier New" }
                    }
                };
            }
        }

        /// <summary>
        /// Holds the same five entries as svgsegmentlabel, listed in a different order, under its
        /// own style name.
        /// </summary>
        public static StyleStruct svgsegmentmeasure
        {
            get
            {
                return new StyleStruct
                {
                    StyleName = "svg-segment-measure-style",
                    DefaultStyles = new Dictionary<string, object>
                    {
                        { "stroke", Color.Black },
                        { "fill", Color.Black },
                        { "fill-opacity", "0" },
                        { "font-family", "Courier New" },
                        { "stroke-width", "1" }
                    }
                };
            }
        }

        /// <summary>
        /// An orange version of the frame attributes, with fill hidden by fill-opacity "0".
        /// </summary>
        public static StyleStruct svgparamframestyle
        {
            get
            {
                return new StyleStruct
                {
                    StyleName = "svg-segment-frame-style",
                    DefaultStyles = new Dictionary<string, object>
                    {
                        { "stroke", Color.Orange },
                        { "fill", Color.Orange },
                        { "fill-opacity", "0" },
                        { "stroke-width", "1" }
                    }
                };
            }
        }

        /// <summary>
        /// Unlike the segment styles, it has no fill-opacity entry, and stroke-width is the int 1
        /// rather than the string "1".
        /// </summary>
        public static StyleStruct svgparamcaptionstyle
        {
            get
            {
                return new StyleStruct
                {
                    StyleName = "svg-param-caption-style",
                    DefaultStyles = new Dictionary<string, object>
                    {
                        { "stroke", Color.Red },
                        { "fill", Color.Red },
                        { "font-family", "Segoe UI" },
                        { "stroke-width", 1 }
                    }
                };
            }
        }

        /// <summary>
        /// The same attribute set as svgparamcaptionstyle, in black instead of red.
        /// </summary>
        public static StyleStruct svgroofcaptionstyle
        {
            get
            {
                return new StyleStruct
                {
                    StyleName = "svg-roof-caption-style",
                    DefaultStyles = new Dictionary<string, object>
                    {
                        { "stroke", Color.Black },
                        { "fill", Color.Black },
                        { "font-family", "Segoe UI" },
                        { "stroke-width", 1 }
                    }
                };
            }
        }

        /// <summary>
        /// Shares the style name "svg-roof-caption-style" with svgroofcaptionstyle and differs from
        /// it only in its blue colours.
        /// </summary>
        public static StyleStruct svgerrorcaptionstyle
        {
            get
            {
                return new StyleStruct
                {
                    StyleName = "svg-roof-caption-style",
                    DefaultStyles = new Dictionary<string, object>
                    {
                        { "stroke", Color.Blue },
                        { "fill", Color.Blue },
                        { "font-family", "Segoe UI" },
                        { "stroke-width", 1 }
                    }
                };
            }
        }

        /// <summary>
        /// Uses Color.Transparent for fill and int values for fill-opacity and stroke-width, which
        /// is the stroke-width 2 outline variant.
        /// </summary>
        public static StyleStruct svgoutline
        {
            get
            {
                return new StyleStruct
                {
                    StyleName = "svg-selection svg-outline",
                    DefaultStyles = new Dictionary<string, object>
                    {
                        { "stroke", Color.Black },
                        { "fill", Color.Transparent },
                        { "fill-opacity", 0 },
                        { "stroke-width", 2 }
                    }
                };
            }
        }

        /// <summary>
        /// Returned by svgedgestyle for Eaves edges. Like svgridge, svgbasket and svgverge, it has
        /// the style name "svg-selection svg-hood" and stroke-width "4", and the four differ only
        /// in colour.
        /// </summary>
        public static StyleStruct svghood
        {
            get
            {
                return new StyleStruct
                {
                    StyleName = "svg-selection svg-hood",
                    DefaultStyles = new Dictionary<string, object>
                    {
                        { "stroke", Color.Red },
                        { "fill", Color.Red },
                        { "fill-opacity", "0" },
                        { "stroke-width", "4" }
                    }
                };
            }
        }

        /// <summary>
        /// Returned for Ridge edges; blue stroke and fill.
        /// </summary>
        public static StyleStruct svgridge
        {
            get
            {
                return new StyleStruct
                {
                    StyleName = "svg-selection svg-hood",
                    DefaultStyles = new Dictionary<string, object>
                    {
                        { "stroke", Color.Blue },
                        { "fill", Color.Blue },
                        { "fill-opacity", "0" },
                        { "stroke-width", "4" }
                    }
                };
            }
        }

        /// <summary>
        /// Its stroke-width "14" is far wider than the edge presets' "4". svgedgestyle never
        /// returns it.
        /// </summary>
        public static StyleStruct svgcorner
        {
            get
            {
                return new StyleStruct
                {
                    StyleName = "svg-selection svg-corner",
                    DefaultStyles = new Dictionary<string, object>
                    {
                        { "stroke", Color.Green },
                        { "fill", Color.Green },
                        { "fill-opacity", "0" },
                        { "stroke-width", "14" }
                    }
                };
            }
        }

        /// <summary>
        /// Returned for Basket edges; green, the same colour as svgcorner but with the narrow edge
        /// width.
        /// </summary>
        public static StyleStruct svgbasket
        {
            get
            {
                return new StyleStruct
                {
                    StyleName = "svg-selection svg-hood",
                    DefaultStyles = new Dictionary<string, object>
                    {
                        { "stroke", Color.Green },
                        { "fill", Color.Green },
                        { "fill-opacity", "0" },
                        { "stroke-width", "4" }
                    }
                };
            }
        }

        /// <summary>
        /// Returned for the Side, SideLeft and SideRight edge types; orange stroke and fill.
        /// </summary>
        public static StyleStruct svgverge
        {
            get
            {
                return new StyleStruct
                {
                    StyleName = "svg-selection svg-hood",
                    DefaultStyles = new Dictionary<string, object>
                    {
                        { "stroke", Color.Orange },
                        { "fill", Color.Orange },
                        { "fill-opacity", "0" },
                        { "stroke-width", "4" }
                    }
                };
            }
        }
    }
}
