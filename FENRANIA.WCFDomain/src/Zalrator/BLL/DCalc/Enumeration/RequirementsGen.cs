/*
 * Runs the optimizer chosen by a layer's material definition and collects error texts. Optimizers
 * are created by reflection from the definition's class name and cached by definition ID in
 * Optimizers. Repeated calls therefore reuse one instance, which gets a back-reference to this
 * generator. Arguments given to the two-parameter overload are stored and also used by later
 * one-parameter calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalrator.BLL.DCalc.Model;
using FENRANIA.WCFDomain.Enumerations;
using System.Windows;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class RequirementsGen
    {
        /// <summary>
        /// Cleared at the start of each single-layer calculation.
        /// </summary>
        private List<string> errors = new List<string>();        
        private List<BatchOptimizationParams> requirementsArguments;
        protected string materialSystemCode;
        protected List<OptBase> optimizers;
        protected ReqItemFactory operationFactory;
        private DmdObject demandObjectField;

        public List<string> Errors
        {
            get { return errors; }
        }

        public RequirementsGen(DmdObject dmdObjects)
        {
            demandObjectField = dmdObjects;
            optimizers = new List<OptBase>();
        }

        public DmdObject DemandObject
        {
            get { return demandObjectField; }
            set { demandObjectField = value; }
        }

        public DmdMaterialSystem MaterialSystem
        {
            get { return demandObjectField.DmdMaterialSystem; }
        }

        public virtual bool CalculateRequirements(DmdOutlinesLayer selectOutlineLayer, List<BatchOptimizationParams> arguments)
        {
            // The arguments stay stored after the call, so later one-parameter calls pass these
            // same arguments, or null if none were ever given.
            requirementsArguments = arguments;
            return CalculateRequirements(selectOutlineLayer);
        }

        /// <summary>
        /// Returns true when the optimizer succeeds and no error is recorded; the reasons for false
        /// are in Errors.
        /// </summary>
        public virtual bool CalculateRequirements(DmdOutlinesLayer selectOutlineLayer)
        {
            bool result = false;
            errors.Clear();
            try
            {
                OptimizingProduct optProd = selectOutlineLayer.OptimizingProductRef;
                OptBase optimizer = GetOptimizer(optProd.DmdMaterialDefinitionID.Value);
                // On failure the message is added and then thrown. The catch adds ex.Message as
                // well, so Errors holds the text twice.
                if (!optimizer.Optimize(selectOutlineLayer, requirementsArguments))
                {
                    errors.Add("Błąd optymalizacji");
                    throw new Exception("Błąd optymalizacji");
                }
                // An empty requirements list copies the layer's recommendations into Errors, which
                // makes the result false whenever any exist.
                if (optimizer.RequirementsList.Count == 0)
                    errors.AddRange(selectOutlineLayer.OptimizationRecomendations);
                result = errors.Count == 0;
            }
            catch (Exception ex)
            {
                errors.Add(ex.Message);
                result = false;
            }
            return result;
        }

        public List<OptBase> Optimizers
        {
            get { return optimizers; }
            set { optimizers = value; }
        }

        internal DmdMaterialDefinition GetMaterialDef(int materialDefID)
        {
            // Searches the material system by ID and throws rather than returning null when none
            // matches.
            DmdMaterialDefinition def = MaterialSystem.DmdMaterialDefinitions.FirstOrDefault(p => p.DmdMaterialDefinitionID == materialDefID);
            if (def == null)
            {
                throw new Exception($"Definicja optymalizacji ID='{materialDefID}' niezleziona!");
            }
            return def;
        }

        internal OptBase GetOptimizer(int materialDefID)
        {
            DmdMaterialDefinition def = GetMaterialDef(materialDefID);
            // Reuses the optimizer cached for this definition ID, if there is one.
            OptBase baseOpt = this.optimizers.FirstOrDefault(p => p.MaterialDefID == def.DmdMaterialDefinitionID);
            if (baseOpt == null)
            {
                // The type name is this namespace plus OptimizationClass. Type.GetType ignores
                // case and throws when the type is not found, and the cast throws unless the type
                // derives from OptBase.
                baseOpt = (OptBase)Activator.CreateInstance(Type.GetType("Zalrator.BLL.DCalc.Enumeration." + def.OptimizationClass, true,true));
                baseOpt.MaterialDefID = def.DmdMaterialDefinitionID;
                // Gives the optimizer a back-reference to the generator that created it.
                baseOpt.RGO = this;
                optimizers.Add(baseOpt);
            }
            return baseOpt;
        }
    }
}
