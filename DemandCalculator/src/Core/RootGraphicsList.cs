/*
 * Top-level graphics list that recalculates and redraws its children, and attaches or detaches
 * items on the Surface as they are added or removed. While Surface is null it does nothing to the
 * surface.
 */
namespace DemandCalculator.Core
{
    /// <summary>
    /// Lista obiektów graficznych.
    /// </summary>
    public class RootGraphicsList : GraphicsList
    {
        #region IRescalable Members

        /// <summary>
        /// Ponowne obliczenia obiektów.
        /// </summary>
        public override void Recalculate()
        {
            foreach (IGraphics graphics in Items)
            {
                // Skips the list itself if it appears among its own Items, so Recalculate does not
                // call back into itself.
                if (graphics != this)
                {
                    graphics.Recalculate();
                    graphics.UpdateVisual();
                }
            }
        }

        #endregion

        protected override void OnItemAdded(IGraphics item)
        {
            if (Surface != null && item != null)
            {
                item.OnAddingToSurface(Surface);
            }
        }
        protected override void OnItemRemoved(IGraphics item)
        {
            if (Surface != null)
            {
                item.OnRemovingFromSurface(Surface);
            }
        }
    }
}
