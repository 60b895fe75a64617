/*
 * Base for outline shapes built from named numeric parameters. A subclass sets Code and adds its
 * parameters in its constructor, then overrides BuildShape to turn the parameter values into
 * polyline points. GetGlyph wraps BuildShape: it applies the FlipVertical and FlipHorizontal flags
 * to the points in place and attaches a rotation by Angle as a render transform. The display name
 * is looked up from Code and LanguageID, so changing LanguageID raises change notices for both
 * properties. Slope settings are kept as a nullable int, which SlopeSymbol and
 * SelectedSlopeTypeObj read through the SlopeType enumeration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using FENRANIA.Common.Helpers;
using FENRANIA.Localization;
using Zalrator.BLL.DCalc.Enumeration;

namespace DemandCalculator.Core.ShapeRepository
{
    public class ShapeBuilder : IShapeBuilder, System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Stores the value and raises PropertyChanged only when the new value differs by
        /// object.Equals, then returns whether a change happened.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, string propertyName = null)
        {
            if (object.Equals(storage, value)) return false;

            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));

        }

        string languageID;
        /// <summary>
        /// Raises Name as well as LanguageID because Name is resolved from Code and LanguageID on
        /// every read. The setter has no equality check, so it notifies even when the value is
        /// unchanged.
        /// </summary>
        public string LanguageID { get { return languageID; } set { languageID = value; OnPropertyChanged("Name"); OnPropertyChanged("LanguageID"); } }

        public string Code { get; set; }

        /// <summary>
        /// Looked up on each get with nothing cached, so a change to Code shows on the next read
        /// but raises no notice.
        /// </summary>
        public string Name => LocalizedStrings.GetGlobalResourceString(Code, LanguageID);


        public int? SlopeType { get; set; }
        public decimal? Slope { get; set; }

        public string UomID
        {
            get
            {
                // Read from the global current user profile on every access, not from anything
                // stored on the builder.
                return FENRANIA.Common.Helpers.Global.CurrentUserProfile.InputUom;
            }
        }

        public string SlopeSymbol
        {
            get
            {
                // Null, or any value other than Percent and Degree, falls through to an empty
                // symbol.
                switch (SlopeType)
                {

                    case (int)Zalrator.BLL.DCalc.Enumeration.SlopeType.Percent:
                        return "%";
                    case (int)Zalrator.BLL.DCalc.Enumeration.SlopeType.Degree:
                        return "°";
                    default:
                        break;
                }
                return string.Empty;
            }
        }


        public Zalrator.BLL.DCalc.Enumeration.SlopeType SelectedSlopeTypeObj
        {
            get
            {

                // The getter has a side effect: a null SlopeType is replaced with 0 before the
                // lookup.
                SlopeType = !SlopeType.HasValue ? 0 : SlopeType;

                var st = Slopes.FirstOrDefault(p => p.Key == (SlopeType)SlopeType.Value);

                // When no entry matches, FirstOrDefault yields a default pair whose Key is the
                // enum's zero value.
                return st.Key;

            }
            set
            {
                SlopeType = (int)value;
            }
        }

        public bool IsEmptyOutline { get; set; }

        /// <summary>
        /// Builds a new dictionary on every get, mapping each enum value to its name.
        /// </summary>
        public Dictionary<SlopeType, string> Slopes
        {
            get
            {
                var slopeTypeDictionary = new Dictionary<SlopeType, string>();

                // Distinct drops enum names that share an underlying value, which would otherwise
                // make Add throw on a duplicate key.
                foreach (SlopeType type in Enum.GetValues(typeof(SlopeType)).Cast<SlopeType>().Distinct().ToArray())
                {
                    slopeTypeDictionary.Add(type, type.ToString());
                }

                return slopeTypeDictionary;
            }
        }

        public string Description { get; set; }

        public bool FlipVertical { get; set; }
        public bool FlipHorizontal { get; set; }
        public double Angle { get; set; }

        public ShapeParameterCollection Parameters { get; set; }

        /// <summary>
        /// GetGlyph works from the points BuildShape returns, not from this list.
        /// </summary>
        public List<System.Windows.Point> Points = new List<System.Windows.Point>();

        public ShapeBuilder(string languageID)
        {
            // Parameters gets its back reference to this builder before any subclass constructor
            // calls AddParameter.
            Parameters = new ShapeParameterCollection();
            Parameters.Builder = this;
            SlopeType = 0;

            Slope = 0;
            Angle = 0;

            LanguageID = languageID;
        }

        public virtual void Init(params System.Windows.Point[] points)
        {
            // Replaces the whole list with the given points in order; a call with no points leaves
            // it empty.
            Points.Clear();
            for (int i = 0; i < points.Length; i++)
            {
                Points.Add(points[i]);
            }
        }

        public string ImageFile
        {
            get
            {
                // Uses the runtime type name, so ShapeDiamond1 maps to
                // /Images/48/ShapeDiamond1.png and a renamed subclass needs a matching image.
                string className = GetType().Name;

                return string.Format("/Images/48/{0}.png", className);
            }
        }

        public string LargeImageFile
        {
            get
            {
                string className = GetType().Name;
                return string.Format("/Images/200/{0}.png", className);
            }
        }

        public virtual void AddParameter(string id, string name, double value)
        {
            // Each parameter gets a back reference to this builder, as the collection does in the
            // constructor.
            Parameters.Add(new ShapeParameter() { Name = name, ID = id, Value = value, Builder = this });
        }

        public virtual void AddParameter(string id, double value)
        {
            Parameters.Add(new ShapeParameter() { ID = id, Value = value, Builder = this });
        }

        public virtual void Rotate45()
        {
            // Starting from 0, the angle goes to 90, then to 180, which resets it to 0, so it
            // alternates between 0 and 90.
            Angle += 90;
            if (Angle >= 180)
            {
                Angle = 0;
            }
        }

        public virtual Polyline BuildShape()
        {
            // Returns an empty polyline; overrides call this first and add their own points to it.
            return new Polyline();
        }

        public virtual Polyline GetGlyph()
        {
            Polyline pl = BuildShape();
            pl.StrokeThickness = 1;
            // Flips change the point coordinates in place before the rotation centre is measured,
            // so the centre reflects the flipped points. The vertical flip runs before the
            // horizontal one.
            if (FlipVertical) Flip_Vertical(pl.Points);
            if (FlipHorizontal) Flip_Horizontal(pl.Points);
            RotateTransform rt = new RotateTransform();
            rt.Angle = Angle;
            // The centre is half the spread of the X and Y values; for X from 0 to 10000, CenterX
            // is 5000. The rotation is only a render transform, so the points themselves stay
            // unrotated.
            rt.CenterX = (MaxPointX(pl.Points) - MinPointX(pl.Points)) / 2;
            rt.CenterY = (MaxPointY(pl.Points) - MinPointY(pl.Points)) / 2;
            pl.RenderTransform = rt;
            return pl;
        }

        private void Flip_Vertical(PointCollection points)
        {
            // Mirrors each Y about the largest Y, so y becomes maxY − y; Y values of 0 and 8660
            // swap to 8660 and 0.
            double maxY = MaxPointY(points);
            for (int i = 0; i < points.Count; i++)
            {
                points[i] = new System.Windows.Point(points[i].X, points[i].Y * -1 + maxY);
            }
        }

        private void Flip_Horizontal(PointCollection points)
        {
            double maxX = MaxPointX(points);
            for (int i = 0; i < points.Count; i++)
            {
                points[i] = new System.Windows.Point(points[i].X * -1 + maxX, points[i].Y);
            }
        }

        /// <summary>
        /// On an empty collection these helpers return their start values: double.MinValue for the
        /// maxima and double.MaxValue for the minima.
        /// </summary>
        private static double MaxPointX(PointCollection points)
        {
            double x = double.MinValue;
            foreach (System.Windows.Point p in points)
            {
                if (p.X > x) x = p.X;
            }
            return x;
        }

        private static double MaxPointY(PointCollection points)
        {
            double y = double.MinValue;
            foreach (System.Windows.Point p in points)
            {
                if (p.Y > y) y = p.Y;
            }
            return y;
        }

        private static double MinPointX(PointCollection points)
        {
            double x = double.MaxValue;
            foreach (System.Windows.Point p in points)
            {
                if (p.X < x) x = p.X;
            }
            return x;
        }

        private static double MinPointY(PointCollection points)
        {
            double y = double.MaxValue;
            foreach (System.Windows.Point p in points)
            {
                if (p.Y < y) y = p.Y;
            }
            return y;
        }

    }
}
