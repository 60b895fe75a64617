/*
 * Draws text fitted into a rectangle with System.Drawing. The largest pixel font size is searched
 * for the unbroken text and for each candidate line wrapping, both upright and turned -90 degrees,
 * and the best fit is drawn centred. getStringWraps builds the candidates by splitting at word
 * boundaries, with closest choosing the boundary for each split. getTextInfo measures the
 * candidates with the caller's Graphics, and DrawString clamps the size and applies the transform.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Text.RegularExpressions;

    public static class GraphicsExtensions
    {
        public static void DrawString(this Graphics g, string text, string fontName, Rectangle rect, Color textColor, int minTextSize = 1, int maxTextSize = 16)
        {
            // Empty text yields Size 0, so with the default minTextSize of 1 nothing is drawn.
            var textInfo = getTextInfo(g, text, fontName, rect.Width, rect.Height);

            // Too small
            if (textInfo.Size < minTextSize)
            {
                return;
            }

            // Too big
            if (textInfo.Size > maxTextSize)
            {
                textInfo.Size = maxTextSize;
            }

            // Moving the origin to the rectangle's centre lets the rotation turn the text about
            // that centre.
            g.TranslateTransform(rect.X + (rect.Width / 2), rect.Y + (rect.Height / 2));

            Rectangle r;
            if (textInfo.Rotation != 0)
            {
                g.RotateTransform(textInfo.Rotation);
                // After turning by -90 degrees the layout box swaps width and height so it still
                // covers the original rectangle.
                r = new Rectangle(-rect.Height / 2, -rect.Width / 2, rect.Height, rect.Width);
            }
            else
            {
                r = new Rectangle(-rect.Width / 2, -rect.Height / 2, rect.Width, rect.Height);
            }

            g.DrawString(
                textInfo.Text,
                new Font(fontName, textInfo.Size, GraphicsUnit.Pixel),
                new SolidBrush(textColor),
                r,
                new StringFormat
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center,
                    Trimming = StringTrimming.None
                });

            // This clears every transform on g, including any the caller had set before the call.
            g.ResetTransform();
        }

        private static TextInfo getTextInfo(Graphics g, string text, string fontName, int width, int height)
        {
            var availableWraps = getStringWraps(text);
            var textInfo = new TextInfo();

            if (text == string.Empty)
            {
                return textInfo;
            }

            foreach (var wT in availableWraps)
            {
                // The pixel size grows from 1 until the measured text exceeds the box, then steps
                // back one; if even size 1 does not fit, size ends at 0.
                var size = 0;
                while (true)
                {
                    size++;
                    var newFont = new Font(fontName, size, GraphicsUnit.Pixel);
                    var areaNoChange = g.MeasureString(wT, newFont);

                    if (areaNoChange.Width > width || areaNoChange.Height > height)
                    {
                        break;
                    }
                }

                size--;

                var sizeRot = 0;
                while (true)
                {
                    sizeRot++;
                    var newFont = new Font(fontName, sizeRot, GraphicsUnit.Pixel);
                    var areaNoChange = g.MeasureString(text, newFont);

                    // The limits are swapped here because this size is meant for text turned a
                    // quarter turn.
                    if (areaNoChange.Width > height || areaNoChange.Height > width)
                    {
                        break;
                    }
                }

                sizeRot--;

                // Comparisons are strict, so on a tie the earlier candidate wins and upright beats
                // rotated.
                if (size > textInfo.Size)
                {
                    textInfo.Size = size;
                    textInfo.Rotation = 0;
                    textInfo.Text = wT;
                }

                if (sizeRot > textInfo.Size)
                {
                    textInfo.Size = sizeRot;
                    textInfo.Rotation = -90;
                    textInfo.Text = wT;
                }
            }

            return textInfo;
        }

        // Brute force
        // First word boundaries are found.
        // Then wraps are built by breaking at the boundaries closest to even splits
        private static List<string> getStringWraps(string text)
        {
            var wraps = new List<string>();
            wraps.Add(text);

            var boundaries = new List<int>();
            // \b matches at the start and end of each word, so "ab cd" gives boundaries 0, 2, 3
            // and 5.
            for (var match = Regex.Match(text, @"\b"); match.Success; match = match.NextMatch())
            {
                boundaries.Add(match.Index);
            }

            // Candidate t aims for t breaks; with fewer than two word boundaries only the unbroken
            // text is returned.
            for (var t = 1; t < boundaries.Count; t++)
            {
                var currentStart = 0;
                string wrapper;
                var lines = new List<string>();

                for (var w = 1; w <= t; w++)
                {
                    // Integer division runs first, so for "ab cd" with t = 3 the targets are 1, 2
                    // and 3. These snap to boundaries 0, 2 and 3, giving the pieces "", "ab", " "
                    // and "cd", of which only "ab" and "cd" are kept.
                    var possibleBreak = text.Length / (t + 1) * w;
                    var closestWordBoundary = closest(boundaries, possibleBreak);
                    // A boundary at or before the current start yields an empty piece, so breaks
                    // never run backwards.
                    wrapper = (closestWordBoundary <= currentStart)
                        ? string.Empty
                        : text.Substring(currentStart, closestWordBoundary - currentStart);

                    if (!string.IsNullOrWhiteSpace(wrapper))
                    {
                        lines.Add(wrapper);
                    }

                    currentStart = closestWordBoundary;
                }

                wrapper = text.Substring(currentStart);

                if (!string.IsNullOrWhiteSpace(wrapper))
                {
                    lines.Add(wrapper);
                }

                // Lines are joined with CRLF, and different t values can produce identical
                // candidates.
                wraps.Add(string.Join("\r\n", lines));
            }

            return wraps;
        }

        private static int closest(List<int> indexes, int limit)
        {
            // OrderBy is stable, so when two boundaries are equally distant the earlier one in the
            // list is returned; an empty list would make First throw, but the caller only gets
            // here with at least two boundaries.
            return indexes.OrderBy(i => Math.Abs(limit - i)).First();
        }

        /// <summary>
        /// Holds the result of getTextInfo: font size in pixels, rotation in degrees (0 or -90) and
        /// the chosen wrap; the defaults are size 0 and null text.
        /// </summary>
        private class TextInfo
        {
            public int Rotation { get; set; }

            public float Size { get; set; }

            public string Text { get; set; }
        }
    }
}
