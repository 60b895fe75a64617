/*
 * Builds a gabled roof whose eaves run along width A and whose span is depth B. It can add two
 * optional end bezels (C, D) and two optional bays (E…, F…), each switched on or off through its
 * own visible parameter group. CreateParameterGroupsCollection must run before
 * CreateParameterCollection, because each new parameter looks up its group by code.
 * PrepareOutlines asks the Flat* methods for flat point lists for each visible face and passes
 * them to BuildOutline, then runs the base step and retypes some edges. CheckParameters and
 * Measures read the same parameters, so they agree with the outlines.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENRANIA.WCFDomain.Core.RoofRepository
{
    /// <summary>
    /// IsReference keeps object identity during data-contract serialization; the groups and
    /// parameters below hold back-references to this design (RoofDesign = this, RoofRef = this), so
    /// the graph is cyclic.
    /// </summary>
    [System.Runtime.Serialization.DataContract(IsReference = true)]
    public class RoofDesignG : RoofDesign
    {
        public RoofDesignG() : base() { }
        /// <summary>
        /// Passes the roof code, the starting parameter values and the group visibility flags
        /// straight to the base constructor; this class adds no state of its own.
        /// </summary>
        public RoofDesignG(string roofCode, Dictionary<string, double> initialParamValues, Dictionary<string, bool> initialGroups) : base(roofCode, initialParamValues, initialGroups) { }

        /// <summary>
        /// Adds four optional-measure groups after the base groups: the two bezels and the two
        /// bays. Their codes are the keys that the parameters, Flat* methods, CheckParameters and
        /// PrepareOutlines use with the ParameterGroups indexer, so renaming one means changing
        /// every lookup.
        /// </summary>
        protected override void CreateParameterGroupsCollection()
        {
            base.CreateParameterGroupsCollection();
            // Group numbers 2 to 5 follow on from the groups the base call has already added; all
            // four start visible.
            ParameterGroups.Add(new RoofParameterGroup
            {
                ParameterGroupCode = "BEZELEAST",
                ParameterGroupType = RoofParameterGroupType.OptionalMeasures,
                ParameterGroupVisible = true,
                ParameterGroup = 2,
                RoofDesign = this
            });
            ParameterGroups.Add(new RoofParameterGroup
            {
                ParameterGroupCode = "BEZELWEST",
                ParameterGroupType = RoofParameterGroupType.OptionalMeasures,
                ParameterGroupVisible = true,
                ParameterGroup = 3,
                RoofDesign = this
            });
            ParameterGroups.Add(new RoofParameterGroup
            {
                ParameterGroupCode = "BAYNORTH",
                ParameterGroupType = RoofParameterGroupType.OptionalMeasures,
                ParameterGroupVisible = true,
                ParameterGroup = 4,
                RoofDesign = this
            });
            ParameterGroups.Add(new RoofParameterGroup
            {
                ParameterGroupCode = "BAYSOUTH",
                ParameterGroupType = RoofParameterGroupType.OptionalMeasures,
                ParameterGroupVisible = true,
                ParameterGroup = 5,
                RoofDesign = this
            });

        }


        /// <summary>
        /// Calls the base first so that A and B exist, then overrides B's default and adds the
        /// optional parameters. All values are in cm.
        /// </summary>
        protected override void CreateParameterCollection()
        {
            base.CreateParameterCollection();
            Parameters["B"].Value = 800; // zmiana domyślnej wartości dla głębokości sali - różni się od domyślnej

            // Each optional parameter is tied to one group, and that group's visibility decides
            // whether the Flat* builders and CheckParameters use it. C belongs to the east bezel,
            // D to the west bezel, E/ED/EX/EL/EH to the north bay, and F/FD/FX/FL/FH to the south
            // bay.
            Parameters.Add(new RoofParameter
            {
                Name = "C",
                Type = RoofParameterType.Optional,
                Value = 500,
                RoofRef = this,
                RoofParameterGroup = ParameterGroups["BEZELEAST"],
                Uom = "cm"
            });

            Parameters.Add(new RoofParameter
            {
                Name = "D",
                Type = RoofParameterType.Optional,
                Value = 300,
                RoofRef = this,
                RoofParameterGroup = ParameterGroups["BEZELWEST"],
                Uom = "cm"
            });

            Parameters.Add(new RoofParameter
            {
                Name = "E",
                Type = RoofParameterType.Optional,
                Value = 360,
                RoofRef = this,
                RoofParameterGroup = ParameterGroups["BAYNORTH"],
                Uom = "cm"
            });

            // ED is the margin on each side of bay width E; CheckParameters counts it twice (EX +
            // E + 2·ED).
            Parameters.Add(new RoofParameter
            {
                Name = "ED",
                Type = RoofParameterType.Optional,
                Value = 50,
                RoofRef = this,
                RoofParameterGroup = ParameterGroups["BAYNORTH"],
                Uom = "cm"
            });

            Parameters.Add(new RoofParameter
            {
                Name = "EX",
                Type = RoofParameterType.Optional,
                Value = 360,
                RoofRef = this,
                RoofParameterGroup = ParameterGroups["BAYNORTH"],
                Uom = "cm"
            });

            Parameters.Add(new RoofParameter
            {
                Name = "EL",
                Type = RoofParameterType.Optional,
                Value = 360,
                RoofRef = this,
                RoofParameterGroup = ParameterGroups["BAYNORTH"],
                Uom = "cm"
            });

            Parameters.Add(new RoofParameter
            {
                Name = "EH",
                Type = RoofParameterType.Optional,
                Value = 360,
                RoofRef = this,
                RoofParameterGroup = ParameterGroups["BAYNORTH"],
                Uom = "cm"
            });

            // The south bay defaults differ from the north ones, for example FH = 40 against EH =
            // 360, so the two sides are not mirror images by default.
            Parameters.Add(new RoofParameter
            {
                Name = "F",
                Type = RoofParameterType.Optional,
                Value = 400,
                RoofRef = this,
                RoofParameterGroup = ParameterGroups["BAYSOUTH"],
                Uom = "cm"
            });

            Parameters.Add(new RoofParameter
            {
                Name = "FD",
                Type = RoofParameterType.Optional,
                Value = 50,
                RoofRef = this,
                RoofParameterGroup = ParameterGroups["BAYSOUTH"],
                Uom = "cm"
            });

            Parameters.Add(new RoofParameter
            {
                Name = "FX",
                Type = RoofParameterType.Optional,
                Value = 200,
                RoofRef = this,
                RoofParameterGroup = ParameterGroups["BAYSOUTH"],
                Uom = "cm"
            });

            Parameters.Add(new RoofParameter
            {
                Name = "FL",
                Type = RoofParameterType.Optional,
                Value = 100,
                RoofRef = this,
                RoofParameterGroup = ParameterGroups["BAYSOUTH"],
                Uom = "cm"
            });

            Parameters.Add(new RoofParameter
            {
                Name = "FH",
                Type = RoofParameterType.Optional,
                Value = 40,
                RoofRef = this,
                RoofParameterGroup = ParameterGroups["BAYSOUTH"],
                Uom = "cm"
            });
        }

        /// <summary>
        /// Typed wrappers that read and write the Value of the named entry in Parameters, so a
        /// change made here is seen by every method that uses the indexer.
        /// </summary>
        public double C { get { return Parameters["C"].Value; } set { Parameters["C"].Value = value; } }
        public double D { get { return Parameters["D"].Value; } set { Parameters["D"].Value = value; } }
        public double E { get { return Parameters["E"].Value; } set { Parameters["E"].Value = value; } }
        public double F { get { return Parameters["F"].Value; } set { Parameters["F"].Value = value; } }
        public double ED { get { return Parameters["ED"].Value; } set { Parameters["ED"].Value = value; } }
        public double EX { get { return Parameters["EX"].Value; } set { Parameters["EX"].Value = value; } }
        public double EL { get { return Parameters["EL"].Value; } set { Parameters["EL"].Value = value; } }
        public double EH { get { return Parameters["EH"].Value; } set { Parameters["EH"].Value = value; } }
        public double FD { get { return Parameters["FD"].Value; } set { Parameters["FD"].Value = value; } }
        public double FX { get { return Parameters["FX"].Value; } set { Parameters["FX"].Value = value; } }
        public double FL { get { return Parameters["FL"].Value; } set { Parameters["FL"].Value = value; } }
        public double FH { get { return Parameters["FH"].Value; } set { Parameters["FH"].Value = value; } }

        /// <summary>
        /// Ridge height over half the span: tan(ALFA°)·B/2. For example, ALFA = 45 and B = 800 give
        /// tan(45°)·400 = 400.
        /// </summary>
        public override double Height
        {
            get
            {
                double alfaRad = Math.PI / 180 * ALFA;
                return Math.Tan(alfaRad) * 0.5 * B;
            }
        }
        /// <summary>
        /// Gets the pitch from rafter length L and span B. The asin step finds the angle whose
        /// cosine is (B/2)/L, and the tan/atan2 round trip then returns that same angle in degrees.
        /// For example, B = 800 and L = 500 give sqrt(250000 − 160000) = 300, 300/500 = 0.6, and
        /// asin(0.6) ≈ 36.87°.
        /// </summary>
        public override double ALFAfromL
        {
            get
            {
                double b = B;
                // If L is shorter than B/2, the square root gets a negative argument; Math.Sqrt
                // then returns NaN, and NaN carries through to the result.
                double alfaTmp = Math.Asin(Math.Sqrt(L * L - 0.25 * b * b) / L);
                double h = 0.5 * b * Math.Tan(alfaTmp);
                return Math.Atan2(h, 0.5 * b) * 180.0 / Math.PI;
            }
        }
        /// <summary>
        /// Rafter length from pitch, as the hypotenuse of half-span and Height. With B = 800 and
        /// ALFA = 45 this is sqrt(160000 + 160000) ≈ 565.69.
        /// </summary>
        public override double LfromSlope
        {
            get
            {
                double h = Height;
                return Math.Sqrt(0.25 * B * B + h * h);
            }
        }

        /// <summary>
        /// Returns the first main slope as a flat polygon stored as interleaved x,y pairs. x runs
        /// along the eaves from 0 to A, and y runs up the slope from 0 to L. Bays cut a notch into
        /// the eave edge, and bezels clip the top corners.
        /// </summary>
        private double[] FlatI() // lewa część
        {
            double[] flat1 = null;

            // The point count is worked out first, so the array can be sized exactly. The plain
            // rectangle has 4 points, each bezel swaps one corner for two points (+1), and the bay
            // adds 3 points, or 5 when EH is nonzero.
            int rows = 4;
            if (ParameterGroups["BEZELEAST"].ParameterGroupVisible)
                rows++;

            if (ParameterGroups["BEZELWEST"].ParameterGroupVisible)
                rows++;

            if (ParameterGroups["BAYNORTH"].ParameterGroupVisible)
            {
                rows += 3;
                if (EH != 0) rows += 2;
            }

            // The size must match the number of writes below; a visibility test added in one place
            // but not the other would leave zeros at the end or overrun the array.
            flat1 = new double[rows * 2];
            int i = 0;
            // The polygon starts at the eave corner at the origin and goes along the eaves before
            // it goes up the far side.
            flat1[i++] = 0;
            flat1[i++] = 0;

            if (ParameterGroups["BAYNORTH"].ParameterGroupVisible)
            {
                flat1[i++] = EX;
                flat1[i++] = 0;
                // The middle of the bay opening along the eaves, where the bay's ridge meets the
                // main slope.
                double MidPointX = EX + 0.5 * E;

                if (EH != 0)
                {
                    // With a raised bay (EH ≠ 0), the notch has flat shoulders at SlopeEH on both
                    // sides of a peak at SlopeED. Both go through the base slope helpers with the
                    // angle 90 − ALFA.
                    double HeightED = CalculateHeightByBase(ED + 0.5 * E);
                    double SlopeEH = CalculateSlopeByBase(EH + CalculateHeightByBase(ED), ToRad(90 - ALFA));
                    double SlopeED = CalculateSlopeByBase(EH + HeightED, ToRad(90 - ALFA));

                    // The three raised points: left shoulder, peak, right shoulder. Together with
                    // the eave points on each side they make the 5 bay points counted above.
                    flat1[i++] = EX;
                    flat1[i++] = SlopeEH;

                    flat1[i++] = MidPointX;
                    flat1[i++] = SlopeED;

                    flat1[i++] = EX + E;
                    flat1[i++] = SlopeEH;
                }
                else
                {
                    // With EH = 0, the notch is a single peak at the midpoint, which gives the 3
                    // bay points counted above.
                    double HeightED = CalculateHeightByBase(ED + 0.5 * E);
                    double SlopeED = CalculateSlopeByBase(HeightED, ToRad(90 - ALFA));
                    flat1[i++] = MidPointX;
                    flat1[i++] = SlopeED;
                }
                flat1[i++] = EX + E;
                flat1[i++] = 0;
            }
            // (corners near eaves rows)
            flat1[i++] = A;
            flat1[i++] = 0;

            // The corner at x = A, y = L is replaced by two points, one on the side edge lowered
            // by the bezel slope length and one on the top edge moved in by BasePointX. Here D
            // (west) is used; FlatII uses C at this corner.
            if (ParameterGroups["BEZELWEST"].ParameterGroupVisible)
            {
                double H = CalculateHeightByBase(0.5 * D);
                double SlopeToTop = CalculateSlopeByHeight(H);
                double BasePointX = CalculateBaseBySlope(SlopeToTop);
                double SlopeToBottom = CalculateSlopeByHeight(H);

                flat1[i++] = A;
                flat1[i++] = L - SlopeToBottom;
                flat1[i++] = A - BasePointX;
                flat1[i++] = L;
            }
            else
            {
                flat1[i++] = A;
                flat1[i++] = L;
            }

            // The same clipping at the x = 0 corner, walked in reverse, from the top edge down the
            // side, so that the polygon stays in one winding order.
            if (ParameterGroups["BEZELEAST"].ParameterGroupVisible)
            {
                double H = CalculateHeightByBase(0.5 * C);
                double SlopeToTop = CalculateSlopeByHeight(H);
                double BasePointX = CalculateBaseBySlope(SlopeToTop);
                double SlopeToBottom = CalculateSlopeByHeight(H);

                flat1[i++] = BasePointX;
                flat1[i++] = L;
                flat1[i++] = 0;
                flat1[i++] = L - SlopeToBottom;
            }
            else
            {
                flat1[i++] = 0;
                flat1[i++] = L;
            }
            // Never null: the main slope always exists, whatever the groups' visibility.
            return flat1;
        }

        /// <summary>
        /// Mirror of FlatI for the opposite slope. It uses the south bay (F…) in place of the north
        /// bay, and puts C at the x = A corner and D at the x = 0 corner, so each bezel clips the
        /// matching end of both slopes.
        /// </summary>
        private double[] FlatII() // prawa część
        {
            double[] flat1 = null;

            int rows = 4;
            if (ParameterGroups["BEZELEAST"].ParameterGroupVisible)
                rows++;

            if (ParameterGroups["BEZELWEST"].ParameterGroupVisible)
                rows++;

            if (ParameterGroups["BAYSOUTH"].ParameterGroupVisible)
            {
                rows += 3;
                if (FH != 0) rows += 2;
            }

            flat1 = new double[rows * 2];
            int i = 0;
            flat1[i++] = 0;
            flat1[i++] = 0;

            // The same notch shape as in FlatI, driven by FX, F, FD and FH.
            if (ParameterGroups["BAYSOUTH"].ParameterGroupVisible)
            {
                flat1[i++] = FX;
                flat1[i++] = 0;
                double MidPointX = FX + 0.5 * F;

                if (FH != 0)
                {
                    // Raised-bay case, with shoulders at SlopeFH and a peak at SlopeFD; the FH
                    // test must agree with the row count above.
                    double HeightED = CalculateHeightByBase(FD + 0.5 * F);
                    double SlopeFH = CalculateSlopeByBase(FH + CalculateHeightByBase(FD), ToRad(90 - ALFA));
                    double SlopeFD = CalculateSlopeByBase(FH + HeightED, ToRad(90 - ALFA));

                    flat1[i++] = FX;
                    flat1[i++] = SlopeFH;

                    flat1[i++] = MidPointX;
                    flat1[i++] = SlopeFD;

                    flat1[i++] = FX + F;
                    flat1[i++] = SlopeFH;
                }
                else
                {
                    double HeightFD = CalculateHeightByBase(FD + 0.5 * F);
                    double SlopeFD = CalculateSlopeByBase(HeightFD, ToRad(90 - ALFA));
                    flat1[i++] = MidPointX;
                    flat1[i++] = SlopeFD;
                }

                flat1[i++] = FX + F;
                flat1[i++] = 0;
            }
            // (punkty przy okapie)
            flat1[i++] = A;
            flat1[i++] = 0;

            // East bezel clipping at x = A; in FlatI the west bezel sits at this corner.
            if (ParameterGroups["BEZELEAST"].ParameterGroupVisible)
            {
                double H = CalculateHeightByBase(0.5 * C);
                double SlopeToTop = CalculateSlopeByHeight(H);
                double BasePointX = CalculateBaseBySlope(SlopeToTop);
                double SlopeToBottom = CalculateSlopeByHeight(H);

                flat1[i++] = A;
                flat1[i++] = L - SlopeToBottom;
                flat1[i++] = A - BasePointX;
                flat1[i++] = L;
            }
            else
            {
                flat1[i++] = A;
                flat1[i++] = L;
            }

            if (ParameterGroups["BEZELWEST"].ParameterGroupVisible)
            {
                double H = CalculateHeightByBase(0.5 * D);
                double SlopeToTop = CalculateSlopeByHeight(H);
                double BasePointX = CalculateBaseBySlope(SlopeToTop);
                double SlopeToBottom = CalculateSlopeByHeight(H);

                flat1[i++] = BasePointX;
                flat1[i++] = L;
                flat1[i++] = 0;
                flat1[i++] = L - SlopeToBottom;
            }
            else
            {
                flat1[i++] = 0;
                flat1[i++] = L;
            }

            return flat1;
        }

        /// <summary>
        /// Triangle for the west bezel face: a base of width D at y = 0 and an apex at the centre,
        /// at the bezel's slope length. Returns null when the group is hidden, and PrepareOutlines
        /// then skips it.
        /// </summary>
        private double[] FlatIII() // bezel W
        {
            double[] flat3 = null;
            if (ParameterGroups["BEZELWEST"].ParameterGroupVisible)
            {
                flat3 = new double[6];
                int i = 0;
                // The apex height comes from half of D, because the bezel rises from its two base
                // corners to the middle.
                double H = CalculateHeightByBase(0.5 * D);
                double SlopeToBottom = CalculateSlopeByHeight(H);
                flat3[i++] = 0;
                flat3[i++] = 0;
                flat3[i++] = D;
                flat3[i++] = 0;
                flat3[i++] = 0.5 * D;
                flat3[i++] = SlopeToBottom;
            }
            return flat3;
        }

        /// <summary>
        /// The same triangle for the east bezel, sized by C. Returns null when BEZELEAST is hidden.
        /// </summary>
        private double[] FlatIV() // bezel E
        {
            double[] flat3 = null;
            if (ParameterGroups["BEZELEAST"].ParameterGroupVisible)
            {
                flat3 = new double[6];
                int i = 0;
                double H = CalculateHeightByBase(0.5 * C);
                double SlopeToBottom = CalculateSlopeByHeight(H);
                flat3[i++] = 0;
                flat3[i++] = 0;
                flat3[i++] = C;
                flat3[i++] = 0;
                flat3[i++] = 0.5 * C;
                flat3[i++] = SlopeToBottom;
            }
            return flat3;
        }

        /// <summary>
        /// Quadrilateral for one cheek of the north bay, as four x,y pairs. Returns null when
        /// BAYNORTH is hidden.
        /// </summary>
        private double[] FlatV() // bay E left side - south
        {
            double[] flat3 = null;
            if (ParameterGroups["BAYNORTH"].ParameterGroupVisible)
            {
                flat3 = new double[8];
                int i = 0;

                // The half-width of the bay plus its margin, measured from the bay's centre line.
                // It sets how far up the main slope the bay cheek reaches.
                double WindowEdge = ED + 0.5 * E;
                double StartHeightBeforeProtection = CalculateHeightByBase(WindowEdge);
                double StartSlopeBeforeProtection = CalculateSlopeByBase(WindowEdge);
                // Both offsets use the complementary angle 90 − ALFA. PointBeforeTopOffset
                // includes the main-slope height at the window edge plus EH, while TopOffset uses
                // EH alone; their difference shapes the sloped top edge.
                double PointBeforeTopOffset = CalculateHeightByBase(StartHeightBeforeProtection + EH, ToRad(90 - ALFA));
                double TopOffset = CalculateHeightByBase(EH, ToRad(90 - ALFA));

                // Points in order: origin, far bottom at EL + TopOffset, far top at EL +
                // PointBeforeTopOffset, then back to x = 0 at the same top y.
                flat3[i++] = 0;
                flat3[i++] = 0;
                flat3[i++] = EL + TopOffset;
                flat3[i++] = 0;
                flat3[i++] = EL + PointBeforeTopOffset;
                flat3[i++] = StartSlopeBeforeProtection;
                flat3[i++] = 0;
                flat3[i++] = StartSlopeBeforeProtection;
            }
            return flat3;
        }

        /// <summary>
        /// The other north-bay cheek. The bottom edge starts at PointBeforeTopOffset − TopOffset in
        /// place of 0, and the far end is at PointBeforeTopOffset + EL, so the shape is flipped
        /// against FlatV.
        /// </summary>
        private double[] FlatVI() // bay E right side - north
        {
            double[] flat3 = null;
            if (ParameterGroups["BAYNORTH"].ParameterGroupVisible)
            {
                flat3 = new double[8];
                int i = 0;

                double WindowEdge = ED + 0.5 * E;
                double StartHeightBeforeProtection = CalculateHeightByBase(WindowEdge);
                double StartSlopeBeforeProtection = CalculateSlopeByBase(WindowEdge);
                double PointBeforeTopOffset = CalculateHeightByBase(StartHeightBeforeProtection + EH, ToRad(90 - ALFA));
                double TopOffset = CalculateHeightByBase(EH, ToRad(90 - ALFA));
                // If EH is 0, the two offsets differ only by the height at the window edge, so the
                // start x is still positive.
                flat3[i++] = PointBeforeTopOffset - TopOffset;
                flat3[i++] = 0;

                flat3[i++] = PointBeforeTopOffset + EL;
                flat3[i++] = 0;

                flat3[i++] = PointBeforeTopOffset + EL;
                flat3[i++] = StartSlopeBeforeProtection;

                flat3[i++] = 0;
                flat3[i++] = StartSlopeBeforeProtection;
            }
            return flat3;
        }

        /// <summary>
        /// South-bay cheek matching FlatV, driven by FD, F, FH and FL. Returns null when BAYSOUTH
        /// is hidden.
        /// </summary>
        private double[] FlatVII() // bay S left side - north
        {
            double[] flat3 = null;
            if (ParameterGroups["BAYSOUTH"].ParameterGroupVisible)
            {
                flat3 = new double[8];
                int i = 0;

                double WindowEdge = FD + 0.5 * F;
                double StartHeightBeforeProtection = CalculateHeightByBase(WindowEdge);
                double StartSlopeBeforeProtection = CalculateSlopeByBase(WindowEdge);
                double PointBeforeTopOffset = CalculateHeightByBase(StartHeightBeforeProtection + FH, ToRad(90 - ALFA));
                double TopOffset = CalculateHeightByBase(FH, ToRad(90 - ALFA));

                flat3[i++] = 0;
                flat3[i++] = 0;
                flat3[i++] = FL + TopOffset;
                flat3[i++] = 0;
                flat3[i++] = FL + PointBeforeTopOffset;
                flat3[i++] = StartSlopeBeforeProtection;
                flat3[i++] = 0;
                flat3[i++] = StartSlopeBeforeProtection;
            }
            return flat3;
        }

        /// <summary>
        /// South-bay cheek matching FlatVI, driven by FD, F, FH and FL. Returns null when BAYSOUTH
        /// is hidden.
        /// </summary>
        private double[] FlatVIII() // bay S right side - north
        {
            double[] flat3 = null;
            if (ParameterGroups["BAYSOUTH"].ParameterGroupVisible)
            {
                flat3 = new double[8];
                int i = 0;

                double WindowEdge = FD + 0.5 * F;
                double StartHeightBeforeProtection = CalculateHeightByBase(WindowEdge);
                double StartSlopeBeforeProtection = CalculateSlopeByBase(WindowEdge);
                double PointBeforeTopOffset = CalculateHeightByBase(StartHeightBeforeProtection + FH, ToRad(90 - ALFA));
                double TopOffset = CalculateHeightByBase(FH, ToRad(90 - ALFA));
                flat3[i++] = PointBeforeTopOffset - TopOffset;
                flat3[i++] = 0;

                flat3[i++] = PointBeforeTopOffset + FL;
                flat3[i++] = 0;

                flat3[i++] = PointBeforeTopOffset + FL;
                flat3[i++] = StartSlopeBeforeProtection;

                flat3[i++] = 0;
                flat3[i++] = StartSlopeBeforeProtection;
            }
            return flat3;
        }

        /// <summary>
        /// For this design the eave-length parameter is A and the span parameter is B; these
        /// properties return the RoofParameter objects themselves, not copies of their values.
        /// </summary>
        public override RoofParameter WL
        {
            get
            {
                return Parameters["A"];
            }
        }

        public override RoofParameter ML
        {
            get
            {
                return Parameters["B"];
            }
        }

        /// <summary>
        /// Runs the base checks first, then appends this design's rules. A failed rule does not
        /// stop the checks: each one that fails sets Result to false and adds one message line, so
        /// several errors can be reported together.
        /// </summary>
        public override ParameterCheckResult CheckParameters()
        {
            ParameterCheckResult result = base.CheckParameters();
            // A bezel can be no wider than the span B; hidden bezels are not checked at all.
            if (ParameterGroups["BEZELEAST"].ParameterGroupVisible && C > B)
            {
                result.Result = false;
                result.ErrorMesage += string.Format(Localization.DataTranslation.RDC_ROOFHOODLENGTHCANNOTBEMORETHAN, "C", "B") + System.Environment.NewLine;
            }
            if (ParameterGroups["BEZELWEST"].ParameterGroupVisible && D > B)
            {
                result.Result = false;
                result.ErrorMesage += string.Format(Localization.DataTranslation.RDC_ROOFHOODLENGTHCANNOTBEMORETHAN, "D", "B") + System.Environment.NewLine;
            }


            if (ParameterGroups["BAYNORTH"].ParameterGroupVisible)
            {
                // The bay plus its leftover margins must fit within A. With the defaults EX = 360,
                // E = 360 and ED = 50, the total is 360 + 360 + 100 = 820, so A must be at least
                // 820.
                if ((EX + E + ED + ED) > A)
                {
                    result.Result = false;
                    result.ErrorMesage += string.Format(Localization.DataTranslation.RDC_BAYWIDTHCANNOTBEGREATERTHAN, "EX" + "+" + "ED" + "+" + "E" + "+" + "ED", "A") + System.Environment.NewLine;
                }
                // The bay's ridge, EH plus the main-slope height at the window edge, must not rise
                // above the main ridge Height.
                double HeightED = CalculateHeightByBase(ED + 0.5 * E);
                if (EH + HeightED > Height)
                {
                    result.Result = false;
                    result.ErrorMesage += Localization.DataTranslation.RDC_BAYRIDGEHEIGHTTOHIGHT + System.Environment.NewLine;
                }
            }

            // The same two bay rules for the south side, using FX, F, FD and FH.
            if (ParameterGroups["BAYSOUTH"].ParameterGroupVisible)
            {
                if ((FX + F + FD + FD) > A)
                {
                    result.Result = false;
                    result.ErrorMesage += string.Format(Localization.DataTranslation.RDC_BAYWIDTHCANNOTBEGREATERTHAN, "FX" + "+" + "FD" + "+" + "F" + "+" + "FD", "A") + System.Environment.NewLine;
                }
                double HeightED = CalculateHeightByBase(FD + 0.5 * F);
                if (FH + HeightED > Height)
                {
                    result.Result = false;
                    result.ErrorMesage += Localization.DataTranslation.RDC_BAYRIDGEHEIGHTTOHIGHT + System.Environment.NewLine;
                }
            }


            return result;
        }

        public override void PrepareOutlines()
        {
            // South::WL - east, north::ML - east
            double[] flat1 = FlatI();
            // All eight point lists are built before any outline is made. The bezel and bay lists
            // are null when their group is hidden.
            double[] flat2 = FlatII();
            double[] flat3 = FlatIII();
            double[] flat4 = FlatIV();
            double[] flat5 = FlatV();
            double[] flat6 = FlatVI();
            double[] flat7 = FlatVII();
            double[] flat8 = FlatVIII();

            // Offsets of the bay raises EH and FH at the complementary angle 90 − ALFA. They shift
            // the FlatVI and FlatVIII cheeks along y.
            double H_FD = CalculateHeightByBase(FH, ToRad(90 - ALFA));
            double H_ED = CalculateHeightByBase(EH, ToRad(90 - ALFA));

            // The first slope is rotated by 180 and moved to (A, −B), so it faces the second
            // slope, which is placed at the origin with no rotation.
            if (flat1 != null) BuildOutline(ALFA, flat1, 180, A, -B);
            if (flat2 != null) BuildOutline(ALFA, flat2, 0, 0, 0);
            if (flat3 != null)
            {
                // A bezel sits lower than the main ridge by the difference between the height over
                // half of B and the height over half its own width; that difference is passed as
                // the last BuildOutline argument.
                double BezelWHeight = CalculateHeightByBase(0.5 * D);
                double MaxHeight = CalculateHeightByBase(0.5 * B);
                BuildOutline(ALFA, flat3, 90, 0, -0.5 * B - 0.5 * D, MaxHeight - BezelWHeight);
            }
            if (flat4 != null)
            {
                double BezelEHeight = CalculateHeightByBase(0.5 * C);
                double MaxHeight = CalculateHeightByBase(0.5 * B);
                BuildOutline(ALFA, flat4, 270, A, -0.5 * (B - C), MaxHeight - BezelEHeight);
            }
            // Bay cheeks are rotated by 90 or 270 and placed by EX, E, ED and EL (or their F
            // counterparts); EH or FH is passed as the last argument.
            if (flat5 != null) BuildOutline(ALFA, flat5, 90, A - EX - E - ED, -B - EL, EH);
            if (flat6 != null) BuildOutline(ALFA, flat6, 270, A - EX - 0.5 * E, -B + H_ED, EH);
            if (flat7 != null) BuildOutline(ALFA, flat7, 270, F + FX + FD, FL, FH);
            if (flat8 != null) BuildOutline(ALFA, flat8, 90, FX - 0.5 * F - FD - FD, -H_FD, FH);

            // The base step runs only after every outline of this design has been added, and the
            // edge retyping below needs its results.
            base.PrepareOutlines();

            // After the base step, every type-2 edge that fewer than two outlines refer to is set
            // to type 4.
            foreach (Zalrator.BLL.DCalc.Model.DmdObjectRoof roof in DmdObject.DmdObjectRoofs)
            {
                // ToList takes a snapshot of the matching edges before any type changes.
                foreach(Zalrator.BLL.DCalc.Model.DmdRoofEdge ed in roof.EdgeList.Where(p => p.RoofEdgeType == 2 && p.ReferencedOutlineID.Count < 2).ToList())
                {
                    ed.RoofEdgeType = 4;
                }                
            }
        }

        /// <summary>
        /// Adds the dimension lines for this design to the base list. The begin and end positions
        /// are parameter values scaled by 10, while MeasureValue stays in the parameter's own cm.
        /// </summary>
        public override List<ParamMeasure> Measures()
        {
            // A and B are measured along the north and east edges from 0; for example, B = 800
            // gives EndEdge = 8000.
            List<ParamMeasure> measures = base.Measures();
            //  N
            measures.Add(new ParamMeasure { ParameterEdge = ParamEdge.North, MeasureType = MeasureType.InputParameter, Parameter = Parameters["A"], BeginEdge = 0, EndEdge = (A * 10), MeasureValue = Parameters["A"].Value });
            // E
            measures.Add(new ParamMeasure { ParameterEdge = ParamEdge.East, MeasureType = MeasureType.InputParameter, Parameter = Parameters["B"], BeginEdge = 0, EndEdge = (B * 10), MeasureValue = Parameters["B"].Value });

            // Bezel measures are centred on the span. With B = 800 and C = 500, BeginEdge =
            // (300/2)·10 = 1500 and EndEdge = (150 + 500)·10 = 6500.
            measures.Add(new ParamMeasure { ParameterEdge = ParamEdge.East, MeasureType = MeasureType.InputParameter, Parameter = Parameters["C"], BeginEdge = (B - C) / 2 * 10, EndEdge = ((B - C) / 2 + C) * 10, MeasureValue = Parameters["C"].Value });
            measures.Add(new ParamMeasure { ParameterEdge = ParamEdge.West, MeasureType = MeasureType.InputParameter, Parameter = Parameters["D"], BeginEdge = (B - D) / 2 * 10, EndEdge = ((B - D) / 2 + D) * 10, MeasureValue = Parameters["D"].Value });

            measures.Add(new ParamMeasure { ParameterEdge = ParamEdge.North, MeasureType = MeasureType.InputParameter, Parameter = Parameters["E"], BeginEdge = (A - EX - E) * 10, EndEdge = (A - EX) * 10, MeasureValue = Parameters["E"].Value });
            // The ED and FD margins are shown only when they are positive and the bay is raised.
            // The bay measures themselves are added whatever the visibility of their groups.
            if (ED > 0 && EH != 0) measures.Add(new ParamMeasure { ParameterEdge = ParamEdge.North, MeasureType = MeasureType.InputParameter, Parameter = Parameters["ED"], BeginEdge = (A - EX - E - ED) * 10, EndEdge = (A - EX - E) * 10, MeasureValue = Parameters["ED"].Value });
            measures.Add(new ParamMeasure { ParameterEdge = ParamEdge.North, MeasureType = MeasureType.InputParameter, Parameter = Parameters["EX"], BeginEdge = A * 10, EndEdge = (A - EX) * 10, MeasureValue = Parameters["EX"].Value });
            measures.Add(new ParamMeasure { ParameterEdge = ParamEdge.East, MeasureType = MeasureType.InputParameter, Parameter = Parameters["EL"], BeginEdge = B * 10, EndEdge = (B + EL) * 10, MeasureValue = Parameters["EL"].Value });

            // South-side measures run from larger x to smaller x, for example from (FX + F)·10
            // down to FX·10.
            measures.Add(new ParamMeasure { ParameterEdge = ParamEdge.South, MeasureType = MeasureType.InputParameter, Parameter = Parameters["F"], BeginEdge = (FX + F) * 10, EndEdge = (FX) * 10, MeasureValue = Parameters["F"].Value });
            if (FD > 0 && FH != 0) measures.Add(new ParamMeasure { ParameterEdge = ParamEdge.South, MeasureType = MeasureType.InputParameter, Parameter = Parameters["FD"], BeginEdge = (FX + F + FD) * 10, EndEdge = (FX + F) * 10, MeasureValue = Parameters["FD"].Value });
            measures.Add(new ParamMeasure { ParameterEdge = ParamEdge.South, MeasureType = MeasureType.InputParameter, Parameter = Parameters["FX"], BeginEdge = 0, EndEdge = FX * 10, MeasureValue = Parameters["FX"].Value });
            // FL is drawn from 0 toward a negative end, −FL·10.
            measures.Add(new ParamMeasure { ParameterEdge = ParamEdge.West, MeasureType = MeasureType.InputParameter, Parameter = Parameters["FL"], BeginEdge = 0, EndEdge = -FL * 10, MeasureValue = Parameters["FL"].Value });

            // Height measures for the two bay raises. Their begin and end positions place them at
            // the bay on each side.
            measures.Add(new ParamMeasure { ParameterEdge = ParamEdge.Height, MeasureType = MeasureType.InputParameter, Parameter = Parameters["FH"], BeginEdge = FX * 10, EndEdge = 0, MeasureValue = Parameters["FH"].Value });
            measures.Add(new ParamMeasure { ParameterEdge = ParamEdge.Height, MeasureType = MeasureType.InputParameter, Parameter = Parameters["EH"], BeginEdge = (A - EX) * 10, EndEdge = -B * 10, MeasureValue = Parameters["EH"].Value });
            // The returned list starts with the base measures, followed by this design's entries
            // in the order they were added.
            return measures;
        }
    }
}
