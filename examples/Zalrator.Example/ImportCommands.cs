/*
 * Wires the import, roof, object-builder and rendering commands into the shared Commands table,
 * each taking the arguments after the command name. Imported files go through Import, which picks
 * a parser by file extension and hands back the document's single object. PrintOutlines and
 * PrintRoof dump that object's outlines and roof topology, and several commands reuse them. Design
 * commands read NAME=value pairs through Values and output paths through Files. They then build or
 * check the design before anything is printed or written.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DemandCalcLib.Core;
using DemandCalcLib.Core.ObjectRepository;
using FENRANIA.WCFDomain.Core;
using FENRANIA.WCFDomain.Core.ModernRoofLib;
using FENRANIA.WCFDomain.Core.RoofRepository;
using FENRANIA.WCFDomain.Helpers;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;
using Zalrator.WebSCM.Services;

namespace Zalrator.Example
{
    /// <summary>
    /// Imports (TORLADOR4, EagleView), roof topology, classic and parametric roof designs, object
    /// builders and the SVG/PNG renderers.
    /// </summary>
    static partial class Program
    {
        static partial void AddImportCommands()
        {
            Commands["import-torlador"] = ImportTorlador;
            Commands["import-eagleview"] = ImportEagleView;
            // Lists each classic design as id (width 2), code, class name and display name, built
            // from a fresh example profile.
            Commands["roofs"] = a => RoofRepository.GetRoofList(ExampleProfile()).ForEach(r => Console.WriteLine("{0,2} {1,-14} {2,-18} {3}", r.Id, r.RoofCode, r.GetType().Name, r.RoofName));
            Commands["roof"] = BuildRoof;
            // The catalogue defaults to "lanlalix" when no argument is given; only visible
            // parameters are shown as CODE=value.
            Commands["modern-roofs"] = a => ModernRoofLibrary.GetModernRoofsList(a.Length > 0 ? a[0] : "lanlalix", "en-US").ForEach(r => Console.WriteLine("{0,-14} {1,-26} {2}", r.RoofCode, r.RoofName, string.Join(" ", r.ParamsList.Where(p => p.Visible).Select(p => p.RoofParamCode + "=" + p.Value))));
            Commands["modern-roof"] = BuildModernRoof;
            Commands["object-builder"] = BuildObject;
            Commands["render-object"] = RenderObject;
        }

        internal static UserProfile ExampleProfile()
        {
            // A new profile is built on each call, with empty company and user parameter
            // dictionaries and centimetre input.
            return new UserProfile { CompanyParameters = new Dictionary<string, string>(), UserParameters = new Dictionary<string, string>(), MeasureSystem = "0", NextOfferNo = "1", InputUom = "cm" };
        }

        /// <summary>NAME=value arguments after the fixed ones.</summary>
        static Dictionary<string, double> Values(IEnumerable<string> args)
        {
            // Only arguments containing "=" count, and the text after the first "=" up to any
            // second one is the value, so "Width=120.5" gives Width → 120.5. Parsing uses the
            // invariant culture, so the decimal point is always ".". A repeated name makes
            // ToDictionary throw, and so does a value that is not a number.
            return args.Where(a => a.Contains("=")).ToDictionary(a => a.Split('=')[0], a => double.Parse(a.Split('=')[1], CultureInfo.InvariantCulture));
        }

        static string[] Files(IEnumerable<string> args)
        {
            // Positional arguments are those that are neither NAME=value pairs nor "--" flags;
            // callers skip the leading code or file first.
            return args.Where(a => !a.Contains("=") && !a.StartsWith("--")).ToArray();
        }

        static DmdObject Import(string file, bool encoded)
        {
            var document = new DmdDocument();
            // A ".json" file goes to the EagleView parser; any other file is read as TORLADOR4
            // XML, with encoded passed through.
            bool ok = file.EndsWith(".json")
                ? new EagleViewObjectParser { DemandDocument = document }.ParseFromJson(File.ReadAllText(file))
                : new DemandObjectParser { DemandDocument = document }.ParseFromTorladorXml(File.ReadAllText(file), encoded);
            Console.WriteLine("parsed: {0}", ok);
            // Single throws if the parsed document holds no object or more than one.
            return ok ? document.DmdObjects.Single() : null;
        }

        static void PrintOutlines(DmdObject obj)
        {
            foreach (var outline in obj.DmdOutlines)
                Console.WriteLine("outline {0}: slope {1} type {2} angle {3}; {4}", outline.OutlineName, outline.Slope, outline.SlopeType, outline.Angle,
                    string.Join("; ", outline.DmdShapes.Select(s => s.ShapeName + " [" + string.Join(" ", s.DmdPoints.Select(p => p.X.ToString("0") + "," + p.Y.ToString("0"))) + "]")));
        }

        static void PrintRoof(DmdObject obj)
        {
            foreach (var roof in obj.DmdObjectRoofs)
            {
                Console.WriteLine("roof points: " + string.Join(" ", roof.PointsList.Select(p => string.Format("{0}({1:0},{2:0},{3:0}){4}", p.PID, p.X, p.Y, p.Z, p.CornerType == CornerType.None ? "" : ":" + p.CornerType))));
                // RoofEdgeType is tested bit by bit over the eight single-bit values, so an edge
                // type of 5 prints the names of flags 1 and 4 joined by "|".
                foreach (var edge in roof.EdgeList)
                    Console.WriteLine("edge {0}-{1}: {2}", edge.PID1, edge.PID2, string.Join("|", new[] { 1, 2, 4, 8, 16, 32, 64, 128 }.Where(b => (edge.RoofEdgeType & b) != 0).Select(b => (RoofEdgeType)b)));
            }
        }

        static void ImportTorlador(string[] args)
        {
            // "--encoded" may appear anywhere after the file path.
            var obj = Import(args[0], args.Contains("--encoded"));
            if (obj == null)
                return;
            Console.WriteLine("{0} {1}: {2}", obj.DmdDocument.DmdNumber, obj.DmdDocument.CustomerEmail, obj.ObjectDescription);
            PrintOutlines(obj);
        }

        static void ImportEagleView(string[] args)
        {
            var obj = Import(args[0], false);
            if (obj == null)
                return;
            Console.WriteLine("{0}: {1}, {2}", obj.ObjectName, obj.DmdDocument.CustomerStreet, obj.DmdDocument.CustomerCity);
            PrintOutlines(obj);
            PrintRoof(obj);
            // The reader must run Read before InfoElements and the total and summary strings are
            // filled; items with a zero summary quantity are skipped.
            var reader = new DmdObjectReader(obj);
            reader.Read();
            foreach (var info in reader.InfoElements.Where(i => i.SummaryQty > 0))
                Console.WriteLine("{0}: {1} {2}", info.ObjectItemInfoName, reader.GetTotalString(info.ObjectItemInfoSymbol), reader.GetSummaryString(info.ObjectItemInfoSymbol));
        }

        /// <summary>roof CODE [svg] [png] [NAME=value ...]: a classic design from parameter values (a group code =0/1 hides or shows its group).</summary>
        static void BuildRoof(string[] args)
        {
            // First throws if no classic design has this code.
            var design = RoofRepository.GetRoofList(ExampleProfile()).First(r => r.RoofCode == args[0]);
            var values = Values(args);
            // Names that are parameter groups become show/hide flags, where any non-zero value
            // means shown. All other names become numeric initial values.
            design.SetInitials(values.Where(v => design.ParameterGroups[v.Key] == null).ToDictionary(v => v.Key, v => v.Value),
                values.Where(v => design.ParameterGroups[v.Key] != null).ToDictionary(v => v.Key, v => v.Value != 0));
            var check = design.CheckParameters();
            Console.WriteLine("check: {0} {1}", check.Result, check.ErrorMesage);
            // After the code, the first positional path is the SVG output and the second is the
            // PNG.
            string[] files = Files(args.Skip(1));
            // A failed check writes a text frame with the error message into the same outputs
            // instead of the drawing.
            if (!check.Result)
            {
                if (files.Length > 0)
                    File.WriteAllText(files[0], SVGCreator2.SvgTextFrameToString("1", design, 800, check.ErrorMesage));
                if (files.Length > 1)
                    File.WriteAllBytes(files[1], SVGCreator2.SvgTextFrameToBitmap("1", design, 800, check.ErrorMesage));
                return;
            }
            // The document instance must exist before PrepareOutlines fills DmdObject, which the
            // printing and rendering below read.
            design.CreateDocumentInstance(ExampleProfile());
            design.PrepareOutlines();
            PrintOutlines(design.DmdObject);
            foreach (var m in design.VisibleMeasures(String.Empty))
                Console.WriteLine("measure {0} {1}: {2:0.#} from {3:0} to {4:0}", m.ParameterEdge, m.Parameter == null ? "" : m.Parameter.Name, m.MeasureValue, m.BeginEdge, m.EndEdge);
            if (files.Length > 0)
                File.WriteAllText(files[0], design.DmdObject.ObjectSVG("1", design, 800, null, design.PatternType));
            if (files.Length > 1)
                File.WriteAllBytes(files[1], SVGCreator2.SvgObjectToBitmap("1", design, 800, null, true, design.PatternType));
        }

        /// <summary>modern-roof CODE [svg] [NAME=value ...]: a parametric roof of the lanlalix catalogue (SlopeType=0/1/2: length, percent, degrees).</summary>
        static void BuildModernRoof(string[] args)
        {
            // This command always uses the "lanlalix" catalogue, unlike modern-roofs, which
            // accepts one.
            var roof = ModernRoofLibrary.GetModernRoofsList("lanlalix", "en-US").First(r => r.RoofCode == args[0]);
            var builder = new ModernRoofBuilder(roof, "en-US");
            // The canvas size is set before the first Build.
            builder.SetCanvasSize(800, 600);
            builder.Build();
            // As the web page does: the template is built once, then the changed values.
            foreach (var value in Values(args))
                if (value.Key == "SlopeType")
                    roof.SlopeType = (int)value.Value;
                else
                    roof.SetParValue(value.Key, value.Value);
            // The second Build applies the changed values on top of the template built above.
            builder.Build();
            Console.WriteLine("error: {0}", roof.Error);
            if (roof.RoofInfo != null)
                Console.WriteLine("area {0:0.##} m2, max slope {1}, flats {2}, hoods {3}", roof.RoofInfo.TotalRoofArea, roof.RoofInfo.MaxSlope, roof.RoofInfo.FlatsCount, string.Join(" ", roof.RoofInfo.HoodLenght ?? new List<double>()));
            PrintRoof(builder.DmdObject);
            string[] files = Files(args.Skip(1));
            if (files.Length > 0)
                File.WriteAllText(files[0], roof.SVG);
        }

        /// <summary>object-builder NAME [svg] [ID=value ...]: outlines from an object builder (e.g. ObjectRoofL), then from changed values.</summary>
        static void BuildObject(string[] args)
        {
            // The builder's class name is resolved in the DemandCalcLib object repository
            // namespace.
            string typeName = "DemandCalcLib.Core.ObjectRepository." + args[0];
            var obj = new DmdDocument().NewDmdObject();
            var builder = (ObjectBase)ObjectLibraryCreator.Instance.GetInstance(typeName);
            // Preparing by type name first fills the object's parameters, so the loop below can
            // find them by ID.
            Console.WriteLine("prepare: " + ObjectLibraryCreator.Instance.Prepare(obj, typeName));
            foreach (var value in Values(args))
                obj.DmdObjectParameters.First(p => p.ParID == value.Key).ParValue = (decimal)value.Value;
            Console.WriteLine("check: " + ObjectLibraryCreator.Instance.CheckParameters(obj, typeName));
            // Preparing again with the builder instance rebuilds the outlines from the changed
            // values.
            Console.WriteLine("prepare: " + ObjectLibraryCreator.Instance.Prepare(obj, builder));
            Console.WriteLine(string.Join(" ", builder.Parameters.Select(p => p.ID + "=" + p.Value + " (" + p.Name + ")")));
            PrintOutlines(obj);
            string[] files = Files(args.Skip(1));
            if (files.Length > 0)
                File.WriteAllText(files[0], obj.GenerateSVG(builder, 800));
        }

        /// <summary>render-object FILE SVG [PV-SVG] [PNG]: an imported object's roof as SVG, PV SVG and the 2D bitmap.</summary>
        static void RenderObject(string[] args)
        {
            var obj = Import(args[0], args.Contains("--encoded"));
            if (obj == null)
                return;
            // Edges are analysed once before any of the three renderings.
            obj.AnalyseEdges();
            string[] files = Files(args.Skip(1));
            // At least one output path is required; files[0] is written unconditionally.
            File.WriteAllText(files[0], obj.DmdObjectSVG("1", 800, 600, PatternType.Tile));
            if (files.Length > 1)
                File.WriteAllText(files[1], obj.DmdObjectPV_SVG("1", 800, 600, PatternType.Tile));
            // The 2D bitmap is drawn at 767 by 700 in centimetres and disposed after saving as
            // PNG.
            if (files.Length > 2)
                using (var bitmap = new PrnDrawings(767, 700) { ObjectField = obj, UomID = "cm" }.Draw2D())
                    bitmap.Save(files[2], System.Drawing.Imaging.ImageFormat.Png);
        }
    }
}
