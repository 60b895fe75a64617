/*
 * Builds the catalogue of parameter-driven roof templates for one instance. GetModernRoofsList
 * picks a private list by instance ID, and each entry comes from a factory method. Every factory
 * creates a ModernRoof with the same preset eave, fasade and soffit values and stores the runtime
 * type name of its calculation class. It lets that class fill in the parameter list, then changes
 * chosen values and defaults through the ModernRoofExtensions setters; some factories also call
 * Configure. The order is required: the setters throw ParameterValueException for a code that is
 * not yet in ParamsList, so InitializeParameters must run first. Every call builds new objects, so
 * no roof is shared between calls or callers.
 */
using System.Collections.Generic;
using FENRANIA.WCFDomain.Core.RoofLib;

namespace FENRANIA.WCFDomain.Core.ModernRoofLib
{
    /// <summary>
    /// Holds no fields; all state lives in the ModernRoof objects that the factories return.
    /// </summary>
    public static class ModernRoofLibrary
    {
        /// <summary>
        /// pobranie wszystkich tworzonych w oparciu o parametry dachow
        /// </summary>
        /// <returns></returns>
        public static List<ModernRoof> GetModernRoofsList( string instanceID = "almenia", string langID = "pl-PL")
        {
            // A null instance is treated as "almenia" because the default parameter value only
            // covers an omitted argument, not an explicit null.
            instanceID = instanceID ?? "almenia";
            // A new list is made on each call, so a caller can add to it or remove from it without
            // affecting other callers.
            List<ModernRoof> roofs = new List<ModernRoof>();

            // The match is an exact, case-sensitive string comparison, so "Almenia" or "LANLALIX"
            // falls through to the default branch.
            switch (instanceID)
            {
                case "almenia":
                    roofs.AddRange(AlmeniaModernRoofsList(langID));
                    break;

                case "lanlalix":
                    roofs.AddRange(LanlalixModernRoofList(langID));
                    break;

                // An unknown instance ID is not an error: the method returns an empty list.
                default:
                    break;
            }

            return roofs;
        }

        /// <summary>
        /// dostepne dachy dla srodowiska almenia
        /// </summary>
        /// <returns></returns>
        private static List<ModernRoof> AlmeniaModernRoofsList(string langID)
        {
            // The mono roof is built by the same RoofMono1 factory that the lanlalix list uses,
            // but each call makes a separate ModernRoof.
            return new List<ModernRoof>()
            {
                //DP
                RoofMono1(langID)
            };
        }

        /// <summary>
        /// dostepne dachy dla srodowiska lanlalix
        /// </summary>
        /// <returns></returns>
        private static List<ModernRoof> LanlalixModernRoofList(string langID)
        {
            // The entries are returned in the order written here, ten roofs in all, each built
            // anew by its factory.
            return new List<ModernRoof>()
            {
                //DP
                RoofMono1(langID),
                RoofTwoSide1(langID),
                //DPOSC
                RoofEnvelope1(langID),
                RoofEnvelope2(langID),
                RoofG4(langID),
                RoofG5(langID),
                RoofL1(langID),
                RoofL2(langID),
                RoofG1(langID),
                RoofG2(langID)
            };
        }

        /// <summary>
        /// daszek lanlalix jednospadowy 
        /// </summary>
        /// <returns></returns>
        private static ModernRoof RoofMono1(string langID)
        {
            // The calculation object is used only here, to set up parameters and to supply its
            // type name for CalculationClass; it is not kept on the roof.
            ModernRoofMono calcLib = new ModernRoofMono();

            // LangID is set in the initializer, before InitializeParameters runs, so code that
            // reads roof.LangID during initialization sees the requested language. AddControlParam
            // and AddSlopeParam read it to look up descriptions.
            ModernRoof roof = new ModernRoof("ROOFMONO1")
            {
                LangID = langID,
                CalculationClass = calcLib.GetType().ToString(),
                EaveDepth = 60,
                FasadeHeight = 300,
                SoffitJointType = 1,
                SoffitMountingMethod = 1
            };

            // After this call ParamsList holds the codes that later setters and ParValue lookups
            // depend on; this roof keeps every value and default exactly as initialization set
            // them.
            calcLib.InitializeParameters(roof, langID);

            return roof;
        }

        /// <summary>
        /// daszek lanlalix byk
        /// </summary>
        /// <returns></returns>
        private static ModernRoof RoofL1(string langID)
        {
           // The L-shaped calculation class is shared by ROOFL1 and ROOFL2; each factory then
           // overrides a different set of parameters.
           ModernRoofL calcLib = new ModernRoofL();

            ModernRoof roof = new ModernRoof("ROOFL1")
            {
                 LangID = langID,
                 CalculationClass = calcLib.GetType().ToString(),
                 EaveDepth = 60,
                FasadeHeight = 300,
                SoffitJointType = 1,
                SoffitMountingMethod = 1
            };

            calcLib.InitializeParameters(roof, langID);
            // Each SetParValue and SetDefaultParValue pair has the same effect as
            // SetParValueAndDefault. LastValue is left unchanged, and GetParamHasChanged compares
            // Value with LastValue, so whether these parameters count as changed depends on what
            // initialization put in LastValue.
            roof.SetParValue("A", 1200);
            roof.SetDefaultParValue("A", 1200);
            roof.SetParValue("C", 500);
            roof.SetDefaultParValue("C", 500);
            roof.SetParValue("D", 500);
            roof.SetDefaultParValue("D", 500);
            roof.SetParValue("L", 300);
            roof.SetDefaultParValue("L", 300);
            // ROOFL1 does not call Configure, unlike ROOFL2.
            return roof;
        }
        /// <summary>
        /// daszek lanlalix j
        /// </summary>
        /// <returns></returns>
        private static ModernRoof RoofL2(string langID)
        {
            ModernRoofL calcLib = new ModernRoofL();

            ModernRoof roof = new ModernRoof("ROOFL2")
            {
                LangID = langID,
                CalculationClass = calcLib.GetType().ToString(),
                EaveDepth = 60,
                FasadeHeight = 300,
                SoffitJointType = 1,
                SoffitMountingMethod = 1
            };

            calcLib.InitializeParameters(roof, langID);
            
            // Parameter A is not touched here, so it keeps the value and default from
            // initialization.
            roof.SetParValue("C", 500);
            roof.SetDefaultParValue("C", 500);
            roof.SetParValue("D", 500);
            roof.SetDefaultParValue("D", 500);
            // These calls write Value and DefaultValue in one step, the same result as the paired
            // calls above.
            roof.SetParValueAndDefault("E", 500);
            roof.SetParValueAndDefault("F", 500);
            roof.SetParValue("L", 350);
            roof.SetDefaultParValue("L", 350);
            // SetInitParControlValue writes 1 into Value, LastValue and DefaultValue. The flag
            // therefore starts at its default, and GetParamHasChanged does not report it.
            roof.SetInitParControlValue("SLOPEONRIGHT", true);
            roof.SetInitParControlValue("SLOPEONDOWN", true);
            // Configure runs last, so it sees the final control flags and dimensions rather than
            // the values from initialization.
            calcLib.Configure(roof);
            return roof;
        }
        /// <summary>
        /// daszek lanlalix g
        /// </summary>
        /// <returns></returns>
        private static ModernRoof RoofG1(string langID)
        {
            ModernRoofG calcLib = new ModernRoofG();

            ModernRoof roof = new ModernRoof("ROOFG1")
            {
                LangID = langID,
                CalculationClass = calcLib.GetType().ToString(),
                EaveDepth = 60,
                FasadeHeight = 300,
                SoffitJointType = 1,
                SoffitMountingMethod = 1
            };

            calcLib.InitializeParameters(roof, langID);
            // Both bay flags are switched on before any dimension is set. The setters below only
            // assign values, so this order does not affect them.
            roof.SetInitParControlValue("BAYDOWN", true);
            roof.SetInitParControlValue("BAYUP", true);
            // All values are written first and all defaults afterwards. Each setter touches a
            // different field, so the end state is the same as writing them in pairs.
            roof.SetParValue("A", 1400);
            roof.SetParValue("AU", 400);
            roof.SetParValue("CU", 500);
            roof.SetParValue("AD", 400);
            roof.SetParValue("CD", 500);
            roof.SetParValue("GD1", 250);
            roof.SetParValue("GD2", 250);
            roof.SetParValue("GU1", 250);
            roof.SetParValue("GU2", 250);
            roof.SetDefaultParValue("A", 1400);
            roof.SetDefaultParValue("AU", 400);
            roof.SetDefaultParValue("CU", 500);
            roof.SetDefaultParValue("AD", 400);
            roof.SetDefaultParValue("CD", 500);
            roof.SetDefaultParValue("GD1", 250);
            roof.SetDefaultParValue("GD2", 250);
            roof.SetDefaultParValue("GU1", 250);
            roof.SetDefaultParValue("GU2", 250);
            return roof;
        }
        /// <summary>
        /// daszek lanlalix h 3
        /// </summary>
        /// <returns></returns>
        private static ModernRoof RoofG4(string langID)
        {
            // ROOFG4 switches on only BAYDOWN. BAYUP keeps its state from initialization.
            ModernRoofG calcLib = new ModernRoofG();

            ModernRoof roof = new ModernRoof("ROOFG4")
            {
                LangID = langID,
                CalculationClass = calcLib.GetType().ToString(),
                EaveDepth = 60,
                FasadeHeight = 300,
                SoffitJointType = 1,
                SoffitMountingMethod = 1
            };

            calcLib.InitializeParameters(roof, langID);
            roof.SetInitParControlValue("BAYDOWN", true);

            // Both down-side and up-side dimensions are given here, including those for the up
            // side whose flag was not changed.
            roof.SetParValueAndDefault("FD", 300);
            roof.SetParValueAndDefault("GD1", 250);
            roof.SetParValueAndDefault("GD2", 250);
            roof.SetParValueAndDefault("CD", 300);
            roof.SetParValueAndDefault("ED", 150);
            roof.SetParValueAndDefault("FU", 300);
            roof.SetParValueAndDefault("GU1", 250);
            roof.SetParValueAndDefault("GU2", 250);
            roof.SetParValueAndDefault("CU", 300);
            roof.SetParValueAndDefault("EU", 150);
            
            // No Configure call is made for this roof.
            return roof;
        }
        /// <summary>
        /// daszek lanlalix h 4 i lanlalix h
        /// </summary>
        /// <returns></returns>
        private static ModernRoof RoofG5(string langID)
        {
            ModernRoofG calcLib = new ModernRoofG();

            ModernRoof roof = new ModernRoof("ROOFG5")
            {
                LangID = langID,
                CalculationClass = calcLib.GetType().ToString(),
                EaveDepth = 60,
                FasadeHeight = 300,
                SoffitJointType = 1,
                SoffitMountingMethod = 1
            };

            calcLib.InitializeParameters(roof, langID);

            // On top of both bays, SLOPEONLEFT is switched on; ROOFG4 and ROOFG1 leave this flag
            // as initialized.
            roof.SetInitParControlValue("BAYDOWN", true);
            roof.SetInitParControlValue("BAYUP", true);
            roof.SetInitParControlValue("SLOPEONLEFT", true);

            roof.SetParValue("A", 1400);
            roof.SetDefaultParValue("A", 1400);

           roof.SetParValue("FD", 350);
           roof.SetDefaultParValue("FD", 350);
            
            roof.SetParValue("AD", 400);
            roof.SetDefaultParValue("AD", 400);

            roof.SetParValue("GD1", 250);
           roof.SetDefaultParValue("GD1",250);
            roof.SetParValue("GD2",250);
           roof.SetDefaultParValue("GD2",250);

          roof.SetParValue("GU1",250);
         roof.SetDefaultParValue("GU1",250);
            roof.SetParValue("GU2", 250);
          roof.SetDefaultParValue("GU2", 250);

            roof.SetParValue("AU", 400);
            roof.SetDefaultParValue("AU",400);

            roof.SetParValue("CD", 300);
            roof.SetDefaultParValue("CD", 300);
            return roof;
        }
        /// <summary>
        /// lanlalix h 2
        /// </summary>
        /// <param name="langID"></param>
        /// <returns></returns>
        private static ModernRoof RoofG2(string langID)
        {
            // This template uses the separate ModernRoofG2 calculation class and is listed under
            // the code "ROOFH1", not a ROOFG code.
            ModernRoofG2 calcLib = new ModernRoofG2();

            ModernRoof roof = new ModernRoof("ROOFH1")
            {
                LangID = langID,
                CalculationClass = calcLib.GetType().ToString(),
                EaveDepth = 60,
                FasadeHeight = 300,
                SoffitJointType = 1,
                SoffitMountingMethod = 1
            };

            calcLib.InitializeParameters(roof, langID);

            // A false argument writes 0 into Value, LastValue and DefaultValue, so these flags end
            // up off whatever initialization chose.
            roof.SetInitParControlValue("BAYDOWN", false);
            roof.SetInitParControlValue("BAYUP", true);
            roof.SetInitParControlValue("SLOPEONLEFT", false);

            roof.SetParValue("A", 1400);
            roof.SetDefaultParValue("A", 1400);

            roof.SetParValue("FD", 350);
            roof.SetDefaultParValue("FD", 350);

            roof.SetParValue("AD", 400);
            roof.SetDefaultParValue("AD", 400);

            roof.SetParValue("GD1", 250);
            roof.SetDefaultParValue("GD1", 250);
            roof.SetParValue("GD2", 250);
            roof.SetDefaultParValue("GD2", 250);

            roof.SetParValue("GU1", 250);
            roof.SetDefaultParValue("GU1", 250);
            roof.SetParValue("GU2", 250);
            roof.SetDefaultParValue("GU2", 250);

            roof.SetParValue("AU", 400);
            roof.SetDefaultParValue("AU", 400);

            // CD and CU are 500 here, while ROOFG5 uses 300 for CD and leaves CU unchanged.
            roof.SetParValue("CD", 500);
            roof.SetDefaultParValue("CD", 500);

            roof.SetParValue("CU", 500);
            roof.SetDefaultParValue("CU", 500);

            return roof;
        }

        /// <summary>
        /// daszek lanlalix daszek na obrys T
        /// </summary>
        /// <returns></returns>
        private static ModernRoof RoofEnvelope1(string langID)
        {
            // ROOFENVELOPE1 keeps every initialized value; only Configure runs after
            // initialization.
            ModernRoofEnvelope calcLib = new ModernRoofEnvelope();

            ModernRoof roof = new ModernRoof("ROOFENVELOPE1")
            {
                LangID = langID,
                CalculationClass = calcLib.GetType().ToString(),
                EaveDepth = 60,
                FasadeHeight = 300,
                SoffitJointType = 1,
                SoffitMountingMethod = 1
            };

            calcLib.InitializeParameters(roof, langID);
            calcLib.Configure(roof);

            return roof;
        }

        /// <summary>
        /// daszek lanlalix daszek na obrys T2
        /// </summary>
        /// <returns></returns>
        private static ModernRoof RoofEnvelope2(string langID)
        {
            ModernRoofEnvelope calcLib = new ModernRoofEnvelope();

            ModernRoof roof = new ModernRoof("ROOFENVELOPE2")
            {
                LangID = langID,
                CalculationClass = calcLib.GetType().ToString(),
                EaveDepth = 60,
                FasadeHeight = 300,
                SoffitJointType = 1,
                SoffitMountingMethod = 1
            };

            calcLib.InitializeParameters(roof, langID);
            // The overrides come in four groups: left, right, up and down. Each group takes the
            // same three numbers (320, 160 and 96.5), followed by one shared BAYALFA value. Value
            // and default are set together, so IsParamDefault is true for each of them after
            // construction.
            roof.SetParValue("A", 800);
            roof.SetDefaultParValue("A", 800);
           roof.SetParValue("B1L", 320);
            roof.SetDefaultParValue("B1L", 320);
            roof.SetParValue("B2L", 160);
            roof.SetDefaultParValue("B2L", 160);
            roof.SetParValue("BAYLLEFT", 96.5);
            roof.SetDefaultParValue("BAYLLEFT", 96.5);

            roof.SetParValue("B1R", 320);
            roof.SetDefaultParValue("B1R", 320);
            roof.SetParValue("B2R", 160);
            roof.SetDefaultParValue("B2R", 160);
            roof.SetParValue("BAYLRIGHT", 96.5);
            roof.SetDefaultParValue("BAYLRIGHT", 96.5);

            roof.SetParValue("A1U", 320);
            roof.SetDefaultParValue("A1U", 320);
            roof.SetParValue("A2U", 160);
            roof.SetDefaultParValue("A2U", 160);
            roof.SetParValue("BAYLUP", 96.5);
            roof.SetDefaultParValue("BAYLUP", 96.5);

            roof.SetParValue("A1D", 320);
            roof.SetDefaultParValue("A1D", 320);
            roof.SetParValue("A2D", 160);
            roof.SetDefaultParValue("A2D", 160);
            roof.SetParValue("BAYLDOWN", 96.5);
            roof.SetDefaultParValue("BAYLDOWN", 96.5);

            roof.SetParValue("BAYALFA", 34);
            roof.SetDefaultParValue("BAYALFA", 34);

            // Configure runs after the last override, so it works from the values in this method
            // and not from the initial ones.
            calcLib.Configure(roof);

            return roof;
        }

        /// <summary>
        /// daszek lanlalix daszek na obrys T3
        /// </summary>
        /// <returns></returns>
        private static ModernRoof RoofEnvelope3(string langID)
        {
            // This builds ROOFENVELOPE3, which switches on the down bay and sizes it.
            ModernRoofEnvelope calcLib = new ModernRoofEnvelope();

            ModernRoof roof = new ModernRoof("ROOFENVELOPE3")
            {
                LangID = langID,
                CalculationClass = calcLib.GetType().ToString(),
                EaveDepth = 60,
                FasadeHeight = 300,
                SoffitJointType = 1,
                SoffitMountingMethod = 1
            };

            calcLib.InitializeParameters(roof, langID);
            roof.SetInitParControlValue("BAYDOWN", true);

            roof.SetParValue("A1D", 480);
            roof.SetDefaultParValue("A1D", 489);
            roof.SetParValue("A2D", 240);
            roof.SetDefaultParValue("A2D", 240);
            // BAYLDOWN and BAYDOWNDEPTH get a new Value only, so IsParamDefault returns false for
            // them unless the initialized default already equals the new number.
            roof.SetParValue("BAYLDOWN", 144.7);
            roof.SetParValue("BAYDOWNDEPTH", 200);

            calcLib.Configure(roof);
            return roof;
        }

        /// <summary>
        /// daszek lanlalix daszek na obrys T4
        /// </summary>
        /// <returns></returns>
        private static ModernRoof RoofEnvelope4(string langID)
        {
            // This builds ROOFENVELOPE4, which switches on both bays and sizes both sides with
            // matching numbers.
            ModernRoofEnvelope calcLib = new ModernRoofEnvelope();

            ModernRoof roof = new ModernRoof("ROOFENVELOPE4")
            {
                LangID = langID,
                CalculationClass = calcLib.GetType().ToString(),
                EaveDepth = 60,
                FasadeHeight = 300,
                SoffitJointType = 1,
                SoffitMountingMethod = 1
            };

            calcLib.InitializeParameters(roof, langID);
            roof.SetInitParControlValue("BAYDOWN", true);
            roof.SetInitParControlValue("BAYUP", true);

            // These calls change only Value, never DefaultValue, so every parameter set here reads
            // as non-default through IsParamDefault unless initialization chose the same default.
            roof.SetParValue("A1D", 480);
            roof.SetParValue("A2D", 240);
            roof.SetParValue("BAYLDOWN", 144.7);
            roof.SetParValue("BAYDOWNDEPTH", 200);

            roof.SetParValue("A1U", 480);
            roof.SetParValue("A2U", 240);
            roof.SetParValue("BAYLUP", 144.7);
            roof.SetParValue("BAYUPDEPTH", 200);

            calcLib.Configure(roof);

            return roof;
        }

        /// <summary>
        /// daszek lanlalix dwuspadowy
        /// </summary>
        /// <returns></returns>
        private static ModernRoof RoofTwoSide1(string langID)
        {
            // ROOFTWOSIDE1 uses its own calculation class and, like ROOFMONO1, keeps all
            // initialized parameters without calling Configure.
            ModernRoofTwoSide calcLib = new ModernRoofTwoSide();

            ModernRoof roof = new ModernRoof("ROOFTWOSIDE1")
            {
                LangID = langID,
                CalculationClass = calcLib.GetType().ToString(),
                EaveDepth = 60,
                FasadeHeight = 300,
                SoffitJointType = 1,
                SoffitMountingMethod = 1
            };

            calcLib.InitializeParameters(roof, langID);

            return roof;
        }
    }
}
