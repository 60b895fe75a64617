/*
 * Splits each segment of the layer's SegmentList into flashing pieces no longer than
 * EFFECTIVE_LENGTH and creates a requirement per piece, twice when LAYERS is Two. PrepareElements
 * puts the segment ends into the generator's P1 and P2 and calls Generate. The handler attached to
 * GenerateEvent reads them back, counts the pieces and walks them from P1 toward P2.
 * CreateFlashing then builds each requirement with a strip pattern along the piece. Calibration is
 * read during base.Optimize, before any piece is made.
 */
using System;
using DemandCalculator;
using System.Windows;
using FENRANIA.WCFDomain.Enumerations;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class OptFlashings : OptBase
    {
        public OptFlashings()
        {
            materialGenerator = new GeneratorEdge(this);

            materialGenerator.GenerateEvent += new GenerateHandler(materialGenerator_GenerateEvent);
        }

        private int effectiveLength;

        private FlashingAssemblyMode assemblyMode;

        private int totalLegth;

        private LayersCount layersCount;

        /// <summary>
        /// Escape or complete segment event
        /// </summary>
        /// <param name="sender"></param>
        private void materialGenerator_GenerateEvent(object sender)
        {
            GeneratorEdge gMetal = sender as GeneratorEdge;

            Point p1 = gMetal.P1;
            Point p2 = gMetal.P2;

            double d = MathAlgorithms.Dist(gMetal.P1, gMetal.P2);

            int reqCount = 0;

            // Any remainder adds one more piece: a 2500 segment with length 1000 gives 2 + 1 = 3
            // pieces, while an exact 3000 gives 3.
            if (d % effectiveLength > 0)
            {
                reqCount = (int)(Math.Floor(d / (double)effectiveLength)) + 1;
            }
            else
            {
                reqCount = (int)(Math.Round(d / (double)effectiveLength));
            }
            
            int len = 0;

            Point point1 = new Point(p1.X, p1.Y);

            // Every piece takes the full length except the last, which takes what is left
            // truncated to int; a 2500.7 segment gives 1000, 1000 and 500.
            for (int i = 0; i < reqCount; i++)
            {
                len = effectiveLength;

                if (d > effectiveLength)
                {
                    len = effectiveLength;
                }
                else
                {
                    len = (int)d;

                }

                Point point2;

                // In Overlap mode the end point is always effectiveLength from point1 toward p2,
                // even when len, the length recorded on the requirement, is shorter.
                if (assemblyMode == FlashingAssemblyMode.Overlap)
                {
                    point2 = MathAlgorithms.PointFromDist(point1, p2, effectiveLength, true);
                }
                else
                {
                    point2 = MathAlgorithms.PointFromDist(point1, p2, len, true);
                }

                CreateFlashing(point1, point2, len);

                // Two layers add an identical second requirement for the same piece.
                if (layersCount.Equals(LayersCount.Two))
                {
                    CreateFlashing(point1, point2, len);
                }

                d = d - len;

                point1 = point2;
            }
        }

        #region Optimizing helper methods

        private void CreateFlashing(Point point1,Point point2 , int preciseLength)
        {
            ReqUsage req = ReqItemFactory
                .CreateFlashing(
                "Zalrator.BLL.DCalc.Enumeration.ReqItemFlashing",
                calculatingOutlineLayer,
                point1,
                preciseLength);

            Point[] patternPoints = new Point[4];
            
            // The direction is the piece rotated a quarter turn, (dx, dy) to (-dy, dx), then
            // passed through NormalizeAA and Scale(200).
            Point dirVector = new Point(point1.Y - point2.Y, point2.X - point1.X).
                                                            NormalizeAA().
                                                            Scale(200);
            
            Point dirVectorPoint2 = point2.Plus(dirVector);

            Point dirVectorPoint1 = point1.Plus(dirVector);
            
            // After the origin the entries are differences rather than positions: the piece
            // vector, the scaled normal, and the piece vector reversed. A piece from (0,0) to
            // (1000,0) gives (0,0), (1000,0), the normal, then (-1000,0).
            patternPoints[0] = new Point(0, 0);
            patternPoints[1] = point2.Minus(point1);
            patternPoints[2] = dirVectorPoint2.Minus(point2); ;
            patternPoints[3] = dirVectorPoint1.Minus(dirVectorPoint2);
            
            req.Pattern =
                MetadataOperation.ArrayToPattern(patternPoints);
          
        }

        public GeneratorEdge FlashingMaterialGenerator
        {
            get
            {
                return materialGenerator as GeneratorEdge;
            }
        }

        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();

            effectiveLength = Convert.ToInt32(calculatingOutlineLayer.OutlineLayerCalibrationDefByName
                ("EFFECTIVE_LENGTH").CalibrationParamValue);

            totalLegth = Convert.ToInt32(calculatingOutlineLayer.OutlineLayerCalibrationDefByName
                ("TOTAL_LENGTH").CalibrationParamValue);


            // Names are matched ignoring case; an unknown name throws from base.Optimize, outside
            // Optimize's try.
            assemblyMode = (FlashingAssemblyMode)Enum.Parse(typeof(FlashingAssemblyMode),
                calculatingOutlineLayer.OutlineLayerCalibrationDefByName("ASSEMBLY_MODE").CalibrationParamValue, true);

            // LAYERS is optional and defaults to one layer.
            if (calculatingOutlineLayer.OutlineLayerCalibrationDefExists("LAYERS"))
            {
                layersCount = (LayersCount)Enum.Parse(typeof(LayersCount),
                    calculatingOutlineLayer.OutlineLayerCalibrationDefByName("LAYERS").CalibrationParamValue, true);
            }
            else
            {
                layersCount = LayersCount.One;
            }
        }

        private void PrepareElements()
        {
            DmdOutline outline = calculatingOutlineLayer.DmdOutline;

            foreach (DmdSegment segment in calculatingOutlineLayer.SegmentList)
            {
                DmdPoint seg1 = outline.GetPointByID(segment.DmdPoint1ID);
                DmdPoint seg2 = outline.GetPointByID(segment.DmdPoint2ID);

                // A segment whose endpoint lookup returns null is skipped instead of ending the
                // run.
                if (seg1 != null && seg2 != null)
                {
                    FlashingMaterialGenerator.P1 = seg1.ConvertDmdPointToSysPoint();
                    FlashingMaterialGenerator.P2 = seg2.ConvertDmdPointToSysPoint();

                    FlashingMaterialGenerator.Generate(calculatingOutlineLayer.DmdOutline);
                }
            }
        }

        #endregion

        #region OptBase implementation

        public override bool Optimize(DmdOutlinesLayer OutlineLayer)
        {
            bool result = base.Optimize(OutlineLayer);

            try
            {
                DeleteResults(OutlineLayer);

                PrepareElements();

                DmdObjectMaterial obj = OutlineLayer.ObjectMaterial;

                if (obj != null)
                {
                    obj.RaiseChange();
                }
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
            }
            return result;
        }

        #endregion
    }
}
