/*
 * Builds the same T-shaped roof as ObjectRoofT1, but shifts the wing E along x, so the wing spans
 * x = E to D + E instead of starting at 0. CalculateDim, CheckParameterValue and GetParameterPoint
 * match the ObjectRoofT1 versions except that E is added wherever the wing is placed. One extra
 * rule keeps the shifted wing within A.
 */
using System;

namespace DemandCalcLib.Core.ObjectRepository
{
    /// <summary>
    /// Dachy w kształcie T
    /// </summary>
    public class ObjectRoofT2 : ObjectBase
    {
        #region Konstruktor

        public ObjectRoofT2()
            : base()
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

            //pierwszy element taki sam - dwuspadowy skatowy
            double alfa = (Math.Atan2(2 * this.H, this.B));
            // As in ObjectRoofT1, cAlfa = H2·B/(2H) is the run along the main slope at the wing's
            // rise, and pn is that point's distance in the slope plane. Neither depends on E.
            double cAlfa = Math.Tan((Math.PI / 2) - alfa) * this.H2; //poziomy odcinek trójkąta
            double pn = Math.Sqrt(cAlfa * cAlfa + this.H2 * this.H2);//przeciwprostokątna poziomego trójkąta
            double alfa1 = alfa * 57.29577951308232;

            //panel 1            
            double[] cpArray1 = new double[14] { 0.0, 0.0, 0.0, h1, A, h1, A, 0.0, D + E, 0.0, D / 2 + E, pn, E, 0.0 };

            // Seven points trace the A by h1 rectangle, then go back to (D + E, 0), up to (D/2 +
            // E, pn), down to (E, 0) and close to the start. With the defaults the triangle spans
            // x = 2000 to 10000, with its apex at about (6000, 5729).
            BuildOutline(alfa1, cpArray1, 0,  0, -C);

            //panel 2                        
            double[] cpArray2 = new double[8] { 0.0, 0.0, 0.0, h1, A, h1, A, 0.0 };
            BuildOutline(alfa1, cpArray2, 180, A, -B - C);

            // The wing angle depends only on H2 and D, so changing E moves the wing without
            // altering its slope.
            double alfa2 = Math.Atan2(2.0 * H2, D) * 57.29577951308232;

            //panel 3
            double[] cpArray3 = new double[8] { cAlfa, 0.0, 0.0, h2, cAlfa + C, h2, cAlfa + C, 0.0 };
            // Panel 3 gets E added to the −cAlfa shift used in ObjectRoofT1, and panel 4 is
            // shifted by D + E instead of D. This keeps both wing panels over the triangle traced
            // in panel 1.
            BuildOutline(alfa2, cpArray3, 90, -cAlfa + E, 0 - C);

            //panel 4
            double[] cpArray4 = new double[8] { 0.0, 0.0, 0.0, h2, cAlfa + C, h2, C, 0.0 };
            BuildOutline(alfa2, cpArray4, 270, D + E, C - C);
        }

        /// <summary>
        /// Zwraca wyliczoną wysokość
        /// </summary>
        public override double H
        {
            get
            {
                // The main rise, from h1 over a run of B/2. It is NaN when h1 < B/2.
                return Math.Sqrt((h1 * h1) - (0.5 * B * 0.5 * B));
            }
        }

        /// <summary>
        /// Zwraca wyliczoną wysokość2
        /// </summary>
        public double H2
        {
            get
            {
                // The wing rise, from h2 over a run of D/2. It is NaN when h2 < D/2.
                return Math.Sqrt((h2 * h2) - (0.5 * D * 0.5 * D));
            }
        }

        /// <summary>
        /// Sprawdza wartość parametru
        /// </summary>
        /// <param name="par">Parametr definicji wymiarowej</param>
        /// <param name="newValue">Wartość, którą należy sprawdzić</param>
        /// <returns></returns>
        public override bool CheckParameterValue(ObjectParameter par, double newValue)
        {
            // The rules match ObjectRoofT1, plus one for E: the wing's far side E + D must not
            // pass A. With the defaults, 2000 + 8000 ≤ 14000.
            if (par.ID == "A")
                return newValue > D;
            else if (par.ID == "B")
                return newValue < (h1 * 2);
            else if (par.ID == "h1")
                return newValue > ((B / 2));
            else if (par.ID == "C")
                return newValue <= (A);
            else if (par.ID == "h2")
                return newValue > (D / 2) && newValue <= (h1);
            else if (par.ID == "D")
                return newValue < (h2 * 2);
            else if (par.ID == "E")
                return (newValue + D) <= (A);
            return true;
        }

        /// <summary>
        /// Inicjalizacja parametrów
        /// </summary>
        public override void RegisterParameters()
        {
            base.RegisterParameters();

            this.AddParameter("A", "ROOFLENGTH", 14000);
            this.AddParameter("B", "ROOFWIDTH", 10000);
            this.AddParameter("h1", "SCOPELENGTH", 8000);
            this.AddParameter("C", "LEAFLENGTH", 6000);
            this.AddParameter("D", "LEAFWIDTH", 8000);
            this.AddParameter("h2", "SCOPELENGTH", 6000);
            // The E parameter sets the wing's start on x. It defaults to 2000, which leaves a 4000
            // margin past the wing with the other defaults.
            this.AddParameter("E", "LENGTH", 2000);
        }

        /// <summary>
        /// Zwraca lokalną wartość X punktu dla przekazanego param6etru
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="parDim"></param>
        /// <returns></returns>
        public override double GetParameterPoint(ObjectParameter parameter, string parDim)
        {
            if (parameter.ID == "A")
            {
                switch (parDim)
                {
                    case "x1":
                        return 0;
                    case "y1":
                        return B + 500 + C;
                    case "x2":
                        return A;
                    case "y2":
                        return B + 500 + C;
                    default: return 0;
                }
            }
            if (parameter.ID == "B")
            {
                switch (parDim)
                {
                    case "x1":
                        return A + 500;
                    case "y1":
                        return B + C;
                    case "x2":
                        return A + 500;
                    case "y2":
                        return 0 + C;
                    default: return 0;
                }
            }
            // The C line sits at x = D + E + 500, 500 past the wing's far side. It runs from y = C
            // down to y = 0.
            if (parameter.ID == "C")
            {
                switch (parDim)
                {
                    case "x1":
                        return D + E + 500;
                    case "y1":
                        return 0 + C;
                    case "x2":
                        return D + E + 500;
                    case "y2":
                        return -C + C;
                    default: return 0;
                }
            }
            if (parameter.ID == "h1")
            {
                switch (parDim)
                {
                    case "x1":
                        return A / 2;
                    case "y1":
                        return B + C;
                    case "x2":
                        return A / 2;
                    case "y2":
                        return B / 2 + C;
                    default: return 0;
                }
            }
            if (parameter.ID == "D")
            {
                switch (parDim)
                {
                    case "x1":
                        return E;
                    case "y1":
                        return -C - 500 + C;
                    case "x2":
                        return D + E;
                    case "y2":
                        return -C - 500 + C;
                    default: return 0;
                }
            }
            if (parameter.ID == "h2")
            {
                switch (parDim)
                {
                    case "x1":
                        return E;
                    case "y1":
                        return -C / 2 + C;
                    case "x2":
                        return D / 2 + E;
                    case "y2":
                        return -C / 2 + C;
                    default: return 0;
                }
            }
            // E is drawn from x = 0 to x = E at y = C − 500, covering the stretch before the wing
            // starts.
            if (parameter.ID == "E")
            {
                switch (parDim)
                {
                    case "x1":
                        return 0;
                    case "y1":
                        return -500 + C;
                    case "x2":
                        return E;
                    case "y2":
                        return -500 + C;
                    default: return 0;
                }
            }

            return 0;
        }
        #endregion
    }
}
