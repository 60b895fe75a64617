/*
 * Runs a roof calculation for one ModernRoof whose calculator type is named as a string in
 * CalculationClass. The constructor finds and creates that calculator by reflection and localizes
 * the parameter descriptions. Build then drives the calculator through configure, validate,
 * recalculate and build. It keeps each parameter's LastValue as the last set of values that built
 * successfully, and rolls parameters back to it when validation or the build fails. SetCanvasSize
 * must be called with two non-zero sizes before Build if an SVG top view is wanted. Errors never
 * leave Build; they are written into SourceRoof.Error.
 */
using System;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;
using FENRANIA.WCFDomain.Helpers;

namespace FENRANIA.WCFDomain.Core.ModernRoofLib
{
    public class ModernRoofBuilder
    {
        private double canvasWidth;
        private double canvasHeight;
        private string langID;
        
        public DmdObject DmdObject { get; set; }

        public ModernRoofBuilder(ModernRoof roof, string langID)
        {
            this.langID = langID;

            // With an empty CalculationClass, SourceRoof stays null, so Build later returns at
            // once.
            if (!String.IsNullOrEmpty(roof.CalculationClass))
            {
                SourceRoof = roof;
                sourceRoofCalc = GetInstance(roof.CalculationClass);
                if (sourceRoofCalc != null)
                    sourceRoofCalc.LangID = langID;

                foreach (var param in roof.ParamsList)
                {
                    param.RoofParamDescription = Localization.LocalizedStrings.GetGlobalResourceString(param.RoofParamCode, langID);
                }

                // Gives RenderSvg an empty object to draw until Build replaces it with the
                // calculator's result.
                DmdObject = new DmdObject();
            }
        }

        public ModernRoof SourceRoof { get; set; }
        public bool IsAppleEnvironment { get; set; }

        private IModernRoofCalc sourceRoofCalc { get; set; }

        /// <summary>
        /// Both sizes must be non-zero. For example, SetCanvasSize(800, 0) leaves this false, and
        /// Build skips measures and rendering.
        /// </summary>
        private bool CanvasSizeDefined => (canvasHeight != 0.0 && canvasWidth != 0.0);

        public void SetCanvasSize(double width, double height)
        {
            canvasHeight = height;
            canvasWidth = width;
        }


        /// <summary>
        /// Tries Type.GetType first, then searches every assembly loaded in the AppDomain. Returns
        /// null if the name is not found or the type does not implement IModernRoofCalc. Activator
        /// needs a public parameterless constructor, and it runs from the builder's constructor,
        /// outside Build's catch.
        /// </summary>
        private static IModernRoofCalc GetInstance(string strFullyQualifiedName)
        {
            Type type = Type.GetType(strFullyQualifiedName);
            if (type != null)
                return Activator.CreateInstance(type) as IModernRoofCalc;
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = asm.GetType(strFullyQualifiedName);
                if (type != null)
                    return Activator.CreateInstance(type) as IModernRoofCalc;
            }

            return null;
        }

        public void Build()
        {
            if (SourceRoof == null)
                return;

            if (sourceRoofCalc == null)
                return;

            try
            {
                sourceRoofCalc.Configure(SourceRoof);

                var paramChanged = SourceRoof.GetParamHasChanged();
                // Invalid values go back to the last successful set before slopes are
                // recalculated, so the build uses consistent parameters.
                if (!sourceRoofCalc.CheckParamsValid(paramChanged))
                {
                    RollBackParams();
                }

                sourceRoofCalc.RecalculateSlopeParams();

                var res = sourceRoofCalc.BuildIt();
                if (res)
                {
                    DmdObject = sourceRoofCalc.DmdObject;
                    DmdObject.AnalyseEdges();
                    
                    sourceRoofCalc.PostSettings();

                    // Commits the current values as LastValue only after a successful build, so
                    // later rollbacks return to this state.
                    ApplyLastParams();
                    if (CanvasSizeDefined)
                    {
                        sourceRoofCalc.DescribeMeasures();
                        RenderSvg(SvgView.ViewTop, IsAppleEnvironment);
                    }
                }
                else
                {
                    RollBackParams();
                }

                if (SourceRoof.HasErrorsInParams())
                {
                    // Thrown here so the catch below records it with the message alone, while
                    // unexpected exceptions also get their stack trace.
                    throw new RoofParameterIvalidException(SourceRoof.AllParamErrors());
                }

            }
            catch(Exception err)
            {
                if(err is RoofParameterIvalidException)
                {
                    SourceRoof.Error = err.Message;
                }
                else
                {
                    SourceRoof.Error = err.Message + err.StackTrace;
                }
            }
        }


        public void RenderSvg(SvgView view, bool isAppleEnvironment)
        {
            IsAppleEnvironment = isAppleEnvironment;
            using (ModernSVGRenderer renderer = new ModernSVGRenderer(DmdObject, langID, IsAppleEnvironment))
            {
                renderer.SetSize(sourceRoofCalc, canvasWidth, canvasHeight);

                renderer.RenderSvg();
            }
        }

        /// <summary>
        /// Restores the values from the last successful Build.
        /// </summary>
        private void RollBackParams()
        {
            foreach (var param in SourceRoof.ParamsList)
            {
                param.Value = param.LastValue;
            }
        }

        public void MakeDefaultParams()
        {
            foreach (var param in SourceRoof.ParamsList)
            {
                param.Value = param.DefaultValue;
            }
        }

        private void ApplyLastParams()
        {
            foreach (var param in SourceRoof.ParamsList)
            {
                param.LastValue = param.Value;
            }
        }


    }
}
