/*
 * Roof envelope with a dormer on one side. CalculateDim places three full triangles with base A
 * and side h1 at 0°, 90° and 180°, a fourth at 270° with a notch of width B centred on its base,
 * two trapezoid cheeks of length E and a small triangle closing the dormer end, seven outlines P1
 * to P7 in all. Dimension points come from a single GetParameterPoint override, so the GetPoint
 * methods are not consulted. CheckParameterValue accepts every value.
 */
using System;
using Zalrator.BLL.DCalc.Model;

namespace DemandCalcLib.Core.ObjectRepository
{
    public class ObjectRoofEnvelopeDormer : ObjectBase
    {
        //Parametry wyjsciowe - dach
        #region Properties

        #endregion

        public ObjectRoofEnvelopeDormer()
        {
        }

        public override void CalculateDim()
        {
            base.CalculateDim();

            // Uses this.H, the inherited property, because a local named H is declared further
            // down; with A = 14000 and h1 = 8000, H = sqrt(15,000,000) ≈ 3873 and the pitch is
            // about 29°.
            var H_r = Math.Atan2(this.H, 0.5 * A);
            var H_st = H_r * (180.0 / Math.PI);
            //budowa elementow

            var pointsArray = new double[]
            {
                0, 0,
                A, 0,
                A/2, h1
            };

            // 0
            BuildOutline(H_st, pointsArray, 0, 0, 0);

            // 90
            BuildOutline(H_st, pointsArray, 90, 0, -A);

            // 180
            BuildOutline(H_st, pointsArray, 180, A, -A);

            // This local H scales the triangle side sqrt(h1² + A²/4) by B/A, and h is the height
            // of a triangle with that side over base B; with the defaults H ≈ 7593 and h ≈ 5714.
            var H = Math.Sqrt(h1 * h1 + 0.25 * A * A) * B / A;
            var h = Math.Sqrt(H * H - 0.25 * B * B);



            // After the apex the outline returns to (A,0), then runs in along the base to A -
            // (A-B)/2, up to (A/2, h) and down to (A-B)/2: with the defaults 12000, (7000, 5714)
            // and 2000.
            pointsArray = new double[]
            {
                0, 0,
                A/2, h1,
                A, 0,
                A - (A-B)/2,0,
                A/2,h,
                (A-B)/2,0
            };
            // 270
            BuildOutline(H_st, pointsArray, 270, A, 0);

            var dl = Math.Sqrt(h * h + 0.25 * B * B);
            // H1 = h·cos(H_r) and h2 = h·sin(H_r), so h1s works out equal to H1; dlp combines h2
            // with half of B.
            var H1 = Math.Sin(Math.PI / 2 - H_r) * h;
            var h2 = Math.Sqrt(h * h - H1 * H1);
            var dlp = Math.Sqrt(h2 * h2 + 0.25 * B * B);
            var h1s = Math.Sqrt(h * h - h2 * h2);


            // Połać lewa -0
            pointsArray = new double[]
            {
                H1, 0,
                H1 + E, 0,
                E, dlp,
                0, dlp
            };

            // The left cheek sits at x = A - h1s and starts at the notch edge (A-B)/2; the right
            // cheek below starts B/2 further along.
            BuildOutline(H_st, pointsArray, 0, A - h1s, -(A - B) / 2);


            //Połać prawa -0
            pointsArray = new double[]
            {
                0,0,
                E,0,
                E+H1, dlp,
                H1, dlp
            };
            BuildOutline(H_st, pointsArray, 0, A - h1s, -(A - B) / 2 - B / 2);


            // Połać dole 270
            pointsArray = new double[]
            {
                0,0,
                B,0,
                B/2,h,
            };
            // End triangle with base B and height h, turned 270° and placed at A + E, past the
            // cheeks.
            BuildOutline(H_st, pointsArray, 270, A + E, -(A - B) / 2);

        }

        public override double H =>
            Math.Sqrt(h1 * h1 - 0.5 * A * 0.5 * A);


        /// <summary>
        /// Accepts every value; H is real only while h1 exceeds A/2, as with the defaults 8000 &gt;
        /// 7000.
        /// </summary>
        public override bool CheckParameterValue(ObjectParameter par, double newValue)
        {
            return true;
        }


        public override void RegisterParameters()
        {
            base.RegisterParameters();

            this.AddParameter("A", "ROOFLENGTH", 14000);
            this.AddParameter("B", "ROOFWIDTH", 10000);
            this.AddParameter("h1", "SCOPELENGTH", 8000);
            this.AddParameter("E", "LEAFLENGTH", 3000);
        }

        /// <summary>
        /// Replaces the dispatcher itself: each known ID returns a coordinate per key, and anything
        /// else, including an unknown key, gives 0. With the defaults B's line runs at x = 17500
        /// from y = 2000 to 12000, and E's from x = 14000 to 17000 at y = 1500.
        /// </summary>
        public override double GetParameterPoint(ObjectParameter parameter, string parDim)
        {
            if (parameter.ID == "A")
            {
                switch (parDim)
                {
                    case "x1": return 0;
                    case "y1": return A + 500;
                    case "x2": return A;
                    case "y2": return A + 500;
                }
            }
            if (parameter.ID == "B")
            {
                switch (parDim)
                {
                    case "x1":
                        return A + E + 500;
                    case "y1":
                        return (A - B) / 2;
                    case "x2":
                        return A + E + 500;
                    case "y2":
                        return (A - B) / 2 + B;
                }
            }
            if (parameter.ID == "E")
            {
                switch (parDim)
                {
                    case "x1":
                        return A;
                    case "y1":
                        return (A - B) / 2 - 500;
                    case "x2":
                        return A + E;
                    case "y2":
                        return (A - B) / 2 - 500;
                }
            }
            if (parameter.ID == "h1")
            {
                switch (parDim)
                {
                    case "x1": return A / 2;
                    case "y1": return 0;
                    case "x2": return A / 2;
                    case "y2": return A / 2;
                }
            }
            return 0;
        }
    }
}
