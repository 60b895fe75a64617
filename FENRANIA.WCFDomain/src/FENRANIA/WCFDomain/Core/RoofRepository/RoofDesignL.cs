/*
 * Models an L-shaped roof on top of RoofDesign. Two wings with spans C and D share the slope angle
 * ALFA. The optional gable widths E and F belong to the BEZELEAST and BEZELSOUTH groups, and the
 * visibility of those groups switches them on or off. HC/LC and HD/LD give each wing's height and
 * slope length, and the six Flat builders turn them into flat polygons stored as x,y pairs,
 * picking their points by which wing is wider. PrepareOutlines builds all six, hands each non-null
 * one to BuildOutline with its own placement, then runs the base.
 */
using System;
using System.Collections.Generic;
using FENRANIA.Localization;
using System.Runtime.Serialization;

#region angleLOpis
// Klasa do obsługi dachu typu L
// Generalnie dachy typu L mogą być projektowane na 2 sposoby, albo przez podajnie szerokości jednego i drugiego stoku
// przy zadanym 1 spadku (generalnie szerokośc będzie podana dla stoku wyższego), albo poprzez podawanie osiowych L1 i L2
// i obu spadków (wtedy znane są wszystkie boki trójkąta)
// W tej implementacji
// Przyjmujemy że jeżeli na ersję roboczą podano oba spaki, to żeby było możliwe narysowanie obrysu należy
// najpierw wyznaczyć długość stoków L1 L2 i obliczyć o ile wydłużyć połać najkrótszą, w przeciwnym wypadku
// nie będzie to sensowny dach
// 
#endregion angleLOpis

namespace FENRANIA.WCFDomain.Core.RoofRepository
{
    /// <summary>
    /// IsReference = true makes DataContract serialization keep object identity, which the cycles
    /// here need: every group and parameter created below points back to this design through
    /// RoofDesign or RoofRef.
    /// </summary>
    [DataContract(IsReference = true)]
    public class RoofDesignL : RoofDesign
    {
        #region Constructors
        public RoofDesignL()
            : base()
        {
        }

        /// <summary>
        /// Passes the initial parameter values and group visibility flags straight to the base; the
        /// class keeps no fields of its own, and every value lives in Parameters.
        /// </summary>
        public RoofDesignL(string roofCode, Dictionary<string, double> initialParamValues, Dictionary<string, bool> initialGroups)
            : base(roofCode, initialParamValues, initialGroups)
        {
        }
        #endregion Constructors

        #region other protected
        /// <summary>
        /// Appends the two optional gable groups after the base groups, numbered 2 and 3 and
        /// visible from the start. CreateParameterCollection looks these groups up by code, so they
        /// must exist before it runs.
        /// </summary>
        override protected void  CreateParameterGroupsCollection()
        {
            base.CreateParameterGroupsCollection();
            ParameterGroups.Add(new RoofParameterGroup() { ParameterGroupCode = "BEZELEAST", ParameterGroupType = RoofParameterGroupType.OptionalMeasures, ParameterGroupVisible = true, ParameterGroup = 2, RoofDesign = this });  
            ParameterGroups.Add(new RoofParameterGroup() { ParameterGroupCode = "BEZELSOUTH", ParameterGroupType = RoofParameterGroupType.OptionalMeasures, ParameterGroupVisible = true, ParameterGroup = 3, RoofDesign = this });
            
        }

        override protected void  CreateParameterCollection()
        {
            base.CreateParameterCollection();
            // B already exists in the base collection; only its value is replaced, with 800.
            Parameters["B"].Value = 800;
            // C and D join the base ROOFMEASURES group, so they are always part of the roof. E
            // (starting at -1) and F (starting at 400) sit in the optional groups and only affect
            // outlines and checks while their group is visible.
            Parameters.Add(new RoofParameter() { Name = "C", Type = RoofParameterType.Common, Value = 500, RoofRef = this, RoofParameterGroup = ParameterGroups["ROOFMEASURES"], Uom = "cm" });
            Parameters.Add(new RoofParameter() { Name = "D", Type = RoofParameterType.Common, Value = 800, RoofRef = this, RoofParameterGroup = ParameterGroups["ROOFMEASURES"], Uom = "cm" });
            Parameters.Add(new RoofParameter() { Name = "E", Type = RoofParameterType.Optional, Value = -1, RoofRef = this, RoofParameterGroup = ParameterGroups["BEZELEAST"], Uom = "cm" });
            Parameters.Add(new RoofParameter() { Name = "F", Type = RoofParameterType.Optional, Value = 400, RoofRef = this, RoofParameterGroup = ParameterGroups["BEZELSOUTH"], Uom = "cm" });
        }
                       
        #endregion other protected

        #region other public
        public double C
        {
            get { return Parameters["C"].Value; }
            set { Parameters["C"].Value = value; }
        }

        public double D
        {
            get { return Parameters["D"].Value; }
            set { Parameters["D"].Value = value; }
        }
        
        public double E
        {
            get { return Parameters["E"].Value; }
            set { Parameters["E"].Value = value; }
        }

        public double F
        {
            get { return Parameters["F"].Value; }
            set { Parameters["F"].Value = value; }
        }
        /// <summary>
        /// Read-only: the part of side B not covered by wing C, e.g. B 800 and C 500 give 300. It
        /// shifts the first, second and fourth faces in PrepareOutlines.
        /// </summary>
        public  double G
        {
            get { return Parameters["B"].Value - Parameters["C"].Value; }   
        }

        //-------------------- obliczenia dla C
        public double HC
        {
            // Height over span C: half the span times tan of ALFA converted from degrees, e.g. C
            // 500 at 45° gives 250. It is recomputed on every read, so it follows changes to C and
            // ALFA.
            get
            {
                double alfaRad = System.Math.PI / 180 * ALFA;
                return 0.5 * C * System.Math.Tan(alfaRad);
            }
        }

        public double LC
        {
            // Slope length of wing C, the hypotenuse of half the span and HC; C 500 at 45° gives
            // about 353.55.
            get
            {
                return System.Math.Sqrt(0.25 * C * C + HC * HC);
            }
        }

        //-------------------- obliczenia dla D
        public double HD
        {
            // Same as HC for wing D: D 800 at 45° gives 400.
            get
            {
                double alfaRad = System.Math.PI / 180 * ALFA;
                return 0.5 * D * System.Math.Tan(alfaRad);
            }
        }

        public double LD
        {
            // Slope length of wing D; D 800 at 45° gives about 565.69.
            get
            {
                return System.Math.Sqrt(0.25 * D * D + HD * HD);
            }
        }

        public override RoofParameter WL
        {
            // Returns parameter A only when C is strictly wider than D, otherwise B, so equal
            // spans fall to B.
            get
            {
                if ((Parameters["C"].Value ) > (Parameters["D"].Value  ))
                {
                    return Parameters["A"];
                }
                else
                {
                    return Parameters["B"];
                }
            }
        }

        public override RoofParameter ML
        {
            // Returns the span parameter of the narrower wing, D or C; when the two are equal it
            // returns C.
            get
            {
                if ((Parameters["C"].Value ) > (Parameters["D"].Value  ))
                {
                    return Parameters["D"];
                }
                else
                {
                    return Parameters["C"];
                }
            }
        }

        public override double Height
        {
            // Height of the narrower wing, the smaller of HC and HD; equal spans take the D
            // branch, which gives the same value.
            get
            {
                double alfaRad = System.Math.PI / 180 * ALFA;
                if (D > C)
                {
                    return 0.5 * C * System.Math.Tan(alfaRad);
                }
                else
                {
                    return 0.5 * D * System.Math.Tan(alfaRad);
                }

            }
        }

        public override double ALFAfromL
        {
            // Inverts Height: from slope length L and the narrower span a it finds the slope angle
            // in degrees.
            get
            {
                double a;
                if (D> C)
                    a = C;
                else
                    a = D;
                // sin(beta) = sqrt(L² − a²/4)/L means cos(beta) = (a/2)/L; with a 500 and L
                // 353.55, beta is 45°. When L is shorter than a/2 the square root, and so the
                // result, is NaN.
                double beta = System.Math.Asin(System.Math.Sqrt(L * L - 0.25 * a * a) / L);
                // atan2(0.5a·tan beta, 0.5a) gives back beta itself; the constant converts radians
                // to degrees.
                return System.Math.Atan2(0.5 * a * System.Math.Tan(beta), 0.5 * a) * 57.29577951308232;
            }
        }

        /// <summary>
        /// Returns a face whose first edge runs from (0,0) to (A,0), as consecutive x,y pairs. When
        /// C or D is NaN neither branch runs and the result stays null, which PrepareOutlines
        /// skips.
        /// </summary>
        double[] FlatI()
        {
            double[] result = null;
            // The array is sized first and then filled through the running index i, so each size
            // must match the points written. 12 values are used only when the east gable is
            // visible and narrower than C, because only then the extra corner (0, LC − dYc) is
            // added.
            if (C < D)
            {
                int i = 0;
                //gorny wystep                
                double dXD = 0.5*D / LD *(LD - LC);                
                // dXD scales the slope difference LD − LC by wing D's horizontal-per-slope ratio.
                // With D 800 and C 500 at 45° this is 0.7071·212.13 = 150, so x3 = A − 550, where
                // the shorter slope line LC ends.
                double x3 = A - 0.5 * D - dXD;
         
                if (ParameterGroups["BEZELEAST"].ParameterGroupVisible && E < C)
                {
                    result = new double[12];
                }
                else
                {
                    result = new double[10];
                }
                // lewy gorny W
                result[i++] = 0;
                result[i++] = 0;
                result[i++] = A;
                result[i++] = 0;
                // dolny wystep 
                result[i++] = A - 0.5 * D;
                // The point (A − D/2, LD) lies on wing D's longer slope, past the LC line.
                result[i++] = LD;                
                //prawy gorny
                result[i++] = x3;
                result[i++] = LC;
                // With the gable hidden the outline closes at (0, LC); with it visible the top
                // edge stops at dX instead.
                if (ParameterGroups["BEZELEAST"].ParameterGroupVisible)
                {
                   // prawy bezel
                    double rdC = 0.5 * E / System.Math.Cos(ALFA_rad);
                    // The gable face has the roof slope, so its height measured on the slope is rdC.
                    double hc = rdC;
                    //ewentualne przesuniecie
                    double dX = System.Math.Sin(ALFA_rad) * hc / (System.Math.Tan(ALFA_rad));
                    // Since sin/tan equals cos and hc is 0.5E/cos, dX works out to half of E; E
                    // 400 gives 200. dYc, from CalculateSlopeByBase over the same half width,
                    // lowers the last corner.
                    double dYc = CalculateSlopeByBase(0.5 * E);
                    result[i++] = dX;
                    result[i++] = LC;                   
                    // The lowered corner is written only for a gable narrower than C, matching the
                    // larger array; E equal to or wider than C keeps 10 values.
                    if (E < C)
                    {
                        //punkt przesuniecia bezela bo jest za luzniejszy
                        result[i++] = 0;
                        result[i++] = LC - dYc;
                    }
                }
                else
                {
                    result[i++] = 0; //x8
                    result[i++] = LC; //y8
                }
            }
            else if (C >= D)
            {
                //uwaga w tym przypadku wysokość jest wyznaczona na stoku
                // wiec ją koryguje
                double x3 = HC / System.Math.Tan(ALFA_rad);
                // Here HC/tan(ALFA) is half of C, so x4 = A − C/2, e.g. A − 250 for C 500.
                double x4 = A - x3;
                                
                int i = 0;
                // Two values fewer than the C < D branch, since no point on wing D's slope is
                // needed.
                if (ParameterGroups["BEZELEAST"].ParameterGroupVisible && E < C)
                {
                    result = new double[10];
                }
                else
                {
                    result = new double[8];
                }
                // lewy gorny w
                result[i++] = 0;
                result[i++] = 0;
                result[i++] = A;
                result[i++] = 0;

                //prawy dolny
                result[i++] = x4;
                result[i++] = LC;
                            
                if (ParameterGroups["BEZELEAST"].ParameterGroupVisible)
                {
                    //gorny bezel
                    double rdC = 0.5 * E / System.Math.Cos(ALFA_rad);
                    double hc = rdC;
                    double dX = System.Math.Sin(ALFA_rad) * hc / (System.Math.Tan(ALFA_rad));
            
                    double dYc = CalculateSlopeByBase(0.5 * E);
                    result[i++] = dX;
                    result[i++] = LC;
                    if (E < C)
                    {
                        //punkt przesuniecia bezela bo jest za luzniejszy
                        result[i++] = 0;
                        result[i++] = LC - dYc;
                    }
                }
                else
                {
                    result[i++] = 0; //x6
                    result[i++] = LC; //y6
                }
                
            }
                 
            return result;
        }

        /// <summary>
        /// Mirror of FlatI starting at (D,0): the gable corners sit on the A side (A − dX, and A
        /// for the lowered one), and the points are written from right to left. NaN spans again
        /// leave the result null.
        /// </summary>
        double[] FlatII()
        {
            double[] result = null;
            if (C <= D)
            {
                //dolny wystep
                //gorny         
                double dXD = 0.5*D / LD *(LD - LC);                
                // Same dXD as FlatI, so A − x5 = D/2 + dXD, e.g. 400 + 150 = 550.
                double x5 = A - 0.5 * D - dXD;
                int i = 0;
                if (ParameterGroups["BEZELEAST"].ParameterGroupVisible && E < C)
                {
                    result = new double[10];
                }
                else
                {
                    result = new double[8];
                }
                // dolny W
                result[i++] = D;
                result[i++] = 0;
                // prawy gorny
                result[i++] = A;
                result[i++] = 0;
                
                if (ParameterGroups["BEZELEAST"].ParameterGroupVisible)
                {
                    //gorny bezel
                    double rdC = 0.5 * E / System.Math.Cos(ALFA_rad);
                    double hc = rdC;
                    double dX = System.Math.Sin(ALFA_rad) * hc / (System.Math.Tan(ALFA_rad));
                    double dYc = CalculateSlopeByBase(0.5 * E);

                    // The lowered corner (A, LC − dYc) comes before (A − dX, LC), so the points
                    // stay in outline order.
                    if (E < C)
                    {
                        //punkt przesuniecia bezela bo jest za luzniejszy
                        result[i++] = A;
                        result[i++] = LC - dYc;
                    }

                    result[i++] = A - dX;
                    result[i++] = LC;
                }
                else
                {
                    result[i++] = A; //x2 - 2 punkty
                    result[i++] = LC; //y2
                }
                //prawy dolny punkt
                result[i++] = (A - x5);
                result[i++] = LC; //Y5
            }
            else if (C > D)
            {                                
                // dXC is half of C, so A − x2 is C/2. dX1 = HD/sin(ALFA) equals LD, e.g. 565.69
                // for D 800 at 45°, which places the final point at (D/2, LD).
                double dXC = HC / System.Math.Tan(ALFA_rad);
                double x2 = A - dXC; //x2
                double dX1 = HD / System.Math.Sin(ALFA_rad);            
                int i = 0;
                // Ten base values: four for the first edge, two for the gable or plain corner, and
                // four for the closing points.
                if (ParameterGroups["BEZELEAST"].ParameterGroupVisible && E < C)
                {
                    result = new double[12];
                }
                else
                {
                    result = new double[10];
                }
                //gorny W
                result[i++] = D;
                result[i++] = 0;
                // prawy gorny
                result[i++] = A;
                result[i++] = 0;
                
                if (ParameterGroups["BEZELEAST"].ParameterGroupVisible)
                {
                    //gorny bezel               
                    double dYc = CalculateSlopeByBase(0.5 * E);
                    double rdC = 0.5 * E / System.Math.Cos(ALFA_rad);
                    double hc = rdC;
                    double dX = System.Math.Sin(ALFA_rad) * hc / (System.Math.Tan(ALFA_rad));

                    if (E < C)
                    {
                        result[i++] = A;
                        result[i++] = LC - dYc;
                    }

                    result[i++] = A - dX;
                    result[i++] = LC;
                }
                else
                {
                    result[i++] = A; //x4
                    result[i++] = LC; //y4
                }
                //prawy dolny
                result[i++] = (A - x2);
                result[i++] = LC; //Y2
                //dolny punkt                
                result[i++] = 0.5 * D;
                result[i++] = dX1;
            }
        
            return result;
        }
        /// <summary>
        /// Face along side B built around the south gable F, with LD as its slope line. The zero
        /// guards replace a sine, cosine or tangent that comes out exactly zero (ALFA 0 gives sin
        /// and tan of zero) with double.Epsilon, so the divisions below stay finite.
        /// </summary>
        double[] FlatIII()
        {
            double cosAlpha = System.Math.Cos(ALFA_rad);
            if (cosAlpha == 0) cosAlpha = double.Epsilon;
            double tanAlpha = System.Math.Tan(ALFA_rad);
            if (tanAlpha == 0) tanAlpha = double.Epsilon;
            double sinAlpha = System.Math.Sin(ALFA_rad);
            if (sinAlpha == 0) sinAlpha = double.Epsilon;
            double[] result = null;
            if (C > D)
            {
                // lewy punkt dolny
                double dYD = 0.5 * C / LC * (LC - LD );
                // dYD mirrors FlatI's dXD with C and D swapped: C 800 and D 500 at 45° give 150,
                // so x8 = B − 550.
                double x8 = B - 0.5 * C - dYD;
                               
                int i = 0;
                // 10 values only when the south gable is visible and narrower than D; otherwise 8.
                if (ParameterGroups["BEZELSOUTH"].ParameterGroupVisible && F < D)
                {
                    result = new double[10];
                }
                else
                {
                    result = new double[8];
                }
                //lewy gorny W
                result[i++] = 0;
                result[i++] = 0;
                //prawy górny
                result[i++] = B - C;
                result[i++] = 0;
                //lewy dolny
                result[i++] = x8;
                result[i++] = LD;

               if (ParameterGroups["BEZELSOUTH"].ParameterGroupVisible)
                {
                    //gorny bezel                    
                    double rdC = 0.5 * F / cosAlpha;
                    double hc = rdC;
                    double dX = sinAlpha * hc / tanAlpha;
                    double dYc = CalculateSlopeByBase(0.5 * F);                   
                    
                    result[i++] = dX;
                    result[i++] = LD;
                     //ewentualnie przesuniecie punktu dla malego wystepu
                    if (F < D)
                    {
                        result[i++] = 0;
                        result[i++] = LD - dYc;
                    }
                }
                else
                {
                    result[i++] = 0; //x2
                    result[i++] =  LD; //y2
                }
          
            }
            else if (C <= D)
            {
                // For ordinary angles HD/tan is D/2 and HC/sin is LC, so this branch adds the
                // point (B − C/2, LC) before (B − D/2, LD).
                double dXD = HD / tanAlpha;
                double x9 = B - dXD;                
                double x1 = HC / sinAlpha;
                int i = 0;
                if (ParameterGroups["BEZELSOUTH"].ParameterGroupVisible && F < D)
                {
                    result = new double[12];
                }
                else
                {
                    result = new double[10];
                }
                //gorny lewy W
                result[i++] = 0;
                result[i++] = 0;
                 //prawy gorny
                result[i++] = B - C;  
                result[i++] = 0;
                //dolny punkt
                
                result[i++] = B - 0.5 * C;
               
                result[i++] = x1;

                result[i++] = x9; //dol prawy
                result[i++] = LD; //dol prawy
                if (ParameterGroups["BEZELSOUTH"].ParameterGroupVisible)
                {
                    //gorny bezel

                    double dYc = CalculateSlopeByBase(0.5 * F);
                    double rdC = 0.5 * F / cosAlpha;
                    double hc = rdC;
                    double hL = sinAlpha * hc;
                    double dX;
                    if (tanAlpha == 0)
                        dX = 0;
                    else
                        dX = hL/tanAlpha;

                    result[i++] = dX;
                    result[i++] = LD;
                    if (F < D)
                    {
                        result[i++] = 0;
                        result[i++] = LD - dYc;
                    }
                }
                else
                {
                    result[i++] = 0; //x2
                    result[i++] =  LD; //y2
                }
            }

            return result;
        }
        /// <summary>
        /// Mirrors FlatIII: the first edge runs from (0,0) to (B,0), and the gable corners sit near
        /// B, written in reverse order.
        /// </summary>
        double[] FlatIV()
        {
            double cosAlpha = System.Math.Cos(ALFA_rad);
            if (cosAlpha == 0) cosAlpha = double.Epsilon;
            double tanAlpha = System.Math.Tan(ALFA_rad);
            if (tanAlpha == 0) tanAlpha = double.Epsilon;
            double sinAlpha = System.Math.Sin(ALFA_rad);
            if (sinAlpha == 0) sinAlpha = double.Epsilon;
            double[] result = null;
            if (D < C)
            {
                //prawy dolny
                double dYD = 0.5 * C / LC * (LC - LD);
                // x9 is built as in FlatIII, so B − x9 = C/2 + dYD, and the last point (C/2, LC)
                // closes the face.
                double x9 = B - 0.5 * C - dYD;
                int i = 0;
                if (ParameterGroups["BEZELSOUTH"].ParameterGroupVisible && F < D)
                {
                    result = new double[12];
                }
                else
                {
                    result = new double[10];
                }
                //lewy gorny W
                result[i++] = 0;
                result[i++] = 0;
                //prawy gorny
                result[i++] = B;
                result[i++] = 0;

                if (ParameterGroups["BEZELSOUTH"].ParameterGroupVisible)
                {
                    //gorny bezel                    
                    double rdC = 0.5 * F / cosAlpha;
                    double hc = rdC;
                    double dX = sinAlpha * hc / tanAlpha;
                    double dYc = CalculateSlopeByBase(0.5 * F);
                    if (F < D)
                    {
                        result[i++] = B;
                        result[i++] = LD - dYc;
                    }
                    result[i++] = B - dX;
                    result[i++] = LD;
                  
                }
                else //prawy dolny punkt
                {
                    result[i++] = B; //x2
                    result[i++] =  LD; //y2
                }
                result[i++] = (B - x9); //x9 w orignimale 
                result[i++] = LD; //Y9 
                result[i++] = 0.5 * C;
                result[i++] = LC;
            }
            else if (D >= C)
            {
                //uwaga ponieważ h1 jest wyznaczone na stoku 1 musi być to skorygowane w stosunku do L
                //ponieważ mam na myśli lekki nadstawiony SD                

                double dXC;
                // Matching double.Epsilon detects a tangent that the guard replaced; dXC then
                // falls back to D/2, which HD/tan gives anyway for other angles.
                if (tanAlpha == double.Epsilon)
                {
                    dXC = D / 2;
                }
                else
                {                    
                    dXC = HD / tanAlpha;
                }

                double x3 = B - dXC;
                int i = 0;                
                if (ParameterGroups["BEZELSOUTH"].ParameterGroupVisible && F < D)
                {
                    result = new double[10];
                }
                else
                {
                    result = new double[8];
                }
                //gorny W
                result[i++] = 0;
                result[i++] = 0;
                //prawy gorny
                result[i++] = B;
                result[i++] = 0;
                
                if (ParameterGroups["BEZELSOUTH"].ParameterGroupVisible)
                {
                    //gorny bezel
                    double rdC = 0.5 * F / cosAlpha;
                    double hc = rdC;
                    double dX = sinAlpha * hc / tanAlpha;
                    double dYc = CalculateSlopeByBase(0.5 * F);
                    // Only this branch clamps dYc at zero, so LD − dYc never exceeds LD here.
                    if (dYc < 0) dYc = 0;
                    if (F < D)
                    {
                        result[i++] = B;
                        result[i++] = LD - dYc;
                    }
                    result[i++] = B - dX;
                    result[i++] = LD;
                   
                }
                else //prawy dolny punkt
                {
                    result[i++] = B; //x2
                    result[i++] =  LD; //y2
                }
                // B − x3 equals dXC, half of D for ordinary angles.
                result[i++] = B - x3; //x3 w oryginale
                result[i++] = LD; //y3
            }

            return result;

        }      
        

        /// <summary>
        /// Triangle (0,0), (E,0), (E/2, hc) for the east gable. It is returned only while BEZELEAST
        /// is visible, otherwise null. hc is the slope length over half of E; E 400 at 45° gives
        /// about 282.84.
        /// </summary>
        public double[] FlatV()
        {
            double[] result = null;
            if (ParameterGroups["BEZELEAST"].ParameterGroupVisible)
            {
              
                double rdC = 0.5 * E / System.Math.Cos(ALFA_rad);
                double hc = rdC;
                result = new double[6];
                result[0] = 0;
                result[1] = 0;
                result[2] = E;
                result[3] = 0;
                result[4] = 0.5 * E;
                result[5] = hc;
            }

            return result;
        }

        /// <summary>
        /// Same triangle built from F while BEZELSOUTH is visible.
        /// </summary>
        public double[] FlatVI()
        {
            double[] result = null;
            if (ParameterGroups["BEZELSOUTH"].ParameterGroupVisible)
            {

                double rdC = 0.5 * F / System.Math.Cos(ALFA_rad);
                double hc = rdC;
                result = new double[6];
                result[0] = 0;
                result[1] = 0;
                result[2] = F;
                result[3] = 0;
                result[4] = 0.5 * F;
                result[5] = hc;
            }

            return result;
        }

        /// <summary>
        /// Appends to the base result rather than replacing it. Every failed rule sets Result to
        /// false and adds one translated line, so several errors can be reported together.
        /// </summary>
        public override ParameterCheckResult CheckParameters()
        {
            ParameterCheckResult result = base.CheckParameters();

            if (C > B)
            {
                result.Result = false;
                result.ErrorMesage = result.ErrorMesage + string.Format(DataTranslation.RDC_ROOFHOODLENGTHCANNOTBEMORETHAN, "C", "B") + Environment.NewLine;
            }
            // D equal to A already fails, while C equal to B passes.
            if (D >= A)
            {
                result.Result = false;
                result.ErrorMesage = result.ErrorMesage + string.Format(DataTranslation.RDC_ROOFHOODLENGTHCANNOTBEMORETHAN, "D", "A") + Environment.NewLine;
            }
            
            // Gable rules run only while their group is visible. The D > B rule also sits under
            // BEZELSOUTH, so it is skipped when that group is hidden.
            if (ParameterGroups["BEZELEAST"].ParameterGroupVisible)
            {
                if (E > C)
                {
                    result.Result = false;
                    result.ErrorMesage = result.ErrorMesage + string.Format(DataTranslation.RDC_ROOFHOODLENGTHCANNOTBEMORETHAN, "E", "C") + Environment.NewLine;
                }
            }
            if (ParameterGroups["BEZELSOUTH"].ParameterGroupVisible)
            {
                if (F > D)
                {
                    result.Result = false;
                    result.ErrorMesage = result.ErrorMesage + string.Format(DataTranslation.RDC_ROOFHOODLENGTHCANNOTBEMORETHAN, "F", "D") + Environment.NewLine;
                }
                if (D > B)
                {
                    result.Result = false;
                    result.ErrorMesage = result.ErrorMesage + string.Format(DataTranslation.RDC_PAR1CANNOTBELESSTHANPAR2, "B", "D") + Environment.NewLine;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds all six polygons first, then passes each non-null one to BuildOutline with ALFA,
        /// an angle of 0, 90, 180 or 270, and two offsets made from A, C, D and G. The base method
        /// runs last.
        /// </summary>
        public override void PrepareOutlines()
        {           
            double[] flatI = FlatI();//rąbek, dla stoku 1 duży spad
            double[] flatII = FlatII();//rąbek dla stoku 2 duży spad
            double[] flatIII = FlatIII(); //rąbek dla stoku 1 mały spadek
            double[] flatIV = FlatIV(); //rąbek dla stoku 2 mały spadek
            double[] flatV = FlatV(); //rabek przy bezele wschodnim
            double[] flatVI = FlatVI(); //rabek przy bezele południowo wschodnim
            if (flatI != null)
                BuildOutline(ALFA, flatI, 180, A, -G - 0.5 * C);

            if (flatII != null)
                BuildOutline(ALFA, flatII, 0, 0, -G + 0.5 * C);

            if (flatIII != null)
                BuildOutline(ALFA, flatIII, 270, D, 0.5 * C);

            if (flatIV != null)            
                BuildOutline(ALFA, flatIV, 90, 0, -G - 0.5 * C);

            // The gable triangles take a sixth argument: the wing height HC or HD minus
            // CalculateHeightByBase of half the gable width.
            if (flatV != null)
            {
               double heightV = CalculateHeightByBase(0.5 * E);
               BuildOutline(ALFA, flatV, 270, A, -B + C + 0.5 * E, HC - heightV);
            }
            if (flatVI != null)
            {
                double heightV = CalculateHeightByBase(0.5 * F);
                BuildOutline(ALFA, flatVI, 0, 0.5 * D - 0.5 * F, 0.5 * C, HD - heightV);            
            }
            base.PrepareOutlines();
        }                      
        
        /// <summary>
        /// Extends the base list with one InputParameter measure for each of A to F; BeginEdge and
        /// EndEdge are multiplied by 10.
        /// </summary>
        public override System.Collections.Generic.List<ParamMeasure> Measures()
        {
            List <ParamMeasure> result= base.Measures();
            result.Add(new ParamMeasure() { ParameterEdge = ParamEdge.North, MeasureType = MeasureType.InputParameter, Parameter = Parameters["A"], BeginEdge = 0, EndEdge = A * 10, MeasureValue = Parameters["A"].Value });
            result.Add(new ParamMeasure() { ParameterEdge = ParamEdge.West, MeasureType = MeasureType.InputParameter, Parameter = Parameters["B"], BeginEdge = (B - 0.5 * C) * 10, EndEdge = (B - 0.5 * C - B) * 10, MeasureValue = Parameters["B"].Value });
            result.Add(new ParamMeasure() { ParameterEdge = ParamEdge.East, MeasureType = MeasureType.InputParameter, Parameter = Parameters["C"], BeginEdge = (B - C - 0.5 * C) * 10, EndEdge = (B - 0.5 * C) * 10, MeasureValue = Parameters["C"].Value });
            result.Add(new ParamMeasure() { ParameterEdge = ParamEdge.South, MeasureType = MeasureType.InputParameter, Parameter = Parameters["D"], BeginEdge = 0, EndEdge = D * 10, MeasureValue = Parameters["D"].Value });
            // E's measure is centred inside span C: with B 800, C 500 and E 400 it runs from 100
            // to 500 before scaling. F is centred inside D the same way.
            result.Add(new ParamMeasure() { ParameterEdge = ParamEdge.East, MeasureType = MeasureType.InputParameter, Parameter = Parameters["E"], BeginEdge = (B - 0.5 * C - (C - E) /2 - E) * 10, EndEdge = (B - 0.5 * C - (C - E)/2) * 10, MeasureValue = Parameters["E"].Value });
            result.Add(new ParamMeasure() { ParameterEdge = ParamEdge.South, MeasureType = MeasureType.InputParameter, Parameter = Parameters["F"], BeginEdge = (D - F) / 2 * 10, EndEdge = ((D- F) / 2 + F) * 10, MeasureValue = Parameters["F"].Value });
            return result;
        }


        #endregion
    }
}
