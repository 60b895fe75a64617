/*
 * Creates one corner requirement for each point ID in the layer's PointsList. Optimize runs the
 * base preparation and clears earlier results. For each point it stores the position in the
 * generator's P1 and calls Generate; the handler attached to GenerateEvent reads P1 back from the
 * sender and builds the requirement with a fixed square pattern. After all points, the object
 * material, when present, is told to raise a change.
 */
using DemandCalculator;
using DemandCalculator.Core;
using FENRANIA.WCFDomain.Enumerations;
using System;
using System.Windows;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class OptCorner : OptBase
    {
        public OptCorner()
            : base()
        {
            materialGenerator = new GeneratorCorners(this);

            materialGenerator.GenerateEvent += new GenerateHandler(materialGenerator_GenerateEvent);
        }

        /// <summary>
        /// Escape or complete corner event
        /// </summary>
        /// <param name="sender"></param>
        private void materialGenerator_GenerateEvent(object sender)
        {
            // A sender of another type leaves gMetal null and the next line throws, which Optimize
            // reports as false.
            GeneratorCorners gMetal = sender as GeneratorCorners;

            Point p1 = gMetal.P1;

            CreateCorner(p1);
        }

        #region Optimizing helper methods

        private void CreateCorner(Point point1)
        {
            ReqUsage req = ReqItemFactory
                .CreateCorner(
                "Zalrator.BLL.DCalc.Enumeration.ReqItemCorner",
                calculatingOutlineLayer,
                point1);

            // A 400 by 400 square centred on the origin, the same for every corner.
            Point[] patternPoints = new Point[4];

            patternPoints[0] = new Point(-200, 200);
            patternPoints[1] = new Point(200, 200);
            patternPoints[2] = new Point(200, -200);
            patternPoints[3] = new Point(-200, -200);


            req.Pattern =
                MetadataOperation.ArrayToPattern(patternPoints);


        }

        public GeneratorCorners CornerMaterialGenerator
        {
            get
            {
                return materialGenerator as GeneratorCorners;
            }
        }

        private void PrepareElements()
        {
            DmdOutline outline = calculatingOutlineLayer.DmdOutline;

            foreach (int i in calculatingOutlineLayer.PointsList)
            {
                // If no point is found and null comes back, the next line throws, ending the whole
                // run with false.
                DmdPoint seg1 = outline.FindPointByID(i);

                CornerMaterialGenerator.P1 = seg1.ConvertDmdPointToSysPoint();

                CornerMaterialGenerator.Generate(calculatingOutlineLayer.DmdOutline);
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
