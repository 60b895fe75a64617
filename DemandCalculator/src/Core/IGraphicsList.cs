namespace DemandCalculator.Core
{
    /// <summary>
    /// A list of graphics tied to one surface that recalculates, redraws and hit-tests its items.
    /// </summary>
    public interface IGraphicsList
    {
    }
}
