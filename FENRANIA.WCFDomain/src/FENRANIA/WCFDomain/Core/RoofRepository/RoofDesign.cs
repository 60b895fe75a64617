/*
 * Holds a roof's input parameters (slope in degrees or percent, length L, sides A and B, HE, XE)
 * in visibility groups, derives slope geometry from them, and turns point lists into outlines of a
 * drawing document. Groups are built before parameters, because each parameter looks its group up
 * by code; the second constructor then applies initial values over the defaults. Slope resolves by
 * priority: a positive degree value, else a positive percent value, else an angle computed from L,
 * while L itself is computed from the slope whenever an angle is entered. CreateDocumentInstance
 * must run before PrepareOutlines or BuildOutline, which write into the document's first object.
 * VisibleMeasures trims the overridable Measures list for display around a selected parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Zalrator.BLL.DCalc.Model;
using Zalrator.BLL.DCalc.Enumeration;
using System.Collections.ObjectModel;
using FENRANIA.Localization;
using System.ComponentModel;

namespace FENRANIA.WCFDomain.Core.RoofRepository
{
    /// <summary>
    /// IsReference keeps object identity on serialization, which the back references from
    /// parameters and groups to this design need. The known types let subclasses travel where a
    /// RoofDesign is declared, such as in RelatedRoofDesings. Only the six DataMember properties
    /// are serialized; PatternType, MultiSlopes and the document are not.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(RoofDesignE))]
    [KnownType(typeof(RoofDesignL))]
    [KnownType(typeof(RoofDesignG))]
    [KnownType(typeof(RoofDesignP))]
    [KnownType(typeof(RoofDesignOneSide))]
    public class RoofDesign
    {
        /// <summary>
        /// Set only by CreateDocumentInstance; DmdObject, BuildOutline and PrepareOutlines read it,
        /// so it stays null until that call.
        /// </summary>
        protected DmdDocument document;
        /// <summary>
        /// Raised by PropertyValueChanged with the caller's sender and null event arguments.
        /// </summary>
        public event EventHandler PropertyValueChangeHandler;
        public PatternType PatternType { get; set; }
        /// <summary>
        /// Built from the uppercased enum name of PatternType, and used as the image folder in URL.
        /// </summary>
        public string PatternTypeFolder
        {
            get { return String.Format("PATTERNTYPE_{0}", PatternType.ToString().ToUpper()); }
        }
        
        public bool MultiSlopes = true;
       
        /// <summary>
        /// Group creation must come first: CreateParameterCollection looks up
        /// ParameterGroups["ROOFANGLE"] and ["ROOFMEASURES"]. The create methods are virtual, so a
        /// subclass override runs here, before that subclass's own constructor body.
        /// </summary>
        public RoofDesign()
        {
            CreateParameterGroupsCollection();
            AdditionalParameterGroupsCollection();
            CreateParameterCollection();
        }
        /// <summary>
        /// Multiplies by 10, the same cm to mm factor BuildOutline applies, so 25 becomes 250.
        /// </summary>
        public double InputMeasureToBaseMeasure(double inputValue, MeasurementSystem system)
        {
            return inputValue * 10;
        }
        /// <summary>
        /// Not virtual, and called after CreateParameterGroupsCollection, so these two groups are
        /// appended to whatever collection the override built. Their group numbers 101 and 102 are
        /// at or above 100, which keeps them out of ParameterGroupsWOSpecial. HEAVYCOVER starts
        /// hidden, so CheckParameters skips range checks on its parameters until it is made
        /// visible.
        /// </summary>
        private void AdditionalParameterGroupsCollection()
        {
            ParameterGroups.Add(new RoofParameterGroup() { ParameterGroupCode = "BOARDING", ParameterGroupType = RoofParameterGroupType.OptionalMeasures, ParameterGroupVisible = true, ParameterGroup = 101, RoofDesign = this });
            ParameterGroups.Add(new RoofParameterGroup() { ParameterGroupCode = "HEAVYCOVER", ParameterGroupType = RoofParameterGroupType.OptionalMeasures, ParameterGroupVisible = false, ParameterGroup = 102, RoofDesign = this });
        }
        /// <summary>
        /// Uses the runtime type name, so a RoofDesignE instance yields "ROOFDESIGNE", and
        /// RoofDescription looks up "ROOFDESCRIPTION_ROOFDESIGNE".
        /// </summary>
        public string RoofID
        {
            get { return GetType().Name.ToUpper(); }
        }
        public string RoofDescription
        {
            get { return Localization.LocalizedStrings.GetGlobalResourceString(string.Format("ROOFDESCRIPTION_{0}", RoofID)); }
        }
        /// <summary>
        /// Lets parameters or other objects tell listeners that a value changed; with no subscriber
        /// nothing happens.
        /// </summary>
        public void PropertyValueChanged(object sender)
        {
            if (this.PropertyValueChangeHandler != null)
            {
                this.PropertyValueChangeHandler(sender, null);
            }
        }
        public string SlopeUom
        {
            get { return "°"; }
        }
        public string RoofAreaUom
        {
            get { return "m²"; }
        }
        public RoofDesign(string roofCode, Dictionary<string, double> initialParamValues, Dictionary<string, bool> initialGroups)
        {
            RoofCode = roofCode;
            CreateParameterGroupsCollection();
            AdditionalParameterGroupsCollection();
            CreateParameterCollection();
            SetInitials(initialParamValues, initialGroups);
        }
        /// <summary>
        /// Matches keys by parameter name and by group code; keys that match nothing are ignored,
        /// and the first match wins if names repeat. A null dictionary throws when the foreach
        /// starts.
        /// </summary>
        public void SetInitials(Dictionary<string, double> initialParamValues, Dictionary<string, bool> initialGroups)
        {
            foreach (var item in initialParamValues)
            {
                // Value is assigned through the parameter's setter, after the constructor's
                // defaults are already in place.
                var par = Parameters.Where(p => p.Name == item.Key).FirstOrDefault();
                if (par != null)
                    par.Value = item.Value;
            }
            foreach (var item in initialGroups)
            {
                var par = ParameterGroups.Where(p => p.ParameterGroupCode == item.Key).FirstOrDefault();
                if (par != null)
                    par.ParameterGroupVisible = item.Value;
            }
      
        }
        /// <summary>
        /// Returns the midpoint between p and k, for example p = 2 and k = 10 give 6; subclasses
        /// may override it.
        /// </summary>
        public virtual float LParamPos(float p, float k)
        {
            return p + (k - p) / 2;
        }
        /// <summary>
        /// Creates a new document for the given profile and adds one object to it, which DmdObject
        /// then returns.
        /// </summary>
        public void CreateDocumentInstance(UserProfile profile)
        {
            document = new DmdDocument();
            document.NewDocument(profile, null);
            document.NewDmdObject();
        }
        /// <summary>
        /// First object of the document, the one added by CreateDocumentInstance; reading it before
        /// that call throws because document is null.
        /// </summary>
        public DmdObject DmdObject
        {
            get { return document.DmdObjects.FirstOrDefault(); }
        }
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string RoofCode { get; set; }
        /// <summary>
        /// Site image path keyed by pattern folder and roof code; URL_SL and URL_WPF use a
        /// different path and the "_s" suffix instead of the folder.
        /// </summary>
        public string URL
        {
            get { return string.Format("/Content/Images/C/{0}/{1}.png", PatternTypeFolder,RoofCode); }
        }
        public string URL_SL
        {
            get { return string.Format("/DemandCalculator;component/Images/{0}_s.png", RoofCode); }
        }
        public string URL_WPF
        {
            get { return string.Format("/Images/{0}_s.png", RoofCode); }
        }
        public string RoofName
        {
            get {  return LocalizedStrings.GetGlobalResourceString(RoofCode); }
        }
        [DataMember]
        public RoofParameterCollection Parameters { get; set; }
        [DataMember]
        public RoofParameterGroupCollection ParameterGroups { get; set; }
        [DataMember]
        public RoofParameterGroupCollection ParameterGroupsWOSpecial
        {
            private set { }
            get
            {
                RoofParameterGroupCollection ret=  new RoofParameterGroupCollection();
                if (ParameterGroups != null)
                {
                    ret.AddRange(ParameterGroups.Where(p => p.ParameterGroup < 100).ToList());
                }
                return ret;
            }
        }
        [DataMember]
        public List<RoofDesign> RelatedRoofDesings { get; set; }
        /// <summary>
        /// Defaults are in cm except the two slope entries. ALFA° starts at 36 and ALFA% and L at
        /// 0, so a new design reads its slope from the degree value until that is set to 0.
        /// </summary>
        protected virtual void CreateParameterCollection()
        {
            Parameters = new RoofParameterCollection();
            Parameters.Add(new RoofParameter() { Name = "ALFA°", Type = RoofParameterType.Common, Value = 36, DefaultValue=36, RoofRef = this, RoofParameterGroup = ParameterGroups["ROOFANGLE"], Uom = "°" });
            Parameters.Add(new RoofParameter() { Name = "ALFA%", Type = RoofParameterType.Common, Value = 0, DefaultValue = 0, RoofRef = this, RoofParameterGroup = ParameterGroups["ROOFANGLE"], Uom = "%" });
            Parameters.Add(new RoofParameter() { Name = "L", Type = RoofParameterType.InsteadOfSlope, Value = 0, DefaultValue = 0, RoofRef = this, RoofParameterGroup = ParameterGroups["ROOFANGLE"], Uom = "cm" });
            Parameters.Add(new RoofParameter() { Name = "A", Type = RoofParameterType.Common, Value = 1000, DefaultValue = 1000, RoofRef = this, RoofParameterGroup = ParameterGroups["ROOFMEASURES"], Uom = "cm" });
            Parameters.Add(new RoofParameter() { Name = "B", Type = RoofParameterType.Common, Value = 1000, DefaultValue = 1000, RoofRef = this, RoofParameterGroup = ParameterGroups["ROOFMEASURES"], Uom = "cm" });
            Parameters.Add(new RoofParameter() { Name = "HE", Type = RoofParameterType.Common, Value = 300, DefaultValue = 300, RoofRef = this, RoofParameterGroup = ParameterGroups["ROOFMEASURES"], Uom = "cm" });
            Parameters.Add(new RoofParameter() { Name = "XE", Type = RoofParameterType.Common, Value = 50, DefaultValue = 50, RoofRef = this, RoofParameterGroup = ParameterGroups["ROOFMEASURES"], Uom = "cm" });
        }
        protected virtual void CreateParameterGroupsCollection()
        {
            ParameterGroups = new RoofParameterGroupCollection();
            ParameterGroups.RoofDesign = this;
            ParameterGroups.Add(new RoofParameterGroup() { ParameterGroupCode = "ROOFANGLE", ParameterGroupType = RoofParameterGroupType.AngleSection, ParameterGroupVisible = true, ParameterGroup = 0, RoofDesign = this });
            ParameterGroups.Add(new RoofParameterGroup() { ParameterGroupCode = "ROOFMEASURES", ParameterGroupType = RoofParameterGroupType.RoofMeasures, ParameterGroupVisible = true, ParameterGroup = 1, RoofDesign = this });
        }
        /// <summary>
        /// Takes the shorter side as the span, treats sqrt(L² − (span/2)²) as the height, so
        /// height/L is the sine of the slope. Example: span 1000 and L 707.1 give height 500,
        /// asin(0.7071) = 45°, and atan2(500 · tan 45°, 500) returns 45. L below half the span, or
        /// zero, yields NaN; CheckParameters rejects L ≤ half of ML when no angle is entered.
        /// </summary>
        public virtual double ALFAfromL
        {
            get
            {
                double A = this.A > this.B ? this.B : this.A;
                
                double cos = Math.Sqrt(L * L - (double)0.25 * A * A) / L;
                double alfa = Math.Asin(cos);

                return Math.Atan2((double)(0.5 * A * Math.Tan(alfa)), (double)(0.5 * A)) * (180/Math.PI);
            }
        }
        public double ToRad(double k)
        {
            return (Math.PI / 180) * k;
        }
        public double ALFA_rad
        {
            get
            {
                return (Math.PI / 180) * ALFA;
            }
        }
        /// <summary>
        /// Reading order: ALFA° when positive, else PERCENT, which itself falls back to ALFAfromL.
        /// That fallback reads L, and with no angle entered L returns the stored L parameter, so
        /// the chain does not loop.
        /// </summary>
        public double ALFA
        {
            get
            {
                if (ALFA_entered)
                {
                    return Parameters["ALFA°"].Value;
                }
                else
                {
                    return PERCENT;
                }
            }
            set
            {
                Parameters["ALFA°"].Value = value;
            }
        }
        /// <summary>
        /// Returns degrees, not percent: 100% gives atan(1) = 45°. When ALFA% is zero or less it
        /// falls back to the angle derived from L.
        /// </summary>
        public double PERCENT
        {
            get
            {
                if (PERCENT_entered)
                {
                    return Math.Atan(Parameters["ALFA%"].Value / 100) / Math.PI * 180;
                }
                else
                {
                    return ALFAfromL;
                }
            }
            set
            {
                Parameters["ALFA%"].Value = value;
            }
        }
        /// <summary>
        /// The parameter with the larger of A and B; on a tie B is returned, while ML then returns
        /// A.
        /// </summary>
        public virtual RoofParameter WL
        {
            get
            {
                if (Parameters["A"].Value > Parameters["B"].Value)
                    return Parameters["A"];
                else
                    return Parameters["B"];
            }
        }
        public virtual RoofParameter ML
        {
            get
            {
                if (Parameters["A"].Value > Parameters["B"].Value)
                    return Parameters["B"];
                else
                    return Parameters["A"];
            }
        }
        public double A
        {
            get
            {
                return Parameters["A"].Value;
            }
            set
            {
                Parameters["A"].Value = value;
            }
        }
        /// <summary>
        /// Zero or a negative value counts as not entered, so zero is how a user switches a slope
        /// input off.
        /// </summary>
        public bool PERCENT_entered
        {
            get
            {
                return Parameters["ALFA%"].Value > 0;
            }
        }
        public bool ALFA_entered
        {
            get
            {
                return Parameters["ALFA°"].Value > 0;
            }
        }
        public double B
        {
            get
            {
                return Parameters["B"].Value;
            }
            set
            {
                Parameters["B"].Value = value;
            }
        }
        public double HE
        {
            get
            {
                return Parameters["HE"].Value;
            }
            set
            {
                Parameters["HE"].Value = value;
            }
        }
        public double XE
        {
            get
            {
                return Parameters["XE"].Value;
            }
            set
            {
                Parameters["XE"].Value = value;
            }
        }
        /// <summary>
        /// Rise over half of the shorter side (A on a tie) at slope ALFA. Example: A = B = 1000 and
        /// ALFA = 36 give 0.5 · 1000 · tan 36° ≈ 363.3.
        /// </summary>
        public virtual double Height
        {
            get
            {
                double rad = (Math.PI / 180) * ALFA;//*(180/PI) = angle
                if (A > B)
                {
                    return .5 * B * (Math.Tan(rad));
                }
                else
                {
                    return .5 * A * (Math.Tan(rad));
                }
                    
                
            }
        }
        /// <summary>
        /// Slope length over half of the shorter side. With the numbers above, sqrt(250000 +
        /// 363.3²) ≈ 618.0, which equals 500 / cos 36°.
        /// </summary>
        public virtual double LfromSlope
        {
            get
            {
                if (A > B)
                    return Math.Sqrt(.25 * B * B + Height * Height);
                else
                    return Math.Sqrt(.25 * A * A + Height * Height);
            }
            
        }
        /// <summary>
        /// With a degree or percent value entered, L is computed from the slope and the stored L
        /// parameter is ignored; only when both are zero does the typed L count.
        /// </summary>
        public virtual double L
        {
            get
            {
                if (ALFA_entered || PERCENT_entered)
                {
                    return LfromSlope;
                }
                else
                {
                    return Parameters["L"].Value;
                }
            }
            set
            {
                Parameters["L"].Value = value;
            }
        }
        /// <summary>
        /// When A ≥ B this is L; otherwise it is the slope length over half of A, built from the
        /// same Height. LB below mirrors it for B.
        /// </summary>
        public virtual double LA
        {
            get
            {
                if (A >= B)
                {
                    return L;
                }
                else
                {
                    //liczenie przeciwprostokątnej
                    return Math.Sqrt(.25 * A * A + Height * Height);
                }
            }
        }
        public virtual double LB
        {
            get
            {
                if (A >= B)
                {
                    return Math.Sqrt(.25 * B * B + Height * Height);
                }
                else
                {
                    return L;
                }
            }
        }
        private void AnalyseEdges()
        {
            DmdObject.AnalyseEdges();
        }
        /// <summary>
        /// The base version only analyses the edges of the document's object; it needs
        /// CreateDocumentInstance to have run first.
        /// </summary>
        public virtual void PrepareOutlines() 
        {
            
            AnalyseEdges();
        }
        public virtual void CalculateMaterials() 
        {
            
        }
        /// <summary>
        /// Collects every violation rather than stopping at the first, appending one line of text
        /// for each, so Result is false if any check fails.
        /// </summary>
        public virtual ParameterCheckResult CheckParameters() 
        {
           ParameterCheckResult ret = new ParameterCheckResult() {Result=true, ErrorMesage=String.Empty };
            // Only parameters whose group is visible are range checked, allowed from 0 to 7500; a
            // value of 8000 adds the "not greater than 7500" message.
            foreach (var item in this.Parameters)
            {
                if (item.RoofParameterGroup.ParameterGroupVisible)
                {
                    if (item.Value < 0 )
                    {
                        ret.Result = false;
                        ret.ErrorMesage += DataTranslation.RDC_VALUEMUSTBEPOSITIVE + Environment.NewLine;
                    }
                    if (item.Value >7500 )
                    {
                        ret.Result = false;
                        ret.ErrorMesage += string.Format(DataTranslation.VALUENOTGREATERTHAN, 7500) + Environment.NewLine;
                    }
                }
            }
            if (ALFA_entered)
            {
                if (ALFA >= 65 || ALFA < 0)
                {
                    ret.Result = false;
                    ret.ErrorMesage += DataTranslation.RDC_SLOPEMUSTBELESSTHEN65 + Environment.NewLine;
                }
            }
            // PERCENT is already in degrees here, so 65 is an angle limit: 214% (about 65°) fails,
            // 200% (about 63.4°) passes.
            if (PERCENT_entered)
            {
                if (PERCENT >= 65 || PERCENT < 0)
                {
                    ret.Result = false;
                    ret.ErrorMesage += DataTranslation.RDC_SLOPEMUSTBELESSTHEN65 + Environment.NewLine;
                }
            }
            // The length check only applies when L is the typed value; it must exceed half of the
            // shorter side, or ALFAfromL has no real result.
            if (this.ALFA_entered == false && this.PERCENT_entered==false && this.L <= 0.5 * this.ML.Value)
            {
                ret.Result = false;
                ret.ErrorMesage += String.Format(DataTranslation.RDC_L_CANNOTBELESSTHAN, ML.Name) + Environment.NewLine;
            }

            return ret;
        }

        
        /// <summary>
        /// Same as the overload below with a vertical offset of zero.
        /// </summary>
        public DmdOutline BuildOutline(double slope, double[] pointArray, double angle, double offsetX, double offsetY)
        {
            return BuildOutline(slope, pointArray, angle, offsetX, offsetY, 0);
        }
        /// <summary>
        /// Point values, HE, XE and the offsets come in cm and are stored in mm, each multiplied by
        /// 10. The points are copied first, so the caller's array keeps its cm values.
        /// </summary>
        public DmdOutline BuildOutline(double slope, double[] pointArray, double angle, double offsetX, double offsetY, double offsetZ)
        {
            double[] pointArray2 = new double[pointArray.Length];
            pointArray.CopyTo(pointArray2, 0);
            for (int i = 0; i < pointArray2.Length; i++)
            {
                pointArray2[i] *= 10; //cm to mm
            }
            // The index is one past the current outline count, giving names P1, P2 and so on in
            // creation order, and it is also the shape id.
            int index = DmdObject.DmdOutlines.Count + 1;
            DmdOutline newOutline = new DmdOutline() { Slope = (decimal?)slope, SlopeType = 2, OutlineName = "P" + index.ToString(), DmdObject = this.DmdObject };
            newOutline.DmdOutlinesLayers = new ObservableCollection<DmdOutlinesLayer>();
            newOutline.DmdOutlineID = Guid.NewGuid();
            newOutline.DmdObjectID = DmdObject.DmdObjectID;

            newOutline.Height = ((decimal)this.HE) * 10;
            newOutline.Eave = ((decimal)this.XE) * 10;

            DmdShape newShape = new DmdShape()
            {
                DmdShapeID = index,
                DmdOutline = newOutline,
                ShapeName = "Kontur",
                DmdOutlineID = newOutline.DmdOutlineID
            };
            newShape.BuildFromPointsArray(pointArray2);

            // Alternates the hue by index: odd outlines such as P1 get 2, even ones get 1.
            newOutline.OutlineHue = (byte)((index % 2 == 0) ? 1 : 2);
            newOutline.Angle = (decimal)angle;
            newOutline.OffsetX = ((decimal)offsetX) * 10;
            newOutline.OffsetY = ((decimal)offsetY) * 10;
            newOutline.OffsetZ = ((decimal)offsetZ) * 10;
            newOutline.DmdShapes.Add(newShape);
            // The outline is added to the object only after its shape is in place and Update has
            // run.
            newOutline.Update();
            DmdObject.DmdOutlines.Add(newOutline);
            return newOutline;
        }

        /// <summary>
        /// Scope measures (slope and L inputs) are never shown. An optional parameter set to −1
        /// hides every measure whose parameter shares its group number. With an empty
        /// selectedParameter the list is returned after just those two filters.
        /// </summary>
        public List<ParamMeasure> VisibleMeasures(string selectedParameter)
        {
            List<ParamMeasure> ret = (from p in Measures()
                                      where p.ParameterEdge != ParamEdge.Scope
                                      select p).ToList();
            

            var pp = (from p in ret where p.Parameter != null && p.Parameter.Type == RoofParameterType.Optional && p.Parameter.Value == -1 select p).ToList();
            // The query runs over pp, which is already a list, so it sees a fixed set of group
            // numbers.
            var groups = from s in pp select s.Parameter.RoofParameterGroup.ParameterGroup;
            ret.RemoveAll(p => p.Parameter != null && groups.Contains(p.Parameter.RoofParameterGroup.ParameterGroup));

            // When a parameter is selected, measures on the same edge that overlap it are dropped.
            // Then, for each side in turn, only the longest measure survives together with the
            // measures that do not cut into it.
            if (selectedParameter != String.Empty)
            {
                RoofParameter selPar = Parameters[selectedParameter];
                ParamMeasure selMeasure = ret.Where(k => k.Parameter != null && k.Parameter.Name == selectedParameter).FirstOrDefault();
                if (selMeasure != null)
                {
                    // Example: selected span 0..500, another on the same edge at 400..900 is
                    // removed, while one at 500..900 is kept.
                    ret.RemoveAll(r =>
                   {
                       if (r.ParameterEdge == selMeasure.ParameterEdge && r.Parameter != selPar)
                       {
                           // Ends are ordered first, as some measures run backwards. Measures that
                           // only share an endpoint, or that span exactly the same range, are kept.
                           double rb = Math.Min(r.BeginEdge, r.EndEdge), re = Math.Max(r.BeginEdge, r.EndEdge);
                           double sb = Math.Min(selMeasure.BeginEdge, selMeasure.EndEdge), se = Math.Max(selMeasure.BeginEdge, selMeasure.EndEdge);
                           if (re > sb && rb < se && !(rb == sb && re == se))
                           {
                               return true;
                           }
                           return false;
                       }
                       else
                           return false;
                   });
                }
                // The four passes run North, South, West, then East, each on the list left by the
                // one before. The selected measure is not exempt and can be removed if it cuts
                // into a longer one.
                Func<ParamMeasure, double> selector = o => o.EdgeLength;
                Predicate<ParamMeasure> predicate;

                ParamMeasure maxNorth = (from p in ret where p.ParameterEdge == ParamEdge.North orderby selector(p) descending select p).FirstOrDefault();
                if (maxNorth != null)
                {
                    predicate = (r) =>
                       {
                           if (r.ParameterEdge == maxNorth.ParameterEdge && r != maxNorth)
                           {
                               // Uses Begin and End as given, without ordering them first. A
                               // measure is removed if either end lies strictly inside the longest
                               // one or if it strictly encloses it; with a longest span 0..1000,
                               // 200..300 goes, but an identical 0..1000 stays.
                               if ((r.BeginEdge > maxNorth.BeginEdge && r.BeginEdge < maxNorth.EndEdge) || (r.EndEdge > maxNorth.BeginEdge && r.EndEdge < maxNorth.EndEdge) || (r.BeginEdge < maxNorth.BeginEdge && r.EndEdge > maxNorth.EndEdge))
                               {
                                   return true;
                               }
                               return false;
                           }
                           else
                               return false;
                       };
                    ret.RemoveAll(predicate);
                }

                ParamMeasure maxSouth = (from p in ret where p.ParameterEdge == ParamEdge.South orderby selector(p) descending select p).FirstOrDefault();
                if (maxSouth != null)
                {
                    predicate = (r) =>
                       {
                           if (r.ParameterEdge == maxSouth.ParameterEdge && r != maxSouth)
                           {
                               if ((r.BeginEdge > maxSouth.BeginEdge && r.BeginEdge < maxSouth.EndEdge) || (r.EndEdge > maxSouth.BeginEdge && r.EndEdge < maxSouth.EndEdge) || (r.BeginEdge < maxSouth.BeginEdge && r.EndEdge > maxSouth.EndEdge))
                               {
                                   return true;
                               }
                               return false;
                           }
                           else
                               return false;
                       };
                    ret.RemoveAll(predicate);
                }
                ParamMeasure maxWest = (from p in ret where p.ParameterEdge == ParamEdge.West orderby selector(p) descending select p).FirstOrDefault();
                if (maxWest != null)
                {
                    predicate = (r) =>
                    {
                        if (r.ParameterEdge == maxWest.ParameterEdge && r != maxWest)
                        {
                            if ((r.BeginEdge > maxWest.BeginEdge && r.BeginEdge < maxWest.EndEdge) || (r.EndEdge > maxWest.BeginEdge && r.EndEdge < maxWest.EndEdge) || (r.BeginEdge < maxWest.BeginEdge && r.EndEdge > maxWest.EndEdge))
                            {
                                return true;
                            }
                            return false;
                        }
                        else
                            return false;
                    };
                    ret.RemoveAll(predicate);
                }
                ParamMeasure maxEast = (from p in ret where p.ParameterEdge == ParamEdge.East orderby selector(p) descending select p).FirstOrDefault();
                if (maxEast != null)
                {
                    predicate = (r) =>
                       {
                           if (r.ParameterEdge == maxEast.ParameterEdge && r != maxEast)
                           {
                               if ((r.BeginEdge > maxEast.BeginEdge && r.BeginEdge < maxEast.EndEdge) || (r.EndEdge > maxEast.BeginEdge && r.EndEdge < maxEast.EndEdge) || (r.BeginEdge < maxEast.BeginEdge && r.EndEdge > maxEast.EndEdge))
                               {
                                   return true;
                               }
                               return false;
                           }
                           else
                               return false;
                       };
                    ret.RemoveAll(predicate);
                }
            }
            return ret;
        }
        /// <summary>
        /// Base list of five measures for the common parameters; subclasses override it to add
        /// their edges. The three Scope entries are dropped by VisibleMeasures.
        /// </summary>
        public virtual List<ParamMeasure> Measures()
        {
            return new List<ParamMeasure>()
                   {
                   new ParamMeasure(){ParameterEdge=ParamEdge.Scope, MeasureType=MeasureType.InputParameter, Parameter=Parameters["ALFA°"], MeasureValue=this.Parameters["ALFA°"].Value},
                   new ParamMeasure(){ParameterEdge=ParamEdge.Scope, MeasureType=MeasureType.InputParameter, Parameter=Parameters["ALFA%"], MeasureValue=this.Parameters["ALFA%"].Value},
                   new ParamMeasure(){ParameterEdge=ParamEdge.Scope, MeasureType=MeasureType.InputParameter, Parameter=Parameters["L"], MeasureValue=this.Parameters["L"].Value},
                   new ParamMeasure(){ParameterEdge=ParamEdge.Height, MeasureType=MeasureType.InputParameter, Parameter=Parameters["HE"], MeasureValue=this.Parameters["HE"].Value},
                   new ParamMeasure(){ParameterEdge=ParamEdge.Eaves, MeasureType=MeasureType.InputParameter, Parameter=Parameters["XE"], MeasureValue=this.Parameters["XE"].Value},

                   };
        }
        /// <summary>
        /// Gives drawing coordinates for a measure line. "L" runs from the middle of side A, at
        /// (A/2, 0), up to (A/2, B/2); any other name gets a measure with no coordinates set.
        /// </summary>
        public virtual ParamMeasure ParamMeasure(string paramName)
        {

            switch (paramName)
            {
                case "ALFA°":
                    {
                        return new ParamMeasure()
                        {
                            X1 = 0,
                            Y1 = 0,
                            X2 = 0,
                            Y2 = 0,
                        };
                    }
                case "L":
                    {
                        return new ParamMeasure()
                        {
                            X1 = A / 2,
                            Y1 = 0,
                            X2 = A / 2,
                            Y2 = B / 2,
                        };
                    }
                default:
                    return new ParamMeasure();
            }
        }
        /// <summary>
        /// Divides by the sine of ALFA: 100 at 30° gives 200. At a slope of 0° the sine is zero and
        /// the result is infinite.
        /// </summary>
        public double CalculateSlopeByHeight(double height)
        {
            //h=a*sinAlfa => a=h/sinAlfa
            return height / Math.Sin(this.ALFA_rad);
        }
        /// <summary>
        /// Same as the overload below, but with an angle given in radians instead of ALFA.
        /// </summary>
        public double CalculateSlopeByBase(double basis, double rad)
        {
            return basis / Math.Cos(rad);
        }
        public double CalculateSlopeByBase(double basis)
        {
            return basis / Math.Cos(this.ALFA_rad);
        }
        public double CalculateHeightBySlope(double slope)
        {
            //h=a*sinAlfa
            return slope * Math.Sin(this.ALFA_rad);
        }
        /// <summary>
        /// At ALFA = 45° the tangent is 1, so height and base are equal; at 0° the result is
        /// infinite.
        /// </summary>
        public double CalculateBaseByHeight(double height)
        {
            //tgAlfa=h/a => a=h/tgAlfa
            return height / Math.Tan(this.ALFA_rad);
        }
        public double CalculateBaseBySlope(double slope)
        {
            //cosAlfa=a/c => a=cosAlfa*c
            return slope * Math.Cos(this.ALFA_rad);
        }
        public double CalculateHeightByBase(double basis)
        {
            //tgAlfa=h/a => h=tgAlfa*a
            return basis * Math.Tan(this.ALFA_rad);
        }
        public double CalculateHeightByBase(double basis, double rad)
        {
            //tgAlfa=h/a => h=tgAlfa*a
            return basis * Math.Tan(rad);
        }
        /// <summary>
        /// Hypotenuse from two legs: 3 and 4 give 5.
        /// </summary>
        public double PitagorasSlope(double a, double b)
        {
            // a*a+b*b=c*c => c=sqrt(a*a+b*b)
            return Math.Sqrt(a*a+b*b);
        }
        /// <summary>
        /// Needs c ≥ b; otherwise the square root of a negative number gives NaN. PitagorasBase
        /// below has the same rule: 5 and 3 give 4.
        /// </summary>
        public double PitagorasHeight(double b, double c)
        {
            // a*a+b*b=c*c => a = sqrt(c*c-b*b)
            return Math.Sqrt(c*c-b*b);
        }
        public double PitagorasBase(double a, double c)
        {
            // a*a+b*b=c*c => b = sqrt(c*c-a*a)
            return Math.Sqrt(c*c-a*a);
        }
    }
}
