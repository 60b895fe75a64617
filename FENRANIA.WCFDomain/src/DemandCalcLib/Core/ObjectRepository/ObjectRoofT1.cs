/*
 * Builds a T-shaped roof from a main two-slope part and a wing. The main part is A long, B wide
 * and has slope height h1. The wing is D wide, has slope height h2 and extends C along y.
 * CalculateDim reads the rises from H and H2, finds where the wing's rise meets the main slope,
 * and passes four panels to BuildOutline. In CheckParameterValue and GetParameterPoint the main
 * roof occupies y = C to B + C and the wing y = 0 to C.
 */
using System;

namespace DemandCalcLib.Core.ObjectRepository
{
    /// <summary>
    /// Dachy w kształcie T
    /// </summary>
    public class ObjectRoofT1 : ObjectBase
    {
        #region Konstruktor

        public ObjectRoofT1()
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
            // alfa is still in radians here. tan(π/2 − alfa) equals B/(2H), so cAlfa = H2·B/(2H),
            // the horizontal run at which the main slope reaches the wing's rise H2. With the
            // defaults H ≈ 6245, H2 ≈ 4472 and cAlfa ≈ 3581.
            double cAlfa = Math.Tan((Math.PI / 2) - alfa) * this.H2; //poziomy odcinek trójkąta
            // pn is the distance to that point measured in the plane of the main slope. With the
            // defaults it is sqrt(3581² + 4472²) ≈ 5729, which also equals H2·h1/H.
            double pn = Math.Sqrt(cAlfa * cAlfa + this.H2 * this.H2);//przeciwprostokątna poziomego trójkąta
            double alfa1 = alfa * 57.29577951308232;

            //panel 1            
            double[] cpArray1 = new double[12] { 0.0, 0.0, 0.0, h1, A, h1, A, 0.0, D, 0.0, D / 2, pn };

            // Panel 1 traces the A by h1 rectangle, then goes back along the bottom edge to x = D,
            // up to (D/2, pn) and back to the start. This traces a triangle of base D and height
            // pn at the wing's side.
            BuildOutline(alfa1, cpArray1, 0, 0, -C);

            //panel 2                        
            double[] cpArray2 = new double[8] { 0.0, 0.0, 0.0, h1, A, h1, A, 0.0 };
            BuildOutline(alfa1, cpArray2, 180, A, -B - C);

            // The wing slope comes from its own rise. With the defaults it is atan2(2·H2, D) ≈
            // 48.2°, against about 51.3° for the main part.
            double alfa2 = Math.Atan2(2.0 * H2, D) * 57.29577951308232;

            //panel 3
            double[] cpArray3 = new double[8] { cAlfa, 0.0, 0.0, h2, cAlfa + C, h2, cAlfa + C, 0.0 };
            // In both wing panels the top edge at h2 is C + cAlfa long and the bottom edge is C
            // long. Panel 3 has its slanted end at the start and panel 4 at the far end. They are
            // turned 90° and 270°.
            BuildOutline(alfa2, cpArray3, 90, -cAlfa, -C);

            //panel 4
            double[] cpArray4 = new double[8] { 0.0, 0.0, 0.0, h2, cAlfa + C, h2, C, 0.0 };
            BuildOutline(alfa2, cpArray4, 270, D, C - C);
        }

        public override double H
        {
            get
            {
                // The main rise, from h1 over a run of B/2. It is NaN when h1 < B/2, which the h1
                // and B rules below keep out.
                return Math.Sqrt((h1 * h1) - (0.5 * B * 0.5 * B));
            }
        }

        public double H2
        {
            get
            {
                // The wing rise, from h2 over a run of D/2. The defaults give sqrt(36e6 − 16e6) ≈
                // 4472. It is NaN when h2 < D/2.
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
            // A must exceed D, and C may not exceed A. B under 2·h1 and h1 over B/2 keep H real.
            // h2 must exceed D/2 and be at most h1. D must stay under 2·h2. Unlisted IDs pass.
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
            return true;
        }

        /// <summary>
        /// Inicjalizacja parametrów
        /// </summary>
        public override void RegisterParameters()
        {
            base.RegisterParameters();

            // h1 and h2 share the key SCOPELENGTH but remain separate IDs in Parameters.
            this.AddParameter("A", "ROOFLENGTH", 14000);
            this.AddParameter("B", "ROOFWIDTH", 10000);
            this.AddParameter("h1", "SCOPELENGTH", 8000);
            this.AddParameter("C", "LEAFLENGTH", 6000);
            this.AddParameter("D", "LEAFWIDTH", 8000);
            this.AddParameter("h2", "SCOPELENGTH", 6000);
        }

        /// <summary>
        /// Zwraca lokalną wartość X punktu dla przekazanego param6etru
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="parDim"></param>
        /// <returns></returns>
        public override double GetParameterPoint(ObjectParameter parameter, string parDim)
        {
            // Lines stand 500 outside the outline, and each y adds C to the plan position. With
            // the defaults the A line lies at y = 10000 + 500 + 6000 = 16500. Unknown parDim
            // values or IDs return 0.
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
            if (parameter.ID == "C")
            {
                switch (parDim)
                {
                    case "x1":
                        return D + 500;
                    case "y1":
                        return 0 + C;
                    case "x2":
                        return D + 500;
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
                        return 0;
                    case "y1":
                        return -C - 500 + C;
                    case "x2":
                        return D;
                    case "y2":
                        return -C - 500 + C;
                    default: return 0;
                }
            }
            // h2 is measured horizontally at mid-wing y = C/2, from x = 0 to x = D/2.
            if (parameter.ID == "h2")
            {
                switch (parDim)
                {
                    case "x1":
                        return 0;
                    case "y1":
                        return -C / 2 + C;
                    case "x2":
                        return D / 2;
                    case "y2":
                        return -C / 2 + C;
                    default: return 0;
                }
            }

            return 0;
        }
        #endregion
    }
}
