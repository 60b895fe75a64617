/*
 * Handlers get the sender and ResizeValidationEventArgs, the same argument type the X handler
 * uses.
 */
namespace DemandCalculator.Core {
    public delegate void ResizeYValidationEventHandler(object sender, ResizeValidationEventArgs e);
}
