using BASL.Enumaration;

namespace Zalrator.BLL.DCalc.Enumeration
{
    /// <summary>
    /// Error is returned instead of an exception when the location test fails.
    /// </summary>
    public enum PolygonLocation
    {
        /// <summary>
        /// local polygon is inside
        /// </summary>
        Inside,
        /// <summary>
        /// local polygon outside 
        /// </summary>
        Outside,
        /// <summary>
        /// on local polygon edge
        /// </summary>
        Edge,
        /// <summary>
        /// local polygon in in outside polygon
        /// </summary>
        Vertex,
        /// <summary>
        /// exception occured during operation
        /// </summary>
        Error
    }

    /// <summary>
    /// Tells whether a calibration value is read as an integer or as a flag.
    /// </summary>
    public enum CalibrationType : byte
    {
        Int,
        Bool
    }

    /// <summary>
    /// The 90 members are right-angle corners; Untypical covers every other angle.
    /// </summary>
    public enum CornerType : byte
    {
        None,
        OutsideCorner90,
        InsideCorner90,
        OutsideCornerUntypical,
        InsideCornerUntypical,
        EndCapLeft,
        EndCapRight,
        /// <summary>
        /// EndCapLeftOrRight is for ends where the side is not yet decided.
        /// </summary>
        EndCapLeftOrRight
    }

    public enum DiamondTileAssembly : byte
    {
        /// <summary>
        /// WholeTilesOnly leaves gaps instead of cutting tiles; FillSpace cuts tiles to fill the
        /// area.
        /// </summary>
        WholeTilesOnly,
        FillSpace
    }

    /// <summary>
    /// The values are explicit, so stored or serialized numbers must not change. None (no
    /// rounding) is handled like RealLength.
    /// </summary>
    public enum DimensionRoundingMethod
    {
        RealLength = 0,
        None = 1,
        GroupingLength = 2
    }

    public enum DocumentFormat
    {
        Xml,
        Json
    }

    public enum DraftView : byte
    {
        Real,
        WithSlope
    }

    public enum DrawingMode : byte
    {
        Draft,
        Deploy
    }

    public enum DropdownPipeConnectorType : byte
    {
        Simple,
        Elbow,
        Bottom
    }

    /// <summary>
    /// DISCRETE, Overlap and FromCornerToCorner are other names of WholeElements. In this file each
    /// alias sits before or after its member so that ToString still gives the member's name
    /// (Enum.GetName takes the binary-search hit among equal values, in declaration order).
    /// </summary>
    public enum FlashingAssemblyMode : byte
    {
        DISCRETE = WholeElements,
        Overlap = WholeElements,
        WholeElements = 0,
        FromCornerToCorner = WholeElements,
        SharedElements
    }

    public delegate void GenerateHandler(object sender);

    /// <summary>
    /// Keeps the same order as CornerType, so ending kinds line up between the two enums.
    /// </summary>
    public enum GutterEndingType : byte
    {
        None,
        LeftCap,
        RightCap,
        OuterCorner90,
        InnerCorner90,
        OuterCornerCustom,
        InnerCornerCustom,
        LeftOrRightCap
    }

    /// <summary>
    /// Units go from smallest to largest, so a higher value means a larger unit; MetricUnits
    /// follows the same order.
    /// </summary>
    public enum ImperialUnits
    {
        line,
        inch,
        foot
    }

    /// <summary>
    /// The value equals the number of layers, so it can be cast straight to an int count.
    /// </summary>
    public enum LayersCount : byte
    {
        One = 1,
        Two = 2
    }

    public enum LengthType : byte
    {
        Sheet,
        Roll
    }

    public enum MeasurementSystem
    {
        Metric,
        Imperial
    }

    public enum MetricUnits
    {
        mm,
        cm,
        m
    }

    /// <summary>
    /// ParallelBond lines modules up in columns, while StretcherBond offsets each row.
    /// </summary>
    public enum ModulesAssemblyMethod : byte
    {
        ParallelBond,
        StretcherBond
    }

    /// <summary>
    /// Byte values group offer lines into sections, and the enum order may set the order of
    /// sections.
    /// </summary>
    public enum OfferSection : byte
    {
        Roofing,
        RoofInsulation,
        Accessories,
        Guttering,
        Soffit,
        Pv,
        Other,
        Service
    }

    /// <summary>
    /// Chooses which columns and totals appear on a printed offer.
    /// </summary>
    public enum PrintVersion : byte
    {
        With_Vat_Price_And_Currency = Full,
        Full = 0,
        acceptor = Full,
        Without_Vat_Price = WithoutVAT,
        WithoutVAT = 1,
        OnlyValueSummary,
        Not_Valid = OnlyQty,
        OnlyQty = 3,
        WithoutDiscount,
        Gross_Price = WithoutDiscount
    }

    public enum PvMountPlace : byte
    {
        Middle,
        Edge
    }

    public enum PvPanelAssemblyMode : byte
    {
        Auto,
        VerticalRowsOnly
    }

    public enum RectangleEdge
    {
        Left,
        Right,
        Top,
        Bottom
    }

    public enum RoofingAssemblyDirectionHorizontal : byte
    {
        Left = FromLeft,
        FromLeft = 0,
        FromRight
    }

    public enum RoofingAssemblyDirectionVertical : byte
    {
        FromTop,
        FromBottom,
        FromDown = FromBottom
    }

    public enum RoofingAssemblyMode : byte
    {
        MaxifySheet = Longest,
        Longest = 0,
        Proportional,
        DividingLines
    }

    public enum RoofingAssemblyPlane : byte
    {
        X1Axis = Vertical,
        Vertical = 0,
        Horizontal
    }

    public enum RoofingProfilesRoundMethod
    {
        Rounding,
        Grouping
    }

    /// <summary>
    /// Tracks how far a sheet scan has got: nothing found, start found, then end found.
    /// </summary>
    internal enum SheetCompeted
    {
        NotCompleted,
        BeginFound,
        EndFound
    }

    internal enum SheetEndType
    {
        NotDefined,
        BeginSheet,
        EndSheet
    }

    public enum SheetJoinType : byte
    {
        None,
        Merge,
        Split
    }

    /// <summary>
    /// YP and YK hold the start and end of a sheet along Y; the length is YK - YP.
    /// </summary>
    public struct SheetSizeV
    {
        public double YP;
        public double YK;
    }

    public enum ShowText : byte
    {
        None,
        Simplified,
        Full
    }

    /// <summary>
    /// How slope is given: Real is a plain ratio, Percent is that ratio times 100, Degree is an
    /// angle; e.g. 1.0 = 100% = 45°. SkeletonToRidge marks an outline built from a roof skeleton.
    /// </summary>
    public enum SlopeType : byte
    {
        Specified = Real,
        Real = 0,
        ByPercentage = Percent,
        Percent = 1,
        Deg = Degree,
        Degree = 2,
        ByDegrees = Degree,
        SkeletonToRidge
    }

    /// <summary>
    /// All is both Outer and Corner.
    /// </summary>
    public enum SoffitBorderType : byte
    {
        Common,
        Outer,
        Corner,
        All
    }

    public enum SoffitMountingMethod : byte
    {
        Straight,
        Herringbone
    }

    public enum SoffitMountingPlane : byte
    {
        Vertical = PerpendicularToFacade,
        PerpendicularToFacade = 0,
        ParallelToSlope
    }

    /// <summary>
    /// YesSplitInto2Parts lets an offcut be reused as two pieces instead of one.
    /// </summary>
    public enum UseWaste : byte
    {
        No,
        Yes,
        YesSplitInto2Parts
    }

}
