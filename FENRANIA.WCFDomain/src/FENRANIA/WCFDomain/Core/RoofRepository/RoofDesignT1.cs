/*
 * Defines a roof with a rectangular main face and an optional triangle at each end: one of base C
 * and length E, the other of base D and length F, with heights and slant lengths derived from
 * ALFA. C, D, E and F are read and written by name in the shared parameter collection, and H1, L1,
 * H2 and L2 are recomputed on every read. PrepareOutlines treats -1 in E or F as that end having
 * no triangle. ParamMeasure positions one dimension line per parameter.
 */
using System;
using FENRANIA.Localization;

namespace FENRANIA.WCFDomain.Core.RoofRepository
{ 
    /// <summary>
    /// Dach trójkątny
    /// </summary>
    public class RoofDesignT1 : RoofDesign
    {
        /// <summary>
        /// Degrees-to-radians factor, π/180.
        /// </summary>
        const double ToRadians = 0.017453292519943295;

        public RoofDesignT1()
            : base()
        {
            Id = 2;
            RoofCode = "ROOFT1";
        }
        protected override void CreateParameterCollection()
        {
            base.CreateParameterCollection();                       
            // Requires the base collection to already hold B; this sets both its current value and
            // its default to 600.
            Parameters["B"].Value = 600;
            Parameters["B"].DefaultValue = 600.0;                        
        }
        /// <summary>
        /// Sprawdza poprawność parametró wejściowych
        /// </summary>
        /// <returns></returns>
        public override ParameterCheckResult CheckParameters()
        {
            // Each failing rule sets Result to false and appends a line, so messages accumulate; A
            // must be at least as large as B, C and D.
            ParameterCheckResult checkResult = base.CheckParameters();

            if (!ALFA_entered && L < 0.5 * B)
            {
                checkResult.Result = false; 
                checkResult.ErrorMesage += @"Długość połaci nie może być mniejsza od połowy boku B!" + Environment.NewLine;
            }
            if (A < B)
            {
                checkResult.Result = false;
                checkResult.ErrorMesage += @"Bok B nie może być większy od A!" + Environment.NewLine;             
            }            
            if (A < D)
            {
                checkResult.Result = false;
                checkResult.ErrorMesage += @"Bok D nie może być większy od A!" + Environment.NewLine;
            }            
            if (A < C)
            {
                checkResult.Result = false;
                checkResult.ErrorMesage += @"Bok C nie może być większy od A!" + Environment.NewLine;
            }

            // cos(90° − ALFA) is sin(ALFA), and with H1 = 0.5·C·tan(ALFA) the square root reduces
            // to 0.5·C, so this rejects C wider than B. Example: ALFA = 45 and C = 4 give H1 = 2,
            // H1Derrivate ≈ 2.83 and √(8 − 4) = 2 = 0.5·C.
            double alfaToRadians = ToRadians * (90 - ALFA);
            var H1Derrivate = H1 / Math.Cos(alfaToRadians);

            if (Math.Sqrt(H1Derrivate * H1Derrivate - H1 * H1) > 0.5 * B)
            {
                checkResult.Result = false;
                checkResult.ErrorMesage += @"Szerokość boku C jest zbyt duża!" + Environment.NewLine;
            }

            alfaToRadians = ToRadians * (90 - ALFA);
            var H2Derrivate = H2 / Math.Cos(alfaToRadians);

            // The same reduction gives 0.5·D, so this rejects D wider than B.
            if (Math.Sqrt(H2Derrivate * H2Derrivate - H2 * H2) > 0.5 * B)
            {
                checkResult.Result = false;
                checkResult.ErrorMesage += @"Szerokość boku D jest zbyt duża!" + Environment.NewLine;
            }

            return checkResult;
        }
        /// <summary>
        /// Szerokość podstawy trójkąta na wlocem
        /// </summary>
        public double C
        {
            get
            {
                return Parameters["C"].Value;
            }
            set
            {
                // Throws if the collection holds no C, since its indexer returns null; the write
                // goes through RoofParameter.Value, which notifies the roof only on a real change.
                Parameters["C"].Value = value;
            }
        }
        /// <summary>
        /// Szerokość podstawy trójkąta na wypuście
        /// </summary>
        public double D
        {
            get
            {
                return Parameters["D"].Value;
            }
            set
            {
                Parameters["D"].Value = value;
            }
        }
        /// <summary>
        /// Długość wlotu
        /// </summary>
        public double E
        {
            get
            {
                return Parameters["E"].Value;
            }
            set
            {
                Parameters["E"].Value = value;
            }
        }
        /// <summary>
        /// Długość wypustu
        /// </summary>
        public double F
        {
            get
            {
                return Parameters["F"].Value;
            }
            set
            {
                Parameters["F"].Value = value;
            }
        }
        /// <summary>
        /// Wyliczona wysokość wlotu
        /// </summary>
        public double H1
        {
            get
            {
                // Example: C = 4 and ALFA = 45 give H1 = 0.5·4·1 = 2.
                double alfaToRadians = ToRadians * ALFA;                                    
                return 0.5 * C * Math.Tan(alfaToRadians);

            }
        }
        /// <summary>
        /// Przepona wlotu
        /// </summary>
        public double L1
        {
            get
            {
                // Slant from a base corner to the apex; with C = 4 and H1 = 2 this is √(4 + 4) ≈
                // 2.83.
                return Math.Sqrt(0.25 * C * C + H1 * H1);
            }
        }
        /// <summary>
        /// Wyliczona wysokość wypustu
        /// </summary>    
        public double H2
        {
            get
            {
                double alfaToRadians = ToRadians * ALFA;
                return 0.5 * D * Math.Tan(alfaToRadians);

            }
        }
        /// <summary>
        /// Przepona wypustu
        /// </summary>
        public double L2
        {
            get
            {
                return Math.Sqrt(0.25 * D * D + H2 * H2);
            }
        }
        public override void PrepareOutlines()
        {
            base.PrepareOutlines();

            // E equal to -1 means no triangle at this end, so the face is the plain A by L
            // rectangle.
            if (E == -1)
            {
                double[] points;

                points = new double[] { 0, 0, A, 0, A, L, 0, L };
                BuildOutline(ALFA, points, 180, A, -B);

            }
            else
            {
                double pivot = 0;
                double alfaToRadians = ToRadians * (90 - ALFA);
                
                // pivot = H1 / sin(ALFA), which equals L1 and is the apex height of the notch cut
                // into the main face. For example, A = 10, C = 4 and ALFA = 45 give the notch
                // (3,0), (5,2.83), (7,0).
                pivot = H1 / Math.Cos(alfaToRadians);
                var points = new double[]{0,  0, (A- C)/2 ,0, A / 2 ,pivot, A-(A-C)/2, 0, A, 0, A, L, 0, L  };
                BuildOutline(ALFA, points, 180, A, -B);

                // Reduces to 0.5·C (2 in the example) and shifts the two side faces, each E long
                // and L1 high.
                var hyp =  Math.Sqrt(pivot * pivot - H1 * H1);                             

                points = new double[] { hyp, 0, hyp + E, 0, hyp + E, L1, 0, L1,  };                
                BuildOutline(ALFA, points, 270, 0.5 * A, -B);

                points = new double[] { 0, 0, E, 0, hyp + E, L1, 0, L1 };
                BuildOutline(ALFA, points, 90, 0.5 * A - 0.5 * C, -B - E);

            }
          
            // Mirrors the E branch for the other end, using D, H2, L2 and F, with the main face
            // built at the 0 position instead of 180.
            if (F == -1)
            {
                var points = new double[] { 0, 0, A, 0, A, L, 0, L };
                BuildOutline(ALFA, points, 0, 0, 0);
            }
            else
            {
                var pivot = 0.0;
                var alfaToRadians = ToRadians * (90 - ALFA);
                
                pivot = H2 / Math.Cos(alfaToRadians);
                var points = new double[] { 0, 0, (A - D) / 2, 0, A / 2, pivot, A - (A - D) / 2, 0, A, 0, A, L, 0, L };

                BuildOutline(ALFA, points, 0, 0, 0);
                              
                
                var hyp = Math.Sqrt(pivot * pivot - H2 * H2);                                
                points = new double[] { hyp, 0, hyp + F, 0, hyp + F, L2, 0, L2, };                
                BuildOutline(ALFA, points, 90, -hyp + 0.5 * A - 0.5 * D, 0);

                points = new double[] { 0, 0, F, 0, hyp + F, L2, 0, L2 };
                BuildOutline(ALFA, points, 270, 0.5 * A + 0.5 * D, F);

            }
        }

        public override ParamMeasure ParamMeasure(string paramName)
        {
            switch (paramName)
            {
                case "A":
                    {
                        // Dimension lines sit 50 or 100 units clear of the geometry. A is at B + E
                        // + 100 and C at B + E + 50, so C lies between the face and A; e.g. A =
                        // 1000 and C = 400 make C span x = 300 to 700. D and F are placed below y
                        // = 0, down to -F.
                        return new ParamMeasure() { X1 = 0, X2 = A, Y1 = B + E + 100, Y2 = B + E + 100 };
                    }
                case "B":
                    {
                        return new ParamMeasure() { X1 = A + 100, X2 = A + 100, Y1 = 0, Y2 = B };
                    }
                case "C":
                    {
                        return new ParamMeasure() { X1 = (A - C) / 2, X2 = (A - C) / 2 + C, Y1 = B + E + 50, Y2 = B + E + 50 };
                    }
                case "D":
                    {
                        return new ParamMeasure() { X1 = (A - D) / 2, X2 = (A - D) / 2 + D, Y1 = -F - 100, Y2 = -F - 100 };
                    }
                case "E":
                    {
                        return new ParamMeasure() { X1 = (A - C) / 2 + C + 100, X2 = (A - C) / 2 + C + 100, Y1 = B, Y2 = B + E };
                    }
                case "F":
                    {
                        return new ParamMeasure() { X1 = (A - D) / 2 + D + 100, X2 = (A - D) / 2 + D + 100, Y1 = 0, Y2 = -F };
                    }
                case "L":
                    {
                        // L is measured vertically at x = 200, from 0 to B/2.
                        return new ParamMeasure() { X1 = 200, Y1 = 0, X2 = 200, Y2 = B / 2 };
                    }
                default:
                    {
                        return base.ParamMeasure(paramName);
                    }
            }
        }
        
    }
}
