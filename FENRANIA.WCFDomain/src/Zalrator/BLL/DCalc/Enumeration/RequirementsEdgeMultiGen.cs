/*
 * Solves multi-piece lengths along edges, then runs a per-layer optimizer with the pieces each
 * layer supplies. Each edge argument is solved by LenghtOptimizer against the layers' nominal
 * lengths and partly used pieces. The argument's endpoints, with join points between them, are
 * kept in Connections. Every layer whose product appears in a solution is optimized with the start
 * points of its pieces. A layer whose product appears in no solution is removed from its outline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalrator.BLL.DCalc.Model;
using FENRANIA.WCFDomain.Enumerations;
using System.Windows;

namespace Zalrator.BLL.DCalc.Enumeration
{
    /// <summary>
    /// Ordered point chain of one edge: start point, then join points, then end point.
    /// </summary>
    public class EdgePoints
    {
        public EdgePoints()
        {
            Points = new List<Point>();            
        }

        public List<Point> Points { get; set; }
    }

    public class RequirementsEdgeMultiGen : RequirementsGen
    {
        /// <summary>
        /// Rebuilt by each CalculateRequirements call; the Connections property exposes the same
        /// list.
        /// </summary>
        public List<EdgePoints> connections; 
        public RequirementsEdgeMultiGen(DmdObject dmdObjects) : base(dmdObjects)
        {
        }

        public List<EdgePoints> Connections
        {
            get { return connections; }
            set { connections = value; }
        }

        public bool CalculateRequirements(List<DmdOutlinesLayer> outlineLayers, List<BatchOptimizationParams> arguments)
        {
            connections = new List<EdgePoints>();

            // One whole-piece option per layer: its product ID, its length as the nominal length,
            // and rate 1.
            List<RecomendedLengthConfiguration> config = outlineLayers.Select(x => new RecomendedLengthConfiguration() { ID = x.OptimizingProductRef.OptimizingProductID, NominalLength = x.Length, Rate = 1 }).ToList();

            List<RecomendedLengthConfiguration> availablePieces = new List<RecomendedLengthConfiguration>();
            
            foreach (DmdOutlinesLayer layer in outlineLayers)
            {
                // Result sheets with Quantity below 1 become available pieces at rate 1 −
                // Quantity; for example, Quantity 0.3 yields a piece at rate 0.7.
                layer.DmdOutline.DmdObject.DmdObjectMaterialByID(layer).ResultsSheetList.Where(p => p.Quantity < 1).ToList().ForEach(k => 
                        availablePieces.Add(new RecomendedLengthConfiguration() { ID = layer.OptimizationProductID, NominalLength = layer.Length, Rate = 1 - k.Quantity }));
            }

            foreach (BatchOptimizationParams arg in arguments)
            {
                Point p1 = arg.Point1;
                Point p2 = arg.Point2;
                LenghtOptimizer optimizer = new LenghtOptimizer();
                // The solution is stored in arg.Data and read back as LenghtResult here and again
                // in the layer loop below.
                arg.Data = optimizer.FindSolution(p1, p2, config, availablePieces);
                LenghtResult result = arg.Data as LenghtResult;
                EdgePoints ep = new EdgePoints();
                ep.Points.Add(p1);
                ep.Points.AddRange(result.JoinPoints);
                ep.Points.Add(p2);
                connections.Add(ep);
            }

            foreach (DmdOutlinesLayer layer in outlineLayers)
            {
                DmdOutline outline = layer.DmdOutline;
                OptimizingProduct optProd = layer.OptimizingProductRef;
                // Selects the arguments whose solution has at least one element with this layer's
                // product ID.
                List<BatchOptimizationParams> containsList = (from p in arguments where (p.Data as LenghtResult).Elements.Count(k => k.ID == optProd.OptimizingProductID) > 0 select p).ToList();
                if (containsList.Count > 0)
                {
                    OptBase optimizer = GetOptimizer(optProd.DmdMaterialDefinitionID.Value);
                    List<BatchOptimizationParams> ocLayerArgs = new List<BatchOptimizationParams>();
                    for (int i = 0; i < containsList.Count; i++)
                    {
                        BatchOptimizationParams arg = containsList[i];
                        // Each new argument copies the endpoints and PIDs. Its PointsList gets, in
                        // solution order, the start points of only this product's elements.
                        BatchOptimizationParams ocLayArg = new BatchOptimizationParams();
                        ocLayArg.Point1 = arg.Point1;
                        ocLayArg.Point2 = arg.Point2;
                        ocLayArg.PID1 = arg.PID1;
                        ocLayArg.PID2 = arg.PID2;

                        LenghtResult res = (arg.Data as LenghtResult);

                        List<RecomendedLengthConfiguration> l = (from k in res.Elements where k.ID == optProd.OptimizingProductID select k).ToList();
                        foreach (RecomendedLengthConfiguration rlc in l)
                        {
                            ocLayArg.PointsList.Add(rlc.StartPoint);
                        }
                        ocLayerArgs.Add(ocLayArg);
                    }
                    // A failed layer optimization throws, so reaching the end means every used
                    // layer was optimized.
                    if (!optimizer.Optimize(layer, ocLayerArgs))
                        throw new Exception("Błąd optymalizacji");
                }
                else
                    outline.DmdOutlinesLayers.Remove(layer);
            }

            // Returns true whenever it finishes; failures arrive as exceptions.
            return true;
        }
    }
}
