/*
 * Turns each soffit strip from the generator into one soffit requirement, after looking up
 * existing scrap of that length and panel width.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.BLL.DCalc.Enumeration
{
  public class OptSoffitCover : OptSoffit
  {
    public OptSoffitCover()
      : base()
    {
      materialGenerator.GenerateEvent += new GenerateHandler(generator_GenerateEvent);
    }

    /// <summary>
    /// Returns the requirement list itself, whatever method is given.
    /// </summary>
    public override List<ReqUsage> GetRoundedReqList(int method)
    {
      return this.RequirementsList;
    }

    protected override void ReadCalibrationParams()
    {
      base.ReadCalibrationParams();
    }

    /// <summary>
    /// Length is the strip's long side: the Y extent for eaves strips and the X extent for side
    /// strips, as OptSoffit builds them. Strips of zero length create nothing.
    /// </summary>
    protected void CreateSheet(double x1, double y1, double x2, double y2, RoofEdgeUnifiedType side)
    {
      double length = 0;
      if (side == RoofEdgeUnifiedType.Eaves)
      {
        length = Math.Abs(y2 - y1);
      }
      else
      {
        length = Math.Abs(x2 - x1);
      }

      if (length == 0)
      {
        return;
      }

      double width = this.panelLength;
      ReqTransport reqTransport = null;
      reqTransport = ReqItemFactory.ExistingScrap(this.calculatingOutlineLayer, "Zalrator.BLL.DCalc.Enumeration.ReqItemSoffit", length, width);

      ReqItemFactory.CreateSoffitItem("Zalrator.BLL.DCalc.Enumeration.ReqItemSoffit", this.calculatingOutlineLayer, new Point(x1, y1), length, reqTransport, side);
    }

    /// <summary>
    /// Passes the current strip and its location from the generator.
    /// </summary>
    private void generator_GenerateEvent(object sender)
    {
      GeneratorSoffit materialGenerator = sender as GeneratorSoffit;
      double x1 = materialGenerator.CuttingPanel.X1;
      double x2 = materialGenerator.CuttingPanel.X2;
      double y1 = materialGenerator.CuttingPanel.Y1;
      double y2 = materialGenerator.CuttingPanel.Y2;

      CreateSheet(x1, y1, x2, y2, materialGenerator.UnifiedSoffitLocation);
    }

  }
}
