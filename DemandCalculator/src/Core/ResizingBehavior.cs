/*
 * Three modes: none, text only, or text together with a resize.
 */
namespace DemandCalculator.Core {
    public enum ResizingBehavior {
        None,
        OnlyText,
        TextAndResize
    }
}
