/*
 * Computes panel outlines and dimension measures for a roof with widths B and D and lengths A and
 * C, using the same slope and length formulas as RoofDesignB. The two bezel groups swap roles
 * here: east visibility adds P2 and selects the limit for A, while west visibility adds P4. The
 * slope is the entered ALFA or is derived from L, and derived heights, runs and rafter lengths are
 * recomputed on each read for the CreateP methods. PrepareOutlines always builds P1, P3, P5 and P6
 * before calling the base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENRANIA.Localization;

namespace FENRANIA.WCFDomain.Core.RoofRepository
{
	public class RoofDesignP : RoofDesign
	{
		public RoofDesignP()
			: base()
		{
			// Sets Id to 2 and the roof code to ROOFP. The other constructor passes everything to
			// the base and sets neither.
			Id = 2;
			RoofCode = "ROOFP";
		}
		public RoofDesignP(string roofCode, Dictionary<string, double> initialParamValues, Dictionary<string, bool> initialGroups)
			: base(roofCode, initialParamValues, initialGroups)
		{
		}
		/// <summary>
		/// This must follow the base call, since it indexes B and the ROOFMEASURES group. Both
		/// bezel groups start visible, B starts at 1100, and C and D start at 500.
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
		/// HA is half of B + D times the slope tangent, so B 1100, D 500 and ALFA 45 give 800. HC
		/// is then 550 − 800 = −250, and LC squares it: sqrt(250² + 250²), about 353.6.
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
		/// An entered angle gives tan(ALFA)·B/2. Otherwise the height is sqrt(L² − B²/4), so L 700
		/// and B 1100 give about 433. L below B/2 would make the root negative, and CheckParameters
		/// rejects that case.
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
		/// Takes the tangent of ALFA, or of ALFAfromL when no angle is entered, times (B − D)/2. B
		/// 1100, D 500 and 45° give 300.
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
		/// With B/2 positive, Atan2 returns end unchanged, so the result is asin(height / L) in
		/// degrees: L 700 and B 1100 give about 38.2°.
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
		/// Ax and HalfBase_A divide Height_A by tan(ALFA), which gives B/2 when an angle is entered
		/// (550 for B 1100). Cx does the same for Height_C and gives 300.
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
		/// Each failing rule sets Result to false and appends a line. The rules on L, C, D and B
		/// are as in RoofDesignB, but here the east bezel chooses the limit for A. When visible, A
		/// must reach twice the rounded-up half-base; when hidden, the rounded-up half-base. At 45°
		/// with B 1100 these are 1100 and 550.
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
			if (BezelEastVisible && 2.0 * Math.Ceiling(this.HalfBase_A) > this.A)
			{
				k.Result = false;
				k.ErrorMesage += string.Format(DataTranslation.RDC_PAR1CANNOTBELESSTHANPAR2, "A", HalfBase_A * 2) + Environment.NewLine;
			}

			if (!BezelEastVisible && Math.Ceiling(this.HalfBase_A) > this.A)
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
		/// Compares A and B with exact floating-point equality; any difference leads to the
		/// non-main branches of CreateP1 and CreateP3.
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
		/// When A equals B and the east bezel is shown, the panel is a triangle ending at (C + A −
		/// Ax, L_A). Otherwise the top edge runs back to (C + Ax, L_A). For a non-main envelope
		/// with the east bezel, C 500, A 1500 and Ax 550 give top points at 1450 and 1050.
		/// BuildOutline gets zero offsets here.
		/// </summary>
		void CreateP1()
		{
			double[] xy;

			if (MainRoofEnvelope)
			{
				if (BezelEastVisible)
					xy = new double[6];
				else
					xy = new double[8];
				xy[0] = C;
				xy[1] = 0;
				xy[2] = C + A;
				xy[3] = 0;
				if (BezelEastVisible)
				{
					xy[4] = C + A - Ax;
					xy[5] = L_A;
				}
				else
				{
					xy[4] = C + A;
					xy[5] = L_A;
					xy[6] = C + Ax;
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
				if (BezelEastVisible)
				{
					xy[4] = C + A - Ax;
					xy[5] = L_A;
				}
				else
				{
					xy[4] = C + A;
					xy[5] = L_A;
				}

				xy[6] = C + Ax;
				xy[7] = L_A;

			}
			BuildOutline(ALFA, xy, 0, 0, 0);
		}
		/// <summary>
		/// L_A_FromSlope is the rafter over B/2 (about 777.8 for B 1100 at 45°). L_C is the rafter
		/// over (B − D)/2 (about 424.3 for D 500).
		/// </summary>
		double L_A_FromSlope
		{
			get
			{
				return Math.Sqrt(0.5 * B * (0.5 * B) + Height_A * Height_A);
			}
		}
		double L_C
		{
			get
			{
				return Math.Sqrt(0.5 * (B - D) * (0.5 * (B - D)) + Height_C * Height_C);
			}
		}

		/// <summary>
		/// The slope-based length is used when an angle or percent is entered, and the raw L
		/// otherwise. The setter always writes to L.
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
		/// Builds a triangle of base B with its apex at B/2 and height L_A; it is built only when
		/// the east bezel is visible.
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
			BuildOutline(ALFA, xy, 270, C + A, 0);
		}
		/// <summary>
		/// Uses five points when A equals B and the east bezel is shown, and six otherwise, adding
		/// (A − Ax, L_A). The right side rises to L_C and moves in by Cx only with the west bezel.
		/// The last point sits at x Ax with the east bezel and at 0 without it.
		/// </summary>
		void CreateP3()
		{
			double[] xy;
			if (MainRoofEnvelope && BezelEastVisible)
			{
				xy = new double[4 * 2 + 2];
				xy[0] = 0;
				xy[1] = 0;
				xy[2] = A + C;
				xy[3] = 0;
				if (BezelWestVisible)
					xy[4] = A + C - Cx;
				else
					xy[4] = A + C;

				xy[5] = L_C;
				xy[6] = A - Cx;
				xy[7] = L_C;
				if (BezelEastVisible)
					xy[8] = Ax;
				else
					xy[8] = 0;
				xy[9] = L_A;
			}
			else
			{
				xy = new double[6 * 2];
				xy[0] = 0;
				xy[1] = 0;
				xy[2] = A + C;
				xy[3] = 0;
				if (BezelWestVisible)
					xy[4] = A + C - Cx;
				else
					xy[4] = A + C;

				xy[5] = L_C;
				xy[6] = A - Cx;
				xy[7] = L_C;
				xy[8] = A - Ax;
				xy[9] = L_A;
				if (BezelEastVisible)
					xy[10] = Ax;
				else
					xy[10] = 0;
				xy[11] = L_A;

			}
			BuildOutline(ALFA, xy, 180, A + C, -B);
		}
		/// <summary>
		/// Builds a triangle of base B − D and height L_C, only when the west bezel is visible. B
		/// 1100 and D 500 give a base of 600 with the apex at 300.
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
			BuildOutline(ALFA, xy, 90, 0, -B);
		}
		/// <summary>
		/// The third point is always (C + Cx, L_C). The fourth lies at x Cx with the west bezel and
		/// at 0 otherwise.
		/// </summary>
		void CreateP5()
		{
			double[] xy = new double[4 * 2];
			if (BezelWestVisible)
			{
				xy[0] = 0;
				xy[1] = 0;
				xy[2] = C;
				xy[3] = 0;
				xy[4] = C + Cx;
				xy[5] = L_C;
				xy[6] = Cx;
				xy[7] = L_C;
			}
			else
			{
				xy[0] = 0;
				xy[1] = 0;
				xy[2] = C;
				xy[3] = 0;
				xy[4] = C + Cx;
				xy[5] = L_C;
				xy[6] = 0;
				xy[7] = L_C;


			}
			BuildOutline(ALFA, xy, 0, 0, -D);
		}
		/// <summary>
		/// The base is D, with top points at x D − B/2 on L_A and −(B − D)/2 on L_C. B 1100 and D
		/// 500 give −50 and −300.
		/// </summary>
		void CreateP6()
		{
			double[] xy = new double[4 * 2];
			xy[0] = 0;
			xy[1] = 0;
			xy[2] = D;
			xy[3] = 0;
			xy[4] = D - 0.5 * B;
			xy[5] = L_A;
			xy[6] = -0.5 * (B - D);
			xy[7] = L_C;
			BuildOutline(ALFA, xy, 90, C, -D);
		}
		/// <summary>
		/// The east bezel gates P2 and the west bezel gates P4, so four to six panels are built
		/// before the base call.
		/// </summary>
		public override void PrepareOutlines()
		{
			CreateP1();
			if (BezelEastVisible)
				CreateP2();
			CreateP3();
			if (BezelWestVisible)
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
				// Rafter over the half width B/2, matching Height_A.
				return Math.Sqrt(0.25 * B * B + Height_A * Height_A);
			}
		}
		/// <summary>
		/// Edge positions are ten times the parameter values. For example, C 500 and A 1100 put A
		/// on the south edge from 5000 to 16000.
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
			// Only the first L measure and the first HE measure are moved; a measure that is not
			// found is left out.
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
