/*
 * Lays out profile sheets along one axis, horizontal or vertical, and splits them into lengths no
 * longer than maxLength. Each cutting panel from the generator is cut into solid spans around its
 * holes. CreateSheet widens a span to minLength and asks PrepareDividers for split positions,
 * taken from longest pieces, proportional pieces or the outline's band lines. It shifts those
 * positions on even bands when an alternation join is set, then passes the sheet and the positions
 * to ReqItemFactory.DivideInH.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.BLL.DCalc.Enumeration
{
  public class OptRoofingProfiles : OptRoofings
  {
    /// <summary>
    /// Stays 0 when the layer has no ALTERNATION_JOIN parameter, which turns the join shift off.
    /// </summary>
    protected double alternationjoin;

    public OptRoofingProfiles()
      : base()
    {
      materialGenerator.GenerateEvent += new GenerateHandler(generator_GenerateEvent);
    }

    /// <summary>
    /// Rounding returns a clone of each requirement in the same order; Grouping and any other value
    /// return an empty list.
    /// </summary>
    public override List<ReqUsage> GetRoundedReqList(int method)
    {
      List<ReqUsage> result = new List<ReqUsage>();

      RoofingProfilesRoundMethod rm = (RoofingProfilesRoundMethod)method;
      switch (rm)
      {
        case RoofingProfilesRoundMethod.Rounding:
          foreach (ReqUsage reqOriginal in this.RequirementsList)
          {
            double length = ReqItemSheetP.Height(reqOriginal);
            if (length % lengthRounding > 0)
            {
              double elementCount = Math.Round(length / lengthRounding);
            }
            ReqUsage reqInList = ReqItemSheetP.Clone(reqOriginal);
            result.Add(reqInList);
          }

          break;
        case RoofingProfilesRoundMethod.Grouping:
        default:
          break;
      }

      return result;
    }

    protected override void ReadCalibrationParams()
    {
      base.ReadCalibrationParams();

      this.RGO.GetMaterialDef(this.MaterialDefID);

      this.alternationjoin = 0;
      if (calculatingOutlineLayer.OutlineLayerCalibrationDefExists("ALTERNATION_JOIN"))
      {
        this.alternationjoin = Convert.ToDouble(this.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("ALTERNATION_JOIN").CalibrationParamValue);
      }
    }

    protected override void CreateSheet(double x1, double y1, double x2, double y2)
    {
      double length = 0;
      List<double> divider = null;

      if (this.assemblyPlane == RoofingAssemblyPlane.Vertical)
      {
        y1 = ReqItemSheetP.FindBeginSheetVWholeHood(this.calculatingOutlineLayer, y1);

        if (Math.Abs(y2 - y1) < minLength)
        {
          y2 = y1 + minLength;
        }

        divider = PrepareDividers(y1, y2);

        // With band lines, a first piece shorter than minLength is lengthened by moving the start
        // back. For example, minLength 500, y1 1000 and a first divider at 1200 give y1 700.
        // Length is measured after this move.
        if (assemblyMode == RoofingAssemblyMode.DividingLines && divider.Count > 0)
        {
          double dif = divider.FirstOrDefault() - y1;
          if (dif < minLength)
          {
            y1 -= minLength - dif;
          }
        }

        length = Math.Abs(y2 - y1);
      }
      else if (this.assemblyPlane == RoofingAssemblyPlane.Horizontal)
      {
        if (Math.Abs(x2 - x1) < minLength)
        {
          x2 = x1 + minLength;
        }

        divider = PrepareDividers(x1, x2);

        if (assemblyMode == RoofingAssemblyMode.DividingLines && divider.Count > 0)
        {
          double dif = divider.FirstOrDefault() - x1;

          if (dif < minLength)
          {
            x1 -= minLength - dif;
          }
        }

        length = Math.Abs(x2 - x1);
      }

      // On even bands every divider moves back by alternationjoin, so joints stagger against
      // neighbouring bands. If the last piece then exceeds maxLength, one more divider is added
      // maxLength past the last one.
      if (this.alternationjoin > 0)
      {
        if (this.bandnumber % 2 == 0)
        {
          for (int i = 0; i < divider.Count; i++)
          {
            divider[i] = divider[i] - this.alternationjoin;
          }

          if ((divider.Count > 0) && ((this.assemblyPlane == RoofingAssemblyPlane.Vertical ? y1 : x1) + length - divider[divider.Count - 1] > this.maxLength))
          {
            divider.Add(divider[divider.Count - 1] + maxLength);
          }
        }
      }

      ReqItemFactory.DivideInH(ReqItemFactory.CreateSheet("Zalrator.BLL.DCalc.Enumeration.RqItemSheetP", this.calculatingOutlineLayer, new Point(x1, y1), length), divider.ToArray(), true);
    }

    /// <summary>
    /// Gives split positions starting from `from`, and none when the span fits in maxLength. The
    /// number of parts is ceil(total / (maxLength - overlap)). The part length is maxLength for
    /// Longest, or an even share that includes overlaps and joins for Proportional, rounded up to
    /// lengthRounding. Positions then step by part length minus overlap. Example: from 0, total
    /// 13000, maxLength 6000, overlap 200, rounding 100 and no join give 3 parts. Longest gives
    /// 5800 and 11600; Proportional rounds 4467 to 4500 and gives 4300 and 8600.
    /// </summary>
    private List<double> GetDivider(double from, double to, RoofingAssemblyMode mode)
    {
      List<double> result = new List<double>();
      double totalLength = Math.Abs(to - from);
      if (totalLength <= this.maxLength)
      {
        return result;
      }

      int numOfParts = Convert.ToInt32(Math.Ceiling(totalLength / (this.maxLength - this.overlapLength)));
      if (numOfParts == 1)
      {
        return result;
      }

      double partition = 0;

      if (mode == RoofingAssemblyMode.Longest)
      {
        partition = this.maxLength;
      }
      else if (mode == RoofingAssemblyMode.Proportional)
      {
        partition = Convert.ToInt32(Math.Ceiling((totalLength + this.overlapLength * (numOfParts - 1) + alternationjoin * (numOfParts - 1)) / numOfParts));
      }

      int roundedNumber = (int)partition / (int)this.lengthRounding;
      if ((partition % this.lengthRounding) > 0)
      {
        roundedNumber++;
      }

      partition = roundedNumber * this.lengthRounding;

      result.Add(from + partition - this.overlapLength);

      for (int i = 1; i < numOfParts - 1; i++)
      {
        result.Add(result.LastOrDefault() + partition - this.overlapLength);
      }

      return result;
    }

    /// <summary>
    /// A segment longer than maxLength yields its longest-piece split positions without its end; a
    /// shorter one yields only its end.
    /// </summary>
    private List<double> CheckDivider(double from, double to)
    {
      List<double> result = new List<double>();
      if (to - from > this.maxLength)
      {
        List<double> longsDivider = GetDivider(from, to, RoofingAssemblyMode.Longest);
        if (longsDivider.Count > 0)
        {
          result.AddRange(longsDivider);
        }
      }
      else
      {
        result.Add(to);
      }

      return result;
    }

    /// <summary>
    /// Band lines are newline-separated coordinates read from BandsX or BandsY, depending on the
    /// plane. Only lines strictly between the two ends are used, and each segment since the last
    /// position is checked against maxLength. A tail longer than maxLength past the last position
    /// is split as well. With no band text the result is empty.
    /// </summary>
    protected override List<double> PrepareDividers(double y1, double y2)
    {
      List<double> result = new List<double>();

      if (assemblyMode == RoofingAssemblyMode.DividingLines)
      {
        string[] lines = null;
        if (this.assemblyPlane == RoofingAssemblyPlane.Horizontal)
        {
          if (!string.IsNullOrEmpty(this.calculatingOutlineLayer.DmdOutline.BandsX))
          {
            lines = this.calculatingOutlineLayer.DmdOutline.BandsX.Split('\n');
          }
        }
        else
        {
          if (!string.IsNullOrEmpty(this.calculatingOutlineLayer.DmdOutline.BandsY))
          {
            lines = this.calculatingOutlineLayer.DmdOutline.BandsY.Split('\n');
          }
        }

        if ((lines != null) && (lines.Length > 0))
        {
          double from = y1;
          for (int i = 0; i < lines.Length; i++)
          {
            double to = Convert.ToDouble(lines[i]);
            double st = Convert.ToDouble(lines[i]);
            if ((st < y2) && (st > y1))
            {
              result.AddRange(CheckDivider(from, to));
              from = result.LastOrDefault();
            }
          }
          if ((from < y2) && (y2 - from > this.maxLength))
          {
            result.AddRange(CheckDivider(from, y2));
          }

          return result;
        }
      }
      else
      {
        result = GetDivider(y1, y2, this.assemblyMode);
      }

      return result;
    }

    /// <summary>
    /// Collects the panel's start and end on the assembly axis, plus every hole's, sorts them, and
    /// makes one sheet for each consecutive pair, working down from the highest. Example: a panel
    /// from 0 to 10000 with one hole from 4000 to 5000 gives 0, 4000, 5000, 10000, so sheets 5000
    /// to 10000 and then 0 to 4000.
    /// </summary>
    private void generator_GenerateEvent(object sender)
    {
      GeneratorSheets materialGenerator = sender as GeneratorSheets;
      double x1 = materialGenerator.CuttingPanel.X1;
      double x2 = materialGenerator.CuttingPanel.X2;
      double y1 = materialGenerator.CuttingPanel.Y1;
      double y2 = materialGenerator.CuttingPanel.Y2;

      List<double> pList = new List<double>();

      if (assemblyPlane == RoofingAssemblyPlane.Vertical)
      {
        pList.Add(y1);
        pList.Add(y2);

        foreach (CuttingPanel cp in materialGenerator.CuttingPanel.ListHoles)
        {
          pList.Add(cp.Y1);
          pList.Add(cp.Y2);
        }
      }
      else if (assemblyPlane == RoofingAssemblyPlane.Horizontal)
      {
        pList.Add(x1);
        pList.Add(x2);

        foreach (CuttingPanel cp in materialGenerator.CuttingPanel.ListHoles)
        {
          pList.Add(cp.X1);
          pList.Add(cp.X2);
        }
      }

      pList.Sort((p1, p2) => p1.CompareTo(p2));

      int i;
      for (i = pList.Count; i > 0; i -= 2)
      {
        if (assemblyPlane == RoofingAssemblyPlane.Vertical)
        {
          CreateSheet(x1, pList[i - 2], x2, pList[i - 1]);
        }
        else if (assemblyPlane == RoofingAssemblyPlane.Horizontal)
        {
          CreateSheet(pList[i - 2], y1, pList[i - 1], y2);
        }
      }
    }
  }
}
