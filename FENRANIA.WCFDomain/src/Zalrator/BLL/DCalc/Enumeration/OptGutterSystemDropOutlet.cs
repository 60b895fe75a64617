/*
 * Places drop outlets along each edge. PrepareElements puts one at each end of the edge, as far as
 * the argument's Count allows, and spreads any further outlets evenly between the ends.
 * CreateGutterDropOutlet builds each outlet's eight-point outline and turns it to follow the edge.
 * The edge ends are kept in edgeFirstP and edgeLastP, so they must be set before each outlet is
 * created. Optimize clears earlier results, runs PrepareElements, notifies the object material and
 * returns false if anything throws.
 */
namespace Zalrator.BLL.DCalc.Enumeration
{
    using DemandCalculator.Core;
    using FENRANIA.WCFDomain.Enumerations;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using Zalrator.BLL.DCalc.Model;

    public class OptGutterSystemDropOutlet : OptGutterSystem
    {
        /// <summary>
        /// Read from the LENGTHPERUNIT parameter; it is protected, so derived classes can read it.
        /// </summary>
        protected double lengthPerUnit;
        /// <summary>
        /// Ends of the edge being processed; CreateGutterDropOutlet reads them to orient its
        /// outline.
        /// </summary>
        private Point edgeFirstP;
        private Point edgeLastP;
       

        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();
            lengthPerUnit = Convert.ToDouble(
              calculatingOutlineLayer.OutlineLayerCalibrationDefByName("LENGTHPERUNIT").CalibrationParamValue);
        }



       

        protected override void PrepareElements()
        {
            var outline = calculatingOutlineLayer.DmdOutline;
            foreach (BatchOptimizationParams arg in optimizingArguments)
            {
                // Null entries are skipped, so they do not fail the whole run.
                if (arg != null)
                {
                    edgeFirstP = arg.Point1;
                    edgeLastP = arg.Point2;
                    double edgeLength = MathAlgorithms.Distance2D(edgeFirstP, edgeLastP);

                    

                    // Count sets the number of outlets: 1 gives only the first end, 2 gives both
                    // ends, and each value above 2 adds one outlet between them; 0 or less gives
                    // none.
                    if (arg.Count>0)
                    {
                        CreateGutterDropOutlet(edgeFirstP, 1.0);
                    }
                    if (arg.Count > 1)
                    {
                        CreateGutterDropOutlet(edgeLastP, 1.0);
                    }
                    if (arg.Count > 2)
                    {
                        int middleGuttersAmount = arg.Count-2;
                        // Equal gaps over middle + 1 intervals, truncated to int: an edge of 1000
                        // with Count 4 gives 2 middle outlets and a gap of 333, so steps of 333
                        // and 333 from the first end.
                        int guttersGapLength = (int)(edgeLength/(middleGuttersAmount +1));
                        Point xPoint = edgeFirstP;
                        for (int i =0; i < middleGuttersAmount; i++)
                        {
                            // Each step starts from the previous outlet, so the distances add up
                            // along the edge.
                            xPoint = MathAlgorithms.PointFromDist(xPoint, edgeLastP, guttersGapLength, true);
                            CreateGutterDropOutlet(xPoint, 1.0);
                        }
                    }
                }
            }
        }

        
        /// <summary>
        /// Creates one outlet item at point1; its outline is centred on the origin and turned with
        /// the edge. l runs from the first end to the last, and p is perpendicular to l: their dot
        /// product, (y1−y2)(x2−x1) + (x2−x1)(y2−y1), is zero.
        /// </summary>
        private void CreateGutterDropOutlet(Point point1, double qty)
        {
            ReqUsage newReqItemReqTab = ReqItemFactory.CreatePointGutter("Zalrator.BLL.DCalc.Enumeration.ReqItemGutterC", calculatingOutlineLayer, point1);

            const double A = 50;
            const double B = 100;
            Point[] arrayPoints = new Point[8];

            

            Point p = new Point(edgeFirstP.Y - edgeLastP.Y, edgeLastP.X - edgeFirstP.X);

            Point NORMALp = p.NormalizeAA();

            Point P = NORMALp.Scale(B);
            Point AX = NORMALp.Scale(A);

            Point l = new Point(edgeLastP.X - edgeFirstP.X, edgeLastP.Y - edgeFirstP.Y);
           


            Point NORMALl = l.NormalizeAA();
            Point BP = NORMALl.Scale(A);
            Point AP = NORMALl.Scale(B);

            Point middle = new Point(0, 0);
       
            // Alternates offsets along the edge (AP from NORMALl with B, BP with A) and across it
            // (P from NORMALp with B, AX with A); BP appears twice, at indexes 2 and 6.
            arrayPoints[0] = middle.Minus(AP);
            arrayPoints[1] = middle.Minus(P);
            arrayPoints[2] = middle.Plus(BP);
            arrayPoints[3] = middle.Minus(AX);
            arrayPoints[4] = middle.Plus(AP);
            arrayPoints[5] = middle.Plus(AX);
            arrayPoints[6] = middle.Plus(BP);
            arrayPoints[7] = middle.Plus(P);

            newReqItemReqTab.Pattern = MetadataOperation.ArrayToPattern(arrayPoints);
        }

        public override bool Optimize(DmdOutlinesLayer OutlineLayer, List<BatchOptimizationParams> arguments)
        {
            bool optimizeSuccesful = base.Optimize(OutlineLayer, arguments);

            try
            {
                DeleteResults(OutlineLayer);

                PrepareElements();

                DmdObjectMaterial ObjMat = OutlineLayer.ObjectMaterial;

                if (ObjMat != null)
                {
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
