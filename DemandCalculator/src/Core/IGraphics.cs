/*
 * Declares what each drawable element on a surface must offer. An element is owned by one surface
 * and links to the elements it depends on and to those that depend on it. It carries display flags
 * and has WPF binding and styling hooks. The surface calls back into it when the element is added,
 * removed or moved.
 */
namespace DemandCalculator.Core {
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Data;
    using DemandCalculator.Core.Styles;

    public interface IGraphics : System.IEquatable<IGraphics> {
        ISurface Surface { get; set; }
        /// <summary>
        /// Dependencies can be replaced as a whole ordered list, while Dependents and Additionals
        /// can only be changed by editing the returned collection.
        /// </summary>
        IList<IGraphics> Dependencies { get; set; }
        ICollection<IGraphics> Dependents { get; }
        ICollection<IGraphics> Additionals { get; }
        IGraphics HitTest(Point point);
        int ZIndex { get; set; }
        bool Visible { get; set; }
        bool Selected { get; set; }
        bool Enabled { get; set; }
        bool Locked { get; set; }
        object Tag { get; set; }
        object Data { get; set; }
        object ParentData { get; set;}
        void Recalculate();
        void UpdateVisual();
        string ToolTipText();
        void OnAddingToSurface(ISurface surface);
        void OnRemovingFromSurface(ISurface surface);
        void OnCoordinatesChanged(ISurface surface);
        BindingExpressionBase SetBinding(DependencyProperty dp, BindingBase binding);
        BindingExpressionBase SetBinding(DependencyProperty dp, string path, object source);
        void ApplyStyle();
        void ClearElement();
    }
}
