using ClipperLib;
using System.Drawing.Drawing2D;
using FENRANIA.WCFDomain.Helpers;
using Svg;
using Svg.Transforms;
using System.Xml.Schema;
using System.Xml.Serialization;
using FENRANIA.WCFDomain.Core.ModernRoofLib;

namespace Zalrator.BLL.DCalc.Enumeration
{
    /// <summary>
    /// Rodzaj krawedzi dla dachowki
    /// </summary>
    public enum RoofEdgeType : byte
    {
        /// <summary>
        /// The values are bit flags, so edges can be combined, e.g. Hood | Verge = 9.
        /// </summary>
        None = 0,
        Hood = 1,
        Ridge = 2,
        Basket = 4,
        Verge = 8,
        SideLeft = 16,
        SideRight = 32,
        /// <summary>
        /// All is 255, so it sets every bit, including bits that no named member uses.
        /// </summary>
        All = 255
    }

    /// <summary>
    /// Same bit layout as RoofEdgeType, except that Hood is named Eaves and Verge is named Side.
    /// </summary>
    public enum RoofEdgeUnifiedType : byte
    {
        None = 0,
        Eaves = 1,
        Ridge = 2,
        Basket = 4,
        Side = 8,
        SideLeft = 16,
        SideRight = 32,
        All = 255
    }

    /// <summary>
    /// Rodzaj krawedzi dla <seealso cref="Zalrator.BLL.DCalc.Model.RoofTile"/>      
    /// <remarks>*NEW in 5.3</remarks>
    /// </summary>
    public enum RoofTileType : byte
    {
        None = 0,
        Eaves = 1,
        Ridge = 2,
        /// <summary>
        /// Value 4 is not used here, so Basket from the other edge enums has no match in this type.
        /// </summary>
        Side = 8,
        SideLeft = 16,
        SideRight = 32,
    }

}
