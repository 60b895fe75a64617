/*
 * Covers a roof outline with modular sheets built from a grid of single-wave cells.
 * ReadCalibrationParams loads the sizes and derives sheetLength and waveWidth.
 * PrepareCuttingPanels uses them to size the margin-trimmed outline bounds and fill wavesArray.
 * GenerateSheets reads that grid, so PrepareCuttingPanels must run first. GenerateSheets flags
 * cells outside the outline or under the minimum coverage, then groups each row into modules of
 * wavesCount cells, aligned or staggered, and emits one sheet requirement with a cut pattern for
 * each group that keeps any cell.
 */
using System;
using System.Windows;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.BLL.DCalc.Enumeration
{
  public class OptRoofingModular : OptRoofings
  {
    protected int modulesCount;
    protected double moduleLength;
    protected int wavesCount;
    protected ModulesAssemblyMethod modulesAssemblyMethod;
    protected UseWaste useWaste;
    protected double sheetLength;
    protected int waveWidth;
    protected double minimumCoverage;
    protected double leftMargin;
    protected double rightMargin;
    protected double upperMargin;
    protected double bottomMargin;

    /// <summary>
    /// Grid indexed [row, column]; every cell is one wave wide and one sheet long, and consecutive
    /// rows overlap by overlapLength.
    /// </summary>
    private ModuleWave[,] wavesArray;

    public OptRoofingModular()
      : base()
    {
      materialGenerator.GenerateEvent += new GenerateHandler(generator_GenerateEvent);
    }

    /// <summary>
    /// Null or empty gives 0. Both ',' and '.' are swapped for the current culture's decimal
    /// separator, so "1.5" and "1,5" parse alike; other text makes double.Parse throw.
    /// </summary>
    private double ConvertToDouble(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        return 0;
      }

      string nds = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
      value = value.Replace(",", nds);
      value = value.Replace(".", nds);

      return double.Parse(value);
    }

    protected override void ReadCalibrationParams()
    {
      this.effectiveWidth = Convert.ToInt32(this.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
      this.modulesCount = Convert.ToInt32(this.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("MODULES_COUNT").CalibrationParamValue);
      this.overlapLength = Convert.ToDouble(this.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("OVERLAP_LENGTH").CalibrationParamValue);
      this.moduleLength = Convert.ToDouble(this.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
      this.wavesCount = Convert.ToInt32(this.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("WAVES_COUNT").CalibrationParamValue);
      this.modulesAssemblyMethod = (ModulesAssemblyMethod)Enum.Parse(typeof(ModulesAssemblyMethod), this.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("MODULES_ASSEMBLY_METHOD").CalibrationParamValue, true);
      this.useWaste = (UseWaste)Enum.Parse(typeof(UseWaste), this.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("USE_WASTE").CalibrationParamValue, true);
      this.hAssemblyDirection = (RoofingAssemblyDirectionHorizontal)Enum.Parse(typeof(RoofingAssemblyDirectionHorizontal), this.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("HORIZONTAL_ASSEMBLY_DIRECTION").CalibrationParamValue, true);

      // Example: moduleLength 350, modulesCount 4 and overlapLength 100 give a sheetLength of
      // 1500.
      this.sheetLength = this.moduleLength * this.modulesCount + this.overlapLength;
      // Integer division drops the remainder: effectiveWidth 1100 and wavesCount 6 give a
      // waveWidth of 183, and a wavesCount of 0 throws.
      this.waveWidth = this.effectiveWidth / this.wavesCount;
      this.minimumCoverage = ConvertToDouble(this.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("MINIMUM_COVERAGE").CalibrationParamValue);
      this.leftMargin = ConvertToDouble(this.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("LEFT_MARGIN").CalibrationParamValue);
      this.rightMargin = ConvertToDouble(this.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("RIGHT_MARGIN").CalibrationParamValue);
      this.upperMargin = ConvertToDouble(this.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("UPPER_MARGIN").CalibrationParamValue);
      this.bottomMargin = ConvertToDouble(this.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("BOTTOM_MARGIN").CalibrationParamValue);
    }

    protected override void PrepareCuttingPanels()
    {
      double xbegin = DemandOperations.AssemblyStartX(this.calculatingOutlineLayer.DmdOutline, hAssemblyDirection);
      int startOffset = this.calculatingOutlineLayer.LayerOffsetX ?? 0;
      int startOffsetDirection = startOffset >= 0 ? 1 : -1;
      Rect dim = DemandOperations.OutlineDimension(this.calculatingOutlineLayer.DmdOutline);

      // The left and bottom margins move the origin inward, and each pair of margins is taken off
      // the matching size.
      dim.X += leftMargin;
      dim.Width -= leftMargin + rightMargin;
      dim.Y += bottomMargin;
      dim.Height -= upperMargin + bottomMargin;

      double xEnd = dim.X + dim.Width;

      int xstartOffset = 0;
      // When the assembly start lies right of the bounds, X moves left to a whole number of
      // effective widths before xbegin, so columns line up on xbegin. Example: dim.X 0, xbegin
      // 2500, effectiveWidth 1100 give 2 full widths with remainder 300, so 3, and dim.X becomes
      // -800.
      if (xbegin > dim.X)
      {
        xstartOffset = (int)(xbegin - dim.X) / this.effectiveWidth;
        if ((xbegin - dim.X) % this.effectiveWidth > 0)
        {
          xstartOffset++;
        }

        dim.X = xbegin - xstartOffset * this.effectiveWidth;
      }

      int fields = 0;
      // If the shifted bounds no longer reach xEnd, the width is rebuilt in whole effective
      // widths. These are the widths from xbegin to xEnd rounded up, plus those left of xbegin,
      // plus wavesCount more for stretcher bond. Continuing the example with width 5000: fields is
      // 3 and the width becomes 6600.
      if (dim.X + dim.Width < xEnd)
      {
        fields = (int)(xEnd - xbegin) / this.effectiveWidth;
        if ((xEnd - xbegin) % this.effectiveWidth > 0)
        {
          fields++;
        }

        if (modulesAssemblyMethod == ModulesAssemblyMethod.StretcherBond)  
        {          
          fields += this.wavesCount;
        }

        dim.Width = (fields + xstartOffset) * this.effectiveWidth;
      }


      // Stretcher bond adds one effective width on the left to make room for the staggered rows.
      if (modulesAssemblyMethod == ModulesAssemblyMethod.StretcherBond)  
      {        
        dim.X -= this.effectiveWidth;
        dim.Width += this.effectiveWidth;
      }

      // obamy szerokosc na ile wave

      int hWaves = (int)dim.Width / this.waveWidth;
      // The column count is the width in waves rounded up, then rounded up again to a multiple of
      // wavesCount so every row splits into whole modules. For example, 6600 / 183 is 36 remainder
      // 12, so 37, then 42.
      if ((dim.Width % this.waveWidth) > 0)
      {
        hWaves++;
      }

      hWaves = (int)Math.Ceiling(hWaves / (double)this.wavesCount) * this.wavesCount;
      // Each row after the first adds sheetLength minus overlap: height 4000, sheet 1500 and
      // overlap 100 give ceil(3900 / 1400) = 3 rows.
      int vRows = (int)Math.Ceiling((dim.Height - this.overlapLength) / (this.sheetLength - this.overlapLength));

      this.wavesArray = new ModuleWave[vRows, hWaves];

      // The grid starts left of the bounds by the absolute value of the layer offset, whatever its
      // sign.
      double xwn = dim.X - (startOffsetDirection * startOffset);
      int wwn = waveWidth;
      double yhn = dim.Y;
      for (int r = 0; r < vRows; r++)
      {
        double xhn = xwn;
        for (int c = 0; c < hWaves; c++)
        {
          ModuleWave wave = new ModuleWave
            {
              Col = c,
              Row = r,
              X = xhn,
              Y = yhn,
              W = this.waveWidth,
              H = this.sheetLength,
              ID = 0,
              Deleted = false
            };

          xhn += wwn;
          this.wavesArray[r, c] = wave;
        }

        yhn += this.sheetLength - this.overlapLength;
      }
    }

    protected override void GenerateSheets()
    {
      helper = new RoofingHelpers(this.calculatingOutlineLayer);

      double xf;
      double xt;
      double yf;
      double yt;


      for (int r = 0; r < wavesArray.GetLength(0); r++)
      {
        for (int c = 0; c < wavesArray.GetLength(1); c++)
        {
          xf = wavesArray[r, c].X;
          xt = xf + wavesArray[r, c].W;
          yf = wavesArray[r, c].Y;
          yt = yf + wavesArray[r, c].H;
          // Deleted first takes the helper's overlap test for the cell rectangle; the coverage
          // check below can only set it to true.
          wavesArray[r, c].Deleted =  helper.RectOverlapOutline(xf,yf,xt,yt);

          // Coverage is the cell's area shared with the outline, as a percentage of the cell's own
          // area. A cell 0.8 covered gives 80 and is deleted if minimumCoverage is 90; a
          // minimumCoverage of 0 turns the check off.
          if (this.minimumCoverage > 0)
          {
            double commonArea = helper.GetCommonArea(xf,yf,xt,yt);
            double area = (xt-xf)* (yt-yf);
            double coveragePerc = (commonArea / area) * 100;
            if (coveragePerc < this.minimumCoverage)
            {
              wavesArray[r, c].Deleted = true;
            }
          }
        }
      }

      // Any other assembly method produces no sheets.
      switch (this.modulesAssemblyMethod)
      {
        case ModulesAssemblyMethod.ParallelBond:
          ParallelCreate();
          break;
        case ModulesAssemblyMethod.StretcherBond:
          StretcherBondCreate();
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Each row is cut into consecutive groups of wavesCount columns. Because the column count is a
    /// multiple of wavesCount, the groups cover every column exactly once.
    /// </summary>
    private void ParallelCreate()
    {
      int wIdxMax = wavesArray.GetLength(1);
      int hIdxMax = wavesArray.GetLength(0);
      int ws = wIdxMax / this.wavesCount;
      for (int h = 0; h < hIdxMax; h++)
      {
        for (int i = 0; i < ws; i++)
        {
          ModuleProposal module = GetUsedPartials(h, i * this.wavesCount, ((i + 1) * this.wavesCount) - 1);

          if (module.WaveCount > 0)
          {
            this.CreateSheetModular(module);
          }
        }
      }
    }

    /// <summary>
    /// Clamps the range to the last column, takes X from the first non-deleted cell and counts the
    /// non-deleted cells. Deleted cells inside the range are skipped but do not split the group. If
    /// all cells are deleted, WaveCount and X are both 0.
    /// </summary>
    private ModuleProposal GetUsedPartials(int yIdx, int xFromIdx, int xToIdx)
    {      
      double x = 0;      
      int waveCount = 0;

      bool wfound = false;
      if (this.wavesArray.GetLength(1) <= xToIdx)
      {
        xToIdx = this.wavesArray.GetLength(1) -1;
      }

      for (int w = xFromIdx; w <= xToIdx; w++)
      {
        if (!wfound && !wavesArray[yIdx, w].Deleted)
        {
          x = wavesArray[yIdx, w].X;          
          wfound = true;
        }

        if (wfound && !wavesArray[yIdx, w].Deleted)
        {
          waveCount++;
        }
      }

      return new ModuleProposal() { X = x, Y = wavesArray[yIdx, 0].Y, IdxFrom = xFromIdx, IdxTo = xToIdx, WaveCount = waveCount, Idy=yIdx };
    }

    private void StretcherBondCreate()
    {
      int wIdxMax = wavesArray.GetLength(1);
      int hIdxMax = wavesArray.GetLength(0);
      int ws = wIdxMax / this.wavesCount;

      int woffset = 0;
      // Odd rows shift every group right by half a module: with wavesCount 6, odd-row group 0
      // covers columns 3 to 8. GetUsedPartials clamps ranges that run past the last column, and an
      // empty range gives WaveCount 0, so no sheet is made.
      int shalfWavesCount = this.wavesCount / 2;
      for (int h = 0; h < hIdxMax; h++)
      {
        bool oddRow = (h % 2) > 0;
        for (int i = 0; i < ws + (oddRow?1:0); i++)
        {
          if (oddRow)
          {
            woffset = -shalfWavesCount;
          }
          else
          {
            woffset = 0;
          }

          ModuleProposal module = GetUsedPartials(h, (i * this.wavesCount) - woffset, ((i + 1) * this.wavesCount) - 1 - woffset);

          if (module.WaveCount > 0)
          {
            this.CreateSheetModular(module);
          }
        }
      }
    }
    /// <summary>
    /// Sheet width is the surviving waves times waveWidth, or a full module when waste is not used.
    /// The sheet starts at the group's first column, and offsetX is how far the first surviving
    /// cell lies right of it. Example: waveWidth 183 with the first two of six cells deleted gives
    /// offsetX 366 and width 732.
    /// </summary>
    private void CreateSheetModular(ModuleProposal module)
    {
      try
      {
        double x = module.X;
        double y = module.Y;
        double w = module.WaveCount * this.waveWidth;
        double h = this.sheetLength;
        double offsetX = module.X - wavesArray[module.Idy, module.IdxFrom].X;
        if (this.useWaste == UseWaste.No)
        {
          w = this.wavesCount * this.waveWidth;          
        }

        x = wavesArray[module.Idy, module.IdxFrom].X;

        ReqUsage req = ReqItemFactory.CreateModule("Zalrator.BLL.DCalc.Enumeration.RqItemSheetM", this.calculatingOutlineLayer, new Point(x, y), w, h, this.useWaste);

        if (this.useWaste == UseWaste.Yes || this.useWaste == UseWaste.YesSplitInto2Parts)
        {
          req.Pattern = MetadataOperation.ArrayToPattern(ReqItemSheetM.PiecePattern(req, offsetX));
        }
        else
        {
          req.Pattern = MetadataOperation.ArrayToPattern(ReqItemSheetM.DefaultPattern(req));
        }
      }
      catch (Exception)
      {
       
      }
    }

    /// <summary>
    /// Forwards the corners of the generator's current cutting panel to the base CreateSheet.
    /// </summary>
    private void generator_GenerateEvent(object sender)
    {
      GeneratorSheets materialGenerator = sender as GeneratorSheets;
      double x1 = materialGenerator.CuttingPanel.X1;
      double x2 = materialGenerator.CuttingPanel.X2;
      double y1 = materialGenerator.CuttingPanel.Y1;
      double y2 = materialGenerator.CuttingPanel.Y2;

      CreateSheet(x1, y1, x2, y2);
    }
  }
}
