/*
 * Sets up, validates and turns into plane outlines a roof described by the dimensions A–F, the
 * slope length L and the slope angle ALFA, all stored as parameters on the ModernRoof held in
 * _Roof. InitializeParameters fills the roof's parameter list with defaults, and Configure clamps
 * E and F and sets which parameters are visible. CheckParamsValid sends each edited parameter to
 * its own check, which records errors on a parameter and may first recompute ALFA or L. BuildIt
 * passes up to six polygon outlines to a ModernShapeBuilder, and DescribeMeasures lists the
 * dimension lines. Every dimension is read live from _Roof, so _Roof must be assigned through
 * Configure or InitializeParameters before any other call.
 */
using DemandCalculator.Core;
using FENRANIA.Localization;
using FENRANIA.WCFDomain.Core.ModernRoofLib;
using FENRANIA.WCFDomain.Helpers;
using System;
using System.Collections.Generic;
using System.Numerics;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;

namespace FENRANIA.WCFDomain.Core.RoofLib
{
  /// <summary>
  /// Holds no geometry of its own: each value below is read from _Roof at the moment it is used, so
  /// a SetParValue call affects every later calculation right away.
  /// </summary>
  public class ModernRoofL : IModernRoofCalc
  {
    /// <summary>
    /// Used for every localized message in the checks and in BuildIt. InitializeParameters sets the
    /// LangID of the roof, not this property, so this one has to be assigned separately.
    /// </summary>
    public string LangID { get; set; }

    /// <summary>
    /// Replaced only by a successful BuildIt. A failed build leaves the earlier object in place.
    /// </summary>
    public DmdObject DmdObject { get; set; }

    /// <summary>
    /// DescribeMeasures rebuilds this list from scratch each time it runs.
    /// </summary>
    public List<ModernRoofParamMeasure> Measures { get; set; }

    /// <summary>
    /// The roof whose parameter list every method here reads and writes.
    /// </summary>
    public ModernRoof _Roof { get; set; }

    /// <summary>
    /// Shortens F to D when the down slope is on, and E to C when the right slope is on. For
    /// example, D = 800 and F = 900 gives F = 800. When a flag is off, its dimension is left
    /// unchanged even if it is too large.
    /// </summary>
    private void FixValues()
    {
      if (this._Roof.ParControlValue("SLOPEONDOWN") && this.F > this.D)
        this._Roof.SetParValue("F", this.D);
      if (!this._Roof.ParControlValue("SLOPEONRIGHT") || !(this.E > this.C))
        return;
      this._Roof.SetParValue("E", this.C);
    }

    /// <summary>
    /// _Roof has to be assigned before FixValues runs, because FixValues reads parameters through
    /// it.
    /// </summary>
    public void Configure(ModernRoof roof)
    {
      this._Roof = roof;
      this.FixValues();
      this.HideParams();
    }

    /// <summary>
    /// E and F are shown only while their slope flag is set. Exactly one of ALFA_PROC, ALFA and L
    /// is shown for the Percent, Degree and Real slope types. Any other SlopeType value hides all
    /// three.
    /// </summary>
    private void HideParams()
    {
      this._Roof.Param("E").Visible = this._Roof.ParControlValue("SLOPEONRIGHT");
      this._Roof.Param("F").Visible = this._Roof.ParControlValue("SLOPEONDOWN");
      this._Roof.Param("ALFA_PROC").Visible = this._Roof.SlopeType == (int)SlopeType.Percent;
      this._Roof.Param("ALFA").Visible = this._Roof.SlopeType == (int)SlopeType.Degree;
      this._Roof.Param("L").Visible = this._Roof.SlopeType == (int)SlopeType.Real;
    }

    /// <summary>
    /// The defaults agree with each other: L = 482.5 equals (D/2)/cos(34°) = 400/0.829, so the
    /// starting roof already satisfies the relation that RecalculateSlopeParams uses. FixValues and
    /// HideParams are not called here; Configure runs them.
    /// </summary>
    public void InitializeParameters(ModernRoof roof, string langID)
    {
      this._Roof = roof;
      this._Roof.LangID = langID;
      // Clearing first means that calling this again replaces the parameters instead of adding a
      // second set.
      this._Roof.ParamsList.Clear();
      this._Roof.AddControlParam("SLOPEONDOWN", false);
      this._Roof.AddControlParam("SLOPEONRIGHT", false);
      this._Roof.AddParam("A", 1000.0, ModernRoofParamType.CommonMeasure, "", true);
      this._Roof.AddParam("B", 1000.0, ModernRoofParamType.CommonMeasure, "", true);
      this._Roof.AddParam("C", 400.0, ModernRoofParamType.YProjectionMeasure, "", true);
      this._Roof.AddParam("D", 800.0, ModernRoofParamType.YProjectionMeasure, "", true);
      this._Roof.AddParam("E", 400.0, ModernRoofParamType.CommonMeasure, "", true);
      this._Roof.AddParam("F", 400.0, ModernRoofParamType.CommonMeasure, "", true);
      this._Roof.AddParam("L", 482.5, ModernRoofParamType.YRealMeasure, "", true);
      this._Roof.AddSlopeParam("ALFA", 34.0, "P1");
    }

    /// <summary>
    /// In Real mode, ALFA is first derived from D and L. L must then be more than D/2 and at most
    /// 2500. The 4–65 degree ALFA range is checked in every mode, but any error is attached to L.
    /// For example, D = 800 and L = 400 fails the first test, and acos(400/400) gives ALFA = 0,
    /// which also fails the range.
    /// </summary>
    private bool CheckL()
    {
      ModernRoofParam modernRoofParam = this._Roof.Param("L");
      if (this._Roof.SlopeType == (int)SlopeType.Real)
      {
        // This has to run before the range test on ALFA below, because in Real mode ALFA is
        // derived from L.
        this.RecalculateSlopeParams();
        if (this._Roof.ParValue("D") / 2.0 >= this._Roof.ParValue("L"))
          modernRoofParam.AddError("Długość połaci L musi być większa od połowy rzutu D.");
        if (this._Roof.ParValue("L") > 2500.0)
          modernRoofParam.AddError(string.Format(LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", this.LangID), (object) 2500));
      }
      if (this._Roof.ParValue("ALFA") < 4.0 || this._Roof.ParValue("ALFA") > 65.0)
        modernRoofParam.AddError(LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", this.LangID));
      return !modernRoofParam.HasError();
    }

    /// <summary>
    /// ALFA is range-checked here only in Degree mode. In the other modes it is derived, and the
    /// checks for L, C and D test it.
    /// </summary>
    private bool CheckALFA()
    {
      ModernRoofParam modernRoofParam = this._Roof.Param("ALFA");
      if (this._Roof.SlopeType == (int)SlopeType.Degree && (this._Roof.ParValue("ALFA") < 4.0 || this._Roof.ParValue("ALFA") > 65.0))
        modernRoofParam.AddError(LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", this.LangID));
      return !modernRoofParam.HasError();
    }

    /// <summary>
    /// The percent range 7–100 corresponds to about 4° to 45°, so it is narrower at the top than
    /// the 4–65 degree range used for ALFA.
    /// </summary>
    private bool CheckALFA_PROC()
    {
      ModernRoofParam modernRoofParam = this._Roof.Param("ALFA_PROC");
      if (this._Roof.SlopeType == (int)SlopeType.Percent && (this._Roof.ParValue("ALFA_PROC") < 7.0 || this._Roof.ParValue("ALFA_PROC") > 100.0))
        modernRoofParam.AddError(LocalizedStrings.GetGlobalResourceString("PERCENT_SLOPE_RANGE", this.LangID));
      return !modernRoofParam.HasError();
    }

    /// <summary>
    /// A may be at most 6000 and must not be less than D. CheckD enforces the same pair from the
    /// other side.
    /// </summary>
    private bool CheckA()
    {
      ModernRoofParam modernRoofParam = this._Roof.Param("A");
      if (modernRoofParam.Value > 6000.0)
        modernRoofParam.AddError(string.Format(LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", this.LangID), (object) 6000));
      if (modernRoofParam.Value < this._Roof.ParValue("D"))
        modernRoofParam.AddError("Długośc nie nie może być większa niż D");
      return !modernRoofParam.HasError();
    }

    /// <summary>
    /// B may be at most 6000 and must not be less than C. CheckC enforces the same pair from the
    /// other side.
    /// </summary>
    private bool CheckB()
    {
      ModernRoofParam modernRoofParam = this._Roof.Param("B");
      if (modernRoofParam.Value > 6000.0)
        modernRoofParam.AddError(string.Format(LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", this.LangID), (object) 6000));
      if (modernRoofParam.Value < this._Roof.ParValue("C"))
        modernRoofParam.AddError("Szerokość B nie może być większa niż szerokość C");
      return !modernRoofParam.HasError();
    }

    /// <summary>
    /// Errors go on C even for the ALFA range test. In Real mode, ALFA depends only on D and L, so
    /// changing C does not move it.
    /// </summary>
    private bool CheckC()
    {
      ModernRoofParam modernRoofParam = this._Roof.Param("C");
      if (modernRoofParam.Value > this._Roof.ParValue("B"))
        modernRoofParam.AddError("Szerokość B nie może być większa niż szerokość C");
      // Refreshes L, or ALFA in Real mode, so that the range test below sees values consistent
      // with the current dimensions.
      this.RecalculateSlopeParams();
      if (this._Roof.ParValue("ALFA") < 4.0 || this._Roof.ParValue("ALFA") > 65.0)
        modernRoofParam.AddError(LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", this.LangID));
      return !modernRoofParam.HasError();
    }

    /// <summary>
    /// Besides checking D ≤ A, in Real mode this keeps the angle and moves L instead. With ALFA =
    /// 34 and D = 1000, L becomes round(500/0.8290, 1) = 603.1. That value is also stored as the
    /// default of L.
    /// </summary>
    private bool CheckD()
    {
      ModernRoofParam modernRoofParam = this._Roof.Param("D");
      if (modernRoofParam.Value > this._Roof.ParValue("A"))
        modernRoofParam.AddError("Długość D nie może być większa od A");
      if (this._Roof.SlopeType == (int)SlopeType.Real)
      {
        // L is updated before RecalculateSlopeParams runs. RecalculateSlopeParams then gets back
        // roughly the same ALFA from acos(500/603.1), so the angle does not change with D.
        double num = System.Math.Round(0.5 * this.D / System.Math.Cos(this.SlopeMainRad), 1);
        this._Roof.SetParValue("L", num);
        this._Roof.SetDefaultParValue("L", num);
      }
      this.RecalculateSlopeParams();
      if (this._Roof.ParValue("ALFA") < 4.0 || this._Roof.ParValue("ALFA") > 65.0)
        modernRoofParam.AddError(LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", this.LangID));
      return !modernRoofParam.HasError();
    }

    /// <summary>
    /// FixValues clamps E only inside Configure. This check reports an E larger than C when the
    /// value is entered.
    /// </summary>
    private bool CheckE()
    {
      ModernRoofParam modernRoofParam = this._Roof.Param("E");
      if (modernRoofParam.Value > this._Roof.ParValue("C"))
        modernRoofParam.AddError("Długość boku nie może być większa od C!");
      return !modernRoofParam.HasError();
    }

    /// <summary>
    /// Same rule for F against D as CheckE applies to E against C.
    /// </summary>
    private bool CheckF()
    {
      ModernRoofParam modernRoofParam = this._Roof.Param("F");
      if (modernRoofParam.Value > this._Roof.ParValue("D"))
        modernRoofParam.AddError("Długość boku nie może być większa od D!");
      return !modernRoofParam.HasError();
    }

    /// <summary>
    /// A null parameter counts as valid. Otherwise only the edited parameter's own errors decide
    /// the result. An unknown code falls back to whether any parameter on the roof has an error.
    /// </summary>
    public bool CheckParamsValid(ModernRoofParam param)
    {
      if (param == null)
        return true;
      // Runs for every non-null parameter, before the specific check.
      this._Roof.SetupSlopeParam("ALFA");
      switch (param.RoofParamCode)
      {
        case "A":
          return this.CheckA();
        case "ALFA":
          return this.CheckALFA();
        case "ALFA_PROC":
          return this.CheckALFA_PROC();
        case "B":
          return this.CheckB();
        case "C":
          return this.CheckC();
        case "D":
          return this.CheckD();
        case "E":
          return this.CheckE();
        case "F":
          return this.CheckF();
        case "L":
          return this.CheckL();
        default:
          return !this._Roof.HasErrorsInParams();
      }
    }

    private double SlopeMain => this._Roof.ParValue("ALFA");

    /// <summary>
    /// Converts degrees to radians by multiplying by π/180.
    /// </summary>
    private double SlopeMainRad => 0.017453292519943295 * this.SlopeMain;

    private double A => this._Roof.ParValue("A");

    private double B => this._Roof.ParValue("B");

    private double C => this._Roof.ParValue("C");

    private double D => this._Roof.ParValue("D");

    private double E => this._Roof.ParValue("E");

    private double F => this._Roof.ParValue("F");

    private double L => this._Roof.ParValue("L");

    /// <summary>
    /// With the defaults, G = 1000 − 400 = 600.
    /// </summary>
    private double G => this.B - this.C;

    /// <summary>
    /// Rise from the eave to the ridge over the half span C/2. With the defaults: 200 × tan 34° =
    /// 134.9.
    /// </summary>
    private double HC
    {
      get
      {
        double rad = 0.017453292519943295 * this.SlopeMain;
        return 0.5 * this.C * System.Math.Tan(rad);
      }
    }

    /// <summary>
    /// Slope length across C, which equals (C/2)/cos(ALFA). With the defaults: 200/0.829 = 241.2.
    /// </summary>
    private double LC => System.Math.Sqrt(0.25 * this.C * this.C + this.HC * this.HC);

    /// <summary>
    /// Rise over the half span D/2. With the defaults: 400 × tan 34° = 269.8.
    /// </summary>
    private double HD
    {
      get
      {
        double rad = 0.017453292519943295 * this.SlopeMain;
        return 0.5 * this.D * System.Math.Tan(rad);
      }
    }

    /// <summary>
    /// Slope length across D. With the defaults it is 482.5, the same as the default L.
    /// </summary>
    private double LD => System.Math.Sqrt(0.25 * this.D * this.D + this.HD * this.HD);

    private ModernRoofParam WL => this._Roof.ParValue("C") > this._Roof.ParValue("D") ? this._Roof.Param("A") : this._Roof.Param("B");

    private ModernRoofParam ML => this._Roof.ParValue("C") > this._Roof.ParValue("D") ? this._Roof.Param("D") : this._Roof.Param("C");

    private double Height
    {
      get
      {
        double rad = 0.017453292519943295 * this.SlopeMain;
        return this.D > this.C ? 0.5 * this.C * System.Math.Tan(rad) : 0.5 * this.D * System.Math.Tan(rad);
      }
    }

    /// <summary>
    /// Turns a horizontal run into the length along the slope. For example, 200 at 34° gives 241.2.
    /// </summary>
    private double CalculateSlopeByBase(double basis) => basis / System.Math.Cos(this.SlopeMainRad);

    /// <summary>
    /// Keeps ALFA and L consistent through the relation cos(ALFA) = (D/2)/L, solving for whichever
    /// one the slope type leaves free. Slope types other than the three below change nothing.
    /// </summary>
    public void RecalculateSlopeParams()
    {
      ModernRoofParam paramAlfa = this._Roof.Param("ALFA");
      ModernRoofParam paramL = this._Roof.Param("L");
      ModernRoofParam paramD = this._Roof.Param("D");
      switch ((SlopeType) this._Roof.SlopeType)
      {
        case SlopeType.Real:
          // With D = 800 and L = 482.5, this gives acos(0.8290) ≈ 34.0°. The result is rounded to
          // one decimal before it is stored.
          double angle = System.Math.Acos(0.5 * paramD.Value / paramL.Value);
          this._Roof.SetParValue("ALFA", System.Math.Round(DemandCalculator.Core.Math.ToDegrees(angle), 1));
          this._Roof.SetupSlopeParam("ALFA");
          break;
        case SlopeType.Degree:
          paramL.Value = DemandCalculator.Core.Math.RealByProjectionDeg(paramD.Value / 2.0, paramAlfa.Value);
          break;
        // Percent mode also computes L from ALFA, not from ALFA_PROC.
        case SlopeType.Percent:
          paramL.Value = DemandCalculator.Core.Math.RealByProjectionDeg(paramD.Value / 2.0, paramAlfa.Value);
          break;
      }
    }

    /// <summary>
    /// Builds the face over the D side. Outlines 1 to 4 pass 90, 180, 0 and 270 in the same
    /// argument position of NewOutline, each with its own origin values.
    /// </summary>
    private void BuildOutline4(ModernShapeBuilder builder)
    {
      DmdOutline outline = builder.NewOutline(this._Roof.ParValue("ALFA"), (byte) 2, this._Roof.EaveDepth, this._Roof.EaveDepth, 270.0, this.D, 0.5 * this.C, this._Roof.FasadeHeight, 0.0);
      DmdShape dmdShape = builder.NewShape(outline);
      // A zero sine, cosine or tangent is replaced by double.Epsilon, so the divisions below never
      // divide by exactly zero. Sine and tangent become zero when ALFA is 0.
      double cosSlope = System.Math.Cos(this.SlopeMainRad);
      if (cosSlope == 0.0)
        cosSlope = double.Epsilon;
      double tanSlope = System.Math.Tan(this.SlopeMainRad);
      if (tanSlope == 0.0)
        tanSlope = double.Epsilon;
      double sinSlope = System.Math.Sin(this.SlopeMainRad);
      if (sinSlope == 0.0)
        sinSlope = double.Epsilon;
      // The C > D and C ≤ D branches together cover every ordering of C and D.
      if (this.C > this.D)
      {
        // Because LC and LD are C/2 and D/2 divided by the same cosine, num4 works out to (C −
        // D)/2 at any angle. For example, C = 800, D = 400 and B = 1000 give num4 = 200 and num5 =
        // B − C + D/2 = 400.
        double num4 = 0.5 * this.C / this.LC * (this.LC - this.LD);
        double num5 = this.B - 0.5 * this.C - num4;
        builder.AddPointReal(dmdShape, Vector2.Zero);
        builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.B - this.C), 0.0f));
        builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(num5), DoubleConversions.ToFloat(this.LD)));
        if (this._Roof.ParControlValue("SLOPEONDOWN"))
        {
          double num6 = 0.5 * this.F / cosSlope;
          // num6 is the slope length over F/2. The next line's sin/tan ratio equals cos(ALFA), so
          // num8 is num7 projected back onto the plane.
          double num7 = System.Math.Sqrt(num6 * num6 - 0.25 * this.F);
          double num8 = sinSlope * num7 / tanSlope;
          double num9 = this.CalculateSlopeByBase(0.5 * this.F);
          builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(num8), DoubleConversions.ToFloat(this.LD)));
          // When F equals D (the largest value FixValues allows), LD − num9 is 0, and this point
          // would repeat the starting point (0, 0). It is skipped.
          if (this.F < this.D)
            builder.AddPointReal(dmdShape, new Vector2(0.0f, DoubleConversions.ToFloat(this.LD - num9)));
        }
        else
          builder.AddPointReal(dmdShape, new Vector2(0.0f, DoubleConversions.ToFloat(this.LD)));
      }
      else if (this.C <= this.D)
      {
        // HD/tan(ALFA) is D/2, so num11 = B − D/2. HC/sin(ALFA) equals LC. With the defaults these
        // give the points (800, 241.2) and (600, 482.5).
        double num10 = this.HD / tanSlope;
        double num11 = this.B - num10;
        double num12 = this.HC / sinSlope;
        builder.AddPointReal(dmdShape, new Vector2(0.0f, 0.0f));
        builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.B - this.C), 0.0f));
        builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.B - 0.5 * this.C), DoubleConversions.ToFloat(num12)));
        builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(num11), DoubleConversions.ToFloat(this.LD)));
        if (this._Roof.ParControlValue("SLOPEONDOWN"))
        {
          double num13 = 0.5 * this.F / cosSlope;
          double num14 = System.Math.Sqrt(num13 * num13 - 0.25 * this.F);
          double num15 = sinSlope * num14;
          double num16 = tanSlope == 0.0 ? 0.0 : num15 / tanSlope;
          double num17 = this.CalculateSlopeByBase(0.5 * this.F);
          builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(num16), DoubleConversions.ToFloat(this.LD)));
          // As in the other branch, F = D would put this point on (0, 0), so it is added only when
          // F is smaller.
          if (this.F < this.D)
          {
            builder.AddPointReal(dmdShape, new Vector2(0.0f, DoubleConversions.ToFloat(this.LD - num17)));
          }
        }
        else
          builder.AddPointReal(dmdShape, new Vector2(0.0f, DoubleConversions.ToFloat(this.LD)));
      }
    }

    /// <summary>
    /// Builds the face whose base runs from (0, 0) to (A, 0). Its extra corner for the right slope
    /// uses E and C in the same way outline 4 uses F and D.
    /// </summary>
    private void BuildOutline2(ModernShapeBuilder builder)
    {
      DmdOutline outline = builder.NewOutline(this._Roof.ParValue("ALFA"), (byte) 2, this._Roof.EaveDepth, this._Roof.EaveDepth, 180.0, this.A, -this.G - 0.5 * this.C, this._Roof.FasadeHeight, 0.0);
      DmdShape dmdShape = builder.NewShape(outline);
      if (this.C < this.D)
      {
        // num1 simplifies to (D − C)/2, so num2 = A − D + C/2. With the defaults the points are
        // (600, 482.5) and (400, 241.2).
        double num1 = 0.5 * this.D / this.LD * (this.LD - this.LC);
        double num2 = this.A - 0.5 * this.D - num1;
        builder.AddPointReal(dmdShape, new Vector2(0.0f, 0.0f));
        builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.A), 0.0f));
        builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.A - 0.5 * this.D), DoubleConversions.ToFloat(this.LD)));
        builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(num2), DoubleConversions.ToFloat(this.LC)));
        if (this._Roof.ParControlValue("SLOPEONRIGHT"))
        {
          double num3 = 0.5 * this.E / System.Math.Cos(this.SlopeMainRad);
          double num4 = System.Math.Sqrt(num3 * num3 - 0.25 * this.E);
          double num5 = System.Math.Sin(this.SlopeMainRad) * num4 / System.Math.Tan(this.SlopeMainRad);
          double num6 = this.CalculateSlopeByBase(0.5 * this.E);
          builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(num5), DoubleConversions.ToFloat(this.LC)));
          // When E equals C, LC − num6 is 0 and this point would repeat (0, 0), so it is left out.
          if (this.E < this.C)
            builder.AddPointReal(dmdShape, new Vector2(0.0f, DoubleConversions.ToFloat(this.LC - num6)));
        }
        else
          builder.AddPointReal(dmdShape, new Vector2(0.0f, DoubleConversions.ToFloat(this.LC)));
      }
      else if (this.C >= this.D)
      {
        double num7 = this.HC / System.Math.Tan(this.SlopeMainRad);
        double num8 = this.A - num7;
        builder.AddPointReal(dmdShape, new Vector2(0.0f, 0.0f));
        builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.A), 0.0f));
        builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(num8), DoubleConversions.ToFloat(this.LC)));
        if (this._Roof.ParControlValue("SLOPEONRIGHT"))
        {
          double num9 = 0.5 * this.E / System.Math.Cos(this.SlopeMainRad);
          double num10 = System.Math.Sqrt(num9 * num9 - 0.25 * this.E);
          double num11 = System.Math.Sin(this.SlopeMainRad) * num10 / System.Math.Tan(this.SlopeMainRad);
          double num12 = this.CalculateSlopeByBase(0.5 * this.E);
          builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(num11), DoubleConversions.ToFloat(this.LC)));
          if (this.E < this.C)
          {
            builder.AddPointReal(dmdShape, new Vector2(0.0f, DoubleConversions.ToFloat(this.LC - num12)));
          }
        }
        else
          builder.AddPointReal(dmdShape, new Vector2(0.0f, DoubleConversions.ToFloat(this.LC)));
      }
    }

    /// <summary>
    /// Builds the face that starts at (D, 0) and runs to (A, 0). The contour goes the other way
    /// from outline 2, so the corner at x = A is added before the point at x = A − num5.
    /// </summary>
    private void BuildOutline3(ModernShapeBuilder builder)
    {
      DmdOutline outline = builder.NewOutline(this._Roof.ParValue("ALFA"), (byte) 2, this._Roof.EaveDepth, this._Roof.EaveDepth, 0.0, 0.0, -this.G + 0.5 * this.C, this._Roof.FasadeHeight, 0.0);
      DmdShape dmdShape = builder.NewShape(outline);
      if (this.C <= this.D)
      {
        // num2 is the same as in BuildOutline2, so the closing point at A − num2 lies at x = D −
        // C/2. With the defaults that is (600, 241.2).
        double num1 = 0.5 * this.D / this.LD * (this.LD - this.LC);
        double num2 = this.A - 0.5 * this.D - num1;
        builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.D), 0.0f));
        builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.A), 0.0f));
        if (this._Roof.ParControlValue("SLOPEONRIGHT"))
        {
          double num3 = 0.5 * this.E / System.Math.Cos(this.SlopeMainRad);
          double num4 = System.Math.Sqrt(num3 * num3 - 0.25 * this.E);
          double num5 = System.Math.Sin(this.SlopeMainRad) * num4 / System.Math.Tan(this.SlopeMainRad);
          double num6 = this.CalculateSlopeByBase(0.5 * this.E);
          if (this.E < this.C)
            builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.A), DoubleConversions.ToFloat(this.LC - num6)));
          builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.A - num5), DoubleConversions.ToFloat(this.LC)));
        }
        else
          builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.A), DoubleConversions.ToFloat(this.LC)));
        builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.A - num2), DoubleConversions.ToFloat(this.LC)));
      }
      else if (this.C > this.D)
      {
        // A − num8 equals HC/tan(ALFA), which is C/2. num9 = HD/sin(ALFA), which equals LD, so the
        // last two points are (C/2, LC) and (D/2, LD).
        double num7 = this.HC / System.Math.Tan(this.SlopeMainRad);
        double num8 = this.A - num7;
        double num9 = this.HD / System.Math.Sin(this.SlopeMainRad);
        builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.D), 0.0f));
        builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.A), 0.0f));
        if (this._Roof.ParControlValue("SLOPEONRIGHT"))
        {
          double num10 = 0.5 * this.E / System.Math.Cos(this.SlopeMainRad);
          double num11 = System.Math.Sqrt(num10 * num10 - 0.25 * this.E);
          double num12 = System.Math.Sin(this.SlopeMainRad) * num11 / System.Math.Tan(this.SlopeMainRad);
          double num13 = this.CalculateSlopeByBase(0.5 * this.E);
          if (this.E < this.C)
            builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.A), DoubleConversions.ToFloat(this.LC - num13)));
          builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.A - num12), DoubleConversions.ToFloat(this.LC)));
        }
        else
          builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.A), DoubleConversions.ToFloat(this.LC)));
        builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.A - num8), DoubleConversions.ToFloat(this.LC)));
        builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(0.5 * this.D), DoubleConversions.ToFloat(num9)));
      }
    }

    /// <summary>
    /// Builds the face with base (0, 0)–(B, 0). It mirrors BuildOutline4: the down-slope corner
    /// points come in reverse order along the edge at x = B.
    /// </summary>
    private void BuildOutline1(ModernShapeBuilder builder)
    {
      DmdOutline outline = builder.NewOutline(this._Roof.ParValue("ALFA"), (byte) 2, this._Roof.EaveDepth, this._Roof.EaveDepth, 90.0, 0.0, -this.G - 0.5 * this.C, this._Roof.FasadeHeight, 0.0);
      DmdShape dmdShape = builder.NewShape(outline);
      double cosSlope = System.Math.Cos(this.SlopeMainRad);
      if (cosSlope == 0.0)
        cosSlope = double.Epsilon;
      double tanSlope = System.Math.Tan(this.SlopeMainRad);
      if (tanSlope == 0.0)
        tanSlope = double.Epsilon;
      double sinSlope = System.Math.Sin(this.SlopeMainRad);
      if (sinSlope == 0.0)
        sinSlope = double.Epsilon;
      if (this.D < this.C)
      {
        // Same reduction as in BuildOutline4: num4 = (C − D)/2, so B − num5 = C − D/2.
        double num4 = 0.5 * this.C / this.LC * (this.LC - this.LD);
        double num5 = this.B - 0.5 * this.C - num4;
        builder.AddPointReal(dmdShape, Vector2.Zero);
        builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.B), 0.0f));
        if (this._Roof.ParControlValue("SLOPEONDOWN"))
        {
          double num6 = 0.5 * this.F / cosSlope;
          double num7 = System.Math.Sqrt(num6 * num6 - 0.25 * this.F);
          double num8 = sinSlope * num7 / tanSlope;
          double num9 = this.CalculateSlopeByBase(0.5 * this.F);
          if (this.F < this.D)
            builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.B), DoubleConversions.ToFloat(this.LD - num9)));
          builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.B - num8), DoubleConversions.ToFloat(this.LD)));
        }
        else
          builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.B), DoubleConversions.ToFloat(this.LD)));
        builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.B - num5), DoubleConversions.ToFloat(this.LD)));
        builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(0.5 * this.C), DoubleConversions.ToFloat(this.LC)));
      }
      else if (this.D >= this.C)
      {
        // When tan(ALFA) was replaced by Epsilon, D/2 is used directly. That is the value
        // HD/tan(ALFA) takes at any nonzero angle, so dividing HD by Epsilon is avoided. With the
        // defaults, the closing point is (D/2, LD) = (400, 482.5).
        double num10 = tanSlope == double.Epsilon ? this.D / 2.0 : this.HD / tanSlope;
        double num11 = this.B - num10;
        builder.AddPointReal(dmdShape, new Vector2(0.0f, 0.0f));
        builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.B), 0.0f));
        if (this._Roof.ParControlValue("SLOPEONDOWN"))
        {
          double num12 = 0.5 * this.F / cosSlope;
          double num13 = System.Math.Sqrt(num12 * num12 - 0.25 * this.F);
          double num14 = sinSlope * num13 / tanSlope;
          double num15 = this.CalculateSlopeByBase(0.5 * this.F);
          // A negative slope length is clamped to 0, so the corner point is never placed above LD.
          if (num15 < 0.0)
            num15 = 0.0;
          if (this.F < this.D)
            builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.B), DoubleConversions.ToFloat(this.LD - num15)));
          builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.B - num14), DoubleConversions.ToFloat(this.LD)));
        }
        else
          builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.B), DoubleConversions.ToFloat(this.LD)));
        builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.B - num11), DoubleConversions.ToFloat(this.LD)));
      }
    }

    /// <summary>
    /// Adds the triangle of base E only when the right slope is on. BuildIt checks the same flag,
    /// so this early return is a second guard. The last NewOutline value is round(num4 − num3): the
    /// ridge rise over C minus the rise of the triangle's apex. With the defaults this is
    /// round(134.90 − 134.78) = 0.
    /// </summary>
    private void BuildOutline5(ModernShapeBuilder builder)
    {
      if (!this._Roof.ParControlValue("SLOPEONRIGHT"))
        return;
      double num1 = 0.5 * this.E / System.Math.Cos(this.SlopeMainRad);
      double num2 = System.Math.Sqrt(num1 * num1 - 0.25 * this.E);
      double num3 = System.Math.Sin(this.SlopeMainRad) * num2;
      double num4 = 0.5 * this.C * System.Math.Tan(this.SlopeMainRad);
      DmdShape dmdShape = builder.NewShape(builder.NewOutline(this._Roof.ParValue("ALFA"), (byte) 2, this._Roof.EaveDepth, this._Roof.EaveDepth, 270.0, this.A, -this.B + this.C + 0.5 * this.E, this._Roof.FasadeHeight, System.Math.Round(num4 - num3)));
      builder.AddPointReal(dmdShape, new Vector2(0.0f, 0.0f));
      builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.E), 0.0f));
      builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(0.5 * this.E), DoubleConversions.ToFloat(num2)));
    }

    /// <summary>
    /// The down-slope triangle of base F is offset by (D − F)/2 so that it is centred on D. With
    /// the defaults the last NewOutline value is round(269.80 − 134.78) = 135.
    /// </summary>
    private void BuildOutline6(ModernShapeBuilder builder)
    {
      if (!this._Roof.ParControlValue("SLOPEONDOWN"))
        return;
      double sinSlope = System.Math.Sin(this.SlopeMainRad);
      if (sinSlope == 0.0)
        sinSlope = double.Epsilon;
      double num2 = 0.5 * this.F / System.Math.Cos(this.SlopeMainRad);
      double num3 = System.Math.Sqrt(num2 * num2 - 0.25 * this.F);
      double num4 = sinSlope * num3;
      double num5 = 0.5 * this.D * System.Math.Tan(this.SlopeMainRad);
      DmdShape dmdShape = builder.NewShape(builder.NewOutline(this._Roof.ParValue("ALFA"), (byte) 2, this._Roof.EaveDepth, this._Roof.EaveDepth, 0.0, 0.5 * this.D - 0.5 * this.F, 0.5 * this.C, this._Roof.FasadeHeight, System.Math.Round(num5 - num4)));
      builder.AddPointReal(dmdShape, new Vector2(0.0f, 0.0f));
      builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(this.F), 0.0f));
      builder.AddPointReal(dmdShape, new Vector2(DoubleConversions.ToFloat(0.5 * this.F), DoubleConversions.ToFloat(num3)));
    }

    /// <summary>
    /// Each call starts a new DmdObject with a fresh Guid. Outlines 1 to 4 are always built, while
    /// 5 and 6 depend on their flags. The result and RoofInfo are published only after every
    /// outline has been added.
    /// </summary>
    public bool BuildIt()
    {
      DmdObject dmdObject = new DmdObject()
      {
        DmdObjectID = Guid.NewGuid(),
        ObjectName = this._Roof.RoofCode,
        RoofProjectID = new int?(0)
      };
      try
      {
        ModernShapeBuilder shapeBuilder = new ModernShapeBuilder(dmdObject);
        this.BuildOutline1(shapeBuilder);
        this.BuildOutline2(shapeBuilder);
        this.BuildOutline3(shapeBuilder);
        this.BuildOutline4(shapeBuilder);
        if (this._Roof.ParControlValue("SLOPEONRIGHT"))
          this.BuildOutline5(shapeBuilder);
        if (this._Roof.ParControlValue("SLOPEONDOWN"))
          this.BuildOutline6(shapeBuilder);
        this.DmdObject = dmdObject;
        this._Roof.RoofInfo = shapeBuilder.GetRoofInfo();
        return true;
      }
      catch (Exception ex)
      {
        this._Roof.InternalError = ex.Message + ex.StackTrace;
        this._Roof.Error = LocalizedStrings.GetGlobalResourceString("ROOFDEFINEERROR", this.LangID);
      }
      return false;
    }

    /// <summary>
    /// Lists dimension lines in the same plan coordinates, with y measured from −C/2. With the
    /// defaults, A is drawn at y = 800, B runs along x = 0 from −200 to 800, and C runs along x = A
    /// from 400 to 800.
    /// </summary>
    public void DescribeMeasures()
    {
      this.Measures = new List<ModernRoofParamMeasure>();
      this.Measures.Add(new ModernRoofParamMeasure()
      {
        Param = this._Roof.Param("A"),
        MeasureFrom = new Vector2(0.0f, DoubleConversions.ToFloat(-this.C / 2.0 + this.B)),
        MeasureTo = new Vector2(DoubleConversions.ToFloat(this.A), DoubleConversions.ToFloat(-this.C / 2.0 + this.B))
      });
      this.Measures.Add(new ModernRoofParamMeasure()
      {
        Param = this._Roof.Param("B"),
        MeasureFrom = new Vector2(0.0f, DoubleConversions.ToFloat(-this.C / 2.0)),
        MeasureTo = new Vector2(0.0f, DoubleConversions.ToFloat(-this.C / 2.0 + this.B))
      });
      this.Measures.Add(new ModernRoofParamMeasure()
      {
        Param = this._Roof.Param("C"),
        OffsetX = 1.0,
        MeasureFrom = new Vector2(DoubleConversions.ToFloat(this.A), DoubleConversions.ToFloat(-this.C / 2.0 + this.B - this.C)),
        MeasureTo = new Vector2(DoubleConversions.ToFloat(this.A), DoubleConversions.ToFloat(-this.C / 2.0 + this.B))
      });
      this.Measures.Add(new ModernRoofParamMeasure()
      {
        Param = this._Roof.Param("D"),
        OffsetY = -1.0,
        MeasureFrom = new Vector2(0.0f, DoubleConversions.ToFloat(-this.C / 2.0)),
        MeasureTo = new Vector2(DoubleConversions.ToFloat(this.D), DoubleConversions.ToFloat(-this.C / 2.0))
      });
      // With the down slope on, the L line moves up by D/2, off the baseline at −C/2 that D and F
      // also use.
      if (this._Roof.ParControlValue("SLOPEONDOWN"))
        this.Measures.Add(new ModernRoofParamMeasure()
        {
          Param = this._Roof.Param("L"),
          MeasureFrom = new Vector2(0.0f, DoubleConversions.ToFloat(-this.C / 2.0 + this.D / 2.0)),
          MeasureTo = new Vector2(DoubleConversions.ToFloat(this.D / 2.0), DoubleConversions.ToFloat(-this.C / 2.0 + this.D / 2.0))
        });
      else
        this.Measures.Add(new ModernRoofParamMeasure()
        {
          Param = this._Roof.Param("L"),
          MeasureFrom = new Vector2(0.0f, DoubleConversions.ToFloat(-this.C / 2.0)),
          MeasureTo = new Vector2(DoubleConversions.ToFloat(this.D / 2.0), DoubleConversions.ToFloat(-this.C / 2.0))
        });
      // E and F are always listed, whatever their flags. E is centred on C at x = A, and F is
      // centred on D on the baseline.
      this.Measures.Add(new ModernRoofParamMeasure()
      {
        Param = this._Roof.Param("E"),
        MeasureFrom = new Vector2(DoubleConversions.ToFloat(this.A), DoubleConversions.ToFloat(-this.C / 2.0 + this.B - (this.C - this.E) / 2.0)),
        MeasureTo = new Vector2(DoubleConversions.ToFloat(this.A), DoubleConversions.ToFloat(-this.C / 2.0 + this.B - (this.C - this.E) / 2.0 - this.E))
      });
      this.Measures.Add(new ModernRoofParamMeasure()
      {
        Param = this._Roof.Param("F"),
        MeasureFrom = new Vector2(DoubleConversions.ToFloat((this.D - this.F) / 2.0), DoubleConversions.ToFloat(-this.C / 2.0)),
        MeasureTo = new Vector2(DoubleConversions.ToFloat((this.D - this.F) / 2.0 + this.F), DoubleConversions.ToFloat(-this.C / 2.0))
      });
      // ALFA and ALFA_PROC share one line across the width A at 0.4 × B. HideParams shows at most
      // one of the two parameters.
      this.Measures.Add(new ModernRoofParamMeasure()
      {
        Param = this._Roof.Param("ALFA"),
        MeasureFrom = new Vector2(0.0f, DoubleConversions.ToFloat(0.4 * this._Roof.ParValue("B"))),
        MeasureTo = new Vector2(DoubleConversions.ToFloat(this._Roof.Param("A").Value), DoubleConversions.ToFloat(0.4 * this._Roof.Param("B").Value))
      });
      this.Measures.Add(new ModernRoofParamMeasure()
      {
        Param = this._Roof.Param("ALFA_PROC"),
        MeasureFrom = new Vector2(0.0f, DoubleConversions.ToFloat(0.4 * this._Roof.ParValue("B"))),
        MeasureTo = new Vector2(DoubleConversions.ToFloat(this._Roof.Param("A").Value), DoubleConversions.ToFloat(0.4 * this._Roof.Param("B").Value))
      });
    }

    /// <summary>
    /// Does nothing for this roof type.
    /// </summary>
    public void PostSettings()
    {
    }

    /// <summary>
    /// Returns the larger of A and B plus 120. With the defaults that is 1120.
    /// </summary>
    public double MaxRoofSize()
    {
      double num = this._Roof.ParValue("A") + 120.0;
      double val2 = this._Roof.ParValue("B") + 120.0;
      return num > val2 ? num : val2;
    }
  }
}
