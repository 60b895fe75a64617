/*
 * Lays soffit panels in strips one effective width wide: horizontal strips across the eaves area
 * and vertical strips down the left and right side areas. Only the rows that a repeating assembly
 * pattern allows are kept. Optimize calls DeleteResults, PrepareCuttingPanels and GenerateSheets
 * in that order. GenerateSheets hands each strip, with its location, to the GeneratorSoffit made
 * in the constructor, and subclasses handle that generator's event. Strip preparation writes the
 * clamped start offsets back to the layer.
 */
using System;
using System.Collections.Generic;
using FENRANIA.WCFDomain.Helpers;
using System.Windows;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.BLL.DCalc.Enumeration
{
  public class OptSoffit : OptBase
  {
    protected CuttingPanelList hCuttingPanels;
    protected CuttingPanelList leftCuttingPanels;
    protected CuttingPanelList rightCuttingPanels;

    protected int effectiveWidth;
    protected int totalWidth;
    protected double panelLength;
    protected RoofingHelpers helper;

    /// <summary>
    /// PatternMatch reads assemblyPattern at the row index modulo assemblyPatternlength, so the
    /// array needs at least that many entries, and a length of 0 throws. A pattern of true,false
    /// with length 2 keeps rows 0, 2 and 4.
    /// </summary>
    protected int assemblyPatternlength;
    protected bool[] assemblyPattern;

    protected SoffitMountingPlane mountingPlane;
    protected SoffitMountingMethod mountingMethod;

    private int bandnumber;

    public OptSoffit()
      : base()
    {
      // Subclass constructors subscribe to this generator's GenerateEvent, which works because
      // this base constructor runs first.
      this.materialGenerator = new GeneratorSoffit(this);

      this.hCuttingPanels = new CuttingPanelList();
      this.leftCuttingPanels = new CuttingPanelList();
      this.rightCuttingPanels = new CuttingPanelList();
    }

    public GeneratorSoffit SheetMaterialGenerator
    {
      get { return this.materialGenerator as GeneratorSoffit; }
    }

    public CuttingPanelList LeftCuttingPanels
    {
      get { return this.leftCuttingPanels; }
      set { this.leftCuttingPanels = value; }
    }

    public CuttingPanelList RightCuttingPanels
    {
      get { return this.rightCuttingPanels; }
      set { this.rightCuttingPanels = value; }
    }

    public CuttingPanelList HCuttingPanels
    {
      get { return this.hCuttingPanels; }
      set { this.hCuttingPanels = value; }
    }

    protected override void ReadCalibrationParams()
    {
      base.ReadCalibrationParams();
      this.effectiveWidth = Convert.ToInt32(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
      this.totalWidth = Convert.ToInt32(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("TOTAL_WIDTH").CalibrationParamValue);
      this.panelLength = Convert.ToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("PANEL_LENGTH").CalibrationParamValue);
      this.assemblyPatternlength = Convert.ToInt32(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("ASSEMBLY_PATERN_LENGHT").CalibrationParamValue);
      this.assemblyPattern = StringToBoolArrayConverter.ToBoolArray(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("ASSEMBLY_PATERN").CalibrationParamValue);
      this.mountingPlane = (SoffitMountingPlane)Enum.Parse(typeof(SoffitMountingPlane), calculatingOutlineLayer.OutlineLayerCalibrationDefByName("MOUNTING_PLANE").CalibrationParamValue, true);
      this.mountingMethod = (SoffitMountingMethod)Enum.Parse(typeof(SoffitMountingMethod), calculatingOutlineLayer.OutlineLayerCalibrationDefByName("MOUNTING_METHOD").CalibrationParamValue, true);
    }

    protected virtual void PrepareCuttingPanels()
    {
      // The lists are cleared so that repeated optimisation does not keep old strips.
      this.leftCuttingPanels.Clear();
      this.rightCuttingPanels.Clear();
      this.HCuttingPanels.Clear();

      PrepareVerticalCuttingPanels(RoofEdgeUnifiedType.SideLeft, this.leftCuttingPanels);
      PrepareVerticalCuttingPanels(RoofEdgeUnifiedType.SideRight, this.rightCuttingPanels);
      PrepareHorizontalCuttingPanels();
    }

    private bool PatternMatch(int rowNo)
    {
      int i = rowNo % this.assemblyPatternlength;
      return this.assemblyPattern[i];
    }

    protected virtual void PrepareVerticalCuttingPanels(RoofEdgeUnifiedType side, CuttingPanelList cuttingPanels)
    {
      List<Rect> rects = DemandOperations.SoffitDimensionsVertical(this.calculatingOutlineLayer.DmdOutline, side);

      int startOffset = this.calculatingOutlineLayer.LayerOffsetY ?? 0;
      int startOffsetDirection = startOffset >= 0 ? 1 : -1;
      // This is the gap between total and effective width; a negative gap, or one wider than the
      // effective width, counts as 0.
      int emptyWidth = this.totalWidth - this.effectiveWidth;
      if ((emptyWidth < 0) || (emptyWidth > this.effectiveWidth))
      {
        emptyWidth = 0;
      }

      foreach (Rect rect in rects)
      {
        // Rows are the whole effective widths in the height plus the absolute offset, plus one
        // more when the remainder exceeds the gap. Example: height 1000, offset 0, effectiveWidth
        // 300 and totalWidth 320 give 3 rows with remainder 100, which is above 20, so 4 rows.
        int rows = (int)(rect.Height + startOffset * startOffsetDirection) / this.effectiveWidth;
        if ((rect.Height + startOffset * startOffsetDirection) % this.effectiveWidth > emptyWidth)
        {
          rows++;
        }

        // The offset is limited to how far the rows overhang the rect, here |1000 - 1200| = 200.
        // The limited value is non-negative and carries over to the next rect.
        if (Math.Abs(startOffset) > Math.Abs(rect.Height - (rows * this.effectiveWidth)))
        {
          startOffset = (int)Math.Abs(rect.Height - (rows * this.effectiveWidth));
        }

        calculatingOutlineLayer.LayerOffsetY = startOffset;

        int stepValue = 0;
        // Starting one width early lets the first step put row 0 at rect.Y minus the offset; each
        // strip spans the rect's full width.
        double yn = rect.Y - this.effectiveWidth - startOffset;
        int ystep = this.effectiveWidth;
        stepValue = ystep;

        double yr = yn;
        for (int r = 0; r < rows; r++)
        {
          yr += stepValue;
          //yr IN assemblyPattern
          if (PatternMatch(r))
          {
            CuttingPanel cp = new CuttingPanel(rect.X, yr, rect.X + rect.Width, yr + this.effectiveWidth);
            cuttingPanels.Add(cp);
          }
        }
      }
    }

    /// <summary>
    /// Works like the vertical case, but along X with LayerOffsetX; eaves strips span the rect's
    /// full height.
    /// </summary>
    protected virtual void PrepareHorizontalCuttingPanels()
    {
      List<Rect> rects = DemandOperations.SoffitDimensionsHorizontal(this.calculatingOutlineLayer.DmdOutline, this.mountingPlane);


      int startOffset = this.calculatingOutlineLayer.LayerOffsetX ?? 0;
      int startOffsetDirection = startOffset >= 0 ? 1 : -1;
      int emptyWidth = this.totalWidth - this.effectiveWidth;
      if ((emptyWidth < 0) || (emptyWidth > this.effectiveWidth))
      {
        emptyWidth = 0;
      }

      foreach (Rect rect in rects)
      {
        int rows = (int)(rect.Width + startOffset * startOffsetDirection) / this.effectiveWidth;
        if ((rect.Width + startOffset * startOffsetDirection) % this.effectiveWidth > emptyWidth)
        {
          rows++;
        }

        if (Math.Abs(startOffset) > Math.Abs(rect.Width - (rows * this.effectiveWidth)))
        {
          startOffset = (int)Math.Abs(rect.Width - (rows * this.effectiveWidth));
        }

        calculatingOutlineLayer.LayerOffsetX = startOffset;

        int stepValue = 0;
        double xn = rect.X - this.effectiveWidth - startOffset;
        int xstep = this.effectiveWidth;
        stepValue = xstep;


        double xr = xn;
        for (int r = 0; r < rows; r++)
        {
          xr += stepValue;
          if (PatternMatch(r))
          {
            CuttingPanel cp = new CuttingPanel(xr, rect.Y, xr + this.effectiveWidth, rect.Y + rect.Height);
            HCuttingPanels.Add(cp);
          }
        }
      }
    }

    /// <summary>
    /// Eaves strips go first, then left, then right. The panel and location are set before each
    /// Generate because the event handlers read them back from the generator.
    /// </summary>
    protected virtual void GenerateSheets()
    {
      for (int i = 0; i < this.HCuttingPanels.Count; i++)
      {
        this.SheetMaterialGenerator.CuttingPanel = this.HCuttingPanels[i];
        this.SheetMaterialGenerator.UnifiedSoffitLocation = RoofEdgeUnifiedType.Eaves;
        this.SheetMaterialGenerator.Generate(this.calculatingOutlineLayer.DmdOutline);
      }

      for (int i = 0; i < this.LeftCuttingPanels.Count; i++)
      {
        this.SheetMaterialGenerator.CuttingPanel = this.LeftCuttingPanels[i];
        this.SheetMaterialGenerator.UnifiedSoffitLocation = RoofEdgeUnifiedType.SideLeft;
        this.SheetMaterialGenerator.Generate(this.calculatingOutlineLayer.DmdOutline);
      }

      for (int i = 0; i < this.RightCuttingPanels.Count; i++)
      {
        this.SheetMaterialGenerator.CuttingPanel = this.RightCuttingPanels[i];
        this.SheetMaterialGenerator.UnifiedSoffitLocation = RoofEdgeUnifiedType.SideRight;
        this.SheetMaterialGenerator.Generate(this.calculatingOutlineLayer.DmdOutline);
      }
    }

    /// <summary>
    /// On success the base result is replaced by true. Any exception is rethrown, so callers get
    /// the exception rather than false.
    /// </summary>
    public override bool Optimize(DmdOutlinesLayer OutlineLayer)
    {
      bool result = base.Optimize(OutlineLayer);
      try
      {
        DeleteResults(OutlineLayer);
        PrepareCuttingPanels();
        GenerateSheets();
        OutlineLayer.ObjectMaterial.RaiseChange();
        result = true;
      }
      catch (Exception)
      {
        result = false;
        throw;
      }

      return result;
    }
  }
}
