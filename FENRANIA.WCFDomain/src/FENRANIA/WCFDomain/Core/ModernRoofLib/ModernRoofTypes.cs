using ClipperLib;
using DemandCalcLib.Core.ObjectRepository;
using Newtonsoft.Json;
using Svg;
using System.Collections.Generic;
using System.Xml.Serialization;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;

namespace FENRANIA.WCFDomain.Core.ModernRoofLib
{
    /// <summary>
    /// Defines a type of part of the user documentation 
    /// </summary>
    public enum SvgView { ViewTop, ViewSide1, ViewSide2, ViewSide3 }

    /// <summary>
    /// Values of the int ModernRoof.SlopeType: 0 is a real length, 1 a percent, 2 an angle in degrees.
    /// </summary>
    public static class RoofSlopeTypeEnum
    {
        public const int Percent = (int)Zalrator.BLL.DCalc.Enumeration.SlopeType.Percent, Angle = (int)Zalrator.BLL.DCalc.Enumeration.SlopeType.Degree;
    }

    /// <summary>
    /// Tells whether a roof parameter was typed in by the user or filled in automatically.
    /// </summary>
    public enum ModernRoofParamInput
    {
        Manualy,
        Auto
    }

    /// <summary>
    /// Says which measure a roof parameter holds, so slope, depth and length values can be read and
    /// checked differently.
    /// </summary>
    public enum ModernRoofParamType
    {
        YRealMeasure,
        YProjectionMeasure,
        CommonMeasure,
        Slope,
        SlopeType,
        EaveDepth,
        SideDepth,
        Control
    }

    public interface IModernRoofCalc
    {
        string LangID { get; set; }
        DmdObject DmdObject { get; set; }
        /// <summary>
        /// Upper limit on roof size for this calculator, to be checked before building.
        /// </summary>
        double MaxRoofSize();
        ModernRoof _Roof { get; set; }
        List<ModernRoofParamMeasure> Measures { get; set; }
        void Configure(ModernRoof sourceRoof);
        void InitializeParameters(ModernRoof sourceRoof, string langID);
        /// <summary>
        /// Returns false when the roof could not be built from the current parameters.
        /// </summary>
        bool BuildIt();
        void RecalculateSlopeParams();
        void PostSettings();
        /// <summary>
        /// Returns whether param holds an acceptable value; call it before BuildIt.
        /// </summary>
        bool CheckParamsValid(ModernRoofParam param);
        /// <summary>
        /// Opisuje wymiary ramk, pozwala na utworzenie grupowan wymiarowych o tej samej wartosci ._RealySlope
        /// <remarks>*NEW in 5.3</remarks>
        /// </summary>
        void DescribeMeasures();
    }
}
