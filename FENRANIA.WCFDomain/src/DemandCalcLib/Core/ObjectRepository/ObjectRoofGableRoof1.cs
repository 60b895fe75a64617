/*
 * Gable roof with an indentation: one rectangular slope A wide and h1 long, and a second of the
 * same size with a notch A1 wide and H deep cut from its base, turned 180° and moved to (A, -B).
 * Both outlines are built inline rather than through BuildOutline and share one pitch angle
 * derived from h1 and B. CheckParameterValue ties B, B1, h1 and A1 together so the notch fits and
 * the square root stays real; the point overrides give dimension lines for all five parameters.
 */
using System;
using Zalrator.BLL.DCalc.Model;

namespace DemandCalcLib.Core.ObjectRepository
{
    public class ObjectRoofGableRoof1 : ObjectBase
    {
        public ObjectRoofGableRoof1()
        {
        }

        #region Public Methods

        public override void CalculateDim()
        {
            base.CalculateDim();

            var h1 = Parameters["h1"].Value;
            var B1 = Parameters["B1"].Value;
            var A1 = Parameters["A1"].Value;
            var A = Parameters["A"].Value;


            var B = Parameters["B"].Value;

            // Roof height from the slope length h1 and half the span B: with h1 = 8000 and B =
            // 6000 it is sqrt(55,000,000) ≈ 7416.
            var slopH = Math.Sqrt(h1 * h1 - 0.25 * B * B);
            // Notch depth on the slope scales h1 by 2·B1/B: 2 · 8000 · 1000 / 6000 ≈ 2667.
            var H = 2 * h1 * (B1 / B);

            // Pitch in degrees (the factor is 180/π): atan2(14832, 6000) ≈ 68°.
            var angle = Math.Atan2(2 * slopH, B) * 57.29577951308232;
            // The slope is A wide by its slope length h1, e.g. 12000 × 8000 with the defaults.
            var pointArray = new double[] { 0, 0, 0, h1, A, h1, A, 0 };

            var tmpOutline = new DmdOutline
            {
                Slope = (decimal)angle,
                SlopeType = 2,
                OutlineName = "Połać1",
                DmdObject = DmdObject
            };
            tmpOutline.DmdOutlineID = Guid.NewGuid();
            tmpOutline.DmdObjectID = DmdObject.DmdObjectID;

            var tmpShape = new DmdShape { DmdShapeID = 1, DmdOutline = tmpOutline, ShapeName = "Kontur" };
            tmpShape.BuildFromPointsArray(pointArray);

            tmpOutline.OutlineHue = 1;
            tmpOutline.DmdShapes.Add(tmpShape);
            tmpOutline.Update();
            DmdObject.DmdOutlines.Add(tmpOutline);

            // The same rectangle, then back along the base to A - (A-A1)/2, up to height H, across
            // to (A-A1)/2 and down: with the defaults the notch spans x = 3000 to 9000 and is
            // about 2667 deep.
            pointArray = new double[]
            {
                0, 0,
                0, h1,
                A,h1,
                A,0,
                A - 0.5*(A-A1),0,
				A - 0.5*(A-A1),H,
                0.5*(A-A1),H,
                0.5*(A-A1),0
            };

            var tmpOutline2 = new DmdOutline
            {
                Slope = (decimal)angle,
                SlopeType = 2,
                OutlineName = "Połać2",
                DmdObject = DmdObject
            };
            tmpOutline2.DmdOutlineID = Guid.NewGuid();
            tmpOutline2.DmdObjectID = DmdObject.DmdObjectID;

            tmpShape = new DmdShape { DmdShapeID = 2, DmdOutline = tmpOutline2, ShapeName = "Kontur" };
            tmpShape.BuildFromPointsArray(pointArray);

            // Rotated 180° about point 1 and shifted by (A, -B), placing the second slope opposite
            // the first.
            tmpOutline2.RotationPointId = 1;
            tmpOutline2.OutlineHue = 2;
            tmpOutline2.Angle = 180;
            tmpOutline2.OffsetX = (decimal)A;
            tmpOutline2.OffsetY = -(decimal)B;
            tmpOutline2.DmdShapes.Add(tmpShape);
            tmpOutline2.Update();
            DmdObject.DmdOutlines.Add(tmpOutline2);

        }

        #endregion

        public override bool CheckParameterValue(ObjectParameter par, double newValue)
        {
            var h1 = Parameters["h1"].Value;
            var B1 = Parameters["B1"].Value;
            var A1 = Parameters["A1"].Value;
            var A = Parameters["A"].Value;
            var B = Parameters["B"].Value;

            var h = Math.Sqrt(h1 * h1 - 0.25 * B * B);
            var slopH = Math.Sqrt(h1 * h1 - h * h);

            // h1 must exceed B/2, B must lie strictly between 2·B1 and 2·h1, B1 must be under B/2
            // and A1 under A; the B and B1 rules state the same bound from either side.
            if (par.ID == "h1")
                return (newValue * 2 > B);
            if (par.ID == "B")
                return (newValue > 2 * B1 && newValue < 2 * h1);
            if (par.ID == "B1")
                return (newValue * 2 < B);
            if (par.ID == "A1")
                return (newValue < A);
            return true;
        }

        public override void RegisterParameters()
        {
            base.RegisterParameters();

            // The defaults pass every check: 16000 > 6000, 6000 > 2000 and 6000 < 12000.
            AddParameter("A", "ROOFWIDTH", 12000);
            AddParameter("B", "ROOFLENGTH", 6000);
            AddParameter("A1", "IDENTATIONWIDTH", 6000);
            AddParameter("B1", "IDENTATIONDEPTH", 1000);
            AddParameter("h1", "SCOPELENGTH", 8000);
        }

        #region Graphic Points
        /// <summary>
        /// With the defaults: A at y = -500 from 0 to 12000, B at x = -500 from 0 to 6000, A1 at y
        /// = 6500 from 3000 to 9000, B1 at x = 12500 from 5000 to 6000, and h1 from (6000,0) to
        /// (6000,3000).
        /// </summary>
        public override double GetPoint1X(ObjectParameter parameter)
        {
            var A = Parameters["A"].Value;
            var A1 = Parameters["A1"].Value;
            switch (parameter.ID)
            {
                case "A": return 0;
                case "B": return -500;
                case "h1": return A / 2;
                case "A1": return (A - A1) / 2;
                case "B1": return A + 500;
            }
            return base.GetPoint1X(parameter);
        }


        public override double GetPoint1Y(ObjectParameter parameter)
        {
            var A = Parameters["A"].Value;
            var B = Parameters["B"].Value;
            var B1 = Parameters["B1"].Value;

            switch (parameter.ID)
            {
                case "A": return -500;
                case "B": return 0;
                case "A1": return B + 500;
                case "B1": return B - B1;
                case "h1": return 0;
            }
            return base.GetPoint1Y(parameter);
        }

        public override double GetPoint2X(ObjectParameter parameter)
        {
            var h1 = Parameters["h1"].Value;
            var A = Parameters["A"].Value;
            var A1 = Parameters["A1"].Value;
            var h = Math.Sqrt(h1 * h1 - 0.5 * A * 0.5 * A);
            switch (parameter.ID)
            {
                case "A": return A;
                case "B": return -500;
                case "A1": return ((A - A1) / 2) + A1;
                case "B1": return A + 500;
                case "h1": return A / 2;
            }
            return base.GetPoint2X(parameter);
        }

        public override double GetPoint2Y(ObjectParameter parameter)
        {
            var h1 = Parameters["h1"].Value;
            var A = Parameters["A"].Value;
            var B1 = Parameters["B1"].Value;
            var B = Parameters["B"].Value;
            var h = Math.Sqrt(h1 * h1 - 0.5 * A * 0.5 * A);
            switch (parameter.ID)
            {
                case "A": return -500;
                case "B": return B;
                case "A1": return B + 500;
                case "B1": return B;
                case "h1": return B / 2;
            }
            return base.GetPoint2Y(parameter);
        }
        #endregion
    }
}
