/*
 * Shared preparation for optimizers that turn a DmdOutlinesLayer into requirement items. The
 * one-argument Optimize stores the layer in calculatingOutlineLayer and truncates the contour
 * coordinates. It then cuts gaps that cross the contour out of it, clears HumanAdjustment and
 * finally calls the ReadCalibrationParams hook. The accessory, corner and flashing optimizers call
 * it before clearing results and building their items. The two-argument overload first fixes
 * optimizingArguments: it takes them from the caller and writes them into the layer, or reads them
 * from the layer when none are given.
 */
using FENRANIA.WCFDomain.Enumerations;
using Zalrator.BLL.DCalc.Model;
using System.Collections.Generic;
using System.Linq;
using DemandCalculator;
using System.Windows;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class OptimizingLimit
    {
        public int LimitedCount
        {
            get;
            set;
        }

        public bool IsLimited
        {
            get;
            set;
        }
    }

    public abstract class OptBase
    {
        public OptBase()
        {
            requirementsList = new List<ReqUsage>();
        }

        /// <summary>
        /// Set only by the two-argument Optimize or the property; it stays null for callers that
        /// use the one-argument overload.
        /// </summary>
        protected List<BatchOptimizationParams> optimizingArguments;
        
        int materialDefID;

        RequirementsGen requirementsGenOwner;

        #region Properties

        public List<BatchOptimizationParams> OptimizingArguments
        {
            get
            {
                return optimizingArguments;
            }
            set
            {
                optimizingArguments = value;
            }
        }

        /// <summary>
        /// Replaced at the start of every Optimize call. Before the first call it is null, so
        /// OwnerOutline and the helpers throw.
        /// </summary>
        protected DmdOutlinesLayer calculatingOutlineLayer;

        protected RoofingAssemblyPlane assemblyPlane;

        /// <summary>
        /// Assigned by subclass constructors that use a generator; it stays null otherwise.
        /// </summary>
        protected GeneratorBase materialGenerator;

        public DmdOutline OwnerOutline
        {
            get
            {
                return calculatingOutlineLayer.DmdOutline;
            }
        }

        public int MaterialDefID
        {
            get
            {
                return materialDefID;
            }

            set
            {
                materialDefID = value;
            }
        }

        private List<ReqUsage> requirementsList;

        public List<ReqUsage> RequirementsList
        {
            get
            {
                return requirementsList;
            }

            set
            {
                requirementsList = value;
            }
        }

        public RequirementsGen RGO
        {
            get
            {
                return requirementsGenOwner;
            }

            set
            {
                requirementsGenOwner = value;
            }
        }
        #endregion

        #region Optimizing helper methods

        protected void DeleteResults(DmdOutlinesLayer OutlineLayer)
        {
            OutlineLayer.ClearResultsList(); 
        }

        /// <summary>
        /// Only the contour's points are truncated; gap shapes keep their coordinates.
        /// </summary>
        private void TrucatePoints()
        {
            foreach (DmdPoint point in calculatingOutlineLayer.DmdOutline.ContourShape.DmdPoints)
            {
                point.X = MathAlgorithms.TruncateDouble(point.X);
                point.Y = MathAlgorithms.TruncateDouble(point.Y);
            }
        }

        public virtual void WriteRecommendations()
        {
        }

        private void OutlineFlattening()
        {
            DmdOutline outline = calculatingOutlineLayer.DmdOutline;

            // Walking from the last index down keeps the unvisited indices valid if removing a gap
            // from DmdShapes also shortens GapShapes.
            for (int i = outline.GapShapes.Count - 1; i >= 0; i--)
            {
                DmdShape gap = outline.GapShapes[i];

                if (MathAlgorithms.PolygonsCrossing(outline.ContourShape.DmdPoints.ConvertDmdPointsToSysPoints().ToArray(),
                                                    gap.DmdPoints.ConvertDmdPointsToSysPoints().ToArray()))
                {
                    // Cuts a gap that crosses the contour out of it and rebuilds the contour
                    // points. A point that stays keeps its ID, so IDs held earlier still match;
                    // a new point takes the next free ID of the outline.
                    Point[] changed = MathAlgorithms.PolygonsSubstract(outline.ContourShape.DmdPoints.ConvertDmdPointsToSysPoints().ToArray(),
                                                    gap.DmdPoints.ConvertDmdPointsToSysPoints().ToArray());

                    outline.DmdShapes.Remove(gap);

                    List<DmdPoint> oldPoints = outline.ContourShape.DmdPoints.ToList();
                    // The maximum is taken while the old contour points are still present, so new
                    // IDs start above every existing point ID; e.g. a maximum of 57 gives new
                    // points 58, 59 and so on.
                    int nextID = outline.DmdShapes.SelectMany(s => s.DmdPoints).Max(p => p.DmdPointID);
                    outline.ContourShape.DmdPoints.Clear();

                    for (int dmd = 0; dmd < changed.Length; dmd++)
                    {
                        // The match uses exact coordinate equality, so a point moved by any amount
                        // in the subtraction gets a new ID.
                        DmdPoint kept = oldPoints.FirstOrDefault(p => p.X == changed[dmd].X && p.Y == changed[dmd].Y);
                        outline.ContourShape.DmdPoints.Add(new DmdPoint()
                        {
                            DmdPointID = kept != null ? kept.DmdPointID : ++nextID,
                            DmdShapeID = outline.ContourShape.DmdShapeID,
                            DmdShape = outline.ContourShape,
                            X = changed[dmd].X,
                            Y = changed[dmd].Y
                        });
                    }
                }
            }
        }

        #endregion

        #region Optimizing method

        /// <summary>
        /// Truncation comes before flattening so the polygon operations and the ID matching work on
        /// truncated values. ReadCalibrationParams runs last so overrides can read
        /// calculatingOutlineLayer. The false result is a default that overriding methods replace.
        /// </summary>
        public virtual bool Optimize(DmdOutlinesLayer OutlineLayer)
        {
            calculatingOutlineLayer = OutlineLayer;

            TrucatePoints(); // wszystkie wspolrzedne zaokraglone

            OutlineFlattening(); // Przesuniecie gapów do sąsiadów tak aby nie powstawały kawałki kontyra!!!

            calculatingOutlineLayer.HumanAdjustment = false;

            ReadCalibrationParams();

            return false;
        }

        public virtual bool Optimize(DmdOutlinesLayer OutlineLayer, List<BatchOptimizationParams> arguments)
        {
            calculatingOutlineLayer = OutlineLayer;

            optimizingArguments = arguments;

            if (arguments != null)
            {
                calculatingOutlineLayer.SetOptimazationParams(arguments);
            }
            else
            {
                optimizingArguments = OutlineLayer.GetOptimizationParams();
            }

            // Because this call is virtual, a subclass that overrides the one-argument Optimize
            // runs its whole override from here.
            return Optimize(OutlineLayer);
        }

        /// <summary>
        /// The method argument is ignored and the list itself is returned, not a copy.
        /// </summary>
        public virtual List<ReqUsage> GetRoundedReqList(int method)
        {
            return RequirementsList;    
        }

        /// <summary>
        /// Overrides call this base first, so a chain such as OptGutterSystem and its subclasses
        /// reads every level's parameters in order from the top down.
        /// </summary>
        protected virtual void ReadCalibrationParams()
        {
        }

        #endregion
    }
}
