/*
 * Holds the data for a join between two requirement usages: its type, whether it is vertical, the
 * points involved, each usage's new length and its text.
 */
using System.Windows;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.BLL.DCalc.Enumeration {
   public class SheetJoin {
      public SheetJoinType SheetJoinType { get; set; }
      public System.Windows.Point InvestigationPoint { get; set; }
      public ReqUsage Usage1 { get; set; }
      public ReqUsage Usage2 { get; set; }
      public bool Vertical { get; set; }
      public double NewLength1 { get; set; }
      public double NewLength2 { get; set; }
      public string Text { get; set; }
      public Point FixedPoint { get; set; }
   }
}
