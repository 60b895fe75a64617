/*
 * Lays out roofing sheets over an outline layer. Optimize deletes old results, prepares cutting
 * panels, generates sheets and notifies the object material. PrepareCuttingPanels cuts the
 * outline's dimension rectangle into bands one effective width wide, vertical or horizontal by the
 * assembly plane. Each band records as holes the gap shapes that cross its full width.
 * GenerateSheets asks RoofingHelpers for the sheet ranges of each accepted band, writes each range
 * into the band and passes it to the GeneratorSheets generator, whose handler (in OptRoofingTiles)
 * creates sheets through the CreateSheet and PrepareDividers hooks. The band list is cleared on
 * each run, and the layer's LayerOffsetX is clamped and written back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel.DataAnnotations;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class OptRoofings : OptBase
    {
        /// <summary>
        /// Bands built by PrepareCuttingPanels and consumed by GenerateSheets; each band keeps its
        /// openings in ListHoles.
        /// </summary>
        protected CuttingPanelList countourCuttingPanels;
        /// <summary>
        /// Width of one band and the step between bands. TOTAL_WIDTH minus this value is the side
        /// overlap.
        /// </summary>
        protected int effectiveWidth;
        protected int sheetTotalWidth;
        protected RoofingAssemblyDirectionHorizontal hAssemblyDirection;
        protected RoofingAssemblyDirectionVertical vAssemblyDirection;
        protected double bottomEmergency;
        protected double lengthRounding;
        protected double minLength;
        protected double maxLength;
        protected double overlapLength;
        protected RoofingAssemblyMode assemblyMode;

        protected RoofingHelpers helper;
        /// <summary>
        /// Counts the bands that RoofingHelpers accepted during the current GenerateSheets run.
        /// </summary>
        protected int bandnumber;

        public OptRoofings()
            : base()
        {
            // The band list starts empty, and the generator is created once per instance so that
            // subclasses can subscribe to it in their constructors.
            materialGenerator = new GeneratorSheets(this);
            countourCuttingPanels = new CuttingPanelList();

        }

        public GeneratorSheets SheetMaterialGenerator
        {
            get{ return materialGenerator as GeneratorSheets;}
        }

        public CuttingPanelList CountourCuttingPanels
        {
            get { return countourCuttingPanels; }
            set{ countourCuttingPanels = value;}
        }
        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();

            // These parameters are read without an existence check. Enum names are matched
            // case-insensitively, and Convert.ToInt32 rejects text that is not an integer, such as
            // "1.5".
            assemblyPlane = (RoofingAssemblyPlane)Enum.Parse(typeof(RoofingAssemblyPlane), calculatingOutlineLayer.OutlineLayerCalibrationDefByName("ASSEMBLY_PLANE").CalibrationParamValue, true);
            effectiveWidth = Convert.ToInt32(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
            sheetTotalWidth = Convert.ToInt32(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("TOTAL_WIDTH").CalibrationParamValue);
            hAssemblyDirection = (RoofingAssemblyDirectionHorizontal)Enum.Parse(typeof(RoofingAssemblyDirectionHorizontal), calculatingOutlineLayer.OutlineLayerCalibrationDefByName("HORIZONTAL_ASSEMBLY_DIRECTION").CalibrationParamValue, true);
            vAssemblyDirection = (RoofingAssemblyDirectionVertical)Enum.Parse(typeof(RoofingAssemblyDirectionVertical), calculatingOutlineLayer.OutlineLayerCalibrationDefByName("VERTICAL_ASSEMBLY_DIRECTION").CalibrationParamValue, true);
            bottomEmergency = Convert.ToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("BOTTOM_EMERGENCY").CalibrationParamValue);

            // LENGTH_ROUNDING is optional and falls back to 1.
            if (calculatingOutlineLayer.OutlineLayerCalibrationDefExists("LENGTH_ROUNDING"))
            {
                lengthRounding = Convert.ToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue);
            }
            else
            {
                lengthRounding = 1;
            }

            // When MIN_LENGTH or MAX_LENGTH is absent, the field keeps its earlier value, which is
            // 0 on a new instance.
            if (calculatingOutlineLayer.OutlineLayerCalibrationDefExists("MIN_LENGTH"))
            {
                minLength = Convert.ToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("MIN_LENGTH").CalibrationParamValue);
            }
            if (calculatingOutlineLayer.OutlineLayerCalibrationDefExists("MAX_LENGTH"))
            {
                maxLength = Convert.ToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("MAX_LENGTH").CalibrationParamValue);
            }
            // A zero overlap is replaced by 1, so overlapLength is never 0 after this runs.
            overlapLength = Convert.ToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("OVERLAP_LENGTH").CalibrationParamValue) == 0 ? 1 : Convert.ToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("OVERLAP_LENGTH").CalibrationParamValue);

            // Optional; when it is absent, assemblyMode keeps its earlier value.
            if (calculatingOutlineLayer.OutlineLayerCalibrationDefExists("VERTICAL_ASSEMBLY_MODE"))
            {
                assemblyMode = (RoofingAssemblyMode)Enum.Parse(typeof(RoofingAssemblyMode), calculatingOutlineLayer.OutlineLayerCalibrationDefByName("VERTICAL_ASSEMBLY_MODE").CalibrationParamValue, true);
            }
        }

        /// <summary>
        /// The list is cleared first, so only bands from this run remain. A plane that is neither
        /// Vertical nor Horizontal leaves the list empty.
        /// </summary>
        protected virtual void PrepareCuttingPanels()
        {
            countourCuttingPanels.Clear();

            if (assemblyPlane == RoofingAssemblyPlane.Vertical)
            {
                PrepareVerticalCuttingPanels(hAssemblyDirection);
            }

            if (assemblyPlane == RoofingAssemblyPlane.Horizontal)
            {
                PrepareHorizontalCuttingPanels(vAssemblyDirection);
            }
        }
        /// <summary>
        /// Cuts the outline's rectangle into vertical bands of effectiveWidth, starting from the
        /// side given by AssemblyDirection. It then checks every gap shape against each band to
        /// find openings that span the band's full width.
        /// </summary>
        protected virtual void PrepareVerticalCuttingPanels(RoofingAssemblyDirectionHorizontal AssemblyDirection)
        {
            Rect rect = DemandOperations.OutlineDimension(calculatingOutlineLayer.DmdOutline);
            Int32 offsetX = calculatingOutlineLayer.LayerOffsetX ?? 0;
            Int32 sign = offsetX >= 0 ? 1 : -1;
            // The side overlap is used only as a tolerance when counting bands. Values below 0 or
            // above effectiveWidth are treated as 0.
            Int32 overlap = sheetTotalWidth - effectiveWidth;

            if (overlap < 0 || overlap > effectiveWidth)
                overlap = 0;			// wyklucz bledne zakladki. Nie moze byc wieksza od szerokosci efektywnej, ani nie moze byc ujemna
			
            // Band count is the width plus |offsetX| over effectiveWidth, plus one band if the
            // leftover exceeds the overlap. Example: effectiveWidth 250 and overlap 20 give 4
            // bands for width 1010 (leftover 10) and 5 bands for width 1030 (leftover 30).
            Int32 actualNoOfPanels = ((int)rect.Width + offsetX * sign) / effectiveWidth;
            
			if ((rect.Width + offsetX * sign) % effectiveWidth > overlap)
            {
                actualNoOfPanels++;
            }

			//obsluga wyjatku: offset jest wiekszy niz moze ona rzeczywiscie wystapic dla danej szerokosci
			if (Math.Abs(offsetX) > Math.Abs(rect.Width - actualNoOfPanels * effectiveWidth))
            {
                // The offset may not exceed the gap between the bands' total width and the outline
                // width. Example: width 1030 with 5 bands gives |1030 − 1250| = 220, so an offset
                // of 300 becomes 220. The clamped value is non-negative.
                offsetX = (int)Math.Abs(rect.Width - actualNoOfPanels * effectiveWidth);
            }
            // The clamped offset is stored back on the layer and used by later runs.
            calculatingOutlineLayer.LayerOffsetX = offsetX;

            double startX = 0;
            int increment = 0;
            // FromRight puts the first band's right edge at the right side plus offsetX and steps
            // left. Otherwise the first band starts at the left side minus offsetX and steps
            // right, because x is advanced before each band is built.
            if (AssemblyDirection == RoofingAssemblyDirectionHorizontal.FromRight)
            {
                startX = rect.X + rect.Width + offsetX;
                increment = -effectiveWidth;
            }
            else
            {
                startX = rect.X - effectiveWidth-offsetX;
                increment = effectiveWidth;
            }

            double x = startX;

            for (int i = 0; i < actualNoOfPanels; i++)
            {
                x += increment;
                
                // Every band covers the outline's full height; openings are recorded in its
                // ListHoles.
                CuttingPanel contourCuttingPanel = new CuttingPanel(x, rect.Y, x + effectiveWidth, rect.Y + rect.Height);
                countourCuttingPanels.Add(contourCuttingPanel);

                //Vertical shapes -> need to find cut holes
                foreach (DmdShape shape in calculatingOutlineLayer.DmdOutline.GapShapes)
                {                    
                    Rect rect1 = DemandOperations.ShapeDimention(shape);

                    // Clips the shape polygon to a window with the band's X range and the shape's
                    // Y range, giving the part of the shape that lies inside this band.
                    List<Point> intersections = MathAlgorithms.SutherlandHodgman(new Rect(x, rect1.Top, (double)effectiveWidth, rect1.Height)
                        , MetadataOperation.ConvertDmdPointsToSysPoints(shape.DmdPoints));

                    // vertexList keeps the clipped polygon in its original vertex order for the
                    // intersection tests, while intersections is re-sorted by Y.
                    List<Point> vertexList = new List<Point>(); //przechowuje wierzcholki wielokata przeciecia okna panela z ksztaltem
                    vertexList.AddRange(intersections);

                    //Analiza czy istenije otwor wiszacy                    
                    intersections.Sort(delegate(Point p1, Point p2) { return p2.Y.CompareTo(p1.Y); }); //sortuje po malejacej wspolrzednej Y;

                    //wyodrebniam punkty naleince do lewej krawedzi okna
                    List<Point> pointsOnLeftSide = intersections.Where(p => p.X == x).ToList();
                    pointsOnLeftSide.Sort(delegate(Point p1, Point p2) { return p1.Y.CompareTo(p2.Y); }); //sortuje po rosnacej wspolrzednej Y;

                    //wyodrebniam punkty naleince do prawej krawedzi okna
                    List<Point> pointsOnRightSide = intersections.Where(p => p.X == x + effectiveWidth).ToList();
                    pointsOnRightSide.Sort(delegate(Point p1, Point p2) { return p1.Y.CompareTo(p2.Y); }); //sortuje po rosnacej wspolrzednej Y;
                   
                    //jezeli oba punkty naleza do krawedzi lewej i prawej okna stnowi to otwory
                    if (pointsOnLeftSide.Count > 1 && pointsOnRightSide.Count > 1)
                    {
                        // Reached only when the clipped shape has at least two points on each side
                        // edge of the band, so it crosses the band's full width. A bound for which
                        // no crossing line is found stays 0.
                        double holeYTop = 0;
                        double holeYBottom = 0;

                        // Scans from the largest Y downward. The first vertex Y where a horizontal
                        // line meets the clipped polygon exactly twice, on both side edges,
                        // becomes holeYTop.
                        for (int j = 0; j < intersections.Count; j++)
                        {
                            Point p11 = new Point(x, intersections[j].Y) ;
                            Point p12 = new Point(x+ effectiveWidth, intersections[j].Y);
                            List<Point> intrPoints = Polygons.FindPolygonIntersection(vertexList.ToArray(), p11,p12);
                            bool horizontalCut = false; ;
                            if (intrPoints.Count == 2)
                            {
                                horizontalCut = (intrPoints[0].X == p11.X
                                    || intrPoints[0].X == p12.X) && (intrPoints[1].X == p11.X
                                    || intrPoints[1].X == p12.X);
                            }
                            else
                            {
                                // A line through a vertex can touch the polygon at a point count
                                // other than two. The test is repeated one unit lower, moving into
                                // the shape.
                                p11 = new Point(x, intersections[j].Y - 1);
                                p12 = new Point(x + effectiveWidth, intersections[j].Y - 1);

                                intrPoints = Polygons.FindPolygonIntersection(vertexList.ToArray(), p11, p12);

                                if (intrPoints.Count == 2)
                                {
                                    horizontalCut = (intrPoints[0].X == p11.X
                                        || intrPoints[0].X == p12.X) && (intrPoints[1].X == p11.X
                                        || intrPoints[1].X == p12.X);
                                }
                            }

                            if (horizontalCut)
                            {
                                holeYTop = intersections[j].Y;
                                break;
                            }
                        }
						
						 // Scans from the smallest Y upward, stopping before index 0. The first
						 // qualifying Y becomes holeYBottom.
						 for (int j = intersections.Count - 1; j > 0; j--)
                        {
                            Point p11 = new Point(x, intersections[j].Y);
                            Point p12 = new Point(x + effectiveWidth, intersections[j].Y);
                            List<Point> intrPoints = Polygons.FindPolygonIntersection(vertexList.ToArray(), p11, p12);
                            bool horizontalCut = false; ;
                            if (intrPoints.Count == 2)
                            {
                                horizontalCut = (intrPoints[0].X == p11.X
                                    || intrPoints[0].X == p12.X) && (intrPoints[1].X == p11.X
                                    || intrPoints[1].X == p12.X);
                            }
                            else
                            {
                                // Same retry as above, but one unit higher, which is into the
                                // shape from this side.
                                p11 = new Point(x, intersections[j].Y + 1);
                                p12 = new Point(x + effectiveWidth, intersections[j].Y + 1);

                                intrPoints = Polygons.FindPolygonIntersection(vertexList.ToArray(), p11, p12);
                                if (intrPoints.Count == 2)
                                {
                                    horizontalCut = (intrPoints[0].X == p11.X
                                        || intrPoints[0].X == p12.X) && (intrPoints[1].X == p11.X
                                        || intrPoints[1].X == p12.X);
                                }
                            }
                            if (horizontalCut)
                            {
                                holeYBottom = intersections[j].Y;
                                break;
                            }
                        }
                        
                        // holeYTop comes from the larger Y and holeYBottom from the smaller one,
                        // so Y1 ≥ Y2 in the stored hole.
                        contourCuttingPanel.ListHoles.Add(new CuttingPanel(x, holeYTop, x + effectiveWidth, holeYBottom));
                    }
                }
            }
        }

        /// <summary>
        /// Horizontal counterpart of the vertical method, with bands one effectiveWidth high
        /// stacked along Y. Here the variable x holds a Y coordinate.
        /// </summary>
        protected virtual void PrepareHorizontalCuttingPanels(RoofingAssemblyDirectionVertical AssemblyDirection)
        {
            Rect rect = DemandOperations.OutlineDimension(calculatingOutlineLayer.DmdOutline);
            Int32 offsetX = calculatingOutlineLayer.LayerOffsetX ?? 0;
            // Counts bands as the height over effectiveWidth, rounded up. There is no overlap
            // tolerance here, and the offset is not added.
            Int32 noOfPanels1 = (int)rect.Height / effectiveWidth;

            if (rect.Height % effectiveWidth > 0) 
            {
                noOfPanels1++;
            }

            // The offset is clamped the same way as in the vertical case. It is written to
            // LayerOffsetX, the same property the vertical case uses.
            if (Math.Abs(offsetX) > Math.Abs(rect.Height - noOfPanels1 * effectiveWidth))
            {
                offsetX = (int)Math.Abs(rect.Height - noOfPanels1 * effectiveWidth);
            }
            calculatingOutlineLayer.LayerOffsetX = offsetX;

            double startX = 0;
            int increment = 0;
            // FromTop starts at rect.Y + rect.Height plus the offset and steps toward smaller Y.
            // Otherwise bands start at rect.Y minus the offset and step toward larger Y.
            if (AssemblyDirection == RoofingAssemblyDirectionVertical.FromTop)
            {
                startX = rect.Y + rect.Height + offsetX;
                increment = -effectiveWidth;
            }
            else
            {
                startX = rect.Y - effectiveWidth-offsetX;
                increment = effectiveWidth;
            }

            double x = startX;

            for (int i = 0; i < noOfPanels1; i++)
            {
                x += increment;
                // The band spans the outline's full width, from Y = x to Y = x + effectiveWidth.
                CuttingPanel contourCuttingPanel = new CuttingPanel(rect.X, x, rect.X + rect.Width, x + effectiveWidth);
                countourCuttingPanels.Add(contourCuttingPanel);

                //Horizontal shapes -> need to find cut holes
                foreach (DmdShape shape in calculatingOutlineLayer.DmdOutline.GapShapes)
                {
                    Rect rect1 = DemandOperations.ShapeDimention(shape);

                    // The window is passed width rect1.Width, so its X extent follows the
                    // opening width.
                    List<Point> intersections = MathAlgorithms.SutherlandHodgman(new Rect(rect1.Left, x, rect1.Width, (double)effectiveWidth)
                        , MetadataOperation.ConvertDmdPointsToSysPoints(shape.DmdPoints));

                    //Analiza czy istenije otwor wiszacy
                    List<Point> vertexList = new List<Point>(intersections);

                    // Sorting by descending X means the first scan below starts from the largest
                    // X.
                    intersections.Sort(delegate(Point p1, Point p2) { return p2.X.CompareTo(p1.X); }); //sortuje malejaca wspolrzednej X;	
                                  
                    //wyodrebniam punkty naleince do gornej krawedzi okna
                    List<Point> pointsOnUpSide = intersections.Where(p => p.Y == x).ToList();   
                    pointsOnUpSide.Sort(delegate(Point p1, Point p2) { return p1.X.CompareTo(p2.X); }); //sortuje po rosnacej wspolrzednej X;

                    //wyodrebniam punkty naleince do dolnej krawedzi okna
                    List<Point> pointsOnDownSide = intersections.Where(p => p.Y == x + effectiveWidth).ToList();
                    pointsOnDownSide.Sort(delegate(Point p1, Point p2) { return p1.X.CompareTo(p2.X); }); //sortuje po rosnacej wspolrzednej X;

                    //jezeli oba punkty naleza do krawedzi gornej i dolnej okna stnowi to otwory
                    if (pointsOnUpSide.Count > 1 && pointsOnDownSide.Count > 1)
                    {
                        // Entered only when the clipped shape has at least two points on both the
                        // top and bottom band edges. A bound with no qualifying line stays 0.
                        double holeXLeft = 0;
                        double holeXRight = 0;

                        // The first vertex X, from the largest down, where a vertical line meets
                        // the clipped polygon exactly twice, on both band edges, is stored in
                        // holeXLeft. If that fails, the test is retried one unit toward smaller X.
                        for (int j = 0; j < intersections.Count; j++)
                        {
                            Point p11 = new Point(intersections[j].X, x) ;
                            Point p12 = new Point(intersections[j].X, x + effectiveWidth);
                            List<Point> intrPoints = Polygons.FindPolygonIntersection(vertexList.ToArray(), p11, p12);
                            bool verticalCut = false;

                            if (intrPoints.Count == 2)
                            {
                                verticalCut = (intrPoints[0].Y == p11.Y
                                    || intrPoints[0].Y == p12.Y) && (intrPoints[1].Y == p11.Y
                                    || intrPoints[1].Y == p12.Y);
                            }
                            else
                            {
                                p11 = new Point(intersections[j].X - 1, x);
                                p12 = new Point(intersections[j].X - 1, x + effectiveWidth);
                                intrPoints = Polygons.FindPolygonIntersection(vertexList.ToArray(), p11, p12);
                                if (intrPoints.Count == 2)
                                {
                                    verticalCut = (intrPoints[0].Y == p11.Y
                                        || intrPoints[0].Y == p12.Y) && (intrPoints[1].Y == p11.Y
                                        || intrPoints[1].Y == p12.Y);
                                }
                            }
                            if (verticalCut)
                            {
                                holeXLeft = intersections[j].X;
                                break;
                            }
                        }

                        // Scans from the smallest X upward, stopping before index 0. The retry
                        // steps one unit toward larger X, and the first qualifying X goes to
                        // holeXRight.
                        for (int j = intersections.Count - 1; j > 0; j--)
                        {
                            Point p11 = new Point(intersections[j].X,x);
                            Point p12 = new Point(intersections[j].X, x + effectiveWidth);
                            List<Point> intrPoints = Polygons.FindPolygonIntersection(vertexList.ToArray(), p11, p12);
                            bool verticalCut = false;

                            if (intrPoints.Count == 2)
                            {
                                verticalCut = (intrPoints[0].Y == p11.Y
                                    || intrPoints[0].Y == p12.Y) && (intrPoints[1].Y == p11.Y
                                    || intrPoints[1].Y == p12.Y);
                            }
                            else
                            {
                                p11 = new Point(intersections[j].X + 1, x);
                                p12 = new Point(intersections[j].X + 1, x + effectiveWidth);
                                intrPoints = Polygons.FindPolygonIntersection(vertexList.ToArray(), p11, p12);

                                if (intrPoints.Count == 2)
                                {
                                    verticalCut = (intrPoints[0].Y == p11.Y
                                        || intrPoints[0].Y == p12.Y) && (intrPoints[1].Y == p11.Y
                                        || intrPoints[1].Y == p12.Y);
                                }
                            }
                            if (verticalCut)
                            {
                                holeXRight = intersections[j].X;
                                break;
                            }
                        }
                        

                        // holeXLeft is taken from the larger X, so X1 ≥ X2 in the stored hole.
                        contourCuttingPanel.ListHoles.Add(new CuttingPanel(holeXLeft, x, holeXRight, x + effectiveWidth));
                    }
                }
            }
        }

        /// <summary>
        /// For each band accepted by RoofingHelpers, gets the list of sheet ranges and runs the
        /// generator once per range. Each run uses the same band object with its range overwritten,
        /// so after the loop a band holds the last range it was given.
        /// </summary>
        protected virtual void GenerateSheets()
        {
            bandnumber = 0;
            helper = new RoofingHelpers(calculatingOutlineLayer);

            for (int i = 0; i < countourCuttingPanels.Count; i++)
            {

                if (assemblyPlane == RoofingAssemblyPlane.Vertical)
                {
                    // Bands rejected by PrepareCuttingPanelV get no sheets and are not counted in
                    // bandnumber.
                    if (helper.PrepareCuttingPanelV(countourCuttingPanels[i].Rect)) //ustawiam zakres kontroli wysokosci okna
                    {
                        double x1 = countourCuttingPanels[i].X1;
                        double x2 = countourCuttingPanels[i].X2;
                        bandnumber++;

                        // The ranges are copied into a list before the band's Y1 and Y2 are
                        // overwritten inside the loop.
                        List<SheetSizeV> primitivePanels = helper.FindSheetSizeV2(x1, x2, countourCuttingPanels[i].Rect.Top, countourCuttingPanels[i].Rect.Bottom).ToList();

                        foreach (SheetSizeV item in primitivePanels)
                        {
                            // The generator handler reads the band's coordinates and holes, so the
                            // range must be written before Generate is called.
                            countourCuttingPanels[i].Y1 = item.YP;
                            countourCuttingPanels[i].Y2 = item.YK;

                            SheetMaterialGenerator.CuttingPanel = countourCuttingPanels[i];
                            SheetMaterialGenerator.Generate(calculatingOutlineLayer.DmdOutline);
                        }
                    }
                }
                else
                {
                    if (helper.PrepareCuttingPanelH(countourCuttingPanels[i].Rect)) //ustawiam zakres kontroli szerokosci okna
                    {
                        // In horizontal mode the band's Y range is passed in place of an X range.
                        // The returned YP/YK values are written to X1/X2.
                        double x1 = countourCuttingPanels[i].Y1;
                        double x2 = countourCuttingPanels[i].Y2;
                        bandnumber++;

                        List<SheetSizeV> primitivePanels = helper.FindSheetSizeH2(x1, x2, countourCuttingPanels[i].Rect.Left, countourCuttingPanels[i].Rect.Right).ToList();

                        foreach (SheetSizeV item in primitivePanels)
                        {
                            countourCuttingPanels[i].X1 = item.YP;
                            countourCuttingPanels[i].X2 = item.YK;

                            SheetMaterialGenerator.CuttingPanel = countourCuttingPanels[i];
                            SheetMaterialGenerator.Generate(calculatingOutlineLayer.DmdOutline);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hooks that GeneratorSheets handlers call. The base versions do nothing and return null;
        /// OptRoofingTiles overrides both.
        /// </summary>
        protected virtual List<double> PrepareDividers(double y1, double y2)
        { 
            return null; 
        }
        protected virtual void CreateSheet(double x1, double y1, double x2, double y2)
        {}
        
        /// <summary>
        /// Runs the full rebuild in order: DeleteResults before new bands are prepared, and bands
        /// before sheets.
        /// </summary>
        public override bool Optimize(DmdOutlinesLayer OutlineLayer)
        {
            bool result = base.Optimize(OutlineLayer);
            try
            {
                DeleteResults(OutlineLayer);
                PrepareCuttingPanels();
                GenerateSheets();

                // There is no null check on ObjectMaterial here, unlike OptRoofTilesAccessories.
                OutlineLayer.ObjectMaterial.RaiseChange();

                result = true;
            }
            catch (Exception)
            {
                result = false;
                // The exception is rethrown after result is set, so a failure reaches the caller
                // instead of being returned as false.
                throw;
            }

            return result;
        }
    }
}
