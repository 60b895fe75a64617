/*
 * Builds a four-slope roof from two triangular panels and two trapezoid panels, and provides its
 * parameter checks and dimension-line points. A is the long base of the trapezoids, B the base of
 * the triangles, and h1 and h2 their heights measured in the panel planes. CalculateDim turns
 * these into the rise H, the ridge-end inset hh2 and two slope angles, then appends four outlines
 * to DmdObject. CheckParameterValue and GetPoint2X recompute the same H and hh2 from the stored
 * parameters, so all three formulas have to change together.
 */
using System;
using Zalrator.BLL.DCalc.Model;

namespace DemandCalcLib.Core.ObjectRepository
{
    /// <summary>
    /// Dachy trapezowy obwiedniowy
    /// </summary>
    public class ObjectRoofRectEnvelope : ObjectBase
    {
        #region Konstruktor
        public ObjectRoofRectEnvelope() : base()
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

            double h1 = this.Parameters["h1"].Value;
            double h2 = this.Parameters["h2"].Value;
            double A = this.Parameters["A"].Value; //dłuższa podstawa trapezu
            double B = this.Parameters["B"].Value; //krótsza podstawa i dłuższa trójkąta
            double alfa1, alfa2, hh2;

            // The rise, from the trapezoid height h1 over a horizontal run of B/2. With the
            // defaults h1 = 8000 and B = 6000, H = sqrt(64e6 − 9e6) ≈ 7416.
            double H = Math.Sqrt(h1 * h1 - 0.25 * B * B);
            // hh2 is the horizontal distance from each eave corner to the ridge end, taking the
            // triangle height h2 as the hypotenuse over the rise H. With the defaults it is
            // sqrt(81e6 − 55e6) ≈ 5099, which leaves a ridge of 12000 − 2·5099 ≈ 1802.
            hh2 = Math.Sqrt(h2 * h2 - H * H);
            // alfa1 is the trapezoid slope, about 68° with the defaults. alfa2 is rise H over run
            // hh2, about 55.5°. A NaN from either root makes new decimal(...) throw
            // OverflowException.
            alfa1 = Math.Atan2(2 * H, B) * 57.29577951308232;
            alfa2 = Math.Atan2(H, hh2) * 57.29577951308232;

            DmdOutline outline1;

            //panel 1            
            double[] cpArray1 = new double[6] { 0.0, 0.0, B / 2, h2, B, 0.0 };
            // The triangle has base B and its apex at (B/2, h2) in its own plane. The same
            // cpArray1 is handed to the shapes of both panel 1 and panel 2.
            outline1 = new DmdOutline() { Slope = new decimal(alfa2), SlopeType = 2, OutlineName = "Połać1", DmdObject = DmdObject };
            outline1.DmdOutlineID = Guid.NewGuid();
            outline1.DmdObjectID = DmdObject.DmdObjectID;
            // Panel 1 is turned 90° and shifted −B in Y. Panel 2 is turned 270° and shifted A in
            // X.
            outline1.Angle = 90;
            outline1.OutlineHue = 1;
            outline1.OffsetY = -(decimal)B;
            DmdShape shape1 = new DmdShape() { DmdShapeID = 1, DmdOutline = outline1, ShapeName = "Kontur" };
            shape1.BuildFromPointsArray(cpArray1);
            outline1.DmdShapes.Add(shape1);
            outline1.Update();
            DmdObject.DmdOutlines.Add(outline1);

            //panel 2                        
            outline1 = new DmdOutline() { Slope = new decimal(alfa2), SlopeType = 2, OutlineName = "Połać2", DmdObject = DmdObject };
            outline1.DmdOutlineID = Guid.NewGuid();
            outline1.DmdObjectID = DmdObject.DmdObjectID;
            outline1.Angle = 270;
            outline1.OutlineHue = 2;
            outline1.OffsetX = (decimal)A;
            shape1 = new DmdShape() { DmdShapeID = 2, DmdOutline = outline1, ShapeName = "Kontur" };
            shape1.BuildFromPointsArray(cpArray1);
            outline1.DmdShapes.Add(shape1);
            outline1.Update();
            DmdObject.DmdOutlines.Add(outline1);

            // The trapezoid has a bottom edge A long and a top edge at height h1 running from x =
            // hh2 to x = A − hh2. Panels 3 and 4 share this array.
            double[] cpArray2 = new double[8] { 0.0, 0.0, hh2, h1, A - hh2, h1, A, 0.0 };

            //panel 3
            outline1 = new DmdOutline() { Slope = new decimal(alfa1), SlopeType = 2, OutlineName = "Połać3", DmdObject = DmdObject, OutlineHue=1 };
            outline1.DmdOutlineID = Guid.NewGuid();
            outline1.DmdObjectID = DmdObject.DmdObjectID;
            shape1 = new DmdShape() { DmdShapeID = 3, DmdOutline = outline1, ShapeName = "Kontur" };
            shape1.BuildFromPointsArray(cpArray2);
            outline1.DmdShapes.Add(shape1);
            outline1.Update();
            DmdObject.DmdOutlines.Add(outline1);            

            //panel 4
            outline1 = new DmdOutline() { Slope = new decimal(alfa1), SlopeType = 2, OutlineName = "Połać4", DmdObject = DmdObject, OutlineHue = 2 };
            outline1.DmdOutlineID = Guid.NewGuid();
            outline1.DmdObjectID = DmdObject.DmdObjectID;
            outline1.Angle = 180;
            outline1.OffsetX = (decimal)A;
            outline1.OffsetY = -(decimal)B;
            shape1 = new DmdShape() { DmdShapeID = 4, DmdOutline = outline1, ShapeName = "Kontur" };
            shape1.BuildFromPointsArray(cpArray2);
            outline1.DmdShapes.Add(shape1);
            outline1.Update();
            DmdObject.DmdOutlines.Add(outline1);
        }

        /// <summary>
        /// Sprawdza wartość parametru
        /// </summary>
        /// <param name="par">Parametr definicji wymiarowej</param>
        /// <param name="newValue">Wartość, którą należy sprawdzić</param>
        /// <returns></returns>
        public override bool CheckParameterValue(ObjectParameter par, double newValue)
        {
            // Each rule recomputes a dependent length with the proposed number in place of the
            // current one. A negative root argument yields NaN, and every comparison with NaN is
            // false, so such values are rejected.
            double h1 = this.Parameters["h1"].Value;
            double h2 = this.Parameters["h2"].Value;
            double A = this.Parameters["A"].Value;
            double B = this.Parameters["B"].Value;
            double H = Math.Sqrt(h1 * h1 - 0.25 * B * B);
            double hh2 = Math.Sqrt(h2 * h2 - H * H);

            // h2² − h1² + B²/4 equals h2² − H², so the root terms here are hh2 recomputed with the
            // new value. h1 must exceed B/2, with 2·hh2 ≤ A. A must be at least the current 2·hh2.
            // h2 must exceed A/2, be at least H, and keep 2·hh2 ≤ A. B must keep 2·hh2 ≤ A and
            // stay under 2·h1.
            if (par.ID == "h1")
                return (newValue * 2) > B && Math.Sqrt(h2 * h2 - newValue * newValue + 0.25 * B * B) * 2 <= A;
            else if (par.ID == "A")
                return hh2 * 2 <= newValue;
            else if (par.ID == "h2")
                return newValue * 2 > A && newValue >= H && Math.Sqrt(newValue * newValue - H * H) * 2 <= A;
            else if (par.ID == "B")
                return Math.Sqrt(h2 * h2 - h1 * h1 + 0.25 * newValue * newValue) * 2 <= A && (h1 * 2) > newValue;
            return true;
        }

        /// <summary>
        /// Zwraca lokalną wartość X punktu dla przekazanego param6etru
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public override double GetPoint1X(ObjectParameter parameter)
        {
            double A = this.Parameters["A"].Value;
            // Dimension lines stand 500 outside the outline. A runs along y = −500, B along x =
            // −500, h1 is vertical at x = A/2, and h2 is horizontal at y = B/2, starting from x =
            // 0.
            switch (parameter.ID)
            {
                case "A":
                    return 0;
                case "B":
                    return -(500);
                case "h1":
                    return A / 2;
                case "h2":
                    return 0;

                default:
                    return base.GetPoint1X(parameter);
            }
        }

        /// <summary>
        /// Zwraca lokalną wartość Y punktu dla przekazanego param6etru
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public override double GetPoint1Y(ObjectParameter parameter)
        {
            double A = this.Parameters["A"].Value;
            double B = this.Parameters["B"].Value;
            switch (parameter.ID)
            {
                case "A":
                    return -(500);
                case "B":
                    return 0;
                case "h1":
                    return 0;
                case "h2":
                    return B/2;
                default:
                    return base.GetPoint1Y(parameter);
            }
        }

        /// <summary>
        /// Zwraca lokalną wartość X punktu dla przekazanego param6etru
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public override double GetPoint2X(ObjectParameter parameter)
        {
            double h1 = this.Parameters["h1"].Value; //skos dachu
            double h2 = this.Parameters["h2"].Value; //skos dachu
            double A = this.Parameters["A"].Value;
            double B = this.Parameters["B"].Value;
            double H = Math.Sqrt((h1 * h1) - (0.5 * B * 0.5 * B));
            double hh2 = Math.Sqrt(h2 * h2 - H * H);
            // The h2 line ends at x = hh2, so it spans the ridge-end inset. With the defaults it
            // runs from (0, 3000) to about (5099, 3000).
            switch (parameter.ID)
            {
                case "A":
                    return A;
                case "B":
                    return -(500);
                case "h1":
                    return A / 2;
                case "h2":
                    return hh2;

                default:
                    return base.GetPoint2X(parameter);
            }
        }

        /// <summary>
        /// Zwraca lokalną wartość Y punktu dla przekazanego param6etru
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public override double GetPoint2Y(ObjectParameter parameter)
        {
            double h1 = this.Parameters["h1"].Value; //skos dachu
            double h2 = this.Parameters["h2"].Value; //skos dachu
            double A = this.Parameters["A"].Value;
            double B = this.Parameters["B"].Value;
            double H = Math.Sqrt((h1 * h1) - (0.5 * A * 0.5 * A));
            switch (parameter.ID)
            {
                // B ends at y = B. Both h1 and h2 end at mid-depth B/2, so the h1 line runs from
                // (A/2, 0) to (A/2, B/2).
                case "A":
                    return -(500);
                case "B":
                    return B;
                case "h1":
                    return B/2;
                case "h2":
                    return B/2;

                default:
                    return base.GetPoint2Y(parameter);
            }
        }

        /// <summary>
        /// Inicjalizacja parametrów
        /// </summary>
        public override void RegisterParameters()
        {
            // The defaults 12000, 6000, 8000 and 9000 satisfy every rule in CheckParameterValue,
            // for example 2·hh2 ≈ 10198 ≤ 12000.
            base.RegisterParameters();

            this.AddParameter("A", "TRAPEZOIDALBASE", 12000);
            this.AddParameter("B", "TRIANGLEBASE", 6000);
            this.AddParameter("h1", "TRAPEZOIDALHEIGHT", 8000);
            this.AddParameter("h2", "TRIANGLEHEIGHT", 9000);
        }
        #endregion
    }
}
