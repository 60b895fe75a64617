/*
 * Builds a roof of two flat slopes in which the second slope has one corner cut away, and supplies
 * the parameter checks and dimension-line points that go with it. RegisterParameters adds A, B,
 * A1, B1 and h1 with their defaults. CalculateDim runs the base step, then reads those values back
 * by ID from Parameters, derives the rise, the notch height and the slope angle, and appends two
 * DmdOutline objects to DmdObject. CheckParameterValue tests one proposed value against the
 * current values of the others. The four GetPoint methods give the two ends of the dimension line
 * drawn for each parameter.
 */
using System;
using Zalrator.BLL.DCalc.Model;

namespace DemandCalcLib.Core.ObjectRepository
{
    /// <summary>
    /// Skatowy dwuspadowy o symetrycznie wciętej jednej szczytowej połaci
    /// </summary>
    public class ObjectRoofGableRoof2 : ObjectBase
    {
        #region Konstruktor
        public ObjectRoofGableRoof2() : base()
        {
        }
        #endregion

        #region Metody

        /// <summary>
        /// Zbudowanie ksztatu
        /// </summary>
        public override void CalculateDim()
        {
            base.CalculateDim();

            double h1 = this.Parameters["h1"].Value; //skos dachu
            double B1 = this.Parameters["B1"].Value; //głębokość wcięcia
            double A1 = this.Parameters["A1"].Value; //szerokość wcięcia dołem

            double A = this.Parameters["A"].Value;//szerokość dachu
            double B = this.Parameters["B"].Value;//długość dachu

            // H is the vertical rise, taking h1 as the slope length over a horizontal run of B/2.
            // With the defaults h1 = 8000 and B = 6000, H = sqrt(64e6 − 9e6) ≈ 7416. When h1 < B/2
            // the root is NaN.
            double H = Math.Sqrt((h1 * h1) - (0.5 * B * 0.5 * B));

            // The notch height, measured along the slope, takes the same share of h1 that B1 takes
            // of B/2. With the defaults, 2 × 8000 × 1000 / 6000 ≈ 2667.
            double h2 = 2.0 * h1 * (B1 / B);

            // Converts to degrees with 180/π. atan2(2H, B) equals atan(H / (B/2)), about 68° with
            // the defaults. A NaN H gives a NaN angle, and new decimal(NaN) below throws
            // OverflowException. The h1 and B rules in CheckParameterValue keep 2·h1 > B, so edits
            // made through it cannot reach that case.
            double alfa = Math.Atan2(2.0 * H, B) * 57.29577951308232;
            //panel 1                        
            double[] cpArray1 = new double[8] { 0.0, 0.0, 0.0, h1,  A,  h1, A,  0.0 };
            // The point array is read as x,y pairs. For the first slope it is a plain A by h1
            // rectangle in the panel's own plane, with no rotation or offset set.
            DmdOutline outline1 = new DmdOutline() { Slope = new decimal(alfa), SlopeType = 2, OutlineName = "Połać1", DmdObject = DmdObject };
            outline1.DmdOutlineID = Guid.NewGuid();
            outline1.DmdObjectID = DmdObject.DmdObjectID;
            outline1.OutlineHue = 1;
            DmdShape shape1 = new DmdShape() { DmdShapeID = 1, DmdOutline = outline1, ShapeName = "Kontur" };
            shape1.BuildFromPointsArray(cpArray1);
            outline1.DmdShapes.Add(shape1);
            // The points are loaded into the shape before it is added to the outline, and Update
            // runs only after the shape is in place. The second panel follows the same order and
            // also sets its rotation and offsets before Update.
            outline1.Update();
            DmdObject.DmdOutlines.Add(outline1);

            //panel 2
            double[] cpArray2 = new double[12] { 0.0, 0.0, 0.0, h1, A, h1, A,  h2, A - A1,  h2, A - A1, 0.0 };
            // Six points trace the same rectangle but leave out the corner from x = A − A1 to A
            // and y = 0 to h2. After (A, h1) the path drops to (A, h2), steps left to (A − A1,
            // h2), goes down to (A − A1, 0) and closes. The defaults give a 6000 by ≈2667 cut.
            DmdOutline outline2 = new DmdOutline() { Slope = new decimal(alfa), SlopeType = 2, 
                OutlineName = "Połać2" ,
                DmdObject = DmdObject };
            outline2.DmdOutlineID = Guid.NewGuid();
            outline2.DmdObjectID = DmdObject.DmdObjectID;
            outline2.OutlineHue = 2;
            DmdShape shape2 = new DmdShape() { DmdShapeID = 2, DmdOutline = outline2, ShapeName = "Kontur" };
            shape2.BuildFromPointsArray(cpArray2);
            // Only the second panel is turned: 180° about RotationPointId 1, then shifted by A in
            // X and −B in Y.
            outline2.RotationPointId = 1;
            outline2.Angle = 180;
            outline2.OffsetX = (decimal)A;
            outline2.OffsetY = -(decimal)B;
            outline2.DmdShapes.Add(shape2);
            outline2.Update();
            DmdObject.DmdOutlines.Add(outline2);
        }

        /// <summary>
        /// Sprawdza wartość parametru
        /// </summary>
        /// <param name="par">Parametr definicji wymiarowej</param>
        /// <param name="newValue">Wartość, którą należy sprawdzić</param>
        /// <returns></returns>
        public override bool CheckParameterValue(ObjectParameter par, double newValue)
        {
            // Each rule compares the proposed number with the current values of the other
            // parameters, so a value accepted now can fail once another parameter has moved.
            double h1 = this.Parameters["h1"].Value;
            double B1 = this.Parameters["B1"].Value; //głębokość wcięcia
            double A1 = this.Parameters["A1"].Value; //szerokość wcięcia dołem

            double A = this.Parameters["A"].Value;//szerokość dachu
            double B = this.Parameters["B"].Value;//długość dachu

            double H = Math.Sqrt((h1 * h1) - (0.5 * B * 0.5 * B));
            double h2 = 2.0 * h1 * (B1 / B);

            // h1 must exceed B/2 so that H stays real. B must lie strictly between 2·B1 and 2·h1,
            // which is 2000 to 16000 with the defaults. B1 must stay under B/2, which keeps h2
            // below h1. A1 must be narrower than A. Any other ID passes.
            if (par.ID == "h1")
                return (newValue * 2) > B;
            else if (par.ID == "B")
                return newValue > (B1 * 2) && newValue < (h1 * 2);
            else if (par.ID == "B1")
                return newValue < (B * 0.5);
            else if (par.ID == "A1")
                return newValue < A;


            return true;
        }

        /// <summary>
        /// Inicjalizacja parametrów
        /// </summary>
        public override void RegisterParameters()
        {
            // The base parameters are registered first. The IDs given here are the exact strings
            // that CalculateDim, the checks and the GetPoint methods look up in Parameters.
            base.RegisterParameters();

            this.AddParameter("A", "ROOFWIDTH", 12000);
            this.AddParameter("B", "ROOFLENGTH", 6000);

            this.AddParameter("A1", "IDENTATIONWIDTH", 6000);
            this.AddParameter("B1", "IDENTATIONDEPTH", 1000);

            this.AddParameter("h1", "SCOPELENGTH", 8000);
        }

        /// <summary>
        /// Zwraca lokalną wartość X punaktu dla przekazanego param6etru
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public override double GetPoint1X(ObjectParameter parameter)
        {
            double A = this.Parameters["A"].Value;
            double A1 = this.Parameters["A1"].Value; //szerokość wcięcia dołem
            // Dimension lines stand 500 outside the outline. A starts at x = 0, B at x = −500, h1
            // at the centre x = A/2, A1 at x = 0 and B1 at x = A + 500. Unknown IDs fall back to
            // the base.
            switch (parameter.ID)
            {
                case "A":
                    return 0;
                case "B":
                    return -(500);
                case "h1":
                    return A/2;
                case "A1":
                    return 0;
                case "B1":
                    return A + 500;
                default:
                    return base.GetPoint1X(parameter);
            }
        }

        /// <summary>
        /// Zwraca lokalną wartość Y punaktu dla przekazanego param6etru
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public override double GetPoint1Y(ObjectParameter parameter)
        {
            double A = this.Parameters["A"].Value;
            double B = this.Parameters["B"].Value;
            double B1 = this.Parameters["B1"].Value; //głębokość wcięcia
            // Together with GetPoint1X this puts point 1 at (0, −500) for A, (−500, 0) for B, (0,
            // B + 500) for A1, (A + 500, B − B1) for B1 and (A/2, 0) for h1.
            switch (parameter.ID)
            {
                case "A":
                    return -(500);
                case "B":
                    return 0;
                case "A1":
                    return B+500;
                case "B1":
                    return B-B1;
                case "h1":
                    return 0;
                default:
                    return base.GetPoint1Y(parameter);
            }
        }

        /// <summary>
        /// Zwraca lokalną wartość X punaktu dla przekazanego param6etru
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public override double GetPoint2X(ObjectParameter parameter)
        {
            double h1 = this.Parameters["h1"].Value; //skos dachu
            double A = this.Parameters["A"].Value;
            double A1 = this.Parameters["A1"].Value; //szerokość wcięcia dołem
            double H = Math.Sqrt((h1 * h1) - (0.5 * A * 0.5 * A));
            // The A line ends at x = A and the A1 line at x = A1, so both run horizontally from x
            // = 0. B, B1 and h1 keep their point-1 x, which makes those lines vertical.
            switch (parameter.ID)
            {
                case "A":
                    return A;
                case "B":
                    return -(500);
                case "A1":
                    return A1;
                case "B1":
                    return A+500;
                case "h1":
                    return A/2;
                default:
                    return base.GetPoint2X(parameter);
            }
        }

        /// <summary>
        /// Zwraca lokalną wartość Y punaktu dla przekazanego param6etru
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public override double GetPoint2Y(ObjectParameter parameter)
        {
            double h1 = this.Parameters["h1"].Value; //skos dachu
            double A = this.Parameters["A"].Value;
            double B1 = this.Parameters["B1"].Value; //głębokość wcięcia
            double B = this.Parameters["B"].Value;
            double H = Math.Sqrt((h1 * h1) - (0.5 * A * 0.5 * A));
            // With the defaults the B1 line runs from (12500, 5000) to (12500, 6000), a length of
            // B1. The h1 line runs from (6000, 0) to (6000, 3000), a plan length of B/2.
            switch (parameter.ID)
            {
                case "A":
                    return -(500);
                case "B":
                    return B;
                case "A1":
                    return B+500;
                case "B1":
                    return B;
                case "h1":
                    return B/2;
                default:
                    return base.GetPoint2Y(parameter);
            }
        }
        #endregion
    }
}
