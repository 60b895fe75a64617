/*
 * Handlers get the sender and ResizeValidationEventArgs, the same argument type the Y handler
 * uses.
 */
namespace DemandCalculator.Core
{
    public delegate void ResizeXValidationEventHandler(object sender, ResizeValidationEventArgs e);
}
