/*
 * The view model that ISurface exposes as DemandDocumentViewModel. It tracks surface positions,
 * Shift and Ctrl state and the active point. It decides whether an element may move, adjusts
 * points, arranges items and handles double clicks. It returns text for an object at a point, with
 * a joint type as an out value.
 */
namespace FENRANIA.Common.Common {
    using System;
    using System.Windows;
    using DemandCalculator.Core;
    using Zalrator.BLL.DCalc.Model;
    public interface IDrawShapes {
        void AddShapesToSuface();
        Point CurrentSurfacePosition { get; set; }
        Point SurfacePosition { get; set; }
        bool ShiftPressed { get; set; }
        bool CtrlPressed { get; set; }        
        string DrawupObjectText(object data, Point point, out int jointType);
        void ArrangeItem(Point parameter, object usage);                
        bool AllowMove(IGraphics element);
        void DblClick(object sender, System.EventArgs e);
        bool PointAdjust(Point coordinates);

        DmdPoint ActivePoint { get; set; }
      
    }
}
