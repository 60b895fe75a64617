/*
 * Holds the end points of the dimension line for one roof parameter and its edge range. The _Cal
 * and Calculated getters scale each coordinate by 10, so X1 = 12.5 gives 125. EdgeLength is
 * |EndEdge − BeginEdge|, so the order of the two edges does not matter.
 */
using System;

namespace FENRANIA.WCFDomain.Core.RoofRepository
{    
    /// <summary>
    /// Wymiar parametru
    /// </summary>
    public class ParamMeasure 
    {        
        public double X1 { get; set; }
        public double X1Calculated { get { return X1 * 10; } }
        public double Y1 { get; set; }
        public double Y1_Cal { get { return Y1 * 10; } }
        
        public double X2 { get; set; }
        public double X2_Cal { get { return X2 * 10; }}
        public double Y2 { get; set; }        
        public double Y2_Cal { get { return Y2 * 10; } }

        public double BeginEdge { get; set; }
        public double EndEdge { get; set; }

        public double EdgeLength { get { return Math.Abs(EndEdge - BeginEdge); } }

        public bool Visible { get; set; } = true;        
        
        public RoofParameter Parameter { get; set; }        
        public double MeasureValue { get; set; }
        
        public MeasureType MeasureType { get; set; }
       
        public ParamEdge ParameterEdge { get; set; }        
    }
}
