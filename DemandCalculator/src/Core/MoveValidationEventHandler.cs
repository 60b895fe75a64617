/*
 * Handlers get the sender together with MoveValidationEventArgs.
 */
namespace DemandCalculator.Core {
    public delegate void MoveValidationEventHandler(object sender, MoveValidationEventArgs e);
}
