// Stand-in for DevExpress XtraReports written for this project (no registry serves DevExpress).
// Fonts, paper, alignment, pages and the watermark: only what the offer printout (FENRANIA.Print) uses.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils
{
    public struct PointFloat
    {
        public PointFloat(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }
        public float Y { get; set; }
    }

    public enum DefaultBoolean { Default, True }
}

namespace DevExpress.Drawing
{
    public enum DXFontStyle { Regular, Bold }

    public enum DXGraphicsUnit { Point }

    /// <summary>
    /// Font settings of the layouts are taken and not kept: fonts are not drawn.
    /// </summary>
    public class DXFontAdditionalProperty
    {
        public DXFontAdditionalProperty(string name, object value)
        {
        }
    }

    public class DXFont
    {
        public DXFont(string name, float size)
        {
        }

        public DXFont(string name, float size, DXFontStyle style, DXGraphicsUnit unit, DXFontAdditionalProperty[] additionalProperties)
        {
        }
    }
}

namespace DevExpress.Drawing.Printing
{
    public enum DXPaperKind { A4, A3 }
}

namespace DevExpress.XtraPrinting
{
    using DevExpress.XtraPrinting.Drawing;

    public enum TextAlignment { TopLeft, TopRight, MiddleLeft, MiddleCenter, MiddleRight }

    [Flags]
    public enum BorderSide { None = 0, Top = 2, Right = 4, Bottom = 8 }

    /// <summary>
    /// Padding of the layouts: taken and not kept, as nothing is drawn with it.
    /// </summary>
    public struct PaddingInfo
    {
        public PaddingInfo(int left, int right, int top, int bottom, float dpi)
        {
        }
    }

    /// <summary>
    /// One printed page: its size in PDF points and its text lines, top to bottom.
    /// </summary>
    public class Page
    {
        internal int Width;
        internal int Height;
        internal string Watermark;
        internal List<string> Lines = new List<string>();
    }

    public class PrintingSystemBase
    {
        public bool ContinuousPageNumbering { get; set; }
        public Watermark Watermark { get; } = new Watermark();
    }
}

namespace DevExpress.XtraPrinting.Drawing
{
    public enum DirectionMode { Horizontal, ForwardDiagonal }

    /// <summary>
    /// A picture for a picture box; pictures are not drawn, so it is not kept.
    /// </summary>
    public class ImageSource
    {
        public ImageSource(Image image)
        {
        }
    }

    /// <summary>
    /// Watermark of the printing system; a non-empty Text is written on every exported page.
    /// </summary>
    public class Watermark
    {
        public string Text { get; set; }
        public Color ForeColor { get; set; }
        public DirectionMode TextDirection { get; set; }
        public int TextTransparency { get; set; }
        public bool ShowBehind { get; set; }
        public Font Font { get; set; }
    }
}
