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
        /// The values are bit flags, so edges can be combined, e.g. Hood | Verge = 9. Each alias
        /// sits before or after its member so that ToString still gives the member's name
        /// (Enum.GetName takes the binary-search hit among equal values, in declaration order).
        /// </summary>
        None = 0,
        Eave = Hood,
        Hood = 1,
        Bottom = Hood,
        OverHood = Hood,
        Ridge = 2,
        Top = Ridge,
        HipRafterAngle = Ridge,
        Gutter = Ridge,
        Basket = 4,
        Valley = Basket,
        Verge = 8,
        Side = Verge,
        Slope = Verge,
        SideLeft = 16,
        Left = SideLeft,
        SlopeLeft = SideLeft,
        SideRight = 32,
        Right = SideRight,
        SlopeRight = SideRight,
        Support = 64,
        KneeWall = 128,
        /// <summary>
        /// No bit is left for it, so it takes both of the two above.
        /// </summary>
        EtherGutter = Support | KneeWall,
        /// <summary>
        /// All is 255, so it sets every bit.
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
        OutsideContourLeft = SideLeft,
        SideRight = 32,
        OutsideContourRight = SideRight,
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
