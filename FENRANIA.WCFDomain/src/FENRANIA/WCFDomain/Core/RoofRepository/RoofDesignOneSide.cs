/*
 * Treats a single-slope roof as one rectangular panel of width A and length L, with a rise over
 * the full run B taken from the angle ALFA. PrepareOutlines builds that rectangle and then calls
 * the base. CheckParameters adds rules for negative values, for the slope range and for L compared
 * with B.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using FENRANIA.Localization;

namespace FENRANIA.WCFDomain.Core.RoofRepository
{
	[DataContract(IsReference = true)]
	public class RoofDesignOneSide : RoofDesign
	{
		public RoofDesignOneSide()
			: base()
		{
			MultiSlopes = false;
		}
		public RoofDesignOneSide(string roofCode, Dictionary<string, double> initialParamValues, Dictionary<string, bool> initialGroups)
			: base(roofCode, initialParamValues, initialGroups)
		{
			MultiSlopes = false;
		}
		protected override void CreateParameterGroupsCollection()
		{
			base.CreateParameterGroupsCollection();
		}
		protected override void CreateParameterCollection()
		{
			base.CreateParameterCollection();
			// Only the value of B changes to 800; its DefaultValue is not touched here.
			Parameters["B"].Value = 800;
		}
		public override double LfromSlope
		{
			get
			{
				return Math.Sqrt(B * B + Height * Height);
			}
		}
		/// <summary>
		/// Takes the rise over the full run B: B 800 at 30° gives about 461.9. LfromSlope then
		/// gives sqrt(800² + 461.9²), about 923.8.
		/// </summary>
		public override double Height
		{
			get
			{
				var alfa = ALFA * (Math.PI / 180);
				return B * Math.Tan(alfa);
			}
		}
		/// <summary>
		/// Lists the corners counter-clockwise from the origin. The length side uses the L
		/// parameter directly, not LfromSlope.
		/// </summary>
		double[] FlatI()
		{
			double[] xy = new double[2 * 2 * 2];
			int i = 0;
			xy[i++] = 0;
			xy[i++] = 0;
			xy[i++] = A;
			xy[i++] = 0;
			xy[i++] = A;
			xy[i++] = L;
			xy[i++] = 0;
			xy[i++] = L;
			return xy;
		}
		/// <summary>
		/// Each negative value in a visible group appends its own message, so the same text can
		/// appear several times. The range of 0 to under 65° applies only when a slope is entered,
		/// and L must be at least B only when none is entered.
		/// </summary>
		public override ParameterCheckResult CheckParameters()
		{
			var xd = base.CheckParameters();
			foreach (var xp in Parameters)
			{
				if (xp.RoofParameterGroup.ParameterGroupVisible)
					if (xp.Value < 0)
					{
						xd.Result = false;
						xd.ErrorMesage += DataTranslation.RDC_VALUEMUSTBEPOSITIVE + Environment.NewLine;
					}

			}
			if (ALFA_entered || PERCENT_entered)
			{
				if (ALFA >= 65 || ALFA < 0)
				{
					xd.Result = false;
					xd.ErrorMesage += DataTranslation.RDC_SLOPEMUSTBELESSTHEN65 + Environment.NewLine;
				}
			}

			if (!ALFA_entered && !PERCENT_entered && L < B)
			{
				xd.Result = false;
				xd.ErrorMesage += string.Format(DataTranslation.RDC_PAR1CANNOTBELESSTHANPAR2, Parameters["L"].Name, Parameters["B"].Name) + Environment.NewLine;
			}
			return xd;
		}
		/// <summary>
		/// With a positive B, Atan2 returns end itself, the angle whose sine is the rise over L. L
		/// 1000 and B 800 give asin(600 / 1000), about 36.9°.
		/// </summary>
		public override double ALFAfromL
		{
			get
			{
				double end = Math.Asin(Math.Sqrt(L * L - B * B) / L);
				return Math.Atan2(B * Math.Tan(end), B) * (180 / Math.PI);
			}
		}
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

		public override void PrepareOutlines()
		{
			double[] xy = FlatI();
			if (xy != null)
				BuildOutline(ALFA, xy, 180, A, -B);
			base.PrepareOutlines();
		}
		/// <summary>
		/// Edge positions are ten times the values: A is placed on the north edge and B on the east
		/// edge, both starting at 0.
		/// </summary>
		public override List<ParamMeasure> Measures()
		{
			var xList = base.Measures();
			xList.Add(new ParamMeasure
			{
				ParameterEdge = ParamEdge.North,
				MeasureType = MeasureType.InputParameter,
				Parameter = Parameters["A"],
				BeginEdge = 0,
				EndEdge = A * 10,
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
			return xList;
		}

	}
}
