/*
 * Swaps an item with its left or right neighbour in place, so the item moves one position. The
 * index must have a neighbour on the chosen side.
 */
using System.Collections.Generic;

namespace DemandCalculator.Helpers
{
    public static class ListExtensions
    {
        public static void Move<T>(this IList<T> list, int iIndexToMove, MoveDirection direction)
        {
            if (direction == MoveDirection.Left)
            {
                // Any direction other than Left is handled as a move to the right.
                T item = list[iIndexToMove - 1];
                list[iIndexToMove - 1] = list[iIndexToMove];
                list[iIndexToMove] = item;
            }
            else
            {
                T item = list[iIndexToMove + 1];
                list[iIndexToMove + 1] = list[iIndexToMove];
                list[iIndexToMove] = item;
            }
        }
    }
}
