namespace DemandCalculator.Helpers {
    /// <summary>
    /// Only two directions, Up (also named Left) and Down.
    /// </summary>
    public enum MoveDirection {
        Up,
        Down,
        Left = Up
    }
}
