/*
 * Carries a requested and a current position to move handlers; a handler adjusts the move by
 * overwriting NewValue.
 */
using System;
using System.Windows;

namespace DemandCalculator.Core
{
    public class MoveValidationEventArgs : EventArgs
    {
        public Point NewValue { get; set; }

        public Point OldValue { get; set; }

        public MoveValidationEventArgs(Point newValue, Point oldValue)
        {
            this.NewValue = newValue;
            this.OldValue = oldValue;
        }
    }
}
