/*
 * Generates soffit border flashings along the eave edges of a roof outline. Optimize runs the base
 * optimization, deletes earlier results and calls PrepareElements, which sets each eave edge's end
 * points on the edge generator built in the constructor before calling Generate. Its GenerateEvent
 * handler measures the length to cover and splits it into pieces of the calibrated effective
 * length. CreateFlashing turns each piece into a flashing request item with a rectangular pattern.
 * The calibration fields set which lengths count, how each next piece is placed and whether each
 * piece is doubled.
 */
using System;
using System.Linq;
using System.Windows;
using Zalrator.BLL.DCalc.Model;
using DemandCalculator.Core;
using System.ComponentModel.DataAnnotations;

namespace Zalrator.BLL.DCalc.Enumeration
{
    /// <summary>
    /// Klasa obsługi zastosowania kraweżnika
    /// </summary>
    public class OptSoffitBorder : OptBase
    {
        /// <summary>
        /// Długość efektywna kraweżnika
        /// </summary>
        private int effectiveLength;
        /// <summary>
        /// Typ wystąpienia kraweżnika
        /// </summary>
        private SoffitBorderType borderType;

        /// <summary>
        /// Tryb montowania kraweżnika
        /// </summary>
        private FlashingAssemblyMode assemblyMode;
        /// <summary>
        /// With Two, each piece produces a second, identical flashing.
        /// </summary>
        private LayersCount layersCount;
        /// <summary>
        /// Konstruktor klasy OptSoffitBorder
        /// </summary>
        public OptSoffitBorder()
            : base()
        {
            // GenerateEvent is wired to materialGenerator_GenerateEvent, which reads its end
            // points from the sending generator.
            materialGenerator = new GeneratorEdge(this);
            (materialGenerator as GeneratorEdge).GenerateEvent += new GenerateHandler(materialGenerator_GenerateEvent);
        }

        /// <summary>
        /// Computes the border length for one eave edge from P1 to P2 and splits it into flashing
        /// pieces.
        /// </summary>
        void materialGenerator_GenerateEvent(object sender)
        {
            DmdOutline roof = calculatingOutlineLayer.DmdOutline;
            GeneratorEdge gen = sender as GeneratorEdge;
            System.Windows.Point p1 = gen.P1;
            System.Windows.Point p2 = gen.P2;
            double whole = 0f;
            int n;
            // A missing eave counts as 0, and then no flashings are created for the edge.
            double eave = (roof.Eave.HasValue ? (double)roof.Eave.Value : 0f); //wartość wyróżnika okapu
            if (eave == 0)
            {
                //jesli nie ma okapu to kończymy
                return;
            }

            // Outer counts the edge length, Corner counts only the corner piece, and All counts
            // both.
            if (borderType == SoffitBorderType.Outer || borderType == SoffitBorderType.All)
            {
                //zewnętrze- całkowita długość
                whole = MathAlgorithms.Dist(gen.P1, gen.P2);
            }

            if (borderType == SoffitBorderType.Corner || borderType == SoffitBorderType.All)
            {
                //naroża 
                var hoodEdges = roof.GetHoodEdges();
                // The corner addition applies only when the current eave edge starts at a corner
                // of type 1 to 4.
                byte[] cornerTypes = new byte[] { 1, 2, 3, 4 };
                // A corner is counted when any eave edge starts at this edge's P1 with a roof
                // point whose corner type is 1 to 4.
                if (hoodEdges.Where(p => (p[0].PointonRoofRef != null && p[0].ConvertDmdPointToSysPoint() == gen.P1 && cornerTypes.Contains((byte)p[0].PointonRoofRef.CornerType))).Count() > 0)
                {
                    //teraz zgodnie z twierdzeniem pitagorasa oblicz przeciwprostokątna trójkąta wyznaczonego przez kąt prosty
                    double val = System.Math.Sqrt(2 * eave * eave);
                    // The corner piece is the hypotenuse of a right isosceles triangle whose legs
                    // equal the eave: an eave of 300 adds about 424.26.
                    whole += val;/*2Z zagrożeniem ogólnej przypadkowości przyjmujemy zasadę, 
                                * że obliczenia wykonujemy tylko dla przypadków gdy naroża wewnętrzne 
                                * nie występują wewnątrz krawędzi*/
                }
            }
            // Nothing to cover, for example with Corner on an edge that does not start at a
            // qualifying corner.
            if (whole == 0)
            {
                return;
            }

            int canBeFilled;
            canBeFilled = 0;
            // canBeFilled is the piece count rounded up: whole 2500 with effectiveLength 1000
            // gives 3, and exactly 3000 also gives 3.
            if (whole % effectiveLength > 0)
            {
                canBeFilled = (int)System.Math.Floor(whole / effectiveLength) + 1;
            }
            else
            {
                canBeFilled = (int)System.Math.Round(whole / effectiveLength);
            }

            int length = 0;
            System.Windows.Point p3 = new Point(p1.X, p1.Y);
            //wygeneruj taką ilość pasków ile możemy, jeśli to niemożliwe wygeneruj co da się wygenerować
            for (n = 0; n < canBeFilled; n++)
            {
                length = effectiveLength;
                // Each piece is a full effectiveLength except the last, which takes the remainder;
                // for 2500 the pieces are 1000, 1000 and 500.
                if (whole > effectiveLength)
                {
                    length = effectiveLength;
                }
                else
                {
                    length = (int)whole;
                }
                System.Windows.Point p4;

                // FromCornerToCorner moves the next start by a full effectiveLength even after a
                // short last piece; other modes move it by the piece length.
                if (assemblyMode == FlashingAssemblyMode.FromCornerToCorner)
                {
                    p4 = MathAlgorithms.PointFromDist(p3, p2, effectiveLength, true);
                }
                else
                {
                    p4 = MathAlgorithms.PointFromDist(p3, p2, length, true);
                }
                CreateFlashing(p3, p4, length);
                if (layersCount == LayersCount.Two)
                {
                    CreateFlashing(p3, p4, length);
                }
                // The remaining length and the start point carry over to the next piece.
                whole -= length;
                p3 = p4;

            }
        }


        /// <summary>
        /// Creates one flashing request item at point1 with the given length and stores its outline
        /// as four relative steps.
        /// </summary>
        private void CreateFlashing(Point point1, Point point2, int preciseLength)
        {
            var material = ReqItemFactory.CreateFlashing("Zalrator.BLL.DCalc.Enumeration.ReqItemFlashing", this.calculatingOutlineLayer, point1, preciseLength);

            Point[] pattern = new Point[4];
            // The normal is the edge direction rotated a quarter turn, normalized and scaled to
            // 200.
            Point normal = PointExtensions.Scale(PointExtensions.NormalizeAA(new Point(
                    (point1.Y - point2.Y), (point2.X - point1.X))), 200);
            Point p3 = PointExtensions.Plus(point2, normal);
            Point p4 = PointExtensions.Plus(point1, normal);

            // The pattern holds the origin, the edge vector, the normal and the reversed edge
            // vector, tracing a rectangle from point1.
            pattern[0] = new Point(0, 0);
            pattern[1] = PointExtensions.Minus(point2, point1);
            pattern[2] = PointExtensions.Minus(p3, point2);
            pattern[3] = PointExtensions.Minus(p4, p3);

            material.Pattern = MetadataOperation.ArrayToPattern(pattern);
        }

        /// <summary>
        /// Pobiera zdarzenie po użyciu którego należy uaktualnić ReqItems.
        /// </summary>
        public GeneratorEdge FlashingMaterialGenerator
        {
            get
            {
                // The as-cast yields null when the generator is not a GeneratorEdge.
                return materialGenerator as GeneratorEdge;
            }

        }


        /// <summary>
        /// Pobierz podstawowe parametry danej operacji.
        /// </summary>
        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();
            // Convert.ToInt32 and the case-insensitive Enum.Parse calls throw when a value is not
            // a number or not a member name.
            effectiveLength = Convert.ToInt32(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("EFFECTIVE_LENGTH").CalibrationParamValue);
            borderType = (SoffitBorderType)Enum.Parse(typeof(SoffitBorderType), calculatingOutlineLayer.OutlineLayerCalibrationDefByName("SOFFITBORDERTYPE").CalibrationParamValue, true);
            assemblyMode = (FlashingAssemblyMode)Enum.Parse(typeof(FlashingAssemblyMode), calculatingOutlineLayer.OutlineLayerCalibrationDefByName("ASSEMBLY_MODE").CalibrationParamValue, true);
            layersCount = (LayersCount)Enum.Parse(typeof(LayersCount), calculatingOutlineLayer.OutlineLayerCalibrationDefByName("LAYERS").CalibrationParamValue, true);

        }


        /// <summary>
        /// Przygotuj parametry kraweżników znajdujących się na okapie.
        /// </summary>
        private void PrepareElements()
        {
            foreach (var gap in calculatingOutlineLayer.DmdOutline.GetHoodEdges())
            {
                // Edges with fewer than two points or a null end point produce no flashings.
                if (gap.Length > 1)
                {
                    var dp1 = gap[0];
                    var dp2 = gap[1];
                    if (dp1 != null && dp2 != null)
                    {
                        FlashingMaterialGenerator.P1 = dp1.ConvertDmdPointToSysPoint();
                        FlashingMaterialGenerator.P2 = dp2.ConvertDmdPointToSysPoint();
                        FlashingMaterialGenerator.Generate(calculatingOutlineLayer.DmdOutline);
                    }
                }
            }
        }


        public override bool Optimize(DmdOutlinesLayer OutlineLayer)
        {
            // The base result is overwritten: it becomes true after a run without exceptions and
            // false when any exception is thrown.
            var result = base.Optimize(OutlineLayer);

            try
            {
                // Earlier results for the layer are removed before the new flashings are
                // generated.
                DeleteResults(OutlineLayer);

                PrepareElements();

                DmdObjectMaterial dom = OutlineLayer.ObjectMaterial;
                if (dom != null)
                {
                    // The layer's object material is notified only when one is present.
                    dom.RaiseChange();
                }
                result = true;
            }
            catch (Exception)
            {

                result = false;
            }
            return result;
        }
    }
}
