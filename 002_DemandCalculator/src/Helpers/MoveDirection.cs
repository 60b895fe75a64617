namespace DemandCalculator.Helpers {
    /// <summary>
    /// Only two directions, Up and Down.
    /// </summary>
    public enum MoveDirection {
        Up,
        Down
    }
}
