using System;
using System.Windows;
using System.Windows.Input;

namespace DemandCalculator.Helpers
{
    /// <summary>
    /// Tells a double click from button releases: a second release on the same sender within
    /// 500 ms and 4 pixels of the first is a double click.
    /// </summary>
    public static class MouseButtonHelper
    {
        private const double DoubleClickMilliseconds = 500;
        private const double MaxMoveDistance = 4;

        private static DateTime lastClickTime;
        private static Point lastPosition;
        private static object lastSender;

        public static bool IsDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Point position = e.GetPosition(null);
            DateTime now = DateTime.Now;
            bool isDoubleClick = sender == lastSender
                && (now - lastClickTime).TotalMilliseconds <= DoubleClickMilliseconds
                && (position - lastPosition).Length <= MaxMoveDistance;

            // A double click is not the first click of the next one.
            lastSender = isDoubleClick ? null : sender;
            lastClickTime = now;
            lastPosition = position;
            return isDoubleClick;
        }
    }
}
