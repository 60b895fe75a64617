/*
 * Builds an L-shaped roof from four sloped panels that share one slope length h1 and one slope
 * angle. CalculateDim takes the rise from the H override, turns it into degrees, and passes each
 * panel's four corner points to BuildOutline together with a turn and two offsets.
 * GetParameterPoint places the dimension lines for A, B, C and h1. CheckParameterValue keeps B no
 * wider than C and H real.
 */
using System;

namespace DemandCalcLib.Core.ObjectRepository
{
    /// <summary>
    /// Dachy w kształcie L
    /// </summary>
    public class ObjectRoofL : ObjectBase
    {
        #region Konstruktor

        public ObjectRoofL()
            : base()
        {
        }

        #endregion

        #region Metody

        /// <summary>
        /// Zwraca wyliczoną wartość wysokości ściany/połaci ze skosem dachowym
        /// </summary>
        public override double H
        {
            get
            {
                // The rise, with h1 as the slope length over a horizontal run of B/2. The defaults
                // h1 = 4500 and B = 6000 give sqrt(20.25e6 − 9e6) ≈ 3354. Below B/2 the result is
                // NaN.
                return Math.Sqrt((h1 * h1) - (0.5 * B * 0.5 * B));
            }
        }

        /// <summary>
        /// Zbudowanie ksztatu
        /// </summary>
        public override void CalculateDim()
        {
            base.CalculateDim();

            // atan2(H, B/2) converted with 180/π is about 48.2° with the defaults, and all four
            // panels receive this same angle.
            double alfa = (Math.Atan2(this.H, 0.5 * this.B)) * 57.29577951308232;
            //panel 1            
            double[] cpArray1 = new double[8] { 0.5 * B, 0.0, 0.0, h1, A - (B / 2), h1, A - (B / 2), 0.0 };

            // Each array holds four x,y pairs in the panel's plane, and the slanted sides shift by
            // B/2 across the height h1. The three numbers after the array are passed in the same
            // order as the turn, X offset and Y offset that ObjectRoofGableRoof2 sets by hand.
            BuildOutline(alfa, cpArray1, 0, B / 2, 0);

            //panel 2                        
            double[] cpArray2 = new double[8] { 0.0, 0.0, 0.0, h1, A - (0.5 * B), h1, A, 0.0 };
            BuildOutline(alfa, cpArray2, 180, A, -B);

            //panel 3                        
            double[] cpArray3 = new double[8] { 0.0, 0.0, B / 2, h1, C, h1, C, 0.0 };
            // Panels 3 and 4 take their length from C instead of A and are turned 90° and 270°.
            // The bottom edge of panel 4 ends at C − B, which is why the C ≥ B rule matters.
            BuildOutline(alfa, cpArray3, 90, 0, -B);

            //panel 4                        
            double[] cpArray4 = new double[8] { 0.0, 0.0, 0.0, h1, C - (B / 2), h1, C - B, 0.0 };
            BuildOutline(alfa, cpArray4, 270, B, C - B);
        }
        /// <summary>
        /// Zwraca lokalną wartość X punktu dla przekazanego param6etru
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="parDim"></param>
        /// <returns></returns>
        public override double GetParameterPoint(ObjectParameter parameter, string parDim)
        {
            // Returns one coordinate of a dimension line, chosen by parDim "x1", "y1", "x2" or
            // "y2". A runs along y = B + 1000, B along y = B − C − 1000, and C along x = A + 1000
            // from y = B down to B − C. Any other parDim or parameter ID returns 0 without calling
            // the base.
            if (parameter.ID == "A")
            {
                switch (parDim)
                {
                    case "x1":
                        return 0;
                    case "y1":
                        return B + 1000;
                    case "x2":
                        return A;
                    case "y2":
                        return B + 1000;
                    default: return 0;
                }
            }
            if (parameter.ID == "B")
            {
                switch (parDim)
                {
                    case "x1":
                        return 0;
                    case "y1":
                        return -C + B - 1000;
                    case "x2":
                        return B;
                    case "y2":
                        return -C + B - 1000;
                    default: return 0;
                }
            }
            if (parameter.ID == "C")
            {
                switch (parDim)
                {
                    case "x1":
                        return A + 1000;
                    case "y1":
                        return B;
                    case "x2":
                        return A + 1000;
                    case "y2":
                        return -C + B;
                    default: return 0;
                }
            }
            // h1 is drawn vertically at x = A/2 + B/2 over a plan height of B/2. With the defaults
            // it runs from (10500, 0) to (10500, 3000).
            if (parameter.ID == "h1")
            {
                switch (parDim)
                {
                    case "x1":
                        return A / 2 + B / 2;
                    case "y1":
                        return 0;
                    case "x2":
                        return A / 2 + B / 2;
                    case "y2":
                        return B / 2;
                    default: return 0;
                }
            }


            return 0;
        }

        /// <summary>
        /// Sprawdza wartość parametru
        /// </summary>
        /// <param name="par">Parametr definicji wymiarowej</param>
        /// <param name="newValue">Wartość, którą należy sprawdzić</param>
        /// <returns></returns>
        public override bool CheckParameterValue(ObjectParameter par, double newValue)
        {
            double h1 = this.Parameters["h1"].Value;
            double A = this.Parameters["A"].Value;
            double B = this.Parameters["B"].Value;
            double C = this.Parameters["C"].Value;
            double H = Math.Sqrt((h1 * h1) - (0.5 * A * 0.5 * A));

            // h1 must exceed B/2 so that H stays real, and A must exceed B. B must be at most C
            // and under 2·h1. C must be at least B. The defaults pass, since 6000 ≤ 8000 and 6000
            // < 9000.
            if (par.ID == "h1")
                return (newValue * 2) > B;
            else if (par.ID == "A")
                return newValue > B;
            else if (par.ID == "B")
                return newValue <= C && (h1 * 2) > newValue;
            else if (par.ID == "C")
                return newValue >= B;

            return true;
        }

        /// <summary>
        /// Inicjalizacja parametrów
        /// </summary>
        public override void RegisterParameters()
        {
            base.RegisterParameters();

            // Registered after the base parameters. CheckParameterValue looks these values up by
            // the same four IDs.
            this.AddParameter("A", "MEASURE1", 15000);
            this.AddParameter("B", "MEASURE2", 6000);
            this.AddParameter("C", "MEASURE3", 8000);
            this.AddParameter("h1", "SCOPELENGTH", 4500);
            
        }
        #endregion
    }
}
