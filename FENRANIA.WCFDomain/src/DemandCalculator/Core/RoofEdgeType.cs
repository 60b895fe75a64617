namespace DemandCalculator.Core
{
    /// <summary>
    /// Kinds of contour edge of a drawn roof, stored as a byte in DmdRoofEdge.RoofEdgeType.
    /// </summary>
    public enum RoofEdgeType : byte
    {
        CONTOUR,
        FLOOR_FROM_DATUM,
        RIDGING,
        SNOW_BARRIER,
        SNOW_GUARD,
        OTHER
    }
}
