/*
 * Builds a hipped roof design with an optional bay on each of its four sides. It adds four bay
 * parameter groups and eight bay measures to the base roof, and checks them against the plan sides
 * A and B and the roof Height. It turns the current values into flat point arrays for the four
 * main slopes and the two slopes of each visible bay. Each array is placed on the plan through
 * BuildOutline. It also yields the dimension lines for all inputs, and it reads every value live
 * from Parameters, so results follow the latest edits.
 */
using FENRANIA.Localization;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace FENRANIA.WCFDomain.Core.RoofRepository
{
    /// <summary>
    /// IsReference = true makes the data contract serializer keep object identity, which the
    /// back-references (RoofDesign = this, RoofRef = this) set below need, since they form cycles.
    /// </summary>
    [DataContract(IsReference = true)]
    public class RoofDesignE : RoofDesign
    {
        public RoofDesignE() : base() { }

        /// <summary>
        /// Создаем модель балка (поворот на 90 градусов)
        /// </summary>
        /// <param name="roofCode"></param>
        /// <param name="initialParamValues"></param>
        public RoofDesignE(string roofCode, Dictionary<string, double> initialParamValues, Dictionary<string, bool> initialGroups) : base(roofCode, initialParamValues, initialGroups) { }

        /// <summary>
        /// Runs the base setup first, then appends the four bay groups, numbered 2 to 5, each
        /// created visible; later code looks them up by these exact code strings.
        /// </summary>
        protected override void CreateParameterGroupsCollection()
        {
            base.CreateParameterGroupsCollection();
            // Every bay group starts with ParameterGroupVisible true, so a new design has all four
            // bays switched on until a caller hides one.
            ParameterGroups.Add(new RoofParameterGroup() { ParameterGroupCode = "BAYNORTH", ParameterGroupType = RoofParameterGroupType.OptionalMeasures, ParameterGroupVisible = true, ParameterGroup = 2, RoofDesign = this });
            ParameterGroups.Add(new RoofParameterGroup() { ParameterGroupCode = "BAYEAST", ParameterGroupType = RoofParameterGroupType.OptionalMeasures, ParameterGroupVisible = true, ParameterGroup = 3, RoofDesign = this });
            ParameterGroups.Add(new RoofParameterGroup() { ParameterGroupCode = "BAYSOUTH", ParameterGroupType = RoofParameterGroupType.OptionalMeasures, ParameterGroupVisible = true, ParameterGroup = 4, RoofDesign = this });
            ParameterGroups.Add(new RoofParameterGroup() { ParameterGroupCode = "BAYWEST", ParameterGroupType = RoofParameterGroupType.OptionalMeasures, ParameterGroupVisible = true, ParameterGroup = 5, RoofDesign = this });
        }

        /// <summary>
        /// Each bay parameter is bound to a group fetched by code from ParameterGroups, so the bay
        /// groups from CreateParameterGroupsCollection must already exist when this runs. Each bay
        /// gets an Optional depth (G, H, I, J, default 100 cm) and a Common width (C, D, E, F,
        /// default 500 cm).
        /// </summary>
        protected override void CreateParameterCollection()
        {
            base.CreateParameterCollection();

            //Optional
            Parameters.Add(new RoofParameter() { Name = "G", Type = RoofParameterType.Optional, Value = 100, RoofRef = this, RoofParameterGroup = ParameterGroups["BAYNORTH"], Uom = "cm" });
            //Common
            Parameters.Add(new RoofParameter() { Name = "C", Type = RoofParameterType.Common, Value = 500, RoofRef = this, RoofParameterGroup = ParameterGroups["BAYNORTH"], Uom = "cm" });
            //Optional
            Parameters.Add(new RoofParameter() { Name = "H", Type = RoofParameterType.Optional, Value = 100, RoofRef = this, RoofParameterGroup = ParameterGroups["BAYEAST"], Uom = "cm" });
            //Common
            Parameters.Add(new RoofParameter() { Name = "D", Type = RoofParameterType.Common, Value = 500, RoofRef = this, RoofParameterGroup = ParameterGroups["BAYEAST"], Uom = "cm" });
            //Optional
            Parameters.Add(new RoofParameter() { Name = "I", Type = RoofParameterType.Optional, Value = 100, RoofRef = this, RoofParameterGroup = ParameterGroups["BAYSOUTH"], Uom = "cm" });
            //Common
            Parameters.Add(new RoofParameter() { Name = "E", Type = RoofParameterType.Common, Value = 500, RoofRef = this, RoofParameterGroup = ParameterGroups["BAYSOUTH"], Uom = "cm" });
            //optional
            Parameters.Add(new RoofParameter() { Name = "J", Type = RoofParameterType.Optional, Value = 100, RoofRef = this, RoofParameterGroup = ParameterGroups["BAYWEST"], Uom = "cm" });
            //Common
            Parameters.Add(new RoofParameter() { Name = "F", Type = RoofParameterType.Common, Value = 500, RoofRef = this, RoofParameterGroup = ParameterGroups["BAYWEST"], Uom = "cm" });
        }

        /// <summary>
        /// Pass-through accessors: reads and writes go straight to the Value of the named entry in
        /// Parameters, so they hold no state of their own.
        /// </summary>
        public double C { get { return Parameters["C"].Value; } set { Parameters["C"].Value = value; } }
        public double D { get { return Parameters["D"].Value; } set { Parameters["D"].Value = value; } }
        public double E { get { return Parameters["E"].Value; } set { Parameters["E"].Value = value; } }
        public double F { get { return Parameters["F"].Value; } set { Parameters["F"].Value = value; } }
        public double G { get { return Parameters["G"].Value; } set { Parameters["G"].Value = value; } }
        public double H { get { return Parameters["H"].Value; } set { Parameters["H"].Value = value; } }
        public double I { get { return Parameters["I"].Value; } set { Parameters["I"].Value = value; } }
        public double J { get { return Parameters["J"].Value; } set { Parameters["J"].Value = value; } }

        /// <summary>
        /// Adds bay checks to the base result; checks for a hidden bay are skipped, and failures
        /// accumulate, each appending one line to ErrorMesage.
        /// </summary>
        public override ParameterCheckResult CheckParameters()
        {
            ParameterCheckResult result = base.CheckParameters();
            // Northern and southern bays sit on side A; eastern and western bays sit on side B.
            if (ParameterGroups["BAYNORTH"].ParameterGroupVisible)
            {
                // The test is strict: a bay as wide as its side also fails, e.g. A = 600, C = 600
                // sets Result to false.
                if (C >= A)
                {
                    result.Result = false;
                    result.ErrorMesage += string.Format(DataTranslation.RDC_BAYWIDTHCANNOTBEGREATERTHAN, "C", "A") + Environment.NewLine;
                }

                // Half the bay width is passed as the base for the bay's ridge height, which may
                // not exceed the main roof Height.
                if (CalculateHeightByBase(0.5 * C) > Height)
                {
                    result.Result = false;
                    result.ErrorMesage += DataTranslation.RDC_BAYRIDGEHEIGHTTOHIGHT + Environment.NewLine;
                }
            }
            // Same two checks for the eastern bay, measured against side B.
            if (ParameterGroups["BAYEAST"].ParameterGroupVisible)
            {
                if (D >= B)
                {
                    result.Result = false;
                    result.ErrorMesage += string.Format(DataTranslation.RDC_BAYWIDTHCANNOTBEGREATERTHAN, "D", "B") + Environment.NewLine;
                }

                if (CalculateHeightByBase(0.5 * D) > Height)
                {
                    result.Result = false;
                    result.ErrorMesage += DataTranslation.RDC_BAYRIDGEHEIGHTTOHIGHT + Environment.NewLine;
                }
            }
            // Same two checks for the southern bay, against side A.
            if (ParameterGroups["BAYSOUTH"].ParameterGroupVisible)
            {
                if (E >= A)
                {
                    result.Result = false;
                    result.ErrorMesage += string.Format(DataTranslation.RDC_BAYWIDTHCANNOTBEGREATERTHAN, "E", "A") + Environment.NewLine;
                }

                if (CalculateHeightByBase(0.5 * E) > Height)
                {
                    result.Result = false;
                    result.ErrorMesage += DataTranslation.RDC_BAYRIDGEHEIGHTTOHIGHT + Environment.NewLine;
                }
            }
            // Same two checks for the western bay, against side B.
            if (ParameterGroups["BAYWEST"].ParameterGroupVisible)
            {
                if (F >= B)
                {
                    result.Result = false;
                    result.ErrorMesage += string.Format(DataTranslation.RDC_BAYWIDTHCANNOTBEGREATERTHAN, "F", "B") + Environment.NewLine;
                }

                if (CalculateHeightByBase(0.5 * F) > Height)
                {
                    result.Result = false;
                    result.ErrorMesage += DataTranslation.RDC_BAYRIDGEHEIGHTTOHIGHT + Environment.NewLine;
                }
            }
            // Result is only ever set to false here, so a failure from the base check is kept.
            return result;
        }

        /// <summary>
        /// Скаты I собственно верхний скат балка bc=a. east  (поворот на -90)
        /// </summary>
        /// <returns></returns>
        private double[] FlatI()
        {
            // Returns x,y pairs laid out flat (even index x, odd index y) for the slope along side
            // A. It picks one of four shapes by whether A > B and whether the southern bay is
            // visible. Any non-NaN A and B reach one branch; a NaN skips all four and leaves null.
            double[] arr = null;

            // When A is the longer side the slope is a trapezoid; otherwise it is a triangle
            // meeting at a point.
            if (A > B && !ParameterGroups["BAYSOUTH"].ParameterGroupVisible)
            {
                //высота ската от основания до конька
                double BSC = Math.Sqrt(0.25 * (B * B) + L * L);
                //высота ската от основания до конька минус высота стропил
                double C = Math.Sqrt(BSC * BSC - L * L);

                // The local C equals sqrt(0.25·B²), i.e. B/2; e.g. B = 400, L = 300 gives BSC ≈
                // 360.56 and C = 200. It shadows the C property here.
                arr = new double[8];

                arr[0] = 0;
                arr[1] = 0;

                arr[2] = A;
                arr[3] = 0;

                // The top edge runs at height L from A − C back to C, so its ends are inset by
                // half of B from each corner.
                arr[4] = A - C;
                arr[5] = L;

                arr[6] = C;
                arr[7] = L;
            }
            else if (A > B && ParameterGroups["BAYSOUTH"].ParameterGroupVisible)
            {
                //высота ската от основания до конька
                double BSC = Math.Sqrt(0.25 * (B * B) + L * L);
                //высота ската от основания до конька минус высота стропил
                double C = Math.Sqrt(BSC * BSC - L * L);

                double D = (A - E) / 2;
                double I = Math.Tan(ALFA_rad) * 0.5 * E / Math.Sin(ALFA_rad);

                arr = new double[14];

                arr[0] = 0;
                arr[1] = 0;

                arr[2] = D;
                arr[3] = 0;

                // The bay notch rises from the base line to a point at mid-side, x = A/2, y = I,
                // and then drops back at D + E.
                arr[4] = A / 2;
                arr[5] = I;

                arr[6] = D + E;
                arr[7] = 0;

                arr[8] = A;
                arr[9] = 0;

                arr[10] = A - C;
                arr[11] = L;

                arr[12] = C;
                arr[13] = L;
            }
            else if (A <= B && !ParameterGroups["BAYSOUTH"].ParameterGroupVisible)
            {
                // Triangle with base 0..A and apex at (A/2, L), used when A is not longer than B.
                arr = new double[6];

                arr[0] = 0;
                arr[1] = 0;

                arr[2] = A;
                arr[3] = 0;

                arr[4] = A / 2;
                arr[5] = L;
            }
            else if (A <= B && ParameterGroups["BAYSOUTH"].ParameterGroupVisible)
            {
                // Same notch in the base as the A > B bay case, but closed by a single apex at
                // (A/2, L): six points, twelve values.
                double D = (A - E) / 2;
                double I = Math.Tan(ALFA_rad) * 0.5 * E / Math.Sin(ALFA_rad);

                arr = new double[12];

                arr[0] = 0;
                arr[1] = 0;

                arr[2] = D;
                arr[3] = 0;

                arr[4] = A / 2;
                arr[5] = I;

                arr[6] = D + E;
                arr[7] = 0;

                arr[8] = A;
                arr[9] = 0;

                arr[10] = A / 2;
                arr[11] = L;
            }

            return arr;
        }

        /// <summary>
        /// Скаты III  верхний скат balk или abcd east
        /// </summary>
        /// <returns></returns>
        private double[] FlatIII()
        {
            // Mirrors FlatI for the opposite slope along side A, but tests the northern bay and
            // uses width C in place of E.
            double[] arr = null;

            if (A > B && !ParameterGroups["BAYNORTH"].ParameterGroupVisible)
            {
                //высота ската от основания до конька
                double BSC = Math.Sqrt(0.25 * (B * B) + L * L);
                //высота ската от основания до конька минус высота стропил
                double C = Math.Sqrt(BSC * BSC - L * L);

                arr = new double[8];

                arr[0] = 0;
                arr[1] = 0;

                arr[2] = A;
                arr[3] = 0;

                arr[4] = A - C;
                arr[5] = L;

                arr[6] = C;
                arr[7] = L;
            }
            else if (A > B && ParameterGroups["BAYNORTH"].ParameterGroupVisible)
            {
                //высота ската от основания до конька
                double BSC = Math.Sqrt(0.25 * (B * B) + L * L);
                //высота ската от основания до конька минус высота стропил
                double C = Math.Sqrt(BSC * BSC - L * L);

                // Inside this branch the local C holds B/2, so the bay width must be read as
                // this.C; mixing them up would move the notch.
                double D = (A - this.C) / 2;
                double I = Math.Tan(ALFA_rad) * 0.5 * this.C / Math.Sin(ALFA_rad);

                arr = new double[14];

                arr[0] = 0;
                arr[1] = 0;

                arr[2] = D;
                arr[3] = 0;

                arr[4] = A / 2;
                arr[5] = I;

                arr[6] = D + this.C;
                arr[7] = 0;

                arr[8] = A;
                arr[9] = 0;

                arr[10] = A - C;
                arr[11] = L;

                arr[12] = C;
                arr[13] = L;
            }
            else if (A <= B && !ParameterGroups["BAYNORTH"].ParameterGroupVisible)
            {
                arr = new double[6];

                arr[0] = 0;
                arr[1] = 0;

                arr[2] = A;
                arr[3] = 0;

                arr[4] = A / 2;
                arr[5] = L;
            }
            else if (A <= B && ParameterGroups["BAYNORTH"].ParameterGroupVisible)
            {
                // No local C is declared in this branch, so C here is the northern bay width
                // property.
                double D = (A - C) / 2;
                double I = Math.Tan(ALFA_rad) * 0.5 * C / Math.Sin(ALFA_rad);

                arr = new double[12];

                arr[0] = 0;
                arr[1] = 0;

                arr[2] = D;
                arr[3] = 0;

                arr[4] = A / 2;
                arr[5] = I;

                arr[6] = D + C;
                arr[7] = 0;

                arr[8] = A;
                arr[9] = 0;

                arr[10] = A / 2;
                arr[11] = L;
            }

            return arr;
        }

        /// <summary>
        /// Скаты IV западный скат a < b east
        /// </summary>
        /// <returns></returns>
        private double[] FlatIV()
        {
            // Slope along side B, tied to the western bay and width F. The roles of A and B are
            // swapped relative to FlatI: the trapezoid case needs A < B, and its local C equals
            // A/2.
            double[] arr = null;

            // Strict A < B, so a square plan (A == B) falls into the triangle branches here, just
            // as A <= B does in FlatI.
            if (A < B && !ParameterGroups["BAYWEST"].ParameterGroupVisible)
            {
                //высота ската от основания до конька
                double BSC = Math.Sqrt(0.25 * (A * A) + L * L);
                //высота ската от основания до конька минус высота стропил
                double C = Math.Sqrt(BSC * BSC - L * L);

                arr = new double[8];

                arr[0] = 0;
                arr[1] = 0;

                arr[2] = B;
                arr[3] = 0;

                arr[4] = B - C;
                arr[5] = L;

                arr[6] = C;
                arr[7] = L;
            }
            else if (A < B && ParameterGroups["BAYWEST"].ParameterGroupVisible)
            {
                //высота ската от основания до конька
                double BSC = Math.Sqrt(0.25 * (A * A) + L * L);
                //высота ската от основания до конька минус высота стропил
                double C = Math.Sqrt(BSC * BSC - L * L);

                // D centres the western bay on B: B = 800, F = 500 gives D = 150 and an opening
                // from 150 to 650.
                double D = (B - F) / 2;
                double I = Math.Tan(ALFA_rad) * 0.5 * F / Math.Sin(ALFA_rad);

                arr = new double[14];

                arr[0] = 0;
                arr[1] = 0;

                arr[2] = D;
                arr[3] = 0;

                arr[4] = B / 2;
                arr[5] = I;

                arr[6] = D + F;
                arr[7] = 0;

                arr[8] = B;
                arr[9] = 0;

                arr[10] = B - C;
                arr[11] = L;

                arr[12] = C;
                arr[13] = L;
            }
            else if (A >= B && !ParameterGroups["BAYWEST"].ParameterGroupVisible)
            {
                arr = new double[6];

                arr[0] = 0;
                arr[1] = 0;

                arr[2] = B;
                arr[3] = 0;

                arr[4] = B / 2;
                arr[5] = L;
            }
            else if (A >= B && ParameterGroups["BAYWEST"].ParameterGroupVisible)
            {
                // No trapezoid is needed when A >= B; the notch is cut and the outline closes at
                // apex (B/2, L).
                double D = (B - F) / 2;
                double I = Math.Tan(ALFA_rad) * 0.5 * F / Math.Sin(ALFA_rad);

                arr = new double[12];

                arr[0] = 0;
                arr[1] = 0;

                arr[2] = D;
                arr[3] = 0;

                arr[4] = B / 2;
                arr[5] = I;

                arr[6] = D + F;
                arr[7] = 0;
                
                arr[8] = B;
                arr[9] = 0;

                arr[10] = B / 2;
                arr[11] = L;
            }

            return arr;
        }

        /// <summary>
        /// Скаты II восточный скат a < b east  (поворот на -90)
        /// </summary>
        /// <returns></returns>
        private double[] FlatII()
        {
            // Opposite slope along side B, tied to the eastern bay and width D; same four shapes
            // as FlatIV.
            double[] arr = null;

            if (A < B && !ParameterGroups["BAYEAST"].ParameterGroupVisible)
            {
                //высота ската от основания до конька
                double BSC = Math.Sqrt(0.25 * (A * A) + L * L);
                //высота ската от основания до конька минус высота стропил
                double C = Math.Sqrt(BSC * BSC - L * L);

                arr = new double[8];

                arr[0] = 0;
                arr[1] = 0;

                arr[2] = B;
                arr[3] = 0;

                arr[4] = B - C;
                arr[5] = L;

                arr[6] = C;
                arr[7] = L;
            }
            else if (A < B && ParameterGroups["BAYEAST"].ParameterGroupVisible)
            {
                //высота ската от основания до конька
                double BSC = Math.Sqrt(0.25 * (A * A) + L * L);
                //высота ската от основания до конька минус высота стропил
                double C = Math.Sqrt(BSC * BSC - L * L);

                // The local D shadows the property, so this.D is the bay width and D the centring
                // gap; B = 800 with bay width 300 gives a gap of 250.
                double D = (B - this.D) / 2;
                double I = Math.Tan(ALFA_rad) * 0.5 * this.D / Math.Sin(ALFA_rad);

                arr = new double[14];

                arr[0] = 0;
                arr[1] = 0;

                arr[2] = D;
                arr[3] = 0;

                arr[4] = B / 2;
                arr[5] = I;

                arr[6] = D + this.D;
                arr[7] = 0;

                arr[8] = B;
                arr[9] = 0;

                arr[10] = B - C;
                arr[11] = L;

                arr[12] = C;
                arr[13] = L;
            }
            else if (A >= B && !ParameterGroups["BAYEAST"].ParameterGroupVisible)
            {
                arr = new double[6];

                arr[0] = 0;
                arr[1] = 0;

                arr[2] = B;
                arr[3] = 0;

                arr[4] = B / 2;
                arr[5] = L;
            }
            else if (A >= B && ParameterGroups["BAYEAST"].ParameterGroupVisible)
            {
                // Same naming as above: the property is read through this.D before the local D
                // exists.
                double D = (B - this.D) / 2;
                double I = Math.Tan(ALFA_rad) * 0.5 * this.D / Math.Sin(ALFA_rad);

                arr = new double[12];

                arr[0] = 0;
                arr[1] = 0;

                arr[2] = D;
                arr[3] = 0;

                arr[4] = B / 2;
                arr[5] = I;

                arr[6] = D + this.D;
                arr[7] = 0;

                arr[8] = B;
                arr[9] = 0;

                arr[10] = B / 2;
                arr[11] = L;
            }

            return arr;
        }

        /// <summary>
        /// Height gained across half the northern bay width at slope ALFA (in degrees, converted
        /// locally); it does not use ALFA_rad.
        /// </summary>
        public double HC
        {
            get
            {
                double ALFA_rad = System.Math.PI / 180 * ALFA;
                // Example: C = 500 with ALFA = 45 gives 0.5 · 500 · 1 = 250.
                return 0.5 * C * System.Math.Tan(ALFA_rad);
            }
        }
        /// <summary>
        /// Same rule for the eastern bay width D.
        /// </summary>
        public double HD
        {
            get
            {
                double ALFA_rad = System.Math.PI / 180 * ALFA;
                return 0.5 * D * System.Math.Tan(ALFA_rad);
            }
        }
        /// <summary>
        /// Same rule for the southern bay width E.
        /// </summary>
        public double HE
        {
            get
            {
                double ALFA_rad = System.Math.PI / 180 * ALFA;
                return 0.5 * E * System.Math.Tan(ALFA_rad);
            }
        }
        /// <summary>
        /// Same rule for the western bay width F.
        /// </summary>
        public double HF
        {
            get
            {
                double ALFA_rad = System.Math.PI / 180 * ALFA;
                return 0.5 * F * System.Math.Tan(ALFA_rad);
            }
        }
        /// <summary>
        /// Cкаты V верхний скат северного бая east (поворот на -90)
        /// </summary>
        /// <returns></returns>
        protected virtual double[] FlatV()
        {
            // First slope of the northern bay as a four-point shape, or null when that bay is
            // hidden. PrepareOutlines skips a null array.
            double[] arr = null;

            if (ParameterGroups["BAYNORTH"].ParameterGroupVisible)
            {
                // tan(90° − ALFA) is the cotangent, and HC already contains tan(ALFA), so HGN
                // reduces to C/2 for ALFA strictly between 0 and 90 degrees.
                double ALFA_BAY_rad = System.Math.PI / 180 * (90 - ALFA);
                double HGN = HC * System.Math.Tan(ALFA_BAY_rad);
                // G1 is the slope length from eave to bay ridge: C = 500, ALFA = 45 gives HC = 250
                // and G1 ≈ 353.55.
                double G1 = System.Math.Sqrt(HC * HC + 0.25 * this.C * this.C);
                // With G = 100 and the numbers above, the points are (0,0), (100,0), (350,353.55)
                // and (0,353.55): a right edge slanted by HGN.
                arr = new double[8];
                arr[0] = 0; arr[1] = 0;
                arr[2] = this.G; arr[3] = 0;
                arr[4] = this.G + HGN; arr[5] = G1;
                arr[6] = 0; arr[7] = G1;
            }

            return arr;
        }

        /// <summary>
        /// Cкаты VI верхний скат северного бая east (поворот на -90)
        /// </summary>
        /// <returns></returns>
        protected virtual double[] FlatVI()
        {
            // Second northern bay slope; its slant sits on the left instead, so the pair mirror
            // each other.
            double[] arr = null;

            if (ParameterGroups["BAYNORTH"].ParameterGroupVisible)
            {
                double ALFA_BAY_rad = System.Math.PI / 180 * (90 - ALFA);
                double HGN = HC * System.Math.Tan(ALFA_BAY_rad);
                double G1 = System.Math.Sqrt(HC * HC + 0.25 * this.C * this.C);
                arr = new double[8];
                // The bottom edge starts at HGN rather than 0, giving (HGN,0), (G+HGN,0),
                // (G+HGN,G1), (0,G1).
                arr[0] = HGN; arr[1] = 0;
                arr[2] = this.G + HGN; arr[3] = 0;
                arr[4] = this.G + HGN; arr[5] = G1;
                arr[6] = 0; arr[7] = G1;
            }
            return arr;
        }

        /// <summary>
        /// Cкаты VII верхний скат восточного бая east (поворот на -90)
        /// </summary>
        /// <returns></returns>
        protected virtual double[] FlatVII()
        {
            // First eastern bay slope, built like FlatV from HD, depth H and width D; null when
            // that bay is hidden.
            double[] arr = null;

            if (ParameterGroups["BAYEAST"].ParameterGroupVisible)
            {
                double ALFA_BAY_rad = System.Math.PI / 180 * (90 - ALFA);
                double HGE = HD * System.Math.Tan(ALFA_BAY_rad);
                double G12 = System.Math.Sqrt(HD * HD + 0.25 * this.D * this.D);
                arr = new double[8];
                arr[0] = 0; arr[1] = 0;
                arr[2] = this.H; arr[3] = 0;
                arr[4] = this.H + HGE; arr[5] = G12;
                arr[6] = 0; arr[7] = G12;
            }
            return arr;
        }

        /// <summary>
        /// Cкаты VIII нижний скат восточного бая east (поворот на -90)
        /// </summary>
        /// <returns></returns>
        protected virtual double[] FlatVIII()
        {
            // Mirrored eastern bay slope: its bottom edge starts at HGE, as FlatVI does with HGN.
            double[] arr = null;

            if (ParameterGroups["BAYEAST"].ParameterGroupVisible)
            {
                double ALFA_BAY_rad = System.Math.PI / 180 * (90 - ALFA);
                double HGE = HD * System.Math.Tan(ALFA_BAY_rad);
                double G12 = System.Math.Sqrt(HD * HD + 0.25 * this.D * this.D);
                arr = new double[8];
                arr[0] = HGE; arr[1] = 0;
                arr[2] = this.H + HGE; arr[3] = 0;
                arr[4] = this.H + HGE; arr[5] = G12;
                arr[6] = 0; arr[7] = G12;
            }
            return arr;
        }

        /// <summary>
        /// Cкаты IX верхний скат южного бая east (поворот на -90)
        /// </summary>
        /// <returns></returns>
        protected virtual double[] FlatIX()
        {
            double[] arr = null;

            if (ParameterGroups["BAYSOUTH"].ParameterGroupVisible)
            {
                double alfaBayRad = System.Math.PI / 180 * (90 - ALFA);
                double hE = HE * System.Math.Tan(alfaBayRad);
                double G45 = System.Math.Sqrt(HE * HE + 0.25 * this.E * this.E);
                arr = new double[8];
                arr[0] = 0; arr[1] = 0;
                arr[2] = this.I; arr[3] = 0;
                arr[4] = this.I + hE; arr[5] = G45;
                arr[6] = 0; arr[7] = G45;
            }
            return arr;
        }

        /// <summary>
        /// Cкаты X нижний скат южного бая east (поворот на -90)
        /// </summary>
        /// <returns></returns>
        protected virtual double[] FlatX()
        {
            // Mirrored southern bay slope; the inset hGS again reduces to E/2 for ALFA between 0
            // and 90.
            double[] arr = null;

            if (ParameterGroups["BAYSOUTH"].ParameterGroupVisible)
            {
                double alfa_BAY_rad = Math.PI / 180 * (90 - ALFA);
                double hGS = HE * Math.Tan(alfa_BAY_rad);
                double G45 = Math.Sqrt(HE * HE + 0.25 * E * E);
                arr = new double[8];
                arr[0] = hGS; arr[1] = 0;
                arr[2] = I + hGS; arr[3] = 0;
                arr[4] = I + hGS; arr[5] = G45;
                arr[6] = 0; arr[7] = G45;
            }
            return arr;
        }

        /// <summary>
        /// Cкаты XI верхний скат западного бая east (поворот на -90)
        /// </summary>
        /// <returns></returns>
        protected virtual double[] FlatXI()
        {
            // First western bay slope from HF, depth J and width F; null when the western bay is
            // hidden.
            double[] arr = null;

            if (ParameterGroups["BAYWEST"].ParameterGroupVisible)
            {
                double alfa_BAY_rad = System.Math.PI / 180 * (90 - ALFA);
                double hGW = HF * System.Math.Tan(alfa_BAY_rad);
                double G67 = System.Math.Sqrt(HF * HF + 0.25 * F * F);
                arr = new double[8];
                arr[0] = 0; arr[1] = 0;
                arr[2] = J; arr[3] = 0;
                arr[4] = J + hGW; arr[5] = G67;
                arr[6] = 0; arr[7] = G67;
            }
            return arr;
        }

        /// <summary>
        /// Cкаты XII нижний скат западного бая east (поворот на -90)
        /// </summary>
        /// <returns></returns>
        protected virtual double[] FlatXII()
        {
            // Mirrored western bay slope with its bottom edge starting at HGW.
            double[] arr = null;

            if (ParameterGroups["BAYWEST"].ParameterGroupVisible)
            {
                double ALFA_BAY_rad = Math.PI / 180 * (90 - ALFA);
                double HGW = HF * Math.Tan(ALFA_BAY_rad);
                double G67 = Math.Sqrt(HF * HF + 0.25 * F * F);
                arr = new double[8];
                arr[0] = HGW; arr[1] = 0;
                arr[2] = J + HGW; arr[3] = 0;
                arr[4] = J + HGW; arr[5] = G67;
                arr[6] = 0; arr[7] = G67;
            }

            return arr;
        }

        /// <summary>
        /// Подготавливает массив габаритных линий и выносов всех скатов и их измерений
        /// </summary>
        public override void PrepareOutlines()
        {
            // All twelve arrays are computed before any are placed. Bay slopes come back null for
            // hidden bays and are skipped. Each placed slope gets ALFA, its points and three
            // placement values.
            double[] arr1 = FlatI(); //balk.  (поворот на -90) (internal)
            double[] arr3 = FlatIII(); //abcd. east
            double[] arr4 = FlatIV();
            double[] arr2 = FlatII();
            double[] arr5 = FlatV();
            double[] arr6 = FlatVI();
            double[] arr7 = FlatVII();
            double[] arr8 = FlatVIII();
            double[] arr9 = FlatIX();
            double[] arr10 = FlatX();
            double[] arr11 = FlatXI();
            double[] arr12 = FlatXII();

            //В осевой симметрии
            if (arr1 != null)
            {
                // The slope along side A is placed as computed, with zero for all three placement
                // values.
                BuildOutline(ALFA, arr1, 0, 0, 0);
            }
            if (arr3 != null)
            {
                // The opposite slope along A gets 180 and is anchored at (A, −B), the far corner.
                BuildOutline(ALFA, arr3, 180, A, -B);
            }

            if (arr4 != null)
            {
                BuildOutline(ALFA, arr4, 90, 0, -B);
            }
            if (arr2 != null)
            {
                BuildOutline(ALFA, arr2, 270, A, 0);
            }
            if (arr5 != null)
            {
                // The northern bay's first slope is anchored past side B by the bay depth G, at
                // the bay's left edge (A − C)/2.
                BuildOutline(ALFA, arr5, 90, (A - C) / 2, -B - G);
            }
            if (arr6 != null)
            {
                BuildOutline(ALFA, arr6, 270, (A - C) / 2 + 0.5 * C, -B);
            }
            if (arr7 != null)
            {
                BuildOutline(ALFA, arr7, 180, A + H, -B / 2 - D / 2);
            }
            if (arr8 != null)
            {
                // arr8[2] is H + HGE, so the x anchor reduces to A − HGE; with D = 500 and a slope
                // between 0 and 90 degrees, HGE = 250 and the anchor is A − 250.
                BuildOutline(ALFA, arr8, 0, A - arr8[2] + H, -B / 2 + D / 2);
            }
            if (arr9 != null)
            {
                // Southern bay slopes are anchored at the bay's right edge (A − E)/2 + E with
                // offset I, and its left side at 0.
                BuildOutline(ALFA, arr9, 270, (A - E) / 2 + E, I);
            }
            if (arr10 != null)
            {
                BuildOutline(ALFA, arr10, 90, (A - E) / 2 - 0.5 * E, 0);
            }
            if (arr11 != null)
            {
                // Western bay slopes are anchored on the negative x side by the bay depth J,
                // centred on B through F.
                BuildOutline(ALFA, arr11, 0, -J, -(B - F) / 2);
            }
            if (arr12 != null)
            {
                // arr12[2] is J + HGW, so the x anchor reduces to −HGW.
                BuildOutline(ALFA, arr12, 180, -arr12[2] + J, -B / 2 - F / 2);
            }

            // The base outlines are prepared only after every slope of this class has gone through
            // BuildOutline.
            base.PrepareOutlines();
        }

        /// <summary>
        /// генерация входных размеров
        /// </summary>
        /// <returns></returns>
        public override List<ParamMeasure> Measures()
        {
            // Appends one InputParameter measure for each of A to J to the base list. Every edge
            // value is the plan coordinate multiplied by 10, and MeasureValue keeps the raw
            // parameter value.
            List<ParamMeasure> list = base.Measures();

            // The F dimension is centred on B: B = 800, F = 500 gives edges 1500 to 6500.
            list.Add(new ParamMeasure()
            {
                ParameterEdge = ParamEdge.West,
                MeasureType = MeasureType.InputParameter,
                Parameter = Parameters["F"],
                BeginEdge = ((B - F) / 2) * 10,
                EndEdge = ((B - F) / 2 + F) * 10,
                MeasureValue = Parameters["F"].Value
            });

            // G is measured outward from the end of side B, from B·10 to (B + G)·10.
            list.Add(new ParamMeasure()
            {
                ParameterEdge = ParamEdge.West,
                MeasureType = MeasureType.InputParameter,
                Parameter = Parameters["G"],
                BeginEdge = B * 10,
                EndEdge = (B + G) * 10,
                MeasureValue = Parameters["G"].Value
            });

            // Full plan sides: A on the north edge and B on the east, each starting at 0.
            list.Add(new ParamMeasure()
            {
                ParameterEdge = ParamEdge.North,
                MeasureType = MeasureType.InputParameter,
                Parameter = Parameters["A"],
                BeginEdge = 0,
                EndEdge = A * 10,
                MeasureValue = Parameters["A"].Value
            });
            list.Add(new ParamMeasure()
            {
                ParameterEdge = ParamEdge.East,
                MeasureType = MeasureType.InputParameter,
                Parameter = Parameters["B"],
                BeginEdge = 0,
                EndEdge = B * 10,
                MeasureValue = Parameters["B"].Value
            });

            // C is centred on A the same way as the bay notch: A = 1000, C = 500 gives 2500 to
            // 7500.
            list.Add(new ParamMeasure()
            {
                ParameterEdge = ParamEdge.North,
                MeasureType = MeasureType.InputParameter,
                Parameter = Parameters["C"],
                BeginEdge = ((A - C) / 2) * 10,
                EndEdge = ((A - C) / 2 + C) * 10,
                MeasureValue = Parameters["C"].Value
            });

            list.Add(new ParamMeasure()
            {
                ParameterEdge = ParamEdge.East,
                MeasureType = MeasureType.InputParameter,
                Parameter = Parameters["D"],
                BeginEdge = ((B - D) / 2) * 10,
                EndEdge = ((B - D) / 2 + D) * 10,
                MeasureValue = Parameters["D"].Value
            });

            list.Add(new ParamMeasure()
            {
                ParameterEdge = ParamEdge.South,
                MeasureType = MeasureType.InputParameter,
                Parameter = Parameters["E"],
                BeginEdge = ((A - E) / 2) * 10,
                EndEdge = ((A - E) / 2 + E) * 10,
                MeasureValue = Parameters["E"].Value
            });

            // H extends past the end of side A, matching where the eastern bay slopes are
            // anchored.
            list.Add(new ParamMeasure()
            {
                ParameterEdge = ParamEdge.North,
                MeasureType = MeasureType.InputParameter,
                Parameter = Parameters["H"],
                BeginEdge = A * 10,
                EndEdge = (A + H) * 10,
                MeasureValue = Parameters["H"].Value
            });

            list.Add(new ParamMeasure()
            {
                ParameterEdge = ParamEdge.West,
                MeasureType = MeasureType.InputParameter,
                Parameter = Parameters["I"],
                BeginEdge = 0,
                EndEdge = (-I) * 10,
                MeasureValue = Parameters["I"].Value
            });

            // J is given negative-to-zero, from −J·10 to 0, matching the western bay's placement
            // at −J.
            list.Add(new ParamMeasure()
            {
                ParameterEdge = ParamEdge.South,
                MeasureType = MeasureType.InputParameter,
                Parameter = Parameters["J"],
                BeginEdge = (-J) * 10,
                EndEdge = 0,
                MeasureValue = Parameters["J"].Value
            });

            // Base measures come first in the list, followed by the ten added here in the order F,
            // G, A, B, C, D, E, H, I, J.
            return list;
        }
    }
}
