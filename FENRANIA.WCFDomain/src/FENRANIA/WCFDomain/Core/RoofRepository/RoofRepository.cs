/*
 * Provides a fixed catalogue of predefined roof designs and a lookup of a design type by name.
 * GetRoofList reads the company's PATTERNTYPE parameter once. It builds sixteen designs with
 * default dimensions and boolean flags, then stamps that pattern type on each. GetInstance
 * resolves a type name by reflection, first through Type.GetType and then across the loaded
 * assemblies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalrator.BLL.DCalc.Model;

namespace FENRANIA.WCFDomain.Core.RoofRepository
{
    public static class RoofRepository
    {

        public static List<RoofDesign> GetRoofList(UserProfile profile, string searchPattern = null)
        {
            // Used when the profile has no PATTERNTYPE entry.
            var patternType = PatternType.Tile;

            var pt = profile.CompanyParameters.Where(w => w.Key == "PATTERNTYPE").FirstOrDefault();
            // The check is on Key rather than on pt, so a missing entry counts as one whose Key is
            // null.
            if (pt.Key != null)
            {
                // The stored value goes through Convert.ToByte before the cast, so "2" yields
                // (PatternType)2. A value Convert.ToByte cannot turn into a byte throws.
                patternType = (PatternType)Convert.ToByte(pt.Value);
            }

            List<RoofDesign> roofs = new List<RoofDesign>();
            // Each design takes a name, a dimension dictionary keyed by letters and ALFA, and a
            // flag dictionary. The Ids run from 1 to 16 in list order, and every design here uses
            // ALFA 36.
            roofs.Add(new RoofDesignOneSide("ONESIDE1", new Dictionary<string, double>
            { {"A", 1300}, {"B",800},{"ALFA",36} }, new Dictionary<string, bool> { }) { Id = 1 });

            // Collection initializers call Add, so a repeated key in any of these dictionaries
            // would throw ArgumentException while the list is built.
            roofs.Add(new RoofDesignE("ENVELOPEROOF1", new Dictionary<string, double>
            { {"A", 1200}, {"B",800},{"ALFA",36},{"G",100 }, {"H",100}, {"I",100},{"J",100} }
            , new Dictionary<string, bool> { { "BAYNORTH", false }, { "BAYEAST", false }, { "BAYSOUTH", false }, { "BAYWEST", false } }) { Id = 2 });

            roofs.Add(new RoofDesignE("ENVELOPEROOF2", new Dictionary<string, double>
            { {"A", 800}, {"B",800},{"ALFA",36} }, new Dictionary<string, bool> { }) { Id = 3 });


            roofs.Add(new RoofDesignE("ENVELOPEROOF3", new Dictionary<string, double>
                                      { {"A", 1400}, {"B",800},{"ALFA",36},{"H",100},{"J",100},{"G",100},{"C",500},{"I",100},{"E",500}},
                                      new Dictionary<string, bool> { { "BAYEAST", false }, { "BAYWEST", false } }) { Id = 4 });

            roofs.Add(new RoofDesignE("ENVELOPEROOF4", new Dictionary<string, double>
            { {"A", 1400}, {"B",800},{"ALFA",36},{"H",100},{"J",100},{"G",100},{"C",500},{"I",100},{"E",500} }
            , new Dictionary<string, bool> { { "BAYSOUTH", false } }) { Id = 5 });

            roofs.Add(new RoofDesignL("ROOFL1", new Dictionary<string, double>
            { {"ALFA", 36},  {"A", 1400},  {"B", 1000},  {"C", 500},  {"D", 700} ,  {"E", 100}  ,  {"F", 100}}
            , new Dictionary<string, bool> { { "BEZELEAST", false }, { "BEZELSOUTH", false } }) { Id = 6 });

            roofs.Add(new RoofDesignL("ROOFL2", new Dictionary<string, double>
            { {"ALFA", 36},  {"A", 1400},  {"B", 1000},  {"C", 700},  {"D", 700} ,  {"E", 100}  ,  {"F", 100}}
            , new Dictionary<string, bool> { { "BEZELEAST", false }, { "BEZELSOUTH", false } }) { Id = 7 });

            roofs.Add(new RoofDesignL("ROOFL3", new Dictionary<string, double>
            { {"ALFA", 36}, {"A", 1400},  {"B", 1000},  {"C", 500},  {"D", 700} ,  {"E", 480}  ,  {"F", 700}}
            , new Dictionary<string, bool>()) { Id = 8 });

            roofs.Add(new RoofDesignL("ROOFL4", new Dictionary<string, double>
            { {"ALFA", 36},  {"A", 1400},  {"B", 1000},  {"C", 500},  {"D", 700} ,  {"E", 300}  ,  {"F", 600}}
            , new Dictionary<string, bool>() { { "BEZELEAST", false } }) { Id = 9 });

            // The G designs add ED, EX, EH, EL and FD, FX, FH, FL to the A–F keys; key order
            // inside an initializer does not matter for lookups.
            roofs.Add(new RoofDesignG("ROOFG1", new Dictionary<string, double>
            { {"ALFA", 36},  {"A", 1400},  {"B", 1000},  {"C", 500},  {"D", 700} ,  {"E", 300}  ,  {"F", 700}
            ,{"ED",50},{"EX",350},{"EH",100},{"EL",150},
            {"FD",50},{"FX",200},{"FH",40},{"FL",100}
            }, new Dictionary<string, bool> { { "BEZELEAST", false }, { "BEZELWEST", true } }) { Id = 10 });

            roofs.Add(new RoofDesignG("ROOFG2", new Dictionary<string, double>
            { {"ALFA", 36},  {"A", 1400},  {"B", 1000},  {"C", 500},  {"D", 700} ,  {"E", 300}  ,  {"F", 700}
            ,{"ED",50},{"EX",350},{"EH",100},{"EL",150},
            {"FD",50},{"FX",200},{"FH",40},{"FL",100}
            }, new Dictionary<string, bool> { { "BEZELEAST", false }, { "BEZELWEST", false }, { "BAYNORTH", false }, { "BAYSOUTH", false } }) { Id = 11 });

            roofs.Add(new RoofDesignG("ROOFG3", new Dictionary<string, double>
            { {"ALFA", 36},  {"A", 1400},  {"B", 1000},  {"C", 600},  {"D", 600} ,  {"E", 300}  ,  {"F", 700}
            ,{"ED",50},{"EX",350},{"EH",100},{"EL",150},
            {"FD",50},{"FX",200},{"FH",40},{"FL",100}
            }, new Dictionary<string, bool> { { "BEZELEAST", true }, { "BEZELWEST", true }, { "BAYNORTH", false }, { "BAYSOUTH", false } }) { Id = 12 });

            roofs.Add(new RoofDesignG("ROOFG4", new Dictionary<string, double>
            { {"ALFA", 36},  {"A", 1400},  {"B", 1000},  {"C", 600},  {"D", 600} ,  {"E", 500}  ,  {"F", 600}
            ,{"ED",50},{"EX",450},{"EH",100},{"EL",150},
            {"FD",50},{"FX",200},{"FL",150},{"FH",100}
            }, new Dictionary<string, bool> { { "BEZELEAST", false }, { "BEZELWEST", false }, { "BAYNORTH", true }, { "BAYSOUTH", true } }) { Id = 13 });

            roofs.Add(new RoofDesignG("ROOFG5", new Dictionary<string, double>
            { {"ALFA", 36},  {"A", 1400},  {"B", 1000},  {"C", 600},  {"D", 600} ,  {"E", 500}
            ,{"ED",50},{"EX",450},{"EL",150},{"EH",100},
            {"F",500},{"FD",50},{"FX",450},{"FL",150},{"FH",100}
            }, new Dictionary<string, bool> { { "BEZELEAST", false }, { "BEZELWEST", false }, { "BAYNORTH", false }, { "BAYSOUTH", true } }) { Id = 14 });

            roofs.Add(new RoofDesignP("ROOFP1", new Dictionary<string, double>
            { {"ALFA", 36},  {"A", 1200},  {"B", 1100},  {"C", 600},  {"D", 400}},
            new Dictionary<string, bool> { { "BEZELEAST", true }, { "BEZELWEST", true } }
            ) { Id = 15 });


            roofs.Add(new RoofDesignB("ROOFB1", new Dictionary<string, double>
            { {"ALFA", 36},  {"A", 1200},  {"B", 1100},  {"C", 600},  {"D", 400}},
            new Dictionary<string, bool> { { "BEZELEAST", true }, { "BEZELWEST", true } }
            ) { Id = 16 });

            // Every design gets the same pattern type, read once at the top.
            foreach (var r in roofs)
            {
                r.PatternType = patternType;
            }


            return roofs;
        }

        public static DmdDocument GetCalculation()
        {
            return null;
        }

        /// <summary>
        /// Without an assembly qualifier, Type.GetType looks only in the calling assembly and the
        /// core library. The loop then tries each loaded assembly, and the first match wins.
        /// CreateInstance needs a public parameterless constructor, and `as` yields null for a type
        /// that is not a RoofDesign.
        /// </summary>
        public static RoofDesign GetInstance(string strFullyQualifiedName)
        {
            Type type = Type.GetType(strFullyQualifiedName);
            if (type != null)
                return Activator.CreateInstance(type) as RoofDesign;

            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = asm.GetType(strFullyQualifiedName);
                if (type != null)
                    return Activator.CreateInstance(type) as RoofDesign;
            }
            // No loaded assembly defines the name.
            return null;
        }

    }
}
