namespace DemandCalculator.Tools
{
    /// <summary>
    /// Adds a new shape point by point at the edit cross. It works as ToolShapeModify, whose
    /// outline starts empty when the given shape has no polygon on the surface yet.
    /// </summary>
    public class ToolShapeAdd : ToolShapeModify
    {
    }
}
