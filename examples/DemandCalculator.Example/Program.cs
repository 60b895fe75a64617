using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DemandCalculator.Controls.Document;
using DemandCalculator.Core;
using DemandCalculator.Tools;
using FENRANIA.Common;
using FENRANIA.Common.Common;
using Zalrator.BLL.DCalc.Model;

namespace DemandCalculator.Example
{
    /// <summary>
    /// A window with the drawing surface and one button per tool. Draw an outline with "Polygon"
    /// (left clicks add points, a right click closes it), then select, edit, move or pan it; the
    /// mouse wheel zooms.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var surface = new Surface { Background = Brushes.White, ClipToBounds = true, DataContext = new DrawShapes() };

            var buttons = new WrapPanel();
            var tools = new[] { ("Pointer", ToolType.Pointer), ("Polygon", ToolType.Area), ("Edit", ToolType.Edit), ("Move", ToolType.Move),
                ("Cutting line", ToolType.CuttingLine), ("Hand", ToolType.Hand), ("Find point", ToolType.FindPoint) };
            foreach (var (caption, tool) in tools)
            {
                var button = new Button { Content = caption, Margin = new Thickness(2) };
                button.Click += (sender, e) => surface.Tool = tool;
                buttons.Children.Add(button);
            }

            var panel = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Top);
            panel.Children.Add(buttons);
            panel.Children.Add(surface);

            var window = new Window { Title = "DemandCalculator example", Width = 900, Height = 650, Content = panel };
            RootWindow.RootVisual = window;
            // Attaches the pointer tool, the surface's first tool.
            surface.Restart();
            new Application().Run(window);
        }
    }

    /// <summary>
    /// The view model the surface asks: every point and move is accepted as it is.
    /// </summary>
    internal class DrawShapes : IDrawShapes
    {
        public Point CurrentSurfacePosition { get; set; }
        public Point SurfacePosition { get; set; }
        public bool ShiftPressed { get { return Keyboard.Modifiers.HasFlag(ModifierKeys.Shift); } set { } }
        public bool CtrlPressed { get { return Keyboard.Modifiers.HasFlag(ModifierKeys.Control); } set { } }
        public DmdPoint ActivePoint { get; set; }

        public void AddShapesToSuface() { }
        public string DrawupObjectText(object data, Point point, out int jointType) { jointType = 0; return string.Empty; }
        public void ArrangeItem(Point parameter, object usage) { }
        public bool AllowMove(IGraphics element) { return true; }
        public void DblClick(object sender, EventArgs e) { }
        public bool PointAdjust(Point coordinates) { return false; }
    }
}
