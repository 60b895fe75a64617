/*
 * Draws polygons. Clicks add vertices through the base tool unless the view model's PointAdjust
 * takes the click. The preview is a polygon over all collected points, plus a segment and a
 * transparent distance measurement for each edge not already on the surface; right-click restarts
 * the surface.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using DemandCalculator.Core;

namespace DemandCalculator.Tools
{
    public class ToolPolygon : ToolObject
    {
        const double minDistance = 15;
        public ToolPolygon() { }

        public override void Started()
        {
            // Clears previews left from an earlier run before the base clears the collected
            // points.
            TempResults.Clear();
            if (Surface.TempResults != null)
            {
                Surface.ClearTempResults();
            }
            base.Started();
        }
        public override IGraphics MouseClick(Point coordinates)
        {
            //Jos ako je dodata tacka (bas zeljena tacka) setuje se da se ne gradi dalje
            bool isClikcByCoord = Surface.DemandDocumentViewModel.PointAdjust(coordinates);
            if (!isClikcByCoord)
                return base.MouseClick(coordinates);
            return null;
        }

        /// <summary>
        /// Adds a vertex without the PointAdjust check.
        /// </summary>
        public void MakeClick(Point coordinates)
        {
            base.MouseClick(coordinates);
        }
        protected override IEnumerable<IGraphics> CreateFigures()
        {
            yield return Factory.CreatePolygon(Surface, FoundDependencies);

            for (int i = 0; i < FoundDependencies.Count; i++)
            {
                // Edge i runs to (i+1) mod Count, closing the ring: with four points the edges are
                // 0-1, 1-2, 2-3 and 3-0.
                int ix = (i + 1) % FoundDependencies.Count;
                var p1 = FoundDependencies[i] as IPoint;
                var p2 = FoundDependencies[ix] as IPoint;
                // Edges already drawn get neither a segment nor a measurement, so shared edges are
                // not duplicated.
                if (Surface.GraphicsList.FindLine(p1, p2) == null)
                {
                    yield return Factory.CreateSegment(Surface, p1, p2);

                    var foundDependencies = new List<IGraphics>();
                    foundDependencies.Add(p1);
                    foundDependencies.Add(p2);
                    var result = Factory.CreateDistanceMeasurement(Surface, foundDependencies, Colors.Transparent, 0);
                    result.ZIndex = 90;
                    yield return result;
                }
            }
        }



        public override  void OnMouseRightDown(object sender, MouseButtonEventArgs e)
        {
            Surface.Restart();
            e.Handled = true;
        }
    }
}
