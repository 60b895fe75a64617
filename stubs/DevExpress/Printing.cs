// Stand-in for DevExpress XtraReports written for this project (no registry serves DevExpress).
// Fonts, paper, alignment, pages and the watermark: only what the offer printout (001_Zalrator) uses.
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

    public enum DefaultBoolean { Default, True, False }
}

namespace DevExpress.Drawing
{
    public enum DXFontStyle { Regular, Bold }

    public enum DXGraphicsUnit { Point }

    public class DXFontAdditionalProperty
    {
        public DXFontAdditionalProperty(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; }
    }

    public class DXFont
    {
        public DXFont(string name, float size) : this(name, size, DXFontStyle.Regular, DXGraphicsUnit.Point, null)
        {
        }

        public DXFont(string name, float size, DXFontStyle style, DXGraphicsUnit unit, DXFontAdditionalProperty[] additionalProperties)
        {
            Name = name;
            Size = size;
            Style = style;
        }

        public string Name { get; }
        public float Size { get; }
        public DXFontStyle Style { get; }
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
    public enum BorderSide { None = 0, Left = 1, Top = 2, Right = 4, Bottom = 8 }

    public struct PaddingInfo
    {
        public PaddingInfo(int left, int right, int top, int bottom, float dpi)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; }
        public int Right { get; }
        public int Top { get; }
        public int Bottom { get; }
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

    /// <summary>
    /// The pages of a report; AddRange takes the pages of another report into this one.
    /// </summary>
    public class PageList : List<Page>
    {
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

    public class ImageSource
    {
        public ImageSource(Image image)
        {
            Image = image;
        }

        public Image Image { get; }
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
