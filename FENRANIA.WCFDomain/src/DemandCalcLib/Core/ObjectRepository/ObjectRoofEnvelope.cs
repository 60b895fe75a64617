/*
 * Four-sided roof envelope: four identical isosceles triangles with base A and side h1, laid
 * around a square footprint of side A by rotation and offset. CalculateDim takes the pitch from
 * the inherited H and builds each triangle with BuildOutline, so they are named P1 to P4.
 * CheckParameterValue keeps h1 above A/2, which keeps H real, and the point overrides give
 * dimension lines for A and h1.
 */
using Zalrator.BLL.DCalc.Model;
using FENRANIA.Localization;
using System;

namespace DemandCalcLib.Core.ObjectRepository
{
    public class ObjectRoofEnvelope : ObjectBase
    {
        //Parametry wyjsciowe - dach
        #region Properties
        #endregion

        public ObjectRoofEnvelope()
        {
        }

        public override void CalculateDim()
        {
            base.CalculateDim();

            // Pitch from height H over half the base: with A = 10000 and h1 = 8000, H ≈ 6245 and
            // atan2(6245, 5000) ≈ 0.896 rad, so H_st ≈ 51.3°.
            var H_r = Math.Atan2(this.H, 0.5 * A);
            var H_st = H_r * (180.0 / Math.PI);
            // cot(H_r) · H equals A/2 whenever H is positive, so w is 5000 with the defaults and
            // the last offset -2·w equals -A.
            var w = Math.Tan(Math.PI / 2 - H_r) * H;
            //budowa elementow

            var pointsArray = new double[]
            {
                0, 0,
                A, 0,
                A / 2, h1
            };

            // 0
            BuildOutline(H_st, pointsArray, 0, 0, 0);

            pointsArray = new double[]
            {
                0, 0,
                A, 0,
                A / 2, h1
            };

            // The same triangle turned 90° and shifted down by A; the next two at 270° and 180°
            // form the remaining sides.
            BuildOutline(H_st, pointsArray, 90, 0, -A);

            pointsArray = new double[]
            {
                0, 0,
                A, 0,
                A / 2, h1
            };
            BuildOutline(H_st, pointsArray, 270, A, 0);

            pointsArray = new double[]
            {
                0, 0,
                A, 0,
                A / 2, h1
            };
            BuildOutline(H_st, pointsArray, 180, A, -2 * w);

        }



        /// <summary>
        /// A's line runs 500 below the base from x = 0 to A; h1's from (A/2, 0) to (A/2, A/2).
        /// </summary>
        public override double GetPoint1X(ObjectParameter parameter)
        {
            var A = Parameters["A"].Value;
            switch (parameter.ID)
            {
                case "A": return 0;
                case "h1": return A / 2;
            }
            return base.GetPoint1X(parameter);
        }

        public override double GetPoint1Y(ObjectParameter parameter)
        {
            var A = Parameters["A"].Value;
            switch (parameter.ID)
            {
                case "A": return -500;
                case "h1": return 0;
            }
            return base.GetPoint1Y(parameter);
        }

        public override double GetPoint2X(ObjectParameter parameter)
        {
            var h1 = Parameters["h1"].Value;
            var A = Parameters["A"].Value;
            var h = Math.Sqrt(h1 * h1 - 0.5 * A * 0.5 * A);
            switch (parameter.ID)
            {
                case "A": return A;
                case "h1": return A / 2;
            }
            return base.GetPoint2X(parameter);
        }

        public override double GetPoint2Y(ObjectParameter parameter)
        {
            var h1 = Parameters["h1"].Value;
            var A = Parameters["A"].Value;
            var h = Math.Sqrt(h1 * h1 - 0.5 * A * 0.5 * A);
            switch (parameter.ID)
            {
                case "A": return -500;
                case "h1": return A / 2;
            }
            return base.GetPoint2Y(parameter);
        }

        /// <summary>
        /// Reads the builder's values, which during PrepareParameters already hold the stored ones.
        /// h1 must exceed A/2 and A must be under 2·h1; the defaults pass with 2·8000 = 16000 &gt;
        /// 10000.
        /// </summary>
        public override bool CheckParameterValue(ObjectParameter par, double newValue)
        {
            var h1 = Parameters["h1"].Value;
            var A = Parameters["A"].Value;
            var h = Math.Sqrt(h1 * h1 - 0.5 * A * 0.5 * A);
            if (par.ID == "h1")
                return newValue * 2 > A;
            if (par.ID == "A")
                return (h1 * 2 > newValue);
            return true;
        }



        public override void RegisterParameters()
        {
            base.RegisterParameters();

            this.AddParameter("A", "TRIANGLEBASE", 10000);
            this.AddParameter("h1", "TRIANGLEHEIGHT", 8000);
        }
    }
}
