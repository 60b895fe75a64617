/*
 * Places connector items for dropdown pipe connections. Optimize clears earlier results, then
 * PrepareElements passes each argument's point list through FilterPoints and creates one
 * requirement item per kept point through CreateGutterConnector, and finally notifies the layer's
 * object material. The layer's DropdownPipeConnectorType chooses both which points are kept and
 * which outline each item gets, so Simple, Elbow and Bottom keep different points and draw
 * different shapes. CreateGutterConnector stores the current point in sysPoint before a pattern
 * method runs. The patterns are built around the origin from vectors that do not depend on that
 * point, so their shape is the same wherever the connector sits.
 */
namespace Zalrator.BLL.DCalc.Enumeration
{
    using DemandCalculator.Core;
    using FENRANIA.WCFDomain.Enumerations;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Zalrator.BLL.DCalc.Model;

    public class OptGutterSystemDConnector : OptGutterSystem
    {
        List<Point> edgeMiddlePoints;
        
        /// <summary>
        /// Set by ReadCalibrationParams from the DROPDOWNCONNECTORTYPE parameter; the switches in
        /// this class read the layer's DropdownPipeConnectorType property instead.
        /// </summary>
        DropdownPipeConnectorType connectorType;
        /// <summary>
        /// Point of the connector being created; CreateGutterConnector writes it before calling a
        /// pattern method, and the patterns use it only in differences that cancel out.
        /// </summary>
        private Point sysPoint;

         /// <summary>
         /// Builds a three-point outline at the origin: the origin, the origin minus AX_N (NORMALp
         /// scaled by A), and the origin plus PA_N (NORMALx scaled by C) plus BP_N (NORMALp scaled
         /// by B).
         /// </summary>
         private Point[] ElbowPattern()
    {
            const double A = 200;
            const double B = 100;
            const double C = 100;

            // X is (10, 0) and p is (0, 10) for ordinary coordinates, because each component
            // subtracts a sysPoint coordinate from itself; the outline therefore has the same
            // orientation at every point.
            Point X = new Point((sysPoint.X + 10) - sysPoint.X, sysPoint.Y-sysPoint.Y);

            Point p = new Point(sysPoint.Y - sysPoint.Y, sysPoint.X + 10 - sysPoint.X);

            Point NORMALp = p.NormalizeAA();

            Point AX_N = NORMALp.Scale(A);
            Point BP_N = NORMALp.Scale(B);

            Point NORMALx = X.NormalizeAA();
            Point PA_N = NORMALx.Scale(C);
            Point AP_N = NORMALx.Scale(2 * C);

            Point middle = new Point(0, 0);

            Point[] arrayPoints = new Point[3];

            arrayPoints[0] = middle;
            arrayPoints[1] = middle.Minus(AX_N);
            arrayPoints[2] = middle.Plus(PA_N).Plus(BP_N);

            return arrayPoints;
    }

         /// <summary>
         /// Five points on the same fixed axes: the origin, one PA_N step back, one AX_N step
         /// forward, two PA_N steps forward from the origin, and one AX_N step back, giving a
         /// cross-shaped outline.
         /// </summary>
         private Point[] SimplePattern()
         {
               const double A = 200;
               const double B = 100;

            Point[] arrayPoints = new Point[5];

            Point X = new Point((sysPoint.X + 10) - sysPoint.X, sysPoint.Y-sysPoint.Y);

            Point p = new Point(sysPoint.Y - sysPoint.Y, sysPoint.X + 10 - sysPoint.X);

            Point NORMALp = p.NormalizeAA();

            Point AX_N = NORMALp.Scale(A);

            Point NORMALx = X.NormalizeAA();
            Point PA_N = NORMALx.Scale(B);

            Point middle = new Point(0, 0);
            arrayPoints[0] = middle;

            arrayPoints[1] = arrayPoints[0].Minus(PA_N);
            arrayPoints[2] = arrayPoints[0].Plus(AX_N);
            // PA_N is added twice, so this arm reaches twice as far as the arm at index 1.
            arrayPoints[3] = arrayPoints[0].Plus(PA_N).Plus(PA_N);
            arrayPoints[4] = arrayPoints[0].Minus(AX_N);

            return arrayPoints;
    }

       

         /// <summary>
         /// Six points: the origin, plus BP_N, plus PA_N, minus AX_N, minus AP_N (NORMALw scaled by
         /// 2·C), and plus BP_N again, so the last entry repeats the second.
         /// </summary>
         private Point[] BottomPattern()
         {
             const double A = 200;
             const double B = 100;
             const double C = 100;

             Point W = new Point((sysPoint.X + 10) - sysPoint.X, sysPoint.Y - sysPoint.Y);

             Point p = new Point(sysPoint.Y - sysPoint.Y, sysPoint.X + 10 - sysPoint.X);

             Point NORMALp = p.NormalizeAA();

             Point AX_N = NORMALp.Scale(A);
             Point BP_N = NORMALp.Scale(B);

             Point NORMALw = W.NormalizeAA();
             Point PA_N = NORMALw.Scale(C);
             Point AP_N = NORMALw.Scale(2 * C);

             Point middle = new Point(0, 0);

             Point[] arrayPoints = new Point[6];

             arrayPoints[0] = middle;

             arrayPoints[1] = arrayPoints[0].Plus(BP_N);
             arrayPoints[2] = arrayPoints[0].Plus(PA_N);
             arrayPoints[3] = arrayPoints[0].Minus(AX_N);
             arrayPoints[4] = arrayPoints[0].Minus(AP_N);
             arrayPoints[5] = arrayPoints[0].Plus(BP_N);

             return arrayPoints;
         }
        
        /// <summary>
        /// Creates one requirement item at point1 through the factory and attaches the outline that
        /// matches the layer's connector type; for any other type no pattern is assigned here.
        /// </summary>
        private void CreateGutterConnector(Point point1, double qty)
        {

            // Must come first because the pattern methods read sysPoint.
            sysPoint = point1;
            ReqUsage newReqItemReqTab = ReqItemFactory.CreatePointGutter("Zalrator.BLL.DCalc.Enumeration.ReqItemGutterC", calculatingOutlineLayer, point1);


            switch (calculatingOutlineLayer.DropdownPipeConnectorType)
            {
                case DropdownPipeConnectorType.Elbow:
                        newReqItemReqTab.Pattern = MetadataOperation.ArrayToPattern(ElbowPattern());

                    break;

                case DropdownPipeConnectorType.Simple:
                        newReqItemReqTab.Pattern = MetadataOperation.ArrayToPattern(SimplePattern());

                    break;
                    case DropdownPipeConnectorType.Bottom:
                        newReqItemReqTab.Pattern = MetadataOperation.ArrayToPattern(BottomPattern());

                    break;
            }

            
        }

        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();
            // Parses the text case-insensitively, so "elbow" and "Elbow" both match; text that
            // names no member of the enum makes Enum.Parse throw.
            connectorType = (DropdownPipeConnectorType)Enum.Parse(typeof(DropdownPipeConnectorType), calculatingOutlineLayer.OutlineLayerCalibrationDefByName("DROPDOWNCONNECTORTYPE").CalibrationParamValue, true);
        
        }

        /// <summary>
        /// Chooses the points of one argument that get a connector and returns them in a new list,
        /// leaving the input unchanged; any other connector type, or a list too short for its rule,
        /// gives an empty list.
        /// </summary>
        private List<Point> FilterPoints(List<Point> list, bool eaveExists)
        {
            List<Point> np = new List<Point>();

            switch (calculatingOutlineLayer.DropdownPipeConnectorType)
            {
                case DropdownPipeConnectorType.Simple:


                    // With an eave, the first point and the last two are dropped, so 5 points keep
                    // indexes 1 and 2. Without an eave, only the two ends are dropped, so 4 points
                    // keep indexes 1 and 2. With an eave, lists of 3 or fewer points give nothing;
                    // without one, lists of 2 or fewer give nothing.
                    if (eaveExists && list.Count > 3)
                    {
                         np.AddRange(list.Skip(1).Take(list.Count - 3).ToList());
                    }
                    else if (!eaveExists && list.Count > 2)
                    {
                        np.AddRange(list.Skip(1).Take(list.Count - 2).ToList());

                    }
                    break;

                case DropdownPipeConnectorType.Elbow:

                    // Only with an eave and more than two points: the last point, then the one
                    // before it, in that order.
                    if (eaveExists && list.Count > 2)
                    {
                        np.Add(list[list.Count - 1]);
                        np.Add(list[list.Count - 2]);
                    }

                    break;
                    case DropdownPipeConnectorType.Bottom:

                    // Only the first point, and only if the list has at least two.
                    if (list.Count>1)
                    {
                        np.Add(list[0]);
                    }

                    break;
            }

            return np;
        }

        protected   override void PrepareElements()
        {
            var outline = calculatingOutlineLayer.DmdOutline;

            // An eave counts only when the value is present and positive; a null or zero value
            // means none.
            bool eaveExst = outline.Eave.HasValue && outline.Eave.Value > 0;


            foreach (BatchOptimizationParams arg in  optimizingArguments)
            {
                    // The filter rule depends on both the connector type and the eave flag, which
                    // is worked out once for all arguments.
                    foreach (Point ep in FilterPoints(arg.PointsList, eaveExst))
                    {
                        CreateGutterConnector(ep, 1.0);
                    }
            }
        }

      


        public override bool Optimize(DmdOutlinesLayer OutlineLayer, List<BatchOptimizationParams> arguments)
        {
            // The base result is overwritten below, so the returned value depends only on whether
            // the steps in the try block complete.
            bool optimizeSuccesful = base.Optimize(OutlineLayer, arguments);

            // Any exception from clearing, building or notifying is caught and reported as false.
            try
            {
                DeleteResults(OutlineLayer);

                PrepareElements();

                DmdObjectMaterial ObjMat = OutlineLayer.ObjectMaterial;

                if (ObjMat != null)
                {
                    // Raised only after every item has been created, so handlers see the full set.
                    ObjMat.RaiseChange();
                }
                optimizeSuccesful = true;
            }
            catch (Exception)
            {
                optimizeSuccesful = false;
            }

            return optimizeSuccesful;
        }
    }
}
