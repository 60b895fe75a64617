/*
 * Describes one editable roof parameter and one dimension line that measures a parameter between
 * two points. Each parameter keeps three values: current, default and last successfully built. The
 * measure's coordinate methods scale its endpoints for drawing.
 */
using FENRANIA.Localization;
using System.Numerics;

namespace FENRANIA.WCFDomain.Core.ModernRoofLib
{
    using System;

    public class ModernRoofParam
    {
        public string RoofParamCode { get; set; }
        public string RoofParamDescription { get; set; }

        public string GetRoofParamDescription(string langID) => LocalizedStrings.GetGlobalResourceString(RoofParamCode, langID);

        public ModernRoofParamType RoofParamType { get; set; }

        public double Value { get; set; }
        public double DefaultValue { get; set; }
        public double LastValue { get; set; }
        public bool Visible { get; set; }
        public string Error { get; set; }

        public string ControlParamDependent { get; set; }
    }

    public class ModernRoofParamMeasure
    {
        public ModernRoofParam Param { get; set; }
        public Vector2 MeasureFrom { get; set; }
        public Vector2 MeasureTo { get; set; }
        public double OffsetX { get; set; }
        public double OffsetY { get; set; }

        /// <summary>
        /// Multiplies by converter and scale, then rounds to one decimal. For example, X = 12.34
        /// with converter 10 and scale 0.5 gives 61.7.
        /// </summary>
        public float MeasureX1(float scale, float converter) => (float)Math.Round(MeasureFrom.X * converter * scale, 1);
        public float MeasureY1(float scale, float converter) => (float)Math.Round(MeasureFrom.Y * converter * scale, 1);
        public float MeasureX2(float scale, float converter) => (float)Math.Round(MeasureTo.X * converter * scale, 1);
        public float MeasureY2(float scale, float converter) => (float)Math.Round(MeasureTo.Y * converter * scale, 1);
    }
}
