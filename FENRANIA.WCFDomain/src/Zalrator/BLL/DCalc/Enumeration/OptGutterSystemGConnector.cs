/*
 * Places connectors at the interior points of each edge. PrepareElements takes the first and last
 * points of every argument as the edge ends, stores them in edgeFirstP and edgeLastP, and calls
 * CreateGutterConnector for every point between them. Each connector gets a five-point outline
 * turned to follow the edge from its first point to its last. Optimize clears earlier results,
 * runs PrepareElements, notifies the object material and returns false if anything throws.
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

    public class OptGutterSystemGConnector : OptGutterSystem
    {
        private Point edgeFirstP ;
        private Point edgeLastP ;
        List<Point> edgeMiddlePoints;


        /// <summary>
        /// The outline holds the origin, one PxA step back along the edge, one AX step to one side,
        /// two PxA steps forward and one AX step to the other side. l runs along the edge, and p is
        /// perpendicular to it because swapping the components and negating one gives a zero dot
        /// product.
        /// </summary>
        private void CreateGutterConnector(Point point1, double qty)
        {



            ReqUsage newReqItemReqTab = ReqItemFactory.CreatePointGutter("Zalrator.BLL.DCalc.Enumeration.ReqItemGutterC", calculatingOutlineLayer, point1);


            const double A = 200;
            const double B = 100;
            Point[] arrayPoints = new Point[5];
            
            Point p = new Point(edgeFirstP.Y - edgeLastP.Y, edgeLastP.X - edgeFirstP.X);
            

            Point NORMALp = p.NormalizeAA();

            Point AX = NORMALp.Scale(A);

            Point l = new Point(edgeLastP.X - edgeFirstP.X, edgeLastP.Y - edgeFirstP.Y);
            Point NORMALl = l.NormalizeAA();
            Point PxA = NORMALl.Scale(B);


            Point middle = new Point(0, 0);


            arrayPoints[0] = middle;
            arrayPoints[1] = middle.Minus(PxA);
            arrayPoints[2] = middle.Plus(AX);
            arrayPoints[3] = middle.Plus(PxA).Plus(PxA);
            arrayPoints[4] = middle.Minus(AX);
            
            newReqItemReqTab.Pattern = MetadataOperation.ArrayToPattern(arrayPoints);
        }

     

        protected override void PrepareElements()
        {
            var outline = calculatingOutlineLayer.DmdOutline;

           
            foreach (BatchOptimizationParams arg in optimizingArguments)
            {
                // Set before the loop below because CreateGutterConnector reads them for
                // orientation; an empty list gives default points.
                edgeFirstP = arg.PointsList.FirstOrDefault();
                edgeLastP = arg.PointsList.LastOrDefault();

                // Drops the first and last points, so 4 points keep indexes 1 and 2. With 2 points
                // Take(0) gives nothing, and with 1 or 0 points a negative Take also gives an
                // empty list, so no connectors are made.
                edgeMiddlePoints = arg.PointsList.Skip(1).Take(arg.PointsList.Count() - 2)
                    .ToList();

                foreach (Point p in edgeMiddlePoints)
                {
                    CreateGutterConnector(p, 1.0);
                }

            }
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
