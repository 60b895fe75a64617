/*
 * Max and Count both equal 9, the number of tools listed before Max, and Area and Edit are other
 * names for ShapeDraw and ShapeEdit.
 */
namespace DemandCalculator.Tools {
    public enum ToolType {
        Pointer,
        ShapeDraw,
        Move,
        ShapeEdit,
        CuttingLine,
        Hand,
        FindPoint,
        ShapeModify,
        ShapeAdd,
        Max,
        Area = ShapeDraw,
        Edit = ShapeEdit,
        Count = Max,
    }
}
