/*
 * Packs a count, two identified endpoints and a list of points into one '#'- and ';'-delimited
 * string, and reads it back. Serialize writes the four '#' sections that Deserialize expects, and
 * the two private parsers split each section on ';'.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Zalrator.BLL.DCalc.Enumeration;

namespace FENRANIA.WCFDomain.Enumerations
{
    public class BatchOptimizationParams
    {
        public BatchOptimizationParams()
        {
            PointsList = new List<Point>();
        }

        public List<Point> PointsList { get; set; }

        public Point Point1 { get; set; }

        public Point Point2 { get; set; }

        public Int32 Count { get; set; }

        public Int32 PID1 { get; set; }

        public Int32 PID2 { get; set; }

        public Object Data { get; set; }

        public string Serialize()
        {
            string _tmp1 = string.Empty;
            foreach (Point _i in PointsList)
            {
                // Each list entry gets a literal 0 in the ID slot, so every section, endpoint or
                // list point, has three ';' fields.
                _tmp1 = string.Format("{0}{1};{2};{3}|", _tmp1, 0, _i.X, _i.Y);
            }
            if (_tmp1.Length > 0)
            {
                _tmp1 = _tmp1.Remove(_tmp1.Length - 1);
            }
            // E.g. Count 3, PID1 5 at (1,2), PID2 7 at (4,6) and one list point (8,9) give
            // "3#5;1;2#7;4;6#0;8;9".
            return string.Format("{0}#{1};{2};{3}#{4};{5};{6}#{7}", Count, PID1, Point1.X, Point1.Y, PID2, Point2.X, Point2.Y, _tmp1);
        }

        private Point ParsePointFromString(string text)
        {
            double _x = 0d;
            double _y = 0d;
            string[] _t = text.Split(';');
            // Exactly three fields are needed; the first (the ID) is ignored here, and anything
            // unparsable falls back to the point (0,0).
            if ((_t.Length == 3) &&
                (double.TryParse(_t[1], out _x) &&
                double.TryParse(_t[2], out _y)))
            {
                return new Point(_x, _y);
            }
            else
            {
                return (new Point());
            }
        }

        private Int32 ParsePointIDFromString(string text)
        {
            string[] _t = text.Split(';');
            if (_t.Length == 3)
            {
                // int.Parse throws if the ID field is not an integer.
                return int.Parse(_t[0]);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns false and changes nothing unless the text has exactly four '#' sections;
        /// otherwise it appends the parsed points to PointsList without clearing it.
        /// </summary>
        public bool Deserialize(string text)
        {
            bool _return = false;
            string[] _str = text.Split('#');
            if (_str.Length == 4)
            {
                Count = Convert.ToInt32(_str[0]);
                string _p1 = _str[1];
                string _p2 = _str[2];
                string _l = _str[3];
                PID1 = ParsePointIDFromString(_p1);
                Point1 = ParsePointFromString(_p1);
                PID2 = ParsePointIDFromString(_p2);
                Point2 = ParsePointFromString(_p2);
                // An empty list section yields no entries, so no point is added for it.
                string[] _points = _l.Length > 0 ? _l.Split('|') : new string[0];
                foreach (string _p in _points)
                {
                    PointsList.Add(ParsePointFromString(_p));
                }

                _return = true;

            }
            return _return;
        }

    }
}
