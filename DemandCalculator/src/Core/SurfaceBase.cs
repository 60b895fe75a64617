/*
 * Canvas subclass used as the drawing surface. It holds a list of graphics elements, exposed by
 * index and count, and raises events when the tool or the current state changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using DemandCalculator.Tools;

namespace DemandCalculator.Core
{
    /// <summary>
    /// Bazowa klasa powierzchni rysowania
    /// </summary>
    public class SurfaceBase : Canvas
    {
        #region DependencyProperty fields
        public static readonly DependencyProperty ToolProperty;
        #endregion

        #region DependencyProperty
        /// <summary>
        /// Właściwość zależna
        /// </summary>
        public static readonly DependencyProperty ActualScaleProperty;
        #endregion

        #region Fields
        private Tool[] tools;

        private ToolPointer toolPointer;
        private ToolPolygon toolShape;
        private Path path;
        private GeometryGroup geometryGroup;
        /// <summary>
        /// Backing list for GraphicsList, the indexer, GetVisualChild and Count; these read it
        /// directly, so it must be assigned before any of them is used.
        /// </summary>
        private List<GraphicsElement> graphicsList;
        private Point coordinate;
        #endregion Fields

        #region Properties

        /// <summary>
        /// Coordinate system
        /// </summary>
        public CoordinateSystem CoordinateSystem { get; set; }

        /// <summary>
        /// Graphics list
        /// </summary>
        internal List<GraphicsElement> GraphicsList { get { return graphicsList; } }

        /// <summary>
        /// Actual coordinate.
        /// </summary>
        public Point Coordinate { get { return coordinate; } }

        /// <summary>
        /// Właściwość zależna
        /// </summary>
        public double ActualScale
        {
            // The stored value is unboxed to double, so it must hold a double.
            get { return (double)GetValue(ActualScaleProperty); }
            set { SetValue(ActualScaleProperty, value); }
        }
        #endregion Properties

        #region Contructors
        #region SurfaceBase
        public SurfaceBase() : base()
        {
        }

        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// Ponowne rysowanie siatki wspomożeniowej przy zmianie wymiarów.
        /// </summary>
        private void Surface_LayoutUpdated(object sender, EventArgs e)
        {
            // Reassigns path.Data to itself; path must already be set when this handler runs.
            path.Data = path.Data;
        }

        /// <summary>
        /// Index element
        /// </summary>
        /// <param name="index">Index</param>
        /// <returns></returns>
        protected GraphicsElement GetVisualChild(int index)
        {
            // Out-of-range indexes throw here, whereas the indexer below returns null. For
            // example, with 3 elements, index 3 throws here and yields null there.
            if (index < 0 || index >= graphicsList.Count)
                throw new ArgumentOutOfRangeException("index");
            return graphicsList[index];
        }

        /// <summary>
        /// Indekser (prop) dostępu do obiektu.
        /// </summary>
        internal GraphicsElement this[int index]
        {
            get
            {
                if (index >= 0 && index < Count)
                    return graphicsList[index];
                return null;
            }
        }

        /// <summary>
        /// Liczba obiektów w GraphicsList.
        /// </summary>
        public int Count
        {
            // Also bounds the indexer: valid indexes run from 0 to Count - 1.
            get { return graphicsList.Count; }
        }

        private void Surface_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

    #endregion Methods

        #region Events
        /// <summary>
        /// Zmiana narzędzia
        /// </summary>
        public event EventHandler ChangedTool;
        /// <summary>
        /// Forwards the caller's sender and arguments unchanged rather than substituting this
        /// surface.
        /// </summary>
        private void OnChangedTool(object sender, EventArgs e)
        {
            if (ChangedTool != null)
                ChangedTool(sender, e);
        }

        /// <summary>
        /// Zmiana stanu.
        /// </summary>
        /// <remarks>Umożliwia śledzenie aktualnie wykonywanej operacji.</remarks>
        public event EventHandler ChangedState;

        /// <summary>
        /// Raises ChangedState with this surface as sender and EventArgs.Empty; nothing happens
        /// without subscribers.
        /// </summary>
        private void UpdateState()
        {
            if (this.ChangedState != null)
                this.ChangedState(this, EventArgs.Empty);
        }

        #endregion Events

    }
}
