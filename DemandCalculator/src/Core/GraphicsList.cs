/*
 * Holds a surface's figures and gives its Surface to figures added without one. It passes
 * recalculation, redraw and hit testing on to each figure.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DemandCalculator.Helpers;

namespace DemandCalculator.Core
{
    public class GraphicsList : CollectionWithEvents<IGraphics>, IGraphicsList
    {
        public GraphicsList() : base()
        { }

        public GraphicsList(params IGraphics[] graphics)
            : this((IEnumerable<IGraphics>)graphics)
        { }

        public GraphicsList(IEnumerable<IGraphics> existingListToClone)
            : this()
        {
            this.AddRange(existingListToClone);
        }

        public ISurface Surface { get; set; }

        public void Add(params IGraphics[] graphics)
        {
            foreach (IGraphics graphic in graphics)
            {
                // Figures already on a surface keep it.
                if (graphic.Surface == null)
                    graphic.Surface = this.Surface;

                base.Add(graphic);
            }
        }

        public void Remove(IEnumerable<IGraphics> figures)
        {
            // Copying to an array first lets callers pass a sequence drawn from this list, which
            // changes as figures are removed.
            IGraphics[] figuresArray = figures.ToArray();

            for (int i = 0; i < figuresArray.Length; i++)
            {
                figuresArray[i].ClearElement();
                base.Remove(figuresArray[i]);
                figuresArray[i] = null;
            }
        }

        /// <summary>
        /// All coordinates are recalculated before any shape is redrawn, so each figure draws
        /// against dependencies that are already updated.
        /// </summary>
        public virtual void Recalculate()
        {
            // Przelicz tylko współrzędne
            this.ForEach(f => f.Recalculate());

            // Zaktualizuj kształty (pozycja w oknie)
            this.ForEach(f => f.UpdateVisual());
        }

        public void UpdateVisual()
        {
            foreach (IGraphics gr in this)
                gr.UpdateVisual();
        }

        public IGraphics HitTest(Point point)
        {
            IGraphics hit = null;
            foreach (IGraphics g in this.OrderByDescending(k => k.ZIndex))
            {
                IGraphics gr = g.HitTest(point);

                if (gr != null && gr.Visible)
                {
                    // The <= test lets an equal ZIndex replace the earlier hit, so among equal
                    // layers the last one visited wins. Null means nothing visible was hit.
                    if (hit == null || hit.ZIndex <= gr.ZIndex)
                    {
                        hit = gr;
                    }
                }
            }

            return hit;
        }
    }
}
