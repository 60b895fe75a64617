/*
 * Maps roof data between the RoofDesign model and the RoofTypeJS transfer shape, and picks a
 * display colour for each edge type. Going to RoofDesign, parameter groups are flattened into two
 * dictionaries: group visibility keyed by group code, and parameter values keyed by parameter
 * name. Going back, each group and parameter is copied field by field.
 */
using FENRANIA.Localization;
using FENRANIA.WCFDomain.Core.RoofRepository;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;

namespace FENRANIA.WCFDomain.Helpers
{
    public static class RoofDesignConverter
    {
        public static string EdgeColor(byte edgeType)
        {
            // Support, KneeWall or EtherGutter bits win over the rest of the type and give the
            // side colour. Only after that is the whole byte matched as one RoofEdgeUnifiedType
            // value, and unmatched values fall to the default grey.
            if (MathAlgorithms.IsBitSet(edgeType, (byte)RoofEdgeType.Support) || MathAlgorithms.IsBitSet(edgeType, (byte)RoofEdgeType.KneeWall) || MathAlgorithms.IsBitSet(edgeType, (byte)RoofEdgeType.EtherGutter))
            {
                return "#6495ED";
            }
            switch ((RoofEdgeUnifiedType)edgeType)
            {
                case RoofEdgeUnifiedType.Eaves:
                    return "#F39C12";
                case RoofEdgeUnifiedType.Ridge:
                    return "#2ECC71";
                case RoofEdgeUnifiedType.Side:
                case RoofEdgeUnifiedType.SideLeft:
                case RoofEdgeUnifiedType.SideRight:
                    return "#6495ED";
                case RoofEdgeUnifiedType.Basket:
                    return "#DE3163";
                case RoofEdgeUnifiedType.All:
                    return "#000000"; // black color
                default:
                    return "#85929E";
            }
        }

        public static RoofDesign ToRoofDesign(this RoofTypeJS roof)
        {
            var ParameterValues = new System.Collections.Generic.Dictionary<string, double>();
            var ParameterGroupVisible = new System.Collections.Generic.Dictionary<string, bool>();

            // Dictionary.Add throws on a repeated key, so group codes must be unique. Parameter
            // names must be unique across all groups, not only within one.
            foreach (var group in roof.ParameterGroups)
            {
                ParameterGroupVisible.Add(group.GroupCode, group.GroupVisible);

                foreach (var p in group.Parameters)
                {
                    ParameterValues.Add(p.Name, p.Value);
                }
            }

            return new RoofDesign(roof.Code, ParameterValues, ParameterGroupVisible);
        }

        /// <summary>
        /// Same flattening as ToRoofDesign, but the values are applied to an existing design
        /// through SetInitials instead of a new one.
        /// </summary>
        public static void FromRoofTypeJS(this RoofDesign roof, RoofTypeJS roofjs)
        {
            var ParameterValues = new System.Collections.Generic.Dictionary<string, double>();
            var ParameterGroupVisible = new System.Collections.Generic.Dictionary<string, bool>();

            foreach (var group in roofjs.ParameterGroups)
            {
                ParameterGroupVisible.Add(group.GroupCode, group.GroupVisible);

                foreach (var p in group.Parameters)
                {
                    ParameterValues.Add(p.Name, p.Value);
                }
            }
            roof.SetInitials(ParameterValues, ParameterGroupVisible);
        }


        public static RoofTypeJS ToRoofTypeJS(this RoofDesign roof)
        {
            var groups = new System.Collections.Generic.List<ParameterGroupJS>();

            foreach (var group in roof.ParameterGroups)
            {
                var newGroup = new ParameterGroupJS();
                newGroup.GroupName = group.ParameterGroupName;
                newGroup.GroupNum = group.ParameterGroup;
                newGroup.GroupCode = group.ParameterGroupCode;
                newGroup.GroupType = (int)group.ParameterGroupType;
                newGroup.GroupVisible = group.ParameterGroupVisible;
                newGroup.Parameters = new System.Collections.Generic.List<ParameterJS>();

                foreach (var param in group.Parameters)
                {
                    newGroup.Parameters.Add(new Zalrator.BLL.DCalc.Model.ParameterJS()
                    {
                        Type = (int)param.Type,
                        Name = param.Name,
                        Id = param.ID,
                        Value = param.Value,
                        Description = param.ParameterTooltip,
                        Url = param.UrlPart,
                        Uom = param.Uom
                    });
                }

                groups.Add(newGroup);
            }

            // Name is looked up from the resources by RoofCode, and ClassName is the full runtime
            // type name of the design.
            return new RoofTypeJS()
            {
                Code = roof.RoofCode,
                Name = LocalizedStrings.GetGlobalResourceString(roof.RoofCode),
                ParameterGroups = groups,
                ClassName = roof.GetType().ToString(),
                Url = roof.URL,
                Id = roof.Id
            };
        }
    }
}
