using Zalrator.BLL.DCalc.Model;

namespace DemandCalcLib.Core.ObjectRepository
{
    public class ObjectOutlineTriagle1 : ObjectBase
    {
        #region Properties
        #endregion

        public ObjectOutlineTriagle1()
        {
        }

        public override void CalculateDim()
        {
            base.CalculateDim();

            // B is read as the height: with the defaults A = 6000 and B = 5000 the vertices are
            // (0,0), (6000,0) and (6000,5000).
            var h = Parameters["B"].Value;
            var a = Parameters["A"].Value;
            var slope = Parameters["α"].Value;
            //budowa elementow
            double[] tmpPoint = new double[]
            {
                0, 0,
                a, 0,
                a, h
            };

            // SlopeType is 0 when α is exactly 0 and 2 otherwise.
            var tmpOutline = new DmdOutline
            {
                Slope = (decimal)slope
                , SlopeType = (slope == 0) ? 0 : 2
                , DmdObject = DmdObject
                , DmdObjectID = DmdObject.DmdObjectID
                , OutlineName = "połać1"
                , Angle = decimal.Zero
                , OffsetY = decimal.Zero
                , OffsetX = decimal.Zero
            };

            // Shape ID is fixed at 1 because this builder adds only one outline.
            var tmpShape = new DmdShape
            {
                DmdShapeID = 1,
                DmdOutline = tmpOutline,
                ShapeName = "Kontur"
            };
            tmpShape.BuildFromPointsArray(tmpPoint);

            tmpOutline.DmdShapes.Add(tmpShape);
            DmdObject.DmdOutlines.Add(tmpOutline);
        }

        public override void RegisterParameters()
        {
            base.RegisterParameters();

            // Registration order is the order PrepareParameters walks the parameters.
            this.AddParameter("A", "Podstawa trójkąta", 6000);
            this.AddParameter("B", "Wysokość trójkąta", 5000);
            this.AddParameter("α", "Kąt nachylenia (0-wymiary rzeczywiste)", 0);
        }

        #region Graphic Points
        public override double GetPoint1X(ObjectParameter parameter)
        {
            var A = Parameters["A"].Value;
            var B = Parameters["B"].Value;
            // α breaks out to the base, which returns 0, so both endpoints of α lie at the origin.
            switch (parameter.ID)
            {
                case "α":
                    break;
                case "A": return 0;
                case "B": return -100;
            }
            return base.GetPoint1X(parameter);
        }

        public override double GetPoint1Y(ObjectParameter parameter)
        {
            var A = Parameters["A"].Value;
            var B = Parameters["B"].Value;
            switch (parameter.ID)
            {
                case "α":
                    break;
                case "A": return -100;
                case "B": return 0;
            }
            return base.GetPoint1Y(parameter);
        }

        /// <summary>
        /// A's line runs from (0,-100) to (A,-100), e.g. (6000,-100) with the default; B's from
        /// (-100,0) to (-100,B).
        /// </summary>
        public override double GetPoint2X(ObjectParameter parameter)
        {
            var A = Parameters["A"].Value;
            var B = Parameters["B"].Value;
            switch (parameter.ID)
            {
                case "α":
                    break;
                case "A": return A;
                case "B": return -100;
            }
            return base.GetPoint2X(parameter);
        }

        public override double GetPoint2Y(ObjectParameter parameter)
        {
            var A = Parameters["A"].Value;
            var B = Parameters["B"].Value;
            switch (parameter.ID)
            {
                case "α":
                    break;
                case "A": return -100;
                case "B": return B;
            }
            return base.GetPoint2Y(parameter);
        }
        #endregion

    }
}
