// Stand-in for DevExpress XtraReports written for this project (no registry serves DevExpress).
// The report: lays its bands out as text lines from the data source, pages them and exports a PDF.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DevExpress.Drawing.Printing;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class XtraReport : XRControl, ISupportInitialize
    {
        private const int LineHeight = 11;

        /// <summary>
        /// One list being printed: the field path it was reached by, its rows and the current row.
        /// </summary>
        private class Scope
        {
            public string Path;
            public IList Rows;
            public int Index;
            public object Row => Index < Rows.Count ? Rows[Index] : null;
        }

        private readonly List<Scope> scopes = new List<Scope>();

        public BandCollection Bands { get; } = new BandCollection();
        public List<CalculatedField> CalculatedFields { get; } = new List<CalculatedField>();
        public List<FormattingRule> FormattingRuleSheet { get; } = new List<FormattingRule>();
        public XRWatermark Watermark { get; } = new XRWatermark();
        public PrintingSystemBase PrintingSystem { get; } = new PrintingSystemBase();
        public List<Page> Pages { get; } = new List<Page>();
        public object DataSource { get; set; }
        public bool Landscape { get; set; }
        public DXPaperKind PaperKind { get; set; }
        public string Version { get; set; }

        internal override IEnumerable<XRControl> Children
        {
            get { return Bands; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Takes the Text and Visible attributes of each element of a layout file whose Name attribute
        /// names a control of this report; controls are not added or removed.
        /// </summary>
        public void LoadLayoutFromXml(string fileName)
        {
            // Only the Text and Visible attributes of named controls are applied, whereas the
            // DevExpress XtraReport rebuilds the whole report layout, bands and controls included,
            // from a saved layout file.
            foreach (XElement element in XDocument.Load(fileName).Descendants())
            {
                XRControl control = element.Attribute("Name") == null ? null : FindControl((string)element.Attribute("Name"), false);
                if (control == null)
                {
                    continue;
                }
                if (element.Attribute("Text") != null)
                {
                    control.Text = (string)element.Attribute("Text");
                }
                if (element.Attribute("Visible") != null)
                {
                    control.Visible = (bool)element.Attribute("Visible");
                }
            }
        }

        /// <summary>
        /// Prints the bands into Pages: a list data source prints the detail band once per row.
        /// </summary>
        public void CreateDocument()
        {
            List<string> lines = new List<string>();
            IList rows = DataSource as IList ?? new[] { DataSource };
            scopes.Clear();
            PrintBands(Bands, "", rows.Count > 0 ? rows : new object[] { null }, lines);

            // Any paper kind other than A3 is laid out at A4 size, so Letter and other kinds come
            // out A4-sized here, whereas DevExpress sizes the page by the kind chosen.
            bool a3 = PaperKind == DXPaperKind.A3;
            int width = a3 ? 842 : 595, height = a3 ? 1191 : 842;
            if (Landscape)
            {
                int swap = width;
                width = height;
                height = swap;
            }
            int perPage = (height - 80) / LineHeight, perLine = (int)((width - 80) / 4.6);
            List<string> wrapped = lines.SelectMany(l => Enumerable.Range(0, (l.Length + perLine - 1) / perLine)
                .Select(i => l.Substring(i * perLine, Math.Min(perLine, l.Length - i * perLine)))).ToList();
            Pages.Clear();
            for (int i = 0; i == 0 || i < wrapped.Count; i += perPage)
            {
                Pages.Add(new Page { Width = width, Height = height, Watermark = Watermark.Text, Lines = wrapped.Skip(i).Take(perPage).ToList() });
            }
        }

        /// <summary>
        /// Writes the pages as a PDF, creating them first when the report has none.
        /// </summary>
        public void ExportToPdf(Stream stream)
        {
            if (Pages.Count == 0)
            {
                CreateDocument();
            }
            PdfWriter.Write(stream, Pages, PrintingSystem.Watermark.Text);
        }

        private void PrintBands(BandCollection bands, string path, IList rows, List<string> lines)
        {
            Scope scope = new Scope { Path = path, Rows = rows };
            scopes.Add(scope);
            // Bands whose kind sorts before Detail print once before the rows, and the rest once
            // after them; nothing is repeated on each page, unlike the page header and footer
            // bands of DevExpress.
            List<Band> ordered = bands.Where(b => b.Visible).OrderBy(b => b.Kind).ToList();
            foreach (Band band in ordered.Where(b => b.Kind < BandKind.Detail))
            {
                PrintBand(band, lines);
            }
            for (scope.Index = 0; scope.Index < rows.Count; scope.Index++)
            {
                foreach (Band band in ordered.Where(b => b.Kind == BandKind.Detail || b.Kind == BandKind.DetailReport))
                {
                    PrintBand(band, lines);
                }
            }
            scope.Index = rows.Count - 1;
            foreach (Band band in ordered.Where(b => b.Kind > BandKind.DetailReport))
            {
                PrintBand(band, lines);
            }
            scopes.Remove(scope);
        }

        private void PrintBand(Band band, List<string> lines)
        {
            DetailReportBand detailReport = band as DetailReportBand;
            if (detailReport != null)
            {
                IList rows = (Resolve(detailReport.DataMember) as IEnumerable)?.Cast<object>().ToList();
                if (rows != null && rows.Count > 0)
                {
                    PrintBands(detailReport.Bands, detailReport.DataMember, rows, lines);
                }
                return;
            }

            // Controls whose tops are within one line height share a printed line, left to right.
            List<Tuple<float, float, string>> items = new List<Tuple<float, float, string>>();
            CollectTexts(band.Controls, 0, 0, items);
            foreach (var line in items.OrderBy(t => t.Item1).GroupBy(t => (int)(t.Item1 / LineHeight)))
            {
                lines.Add(string.Join("  ", line.OrderBy(t => t.Item2).Select(t => t.Item3)));
            }
            foreach (SubBand subBand in band.SubBands.Where(b => b.Visible))
            {
                PrintBand(subBand, lines);
            }
        }

        private void CollectTexts(IEnumerable<XRControl> controls, float left, float top, List<Tuple<float, float, string>> items)
        {
            foreach (XRControl control in controls.Where(c => c.Visible))
            {
                if (control is XRTable)
                {
                    // A table prints one line per row, the cells in order.
                    int row = 0;
                    foreach (XRControl tableRow in control.Controls.Where(r => r.Visible))
                    {
                        string text = string.Join("  ", tableRow.Controls.Where(c => c.Visible).Select(TextOf).Where(t => t.Length > 0));
                        if (text.Length > 0)
                        {
                            items.Add(Tuple.Create(top + control.TopF + LineHeight * row++, left + control.LeftF, text));
                        }
                    }
                }
                else if (control is XRPanel)
                {
                    CollectTexts(control.Controls, left + control.LeftF, top + control.TopF, items);
                }
                else if (!(control is XRPictureBox || control is XRLine))
                {
                    string text = TextOf(control);
                    if (text.Length > 0)
                    {
                        items.Add(Tuple.Create(top + control.TopF, left + control.LeftF, text));
                    }
                }
            }
        }

        private string TextOf(XRControl control)
        {
            XRBinding binding = control.DataBindings.Find(b => b.PropertyName == "Text");
            if (binding == null)
            {
                XRRichText rich = control as XRRichText;
                return (rich != null ? Regex.Replace(rich.Html ?? "", "<[^>]*>", " ") : control.Text) ?? "";
            }
            // Every summary is printed as a plain sum over the innermost list, whatever its
            // function or running range; DevExpress applies the summary's own function, such as a
            // count or an average, over the range it names.
            if ((control as XRLabel)?.Summary == null)
            {
                // Values are printed in fixed invariant patterns (two decimals, ISO dates), and no
                // format string is consulted, as it would be in DevExpress.
                return Format(Value(binding.DataMember));
            }

            // A summary adds up the value over every row of the innermost list.
            Scope scope = scopes[scopes.Count - 1];
            int current = scope.Index;
            decimal sum = 0;
            for (scope.Index = 0; scope.Index < scope.Rows.Count; scope.Index++)
            {
                sum += ToDecimal(Value(binding.DataMember));
            }
            scope.Index = current;
            return Format(sum);
        }

        /// <summary>
        /// The value of a data member: a calculated field by its name, else the field path resolved
        /// from the innermost current row outwards.
        /// </summary>
        private object Value(string member)
        {
            Scope scope = scopes[scopes.Count - 1];
            if (member == "DataSource.CurrentRowIndex")
            {
                return scope.Index;
            }
            if (member == "DataSource.RowCount")
            {
                return scope.Rows.Count;
            }
            string name = member.Substring(member.LastIndexOf('.') + 1);
            CalculatedField field = CalculatedFields.Find(f => f.Name == name);
            return field != null ? new Expression(field.Expression, Value).Evaluate() : Resolve(member);
        }

        private object Resolve(string member)
        {
            for (int i = scopes.Count - 1; i >= 0; i--)
            {
                string path = scopes[i].Path;
                string rest = path.Length > 0 && member.StartsWith(path + ".") ? member.Substring(path.Length + 1) : member;
                object value;
                if (TryGet(scopes[i].Row, rest, out value))
                {
                    return value;
                }
            }
            return null;
        }

        /// <summary>
        /// Follows a dotted property path; a list met on the way gives its first item.
        /// </summary>
        private static bool TryGet(object row, string path, out object value)
        {
            value = row;
            if (row == null)
            {
                return false;
            }
            foreach (string part in path.Split('.'))
            {
                if (value is IEnumerable && !(value is string))
                {
                    value = ((IEnumerable)value).Cast<object>().FirstOrDefault();
                }
                if (value == null)
                {
                    return true;
                }
                var property = value.GetType().GetProperties().FirstOrDefault(p => p.Name == part && p.GetIndexParameters().Length == 0);
                if (property == null)
                {
                    return false;
                }
                value = property.GetValue(value);
            }
            return true;
        }

        internal static decimal ToDecimal(object value)
        {
            return value == null || value is string || value is DateTime ? 0 : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
        }

        internal static string Format(object value)
        {
            if (value is decimal)
            {
                return ((decimal)value).ToString("0.00", CultureInfo.InvariantCulture);
            }
            if (value is double || value is float)
            {
                return Convert.ToDouble(value).ToString("0.###", CultureInfo.InvariantCulture);
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
        }

        /// <summary>
        /// Evaluates a calculated field expression (see CalculatedField).
        /// </summary>
        private class Expression
        {
            private readonly string text;
            private readonly Func<string, object> field;
            private int pos;

            public Expression(string text, Func<string, object> field)
            {
                this.text = text ?? "";
                this.field = field;
            }

            /// <summary>
            /// Only numbers, quoted strings, bracketed fields, parentheses, unary minus and the
            /// four arithmetic operators are understood; the functions and operators of the
            /// DevExpress expression language are not.
            /// </summary>
            public object Evaluate()
            {
                return Peek() == '\0' ? null : Sum();
            }

            private object Sum()
            {
                object value = Product();
                for (char op = Peek(); op == '+' || op == '-'; op = Peek())
                {
                    pos++;
                    object right = Product();
                    if (op == '+' && (value is string || right is string || value is DateTime || right is DateTime))
                    {
                        value = Format(value) + Format(right);
                    }
                    else if (value is int && right is int)
                    {
                        value = op == '+' ? (int)value + (int)right : (int)value - (int)right;
                    }
                    else
                    {
                        value = Calculate(op, ToDecimal(value), ToDecimal(right));
                    }
                }
                return value;
            }

            private object Product()
            {
                object value = Atom();
                for (char op = Peek(); op == '*' || op == '/'; op = Peek())
                {
                    pos++;
                    value = Calculate(op, ToDecimal(value), ToDecimal(Atom()));
                }
                return value;
            }

            private object Atom()
            {
                char c = Peek();
                int start = pos + 1;
                if (c == '(')
                {
                    pos++;
                    object value = Sum();
                    pos++;
                    return value;
                }
                if (c == '-')
                {
                    pos++;
                    return -ToDecimal(Atom());
                }
                if (c == '\'' || c == '[')
                {
                    pos = text.IndexOf(c == '[' ? ']' : '\'', start) + 1;
                    string name = text.Substring(start, pos - start - 1);
                    return c == '[' ? field(name) : name;
                }
                for (start = pos; pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'); pos++)
                {
                }
                string number = text.Substring(start, pos - start);
                return number.Contains(".") ? (object)decimal.Parse(number, CultureInfo.InvariantCulture) : int.Parse(number);
            }

            private static decimal Calculate(char op, decimal left, decimal right)
            {
                switch (op)
                {
                    case '+': return left + right;
                    case '-': return left - right;
                    case '*': return left * right;
                    default: return right == 0 ? 0 : left / right;
                }
            }

            private char Peek()
            {
                while (pos < text.Length && char.IsWhiteSpace(text[pos]))
                {
                    pos++;
                }
                return pos < text.Length ? text[pos] : '\0';
            }
        }
    }
}
