/*
 * Describes the surface that hosts graphics elements. It holds the coordinate system, two element
 * lists, the current selection, the tools, style settings and a ChangedState event. It adds and
 * removes elements and puts their WPF visuals on a canvas or takes them off. Tool picks the active
 * tool by ToolType, while CurrentTool gives back a Tool object.
 */
namespace DemandCalculator.Core {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using DemandCalculator.Core.Styles;
    using DemandCalculator.Tools;
    using FENRANIA.Common.Common;
    using FENRANIA.Localization;

    public interface ISurface {
        event EventHandler ChangedState;
        DemandCalculator.Tools.Tool CurrentTool { get; }

        IDrawShapes DemandDocumentViewModel { get; }
        Point Coordinate { get; set; }
        CoordinateSystem CoordinateSystem { get; set; }
        GraphicsList GraphicsList { get; set; }
        GraphicsList PoligonList { get; set; }
        IGraphics Selection { get; set; }
        Tool[] Tools { get; set; }
        ToolType Tool { get; set; }
        StyleManager StyleManager { get; set; }
        MaterialStyleSettings MaterialStyleSettings { get; set; }

        void Add(IGraphics graphic);
        /// <summary>
        /// This params overload adds several elements in one call.
        /// </summary>
        void Add(params IGraphics[] graphics);
        void AddToCanvas(UIElement value);
        void RemoveFromCanvas(UIElement value);
        void RemoveGraphics(IGraphics graphics);
        void Recalculate();
        void Clear();
        void UpdateState();
        bool RelativeMode { get; set;}
    }
}
