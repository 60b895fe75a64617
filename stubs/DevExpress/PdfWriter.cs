// Stand-in for DevExpress XtraReports written for this project (no registry serves DevExpress).
// Writes pages of text lines as a plain PDF 1.4 in Helvetica.
using System.Collections.Generic;
using System.IO;
using System.Text;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports
{
    internal static class PdfWriter
    {
        /// <summary>
        /// One PDF page per page, its lines from the top left; a non-empty watermark (else the page's
        /// own) is written large and grey across the middle of the page.
        /// </summary>
        public static void Write(Stream stream, IList<Page> pages, string watermark)
        {
            List<string> objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                null,
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };
            StringBuilder kids = new StringBuilder();
            foreach (Page page in pages)
            {
                StringBuilder content = new StringBuilder("BT /F1 9 Tf 11 TL 40 " + (page.Height - 40) + " Td\n");
                foreach (string line in page.Lines)
                {
                    content.Append('(').Append(Escape(line)).Append(") '\n");
                }
                content.Append("ET\n");
                string mark = string.IsNullOrEmpty(watermark) ? page.Watermark : watermark;
                if (!string.IsNullOrEmpty(mark))
                {
                    content.Append("BT /F1 40 Tf 0.75 g 60 " + page.Height / 2 + " Td (" + Escape(mark) + ") Tj ET\n");
                }
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "endstream");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + page.Width + " " + page.Height
                    + "] /Resources << /Font << /F1 3 0 R >> >> /Contents " + objects.Count + " 0 R >>");
                kids.Append(objects.Count).Append(" 0 R ");
            }
            objects[1] = "<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>";

            // Every character is one byte, so string lengths are byte offsets.
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets)
            {
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            }
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            byte[] bytes = Encoding.GetEncoding(28591).GetBytes(pdf.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Escapes a text for a PDF string; letters outside Latin-1 lose their accents, or become "?".
        /// </summary>
        private static string Escape(string text)
        {
            StringBuilder result = new StringBuilder();
            foreach (char c in text)
            {
                char plain = c > 255 ? c.ToString().Normalize(NormalizationForm.FormD)[0] : c;
                plain = c == 'ł' ? 'l' : c == 'Ł' ? 'L' : plain > 255 ? '?' : plain < 32 || (plain >= 127 && plain < 160) ? ' ' : plain;
                if (plain == '\\' || plain == '(' || plain == ')')
                {
                    result.Append('\\');
                }
                result.Append(plain);
            }
            return result.ToString();
        }
    }
}
