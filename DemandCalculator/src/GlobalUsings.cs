// DemandCalculator.Core.Math and Zalrator's RoofEdgeType clash with System.Math and
// DemandCalculator.Core.RoofEdgeType where both namespaces are imported. Outside the
// DemandCalculator.Core namespace these mean the System and Zalrator types.
global using Math = System.Math;
global using RoofEdgeType = Zalrator.BLL.DCalc.Enumeration.RoofEdgeType;
