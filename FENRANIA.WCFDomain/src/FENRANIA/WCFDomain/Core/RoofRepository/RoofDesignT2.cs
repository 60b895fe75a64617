/*
 * Describes a roof coded ROOFT2 on top of RoofDesign. Each of its two slopes is an A by L
 * rectangle that can carry a triangular notch of width C or D at offset G or H, plus two extra
 * quadrilaterals of width E or F. H1/L1 and H2/L2 give the height and slope length over half of C
 * and of D at slope ALFA. PrepareOutlines runs the base first and then passes each polygon, as x,y
 * pairs, to BuildOutline. CheckParameters adds size limits, and ParamMeasure places dimension
 * lines by parameter name.
 */
using System;

// Klasa do obsługi dachu typu T
// Generalnie dachy typu T na wschodzie będą miały mniejszy/większy spadek, na zachodzie będą miały stały/spadek przeciwny do wschodu
// uwaga d2 zaczęty na stoku 1 i lekko krótszy czasem odpowiada

namespace FENRANIA.WCFDomain.Core.RoofRepository
{
    public class RoofDesignT2: RoofDesign
    {
        #region Constructors
        /// <summary>
        /// Every instance gets Id 2 and code ROOFT2.
        /// </summary>
        public RoofDesignT2():base ()
        {    
            Id = 2;
            RoofCode = "ROOFT2";
        }
       
        #endregion Constructors

        #region other protected
        override protected void  CreateParameterCollection()
        {
            base.CreateParameterCollection();
            // Replaces both the value and the DefaultValue of B with 600.
            Parameters["B"].Value = 600;
            Parameters["B"].DefaultValue = 600;
        }

                        
        #endregion other protected

        #region other public
        public override ParameterCheckResult CheckParameters()
        {
            ParameterCheckResult result = base.CheckParameters();
            // Applies only when ALFA was not entered; then L must be at least half of B.
            if (!ALFA_entered && L < 0.5 * B)
            {
                result.Result = false;
                result.ErrorMesage = result.ErrorMesage + "Długość połaci nie może być mniejsza od połowy boku B!" + Environment.NewLine;
            }
            if (A < B)
            {
                result.Result = false;
                result.ErrorMesage = result.ErrorMesage + "Bok B nie może być większy od A!" + Environment.NewLine;
            }
            if (A < D)
            {
                result.Result = false;
                result.ErrorMesage = result.ErrorMesage + "Bok D nie może być większy od A!" + Environment.NewLine;
            }     
            if (A < C)
            {
                result.Result = false;
                result.ErrorMesage = result.ErrorMesage + "Bok C nie może być większy od A!" + Environment.NewLine;
            }
            
            // 90 − ALFA makes cos equal sin(ALFA), so t1 = H1/sin(ALFA) and delta1 = H1·cot(ALFA),
            // which is half of C. C 200 at 30° gives H1 57.74, t1 115.47 and delta1 100. The rule
            // thus fails when C exceeds B.
            double betaRad1 = System.Math.PI / 180 * (90 - ALFA);
            double t1 = H1 / System.Math.Cos(betaRad1);
            double delta1 = System.Math.Sqrt(t1 * t1 - H1 * H1);
            if (delta1 > 0.5 * B)
            {
                result.Result = false;
                result.ErrorMesage = result.ErrorMesage + "Szerokość boku C jest zbyt duża!" + Environment.NewLine;
            }
                        
            // Same reasoning for D: delta2 is half of D, so this fails when D exceeds B.
            double betaRad2 = System.Math.PI / 180 * (90 - ALFA);
            double t2 = H2 / System.Math.Cos(betaRad2);
            double delta2 = System.Math.Sqrt(t2 * t2 - H2 * H2);
            if (delta2 > 0.5 * B)
            {
                result.Result = false;
                result.ErrorMesage = result.ErrorMesage + "Szerokość boku D jest zbyt duża!" + Environment.NewLine;
            }                      
            return result;
        }
      
        public double C
        {
            get { return Parameters["C"].Value; }
            set { Parameters["C"].Value = value; }
        }

        public double D
        {
            get { return Parameters["D"].Value; }
            set { Parameters["D"].Value = value; }
        }

        public double E
        {
            get { return Parameters["E"].Value; }
            set { Parameters["E"].Value = value; }
        }

        public double F
        {
            get { return Parameters["F"].Value; }
            set { Parameters["F"].Value = value; }
        }

        public double G
        {
            get { return Parameters["G"].Value; }
            set { Parameters["G"].Value = value; }
        }

        public double H
        {
            get { return Parameters["H"].Value; }
            set { Parameters["H"].Value = value; }
        }
        //H1/L1 - to wzniesienie i ramię dla środka pasa widocznego na połaci 1 (gdzie jest lukarna)
        //H2/L2 - to wzniesienie na połaci 2.

        //----------- obliczenia dla H1
        public double H1
        {
            get
            {
                // Height over half of C: C 200 at 30° gives about 57.74.
                double alfaRad = System.Math.PI / 180 * ALFA;
                return 0.5 * C * System.Math.Tan(alfaRad);
            }
        }

        public double L1
        {
            get
            {
                // Slope length over half of C; C 200 at 30° gives about 115.47.
                return System.Math.Sqrt(0.25 * C * C + H1 * H1);
            }
        }

        //----------- obliczenia dla H2
        public double H2
        {
            get
            {
                // Same as H1 for span D.
                double alfaRad = System.Math.PI / 180 * ALFA;
                return 0.5 * D * System.Math.Tan(alfaRad);
            }
        }

        public double L2
        {
            get
            {
                // Slope length over half of D.
                return System.Math.Sqrt(0.25 * D * D + H2 * H2);
            }
        }


        public override void PrepareOutlines()
        {
            // Here the base outlines come first, before this roof's own faces.
            base.PrepareOutlines();
            //górny obrys
            //lewy stok
            if (E == -1)
            {
                // E equal to -1 makes the left slope a plain rectangle with no notch and no extra
                // parts.
                double[] flat = new Double[]
                {
                    0,0,
                    A,0,
                    A, L,
                    0, L
                };
                BuildOutline(ALFA, flat, 180, A, -B);

            }
            else
            {
                double betaRad = System.Math.PI / 180 * (90 - ALFA);
                double t1 = H1 / System.Math.Cos(betaRad);
                // t1 works out to L1, so the notch starts at G, peaks at (G + C/2, t1) and ends at
                // G + C.
                double[] flat = new Double[]
                {
                    0,0,
                    G,0,
                    G + 0.5 * C,t1,
                    G + C,0,
                    A,0,
                    A, L,
                    0, L
                };
                BuildOutline(ALFA, flat, 180, A, -B);

                // delta1 is half of C. bezep starts its bottom edge at delta1 and its top at 0,
                // while bezel slants the other way by the same amount.
                double delta1 = System.Math.Sqrt(t1 * t1 - H1 * H1);
                double[] bezep = new double[]
                {
                    delta1,0,
                    delta1 + E, 0,
                    delta1 + E, L1,
                    0, L1
                };
                BuildOutline(ALFA, bezep, 270, A - G + 0.5 * C - C, -B);

                double[] bezel = new double[]
                {
                    0,0,
                    E,0,
                    delta1 + E ,L1,
                    0, L1
                };
                BuildOutline(ALFA, bezel, 90, A - G - C, -B - E);
            }

            //prawy stok
            if (F == -1)
            {
                // F equal to -1 gives the right slope as the plain rectangle.
                double[] flat = new Double[]
                {
                    0,0,
                    A,0,
                    A, L,
                    0, L
                };
                BuildOutline(ALFA, flat, 0, 0, 0);
            }
            else
            {
                double betaRad = System.Math.PI / 180 * (90 - ALFA);
                double t2 = H2 / System.Math.Cos(betaRad);
                double[] flat = new Double[]
                {
                    0,0,
                    H,0,
                    H + 0.5 * D,t2,
                    H + D,  0,
                    A,0,
                    A, L,
                    0, L
                };
                BuildOutline(ALFA, flat, 0, 0, 0);


                // Right-slope counterparts built from H, D, F, t2 and delta2, which is half of D.
                double delta2 = System.Math.Sqrt(t2 * t2 - H2 * H2);
                double[] bezep = new Double[]
                {
                    delta2,0,
                    delta2 + F, 0 ,
                    delta2 + F, L2,
                    0, L2
                };
                BuildOutline(ALFA, bezep, 90, -delta2 + H, 0);
                double[] bezel = new double[]
                {
                    0,0,
                    F,0,
                    delta2 + F, L2,
                    0, L2                    
                };
                BuildOutline(ALFA, bezel, 270, H + D, F);
            }


        }
      
        /// <summary>
        /// Returns dimension line endpoints for A to H and L, mostly offset 100 (50 for C) beyond
        /// the outline. B, E, F and L are vertical lines; any other name is passed to the base.
        /// </summary>
        public override ParamMeasure ParamMeasure(string paramName)
        {
            if (paramName == "A")
                return new ParamMeasure() { X1 = 0, X2 = A, Y1 = B + E + 100, Y2 = B + E + 100 };
            if (paramName == "B")
                return new ParamMeasure() { X1 = A + 100, X2 = A + 100, Y1 = 0, Y2 = B };
            if (paramName == "C")
                return new ParamMeasure() { X1 = (A - C) / 2, X2 = (A - C) / 2 + C, Y1 = B + E + 50, Y2 = B + E + 50 };
            if (paramName == "D")
                return new ParamMeasure() { X1 = (A - D) / 2, X2 = (A - D) / 2 + D, Y1 = -F - 100, Y2 = -F-100 };
            if (paramName == "E")
                return new ParamMeasure() { X1 = (A - C) / 2 + C + 100, X2 = (A - C) / 2 + C + 100, Y1 = B, Y2 = B + E };
            if (paramName == "F")
                return new ParamMeasure() { X1 = (A - D) / 2 + D + 100, X2 = (A - D) / 2 + D + 100, Y1 = 0, Y2 = -F };
            if (paramName == "G")
                return new ParamMeasure() { X1 = 0, X2 = G, Y1 = 0, Y2 = 0 };
            if (paramName == "H")
                return new ParamMeasure() { X1 = 0, X2 = H, Y1 = 0, Y2 = 0 };
            if (paramName == "L")
                return new ParamMeasure() { X1 = 200, Y1 = 0, X2 = 200, Y2 = B / 2 };
            return base.ParamMeasure(paramName);
        }
        #endregion

    }
}
