/*
 * Turns flashing pieces on an outline layer into usage records against stock bars (ReqTransport)
 * held by the layer's material. Each CreateItem reads the layer's EFFECTIVE_LENGTH calibration and
 * picks a bar: one for the product when the piece fills a whole bar, otherwise the fullest
 * part-used bar that can still take the piece, or one looked up through FindOrCreateRT. It stamps
 * that bar with SetReqTransport, then appends a ReqUsage to the layer's ResultsList. CloneReqUsage
 * rebuilds a usage through the fractional overload, and FindReqTransport looks a bar up by width
 * alone.
 */
using System;
using System.Linq;
using System.Windows;
using System.Collections.Generic;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class ReqItemFlashing {
  
      /// <summary>
      /// Stored as ReqType by FindReqTransport and SetReqTransport on each bar they create or
      /// stamp.
      /// </summary>
      public const string ConstReqType = "Zalrator.BLL.DCalc.Enumeration.ReqItemFlashing";

      /// <summary>
      /// Returns the material's first sheet whose Width equals length exactly, comparing doubles
      /// with ==. When none matches, it creates one for the layer's product, adds it to
      /// ResultsSheetList and calls RaiseChange, so a repeat call with the same length returns that
      /// same object.
      /// </summary>
      public static ReqTransport FindReqTransport(DmdOutlinesLayer layer, double length) {
        DmdObjectMaterial dmdObjectMaterial = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);

        ReqTransport result = dmdObjectMaterial.ResultsSheetList.Where(p => p.Width == length).FirstOrDefault();
        if (result == null) {
            result = new ReqTransport();
            result.DmdObjectMaterialsRef = dmdObjectMaterial;
            result.ReqType = ConstReqType;
            result.OptimizationProductID = layer.OptimizationProductID;
            result.Width = length;
            dmdObjectMaterial.ResultsSheetList.Add(result);
            dmdObjectMaterial.RaiseChange();
        }
        return result;
      }

      /// <summary>
      /// Supplies no default pattern for flashing and returns null for every usage.
      /// </summary>
      public static System.Windows.Point[] DefaultPattern(ReqUsage usage) {
        return null;
      }

      /// <summary>
      /// Places a piece whose bar fraction the caller already knows. Here length only decides
      /// whether the piece spans a whole effective length, and usage is recorded as given in both
      /// branches.
      /// </summary>
      public static  ReqUsage CreateItem(DmdOutlinesLayer layer, System.Windows.Point startPosition, double length, double usage) {
        string ParameterEffectiveLength = "EFFECTIVE_LENGTH";
        string ParamemeterFlashingAssemblyMode = "ASSEMBLY_MODE";

        ReqUsage auxResult = new ReqUsage();
        DmdObjectMaterial mat = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
        // The calibration value is converted to an int, so the branch below compares length with a
        // whole number; a length of 2400.0 matches an effective length of 2400.
        int deffectiveLength = Convert.ToInt32(layer.OutlineLayerCalibrationDefByName(ParameterEffectiveLength).CalibrationParamValue);
        // The assembly mode is parsed case-insensitively and discarded, but Enum.Parse still
        // throws when the value names no FlashingAssemblyMode member.
        _ = (FlashingAssemblyMode)Enum.Parse(typeof(FlashingAssemblyMode), layer.OutlineLayerCalibrationDefByName(ParamemeterFlashingAssemblyMode).CalibrationParamValue, true);
        if (length == deffectiveLength) {
          ReqTransport rqTran = mat.FindOrCreateRT(p => p.OptimizationProductID == layer.OptimizationProductID);
          SetReqTransport(rqTran, deffectiveLength, layer);
          // Add runs only while the bar's ID is still 0, and the usage below copies whatever ID
          // the bar holds after that call.
          if (rqTran.ReqTransportID == 0) {
            mat.Add(rqTran);
          }

          auxResult.OutlineLayer = layer;
          auxResult.ReqTransportID = rqTran.ReqTransportID;
          auxResult.Usage = usage;
          auxResult.PositionX = startPosition.X;
          auxResult.PositionY = startPosition.Y;
          layer.ResultsList.Add(auxResult);
          return auxResult;
        } else {
          ReqTransport rqTran = null;
          double reverseFactor = 1 - usage;

          // Only a bar already part-used and holding at most 1 - usage, so the piece still fits,
          // qualifies. With usage 0.3 the limit is 0.7, so a bar at 0.5 is taken and one at 0.8
          // is not.
          List<ReqTransport> listPtr = mat.ResultsSheetList.Where(p => p.Quantity < 1 && p.Quantity <= reverseFactor).ToList();
          if (listPtr.Count > 0) {
            rqTran = listPtr.OrderByDescending(t => t.Quantity).FirstOrDefault();
          }
          else {
            // With no part-used bar available, the lookup narrows to a bar of this product whose
            // ReqTransportID is -1, unlike the full-length branch, which accepts any bar of the
            // product.
            rqTran = mat.FindOrCreateRT(p => p.OptimizationProductID == layer.OptimizationProductID && p.ReqTransportID == -1);
          }

          // Whichever list the chosen bar came from, it now takes this layer's product and the
          // effective length.
          SetReqTransport(rqTran, deffectiveLength, layer);
          if (rqTran.ReqTransportID == 0) {
            mat.Add(rqTran);
          }
          auxResult.OutlineLayer = layer;
          auxResult.ReqTransportID = rqTran.ReqTransportID;
        }
        auxResult.Usage = usage;
        auxResult.PositionX = startPosition.X;
        auxResult.PositionY = startPosition.Y;
        layer.ResultsList.Add(auxResult);
        return auxResult;
      }

      /// <summary>
      /// Works out the fraction itself from an integer length. In DISCRETE mode every piece takes a
      /// whole bar with usage 1, whatever its length.
      /// </summary>
      public static ReqUsage CreateItem(DmdOutlinesLayer layer, System.Windows.Point startPosition, int length) {
        string ParameterEffectiveLength = "EFFECTIVE_LENGTH";
        string ParamemeterFlashingAssemblyMode = "ASSEMBLY_MODE";

        ReqUsage auxResult = new ReqUsage();
        DmdObjectMaterial mat = layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer);
        int deffectiveLength = Convert.ToInt32(layer.OutlineLayerCalibrationDefByName(ParameterEffectiveLength).CalibrationParamValue);
        FlashingAssemblyMode fam = (FlashingAssemblyMode)Enum.Parse(typeof(FlashingAssemblyMode), layer.OutlineLayerCalibrationDefByName(ParamemeterFlashingAssemblyMode).CalibrationParamValue, true);
        if (fam == FlashingAssemblyMode.DISCRETE || length == deffectiveLength) {
          ReqTransport rqTran = mat.FindOrCreateRT(p => p.OptimizationProductID == layer.OptimizationProductID);
          SetReqTransport(rqTran, deffectiveLength, layer);
          if (rqTran.ReqTransportID == 0) {
            mat.Add(rqTran);
          }

          auxResult.OutlineLayer = layer;
          auxResult.ReqTransportID = rqTran.ReqTransportID;
          auxResult.Usage = 1;
          auxResult.PositionX = startPosition.X;
          auxResult.PositionY = startPosition.Y;
          layer.ResultsList.Add(auxResult);
          return auxResult;
        } else {
          ReqTransport rqTran = null;

          // For example, 1800 over an effective 2400 gives 0.75. Because the ratio is rounded to
          // two places, 1000 over 2400 (0.41666…) is recorded as 0.42.
          double usage = Math.Round((double)length / (double)deffectiveLength, 2);
          
          double reverseFactor = 1 - usage;

          // This is the same reuse rule as in the other overload. Usage 0.75 gives a limit of
          // 0.25, so any part-used bar up to 0.25 qualifies.
          List<ReqTransport> listPtr = mat.ResultsSheetList.Where(p => p.Quantity < 1 && p.Quantity <= reverseFactor).ToList();
          if (listPtr.Count > 0) {
            rqTran = listPtr.OrderByDescending(t => t.Quantity).FirstOrDefault();
          }
          else {
            rqTran = mat.FindOrCreateRT(p => p.OptimizationProductID == layer.OptimizationProductID && p.ReqTransportID == -1);
          }

          SetReqTransport(rqTran, deffectiveLength, layer);
          if (rqTran.ReqTransportID == 0) {
            mat.Add(rqTran);
          }
          auxResult.OutlineLayer = layer;
          auxResult.ReqTransportID = rqTran.ReqTransportID;
          auxResult.Usage = usage;
        }
        auxResult.PositionX = startPosition.X;
        auxResult.PositionY = startPosition.Y;
        layer.ResultsList.Add(auxResult);
        return auxResult;
      }

      /// <summary>
      /// Both CreateItem overloads call this on every bar they pick, so a reused bar ends up with
      /// the effective length, a height of 1 and this class's ReqType, whatever it held before.
      /// </summary>
      public static void SetReqTransport(ReqTransport rqTran, double length, DmdOutlinesLayer layer) {
        rqTran.Width = length;
        rqTran.PricingWidth = length;
        rqTran.Height = 1;
        rqTran.ReqType = ConstReqType;
        rqTran.OptimizationProductID = layer.OptimizationProductID;
      }

      internal static ReqUsage CloneReqUsage(DmdOutlinesLayer layer, ReqUsage usage) {
        // The source bar's Width serves as the length. While that Width still equals the layer's
        // effective length, the clone takes the full-length branch and keeps the source's usage
        // fraction, and it is appended to the layer's ResultsList as a new usage.
        ReqUsage result = ReqItemFlashing.CreateItem(layer, new Point(usage.PositionX, usage.PositionY), usage.ReqTransportRef.Width, usage.Usage);
        // Beyond what CreateItem sets, only Pattern is carried over from the source usage.
        result.Pattern = usage.Pattern;
        return result;
      }
  }
}
