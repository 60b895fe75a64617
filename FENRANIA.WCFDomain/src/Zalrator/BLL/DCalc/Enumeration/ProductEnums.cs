namespace Zalrator.BLL.DCalc.Enumeration
{
    /// <summary>
    /// Values of DmdMaterialDefinitionTypeID: 1 is an area (sheet) product, 2 one measured along
    /// edges.
    /// </summary>
    public enum DmdMaterialDefinitionTypeEnum
    {
        Plane = 1,
        Edge = 2,
        HighPlane = 3
    }

    /// <summary>
    /// Values of DmdMaterialDefinitionID for the PV products.
    /// </summary>
    public enum ProductTypeEnum
    {
        PV_PANEL = 25,
        PV_RAIL = 26,
        PV_BRACKET = 28
    }

    /// <summary>
    /// Values of PricingMethodID; P_m, like method 6 of the sheet items, prices on TOTAL_WIDTH.
    /// </summary>
    public enum PricingMethodName
    {
        L_m = 5,
        P_m = 6
    }

    /// <summary>
    /// Named values of the ASSEMBLY_PATTERN calibration; the caption key of each is
    /// TRAPEZOIDCOVERPATTERN_ and the value upper-cased. Any other value is a strip pattern such
    /// as "1010".
    /// </summary>
    public static class TrapezoidCoverPattern
    {
        public const string AllCovered = "AllCovered", OnlyLeft = "OnlyLeft", OnlyRight = "OnlyRight", OnlyLeftAndRight = "OnlyLeftAndRight",
            AllExceptMiddle = "AllExceptMiddle", OnlyMiddle = "OnlyMiddle", UserCustom = "UserCustom";
    }
}

namespace Zalrator.BLL.DCalc.Calabrate
{
    /// <summary>
    /// Values of PricingMethodID used by the insulation items.
    /// </summary>
    public enum PricingMethod
    {
        ByWeight = 7
    }
}
