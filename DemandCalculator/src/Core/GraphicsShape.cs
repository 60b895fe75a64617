using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DemandCalculator.Core
{
    /// <summary>
    /// Podstawa dla figur 2 i 3-wymiarowych.        
    /// </summary>
    public abstract class GraphicsShape<TShape> : GraphicsElement where TShape : FrameworkElement
    {
        /// <summary>
        /// Kształt
        /// </summary>
        TShape shape;

        /// <summary>
        /// Tworzy kształt pomocniczy, używany m. in. do hit-testingu
        /// </summary>
        protected abstract TShape CreateShape();

        /// <summary>
        /// The setter copies the current ZIndex onto the new shape.
        /// </summary>
        public TShape Shape
        {
            get
            {
                return shape;
            }
            set
            {
                shape = value;

                if (shape != null)
                {
                    Panel.SetZIndex(shape, ZIndex);
                }
            }
        }

        /// <summary>
        /// A new ZIndex is copied onto the shape at once.
        /// </summary>
        public override int ZIndex
        {
            get { return base.ZIndex; }
            set
            {
                base.ZIndex = value;
                if (shape != null)
                    Panel.SetZIndex(shape, value);
            }
        }

        public GraphicsShape()
            : base()
        {
            // Runs a virtual method from the base constructor, so a derived override executes
            // before the derived constructor body.
            InitilizeGraphics();
        }

        protected virtual void InitilizeGraphics()
        {
            // The shape is created first; the ZIndex setter then copies DefaultZOrder onto it.
            Shape = CreateShape();
            ZIndex = DefaultZOrder();
        }

        /// <summary>
        /// Domyślna wartość Z-Order dla tego typu 
        /// </summary>
        protected virtual int DefaultZOrder()
        {
            return (int)ZOrder.Figures;
        }

        /// <summary>
        /// Przesuwanie figury
        /// </summary>
        /// <param name="newPosition">Nowe współrzędne</param>
        public void MoveTo(Point newPosition)
        {
            // The visual is always updated afterwards, even when MoveToCore does nothing.
            MoveToCore(newPosition);
            UpdateVisual();
            
        }

        /// <summary>
        /// Przemieszczanie figury - ciało metody
        /// </summary>
        public virtual void MoveToCore(Point newLocation)
        { }

        public override void OnAddingToSurface(ISurface surface)
        {
            base.OnAddingToSurface(surface);
            // The shape is put on the canvas before the first update, which may read Surface.
            surface.AddToCanvas(Shape);
            UpdateVisual();
        }

        public override void OnRemovingFromSurface(ISurface surface)
        {
            base.OnRemovingFromSurface(surface);
            surface.RemoveFromCanvas(Shape);
        }

        public override void UpdateVisual()
        {
        }

        public override IGraphics HitTest(Point point)
        {
            point = ToPhysical(point);

            if (VisualTreeHelper.HitTest(Shape, point) == null)
            {
                return null;
            }

            return this;
        }

        /// <summary>
        /// Without a style nothing is applied; redraw and change notice happen only on a surface.
        /// </summary>
        public override void ApplyStyle()
        {
            if (Style == null)
            {
                return;
            }
            Styles.StyleExtensions.Apply(this, Shape, Style);

            if (Surface != null)
            {
                UpdateVisual();

                // Narazie tylko dla popupa pokazującego koszt materiału
                if (Data is Zalrator.BLL.DCalc.Model.ReqUsage)
                {
                    (Data as Zalrator.BLL.DCalc.Model.ReqUsage).RaiseChange();
                }
            }
        }

        protected override void UpdateGraphicsVisibility()
        {
            bool visible = Visible;

            // Visibility is written only when it actually changes; hidden means Collapsed.
            if (Shape != null && ((Shape.Visibility == Visibility.Visible) != visible))
                Shape.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
