using DemandCalcLib.Core.ObjectRepository;

namespace FENRANIA.WCFDomain.Core.RoofRepository
{
    /// <summary>
    /// Definiuje strone 
    /// </summary>
    public enum ParamEdge : byte { None, West, East, North, South, Scope, Height, Eaves }

    /// <summary>
    /// pozwala na rozpoznanie typu parametru <seealso cref="FENRANIA.WCFDomain.Core.ModernRoofLib.ModernRoofParam"/>
    /// <remarks>*NEW in 5.3</remarks>
    /// </summary>
    public enum MeasureType : byte { InputParameter, DependentMeasure }

    /// <summary>
    /// Groups roof parameters into sections for display.
    /// </summary>
    public enum RoofParameterGroupType { AngleSection, RoofMeasures, OptionalMeasures }

    public enum RoofParameterType { Common, InsteadOfSlope, Additional, Optional }

    /// <summary>
    /// Values of RoofParameterGroup.ParameterGroup; the main measures are group 1.
    /// </summary>
    public enum ParameterGroup { MAIN = 1 }

    /// <summary>
    /// The Potential members mark edges that may still turn into a bisector or joint, not confirmed
    /// ones.
    /// </summary>
    public enum RoofVergeType : byte
    {
        None,
        VergeHood,
        VergeWall,
        VergeBisector,
        PotentialBisector,
        VergeRidge,
        HalfVerge,
        PotentialJoint
    }
}
