using System;

// Klasa do obsługi dachu typu L
// Generalnie dachy typu L mogą być projektowane na 2 sposoby, albo przez podajnie szerokości jednego i drugiego stoku
// przy zadanym 1 spadku (generalnie szerokośc będzie podana dla stoku wyższego), albo poprzez podawanie osiowych L1 i L2
// i obu spadków (wtedy znane są wszystkie boki trójkąta)
// W tej implementacji
// Przyjmujemy że jeżeli na ersję roboczą podano oba spaki, to żeby było możliwe narysowanie obrysu należy
// najpierw wyznaczyć długość stoków L1 L2 i obliczyć o ile wydłużyć połać najkrótszą, w przeciwnym wypadku
// nie będzie to sensowny dach

namespace FENRANIA.WCFDomain.Core.RoofRepository
{
    /// <summary>
    /// A variant of the L roof built from slant length L and pitch ALFA; the wing C by D is placed
    /// at one corner of A by B.
    /// </summary>
    public class RoofDesignL1: RoofDesign
    {
        #region Constructors
        public RoofDesignL1():base ()
        {    
            // Id 2 is also used by RoofDesignT2, so the two classes can only be told apart by
            // RoofCode.
            Id = 2;
            RoofCode = "ROOFL1";
        }
       
        #endregion Constructors

        #region other protected
        override protected void CreateParameterCollection()
        {
            base.CreateParameterCollection();
            Parameters["B"].Value = 600;
            Parameters["B"].DefaultValue = 600;
        }


        #endregion other protected

        #region other public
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
        //--------------------

        public double HC
        {
            get
            {
                double alfaRad = System.Math.PI / 180 * ALFA;
                return 0.5 * C * System.Math.Tan(alfaRad);
            }
        }

        public double LC
        {
            get
            {
                return System.Math.Sqrt(0.25 * C * C + HC * HC);
            }
        }
             
        public override ParameterCheckResult CheckParameters()
        {
            ParameterCheckResult result = base.CheckParameters();
            // When ALFA was not entered, the pitch comes from L, which needs L >= B/2 to make a
            // valid right triangle.
            if (!ALFA_entered && L < 0.5 * B )
            {
                result.Result = false;
                result.ErrorMesage = result.ErrorMesage + "Długość połaci LL nie może być mniejsza od połowy boku B!" + Environment.NewLine;
            }
            if (A < C)
            {
                result.Result = false;
                result.ErrorMesage = result.ErrorMesage + "Bok C nie może być większy od A!" + Environment.NewLine;
            }          
            // D must be positive; a zero D would make flat3 and the offsets in PrepareOutlines
            // collapse.
            if (D <= 0)
            {
                result.Result = false;
                result.ErrorMesage = result.ErrorMesage + "Bok D nie może być większy 0!" + Environment.NewLine;
            }
            if (B < C)
            {
                result.Result = false;
                result.ErrorMesage = result.ErrorMesage + "Bok B nie może być mniejszy C!" + Environment.NewLine;
            }

            return result;
        }

        public override void PrepareOutlines()
        {
            double alfaRad = System.Math.PI / 180 * ALFA;
            //płaski obrys
            double height = Height / System.Math.Sin(alfaRad);
            double t = System.Math.Sqrt(height * height + 0.25 * B * B);
            // l is how far the ridge is set in from the end; t must be at least L, otherwise l
            // becomes NaN.
            double l = System.Math.Sqrt(t * t - L * L);

            double[] flat0 = new Double[]
            {
                0,0, //punkt zaczepienia, dół lewy
                A,0, //prawy dół   
                A-l, L, //prawy góra V
                0, L //lewy góra
            };
            BuildOutline(ALFA, flat0, 180, A, -B);
            
            //wyliczenie wartości z zależności trójkąta prostokątnego dla połowy D
            double kata = System.Math.Asin(0.5 * B / t); //kat alfa
            double height1 = height - LC;
            double b0 = height1 * System.Math.Tan(kata);
            double Y = B + D - 0.5 * B - b0;
            double t1 = System.Math.Sqrt(height1 * height1 + b0 * b0);
            double[] flat1 = new double[]
            {
                0,0,//lewy dół
                B+D,0,
                B+D, LC,
                B + D - Y,LC,
                0.5*B,height

            };
            BuildOutline(ALFA, flat1, 90, 0, -B);
             double x1 = System.Math.Sqrt(t1*t1 - (l - 0.5 * C) * (l - 0.5 * C));
            // A NaN x1 means the valley does not reach this far; it is clamped to 0 so the outline
            // stays drawable, though the shape then degenerates.
            if (double.IsNaN(x1))
            {
                x1 = 0;
            }
            double[] flat2 = new double[]
            {
                C, 0, //dół lewy
                A , 0,
                A , L,
                l , L, //prawy góra x
                0.5 *C, L - x1
            };   
            BuildOutline(ALFA, flat2, 0.0, 0.0, 0.0);

            double[] flat3 = new double[]
            {
                0,0,
                D,0,
                Y,LC,
                0,LC
            };
            BuildOutline(ALFA, flat3, 270, C, D);

        }

        /// <summary>
        /// Dimension lines are set 100 units outside the outline so they do not overlap it; unknown
        /// names are passed to the base.
        /// </summary>
        public override ParamMeasure ParamMeasure(string paramName)
        {
            if (paramName == "A")
                return new ParamMeasure() { X1 = 0, X2 = A, Y1 = B + 100, Y2 = B + 100 };
            if (paramName == "B")
                return new ParamMeasure() { X1 = A+100, X2 = A + 100, Y1 = 0, Y2 = B};
            if (paramName == "C")
                return new ParamMeasure() { X1 = 0, X2 = C, Y1 = -D-100, Y2 = -D - 100};
            if (paramName == "D")
                return new ParamMeasure() { X1 = C+100, X2 = C+100, Y1 = 0, Y2 = -D};
            return base.ParamMeasure(paramName);

        }
        #endregion
    }
}
