/*
 * Computes flat panel outlines and dimension measures for a roof described by widths B and D and
 * lengths A and C. The slope is either the entered angle ALFA or is derived from the rafter length
 * L. Derived heights, horizontal runs and rafter lengths are recomputed from the current
 * parameters on every read, and they supply the corner coordinates used by the CreateP methods.
 * PrepareOutlines always builds P1, P3, P5 and P6, adds P2 only when the west bezel group is
 * visible and P4 only when the east one is, then calls the base. CheckParameters appends one
 * localized line for each rule that fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENRANIA.Localization;

namespace FENRANIA.WCFDomain.Core.RoofRepository
{
	public class RoofDesignB : RoofDesign
	{
		/// <summary>
		/// Sets Id to 2 and the roof code to ROOFB. The other constructor sets neither here and
		/// passes the code and the initial values to the base.
		/// </summary>
		public RoofDesignB()
			: base()
		{
			Id = 2;
			RoofCode = "ROOFB";
		}
		public RoofDesignB(string roofCode, Dictionary<string, double> initialParamValues, Dictionary<string, bool> initialGroups)
			: base(roofCode, initialParamValues, initialGroups)
		{
		}
		/// <summary>
		/// This runs after the base call because it indexes the B parameter and the ROOFMEASURES
		/// group, which must already be in the collections. Both bezel groups start visible, so a
		/// new design builds all six panels. B starts at 1100, and C and D start at 500.
		/// </summary>
		protected override void CreateParameterCollection()
		{
			base.CreateParameterCollection();
			ParameterGroups.Add(new RoofParameterGroup { ParameterGroupCode = "BEZELEAST", ParameterGroupType = RoofParameterGroupType.OptionalMeasures, ParameterGroupVisible = true, ParameterGroup = 2, RoofDesign = this });
			ParameterGroups.Add(new RoofParameterGroup { ParameterGroupCode = "BEZELWEST", ParameterGroupType = RoofParameterGroupType.OptionalMeasures, ParameterGroupVisible = true, ParameterGroup = 3, RoofDesign = this });
			Parameters["B"].Value = 1100;
			Parameters["B"].DefaultValue = 1100;
			Parameters.Add(new RoofParameter { Name = "C", Type = RoofParameterType.Common, Value = 500, RoofRef = this, RoofParameterGroup = ParameterGroups["ROOFMEASURES"], Uom = "cm" });
			Parameters.Add(new RoofParameter { Name = "D", Type = RoofParameterType.Common, Value = 500, RoofRef = this, RoofParameterGroup = ParameterGroups["ROOFMEASURES"], Uom = "cm" });
		}
		/// <summary>
		/// C and D read and write the named parameter entries directly, so a value set through
		/// Parameters shows up here too.
		/// </summary>
		public double C
		{
			get
			{
				return Parameters["C"].Value;
			}
			set
			{
				Parameters["C"].Value = value;
			}
		}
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
		/// HA is half of B + D times the slope tangent. For example, B 1100, D 500 and ALFA 45 give
		/// HA 800. With Height_A at 550, HC is -250, and LC is sqrt(250² + 250²), about 353.6,
		/// because LC squares HC.
		/// </summary>
		public double HA
		{
			get
			{
				var a = ALFA * (Math.PI / 180);
				return 0.5 * (B + D) * Math.Tan(a);
			}
		}
		double HC
		{
			get
			{
				return Height_A - HA;
			}
		}
		public double LC
		{
			get
			{

				return Math.Sqrt(0.5 * C * 0.5 * C +
						HC * HC);
			}
		}
		/// <summary>
		/// Only ALFA_entered selects tan(ALFA)·B/2. Otherwise the height is the leg of a right
		/// triangle with hypotenuse L and base B/2: L 700 and B 1100 give sqrt(490000 − 302500),
		/// about 433. When L is below B/2 the root would be of a negative number, which is why
		/// CheckParameters rejects that case when no angle is entered.
		/// </summary>
		double Height_A
		{
			get
			{
				if (ALFA_entered)
					return Math.Tan(ALFA * (Math.PI / 180)) * B * 0.5;
				else
					return Math.Sqrt(L * L - 0.25 * B * B);
			}
		}
		/// <summary>
		/// Uses the same two branches over half of B − D, but without an entered angle the tangent
		/// comes from ALFAfromL. B 1100, D 500 and ALFA 45 give 300.
		/// </summary>
		double Height_C
		{
			get
			{
				if (ALFA_entered)
					return Math.Tan(ALFA * (Math.PI / 180)) * (B - D) * 0.5;
				else
					return Math.Tan(ToRad(ALFAfromL)) * (B - D) * 0.5;
			}
		}
		/// <summary>
		/// Because B/2 is positive, Atan2 of B/2·tan(end) over B/2 returns end itself. The result
		/// is therefore asin(height / L) in degrees: L 700 and B 1100 give asin(433 / 700), about
		/// 38.2°.
		/// </summary>
		public override double ALFAfromL
		{
			get
			{
				double end = Math.Asin(Math.Sqrt(L * L - 0.25 * B * B) / L);
				return Math.Atan2(0.5 * B * Math.Tan(end), 0.5 * B) * (180 / Math.PI);
			}
		}
		/// <summary>
		/// Ax, like HalfBase_A, is the horizontal run of Height_A at the current ALFA. With an
		/// entered angle it equals B/2, for example 550 for B 1100. Cx does the same for Height_C
		/// and gives 300 for B 1100 and D 500.
		/// </summary>
		double Ax
		{
			get
			{
				return Height_A / Math.Tan(AlfaRadians);
			}
		}
		double Cx
		{
			get
			{
				return Height_C / Math.Tan(AlfaRadians);
			}
		}

		/// <summary>
		/// Each failing rule sets Result to false and appends its own line, so several problems are
		/// reported together. L must be at least B/2 when no angle is entered, C and D must be at
		/// least 10, and B must exceed D − 50. The west bezel chooses the limit for A: when
		/// visible, A must reach twice the rounded-up half-base; when hidden, the half-base itself.
		/// For B 1100 at 45° those limits are 1100 and 550.
		/// </summary>
		public override ParameterCheckResult CheckParameters()
		{
			var k = base.CheckParameters();
			if (!ALFA_entered && L < 0.5 * B)
			{
				k.Result = false;
				k.ErrorMesage += string.Format(DataTranslation.RDC_PAR1CANNOTBELESSTHANPAR2, "L", Math.Ceiling(0.5 * B)) + Environment.NewLine;
			}
			if (D < 10)
			{
				k.Result = false;
				k.ErrorMesage += string.Format(DataTranslation.RDC_PAR1CANNOTBELESSTHANPAR2, "D", 10) + Environment.NewLine;
			}
			if (B <= D - 50)
			{
				k.Result = false;
				k.ErrorMesage += string.Format(DataTranslation.RDC_PAR1CANNOTBELESSTHANPAR2, "B", D - 50) + Environment.NewLine;
			}
			if (C < 10)
			{
				k.Result = false;
				k.ErrorMesage += string.Format(DataTranslation.RDC_PAR1CANNOTBELESSTHANPAR2, "C", 10) + Environment.NewLine;
			}
			if (BezelWestVisible && 2.0 * Math.Ceiling(this.HalfBase_A) > this.A)
			{
				k.Result = false;
				k.ErrorMesage += string.Format(DataTranslation.RDC_PAR1CANNOTBELESSTHANPAR2, "A", HalfBase_A * 2) + Environment.NewLine;
			}

			if (!BezelWestVisible && Math.Ceiling(this.HalfBase_A) > this.A)
			{
				k.Result = false;
				k.ErrorMesage += string.Format(DataTranslation.RDC_PAR1CANNOTBELESSTHANPAR2, "A", Math.Ceiling(HalfBase_A)) + Environment.NewLine;
			}
			return k;
		}
		bool BezelEastVisible
		{
			get
			{
				return ParameterGroups["BEZELEAST"].ParameterGroupVisible;
			}
		}
		bool BezelWestVisible
		{
			get
			{
				return ParameterGroups["BEZELWEST"].ParameterGroupVisible;
			}
		}

		/// <summary>
		/// Compares A and B with exact floating-point equality, so any difference sends CreateP1
		/// and CreateP3 down their non-main branches.
		/// </summary>
		private bool MainRoofEnvelope
		{
			get
			{
				return A == B;
			}
		}
		double AlfaRadians
		{
			get
			{
				return ALFA * (Math.PI / 180);
			}
		}
		/// <summary>
		/// Points are x,y pairs, and the top edge lies at y = L_A. When A equals B and the west
		/// bezel is shown, the panel is a triangle: C 500, A 1100 and Ax 550 give (500,0), (1600,0)
		/// and (1050, L_A). Otherwise a fourth top point sits at x C, or at C + Ax when the west
		/// bezel is shown on a non-main envelope.
		/// </summary>
		void CreateP1()
		{
			double[] xy;

			if (MainRoofEnvelope)
			{
				if (BezelWestVisible)
					xy = new double[6];
				else
					xy = new double[8];
				xy[0] = C;
				xy[1] = 0;
				xy[2] = C + A;
				xy[3] = 0;
				xy[4] = C + A - Ax;
				xy[5] = L_A;
				if (!BezelWestVisible)
				{
					xy[6] = C;
					xy[7] = L_A;
				}
			}
			else
			{
				xy = new double[8];
				xy[0] = C;
				xy[1] = 0;
				xy[2] = C + A;
				xy[3] = 0;
				xy[4] = C + A - Ax;
				xy[5] = L_A;

				if (BezelWestVisible)
				{
					xy[6] = C + Ax;
					xy[7] = L_A;

				}
				else
				{
					xy[6] = C;
					xy[7] = L_A;

				}

			}
			BuildOutline(ALFA, xy, 0, -C, 0);
		}
		double L_A_FromSlope
		{
			get
			{
				return Math.Sqrt(0.5 * B * (0.5 * B) + Height_A * Height_A);
			}
		}
		/// <summary>
		/// L_C is the rafter over half of B − D: B 1100, D 500 at 45° give sqrt(300² + 300²), about
		/// 424.3.
		/// </summary>
		double L_C
		{
			get
			{
				return Math.Sqrt(0.5 * (B - D) * (0.5 * (B - D)) + Height_C * Height_C);
			}
		}

		/// <summary>
		/// When an angle or percent is entered, L_A is the rafter over B/2: B 1100 at 45° gives
		/// sqrt(550² + 550²), about 777.8. Otherwise L_A is the raw L parameter, and setting L_A
		/// always writes to L.
		/// </summary>
		double L_A
		{
			get
			{
				if (ALFA_entered || PERCENT_entered)
					return L_A_FromSlope;
				else
					return Parameters["L"].Value;
			}
			set
			{
				Parameters["L"].Value = value;
			}

		}

		double HalfBase_A
		{
			get
			{
				return Height_A / Math.Tan(AlfaRadians);

			}
		}
		double HalfBase_C
		{
			get
			{
				return Height_C / Math.Tan(AlfaRadians);
			}
		}
		/// <summary>
		/// Builds a triangle of base B with its apex at mid-width and height L_A; it is built only
		/// when the west bezel is visible.
		/// </summary>
		void CreateP2()
		{
			double[] xy = new double[6];
			xy[0] = 0;
			xy[1] = 0;
			xy[2] = B;
			xy[3] = 0;
			xy[4] = 0.5 * B;
			xy[5] = L_A;
			BuildOutline(ALFA, xy, 90, 0, -B);
		}
		/// <summary>
		/// Uses five points when A equals B and the west bezel is shown, and six otherwise, adding
		/// a top corner at (C + Ax, L_A). The top steps down from L_A to L_C, and the last point
		/// moves in to Cx only when the east bezel is shown.
		/// </summary>
		void CreateP3()
		{
			double[] xy;
			if (MainRoofEnvelope && BezelWestVisible)
			{
				xy = new double[4 * 2 + 2];
				xy[0] = 0;
				xy[1] = 0;
				xy[2] = A + C;
				xy[3] = 0;
				if (BezelWestVisible)
					xy[4] = A + C - Ax;
				else
					xy[4] = A + C;

				xy[5] = L_A;
				xy[6] = C + Cx;
				xy[7] = L_C;
				if (BezelEastVisible)
					xy[8] = Cx;
				else
					xy[8] = 0;
				xy[9] = L_C;
			}
			else
			{
				xy = new double[6 * 2];
				xy[0] = 0;
				xy[1] = 0;
				xy[2] = A + C;
				xy[3] = 0;
				if (BezelWestVisible)
					xy[4] = A + C - Ax;
				else
					xy[4] = A + C;

				xy[5] = L_A;
				xy[6] = C + Ax;
				xy[7] = L_A;
				xy[8] = C + Cx;
				xy[9] = L_C;
				if (BezelEastVisible)
					xy[10] = Cx;
				else
					xy[10] = 0;
				xy[11] = L_C;

			}
			BuildOutline(ALFA, xy, 180, A + C, -B);
		}
		/// <summary>
		/// Builds a triangle of base B − D and height L_C, only when the east bezel is visible. For
		/// example, B 1100 and D 500 give a base of 600 with the apex at x 300.
		/// </summary>
		void CreateP4()
		{
			double[] xy = new double[6];
			xy[0] = 0;
			xy[1] = 0;
			xy[2] = B - D;
			xy[3] = 0;
			xy[4] = 0.5 * (B - D);
			xy[5] = L_C;
			BuildOutline(ALFA, xy, 270, C + A, -D);
		}
		/// <summary>
		/// The panel rises to L_C with its top-left corner always at −Cx. The top-right corner
		/// moves in to C − Cx when the east bezel is shown and stays at C otherwise.
		/// </summary>
		void CreateP5()
		{
			double[] xy = new double[4 * 2];
			if (BezelEastVisible)
			{
				xy[0] = 0;
				xy[1] = 0;
				xy[2] = C;
				xy[3] = 0;
				xy[4] = C - Cx;
				xy[5] = L_C;
				xy[6] = -Cx;
				xy[7] = L_C;
			}
			else
			{
				xy[0] = 0;
				xy[1] = 0;
				xy[2] = C;
				xy[3] = 0;
				xy[4] = C;
				xy[5] = L_C;
				xy[6] = -Cx;
				xy[7] = L_C;


			}
			BuildOutline(ALFA, xy, 0, A, -D);
		}
		/// <summary>
		/// The base is D, and the top steps from L_C at x (B + D)/2 to L_A at x B/2. B 1100 and D
		/// 500 give 800 and 550.
		/// </summary>
		void CreateP6()
		{
			double[] xy = new double[4 * 2];
			xy[0] = 0;
			xy[1] = 0;
			xy[2] = D;
			xy[3] = 0;
			xy[4] = D + 0.5 * (B - D);
			xy[5] = L_C;
			xy[6] = 0.5 * B;
			xy[7] = L_A;
			BuildOutline(ALFA, xy, 270, A, 0);
		}
		/// <summary>
		/// At least four panels are built, and six when both bezels are visible. The base call
		/// comes last, after every panel of this design exists.
		/// </summary>
		public override void PrepareOutlines()
		{
			CreateP1();
			if (BezelWestVisible)
				CreateP2();
			CreateP3();
			if (BezelEastVisible)
				CreateP4();
			CreateP5();
			CreateP6();
			base.PrepareOutlines();
		}
		public override RoofParameter WL { get { return Parameters["A"]; } }
		public override RoofParameter ML { get { return Parameters["B"]; } }
		public override double LfromSlope
		{
			get
			{
				// Rafter over the half width B/2, matching Height_A and L_A_FromSlope.
				return Math.Sqrt(0.25 * B * B + Height_A * Height_A);
			}
		}
		/// <summary>
		/// Edge positions are ten times the parameter values. A runs along the south edge from C·10
		/// to (A + C)·10, which is 5000 to 16000 for C 500 and A 1100, beside C at 0 to 5000.
		/// </summary>
		public override List<ParamMeasure> Measures()
		{
			var xList = base.Measures();
			xList.Add(new ParamMeasure
			{
				ParameterEdge = ParamEdge.South,
				MeasureType = MeasureType.InputParameter,
				Parameter = Parameters["A"],
				BeginEdge = C * 10,
				EndEdge = (A + C) * 10,
				MeasureValue = Parameters["A"].Value
			});
			xList.Add(new ParamMeasure
			{
				ParameterEdge = ParamEdge.East,
				MeasureType = MeasureType.InputParameter,
				Parameter = Parameters["B"],
				BeginEdge = 0,
				EndEdge = B * 10,
				MeasureValue = Parameters["B"].Value
			});
			xList.Add(new ParamMeasure
			{
				ParameterEdge = ParamEdge.South,
				MeasureType = MeasureType.InputParameter,
				Parameter = Parameters["C"],
				BeginEdge = 0,
				EndEdge = C * 10,
				MeasureValue = Parameters["C"].Value
			});
			xList.Add(new ParamMeasure
			{
				ParameterEdge = ParamEdge.West,
				MeasureType = MeasureType.InputParameter,
				Parameter = Parameters["D"],
				BeginEdge = 0,
				EndEdge = D * 10,
				MeasureValue = Parameters["D"].Value
			});
			// Only the first measure named L, and the first named HE, are repositioned; a name
			// with no matching measure is skipped.
			var l = xList.Where(w => w.Parameter.Name == "L").FirstOrDefault();
			if (l != null)
			{
				l.BeginEdge = 0;
				l.EndEdge = A * 10;
			}
			var he = xList.Where(w => w.Parameter.Name == "HE").FirstOrDefault();
			if (he != null)
			{
				he.BeginEdge = C * 10;
				he.EndEdge = 0;
			}

			return xList;
		}

	}
}
