/*
 * Renders model geometry into bitmaps sized WidthField by HeightField. DrawOutline reads shapes
 * from XML, draws them as dotted closed polygons and, for plane materials, can first draw the
 * sheet layout. Draw2D draws roof edges, numbered roof points and outline captions. Each drawing
 * first runs its scale routine, which fills the shared fields: scale, the extreme points and, for
 * Draw2D, the margins. It then maps model coordinates to pixels by multiplying by scale,
 * subtracting the scaled minimum, adding a margin and flipping Y against the bitmap height. Two
 * data-contract entity classes follow the drawing class.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Drawing;
using Zalrator.BLL.DCalc.Enumeration;
using DemandCalcLib.Helpers;
using System.Windows;
using System.Xml.Serialization;
using System.IO;
using DemandCalcLib;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Zalrator.BLL.DCalc.Model
{
    public class PrnDrawings
    {
        /// <summary>
        /// Unit identifier passed to DipHelper.ConvertFromBase in Draw2D and appended to every
        /// edge-length label there.
        /// </summary>
        private string uomID;

        public string UomID
        {
            get { return uomID; }
            set { uomID = value; }
        }
        /// <summary>
        /// Pixels per model unit. It is written only by the two scale routines, so a drawing method
        /// must run its scale routine before mapping any point.
        /// </summary>
        double scale;
        /// <summary>
        /// Extremes set by CalculateOutlineDrawingScale. DrawOutline converts pMinX and pMinY to
        /// pixels and subtracts them so the leftmost and lowest geometry starts at the margins.
        /// </summary>
        DmdPoint pMinX = null;
        DmdPoint pMinY = null;
        DmdPoint pMaxX = null;
        DmdPoint pMaxY = null;
        /// <summary>
        /// Margins in pixels around the fitted geometry. Calculate2dDrawingScale adds to leftMargin
        /// or bottomMargin in place, so later drawings on the same instance start from the shifted
        /// values.
        /// </summary>
        int leftMargin = 50;
        int rightMargin = 50;
        int bottomMargin = 50;
        int topMargin = 50;
        /// <summary>
        /// Roof-point extremes kept between calls. Calculate2dDrawingScale replaces one only when a
        /// point beats it, so an earlier call's extremes still take part in a later fit.
        /// </summary>
        DmdRoofPoint pminx = null;
        DmdRoofPoint pmaxx = null;
        DmdRoofPoint pminy = null;
        DmdRoofPoint pmaxy = null;
        private int widthField;
        
        /// <summary>
        /// Bitmap width in pixels. It also sets the horizontal space that scale is fitted into.
        /// </summary>
        public int WidthField
        {
            get { return widthField; }
            set { widthField = value; }
        }
        private int heightField;
        
        /// <summary>
        /// Bitmap height in pixels. It sets the vertical fitting space and is the base for every Y
        /// flip.
        /// </summary>
        public int HeightField
        {
            get { return heightField; }
            set { heightField = value; }
        }
        private DmdOutline outlineField;
        
        /// <summary>
        /// Outline whose points and layer bounds CalculateOutlineDrawingScale measures.
        /// </summary>
        public DmdOutline OutlineField
        {
            get { return outlineField; }
            set { outlineField = value; }
        }
        private DmdOutlinesLayer outlineLayerField;
        
        /// <summary>
        /// Layer read by DrawOutline for the material type and the sheet results. It must be set
        /// whenever DrawOutline gets non-empty shape data.
        /// </summary>
        public DmdOutlinesLayer OutlineLayerField
        {
            get { return outlineLayerField; }
            set { outlineLayerField = value; }
        }
        private DmdObject objectField;
        
        /// <summary>
        /// Object whose roofs and outlines Draw2D draws. It must be set before Draw2D, which reads
        /// its roofs before any null check.
        /// </summary>
        public DmdObject ObjectField
        {
            get { return objectField; }
            set { objectField = value; }
        }
        public Boolean ShowMaterials { get; set; }
        public Boolean ShowOutlineMeasures { get; set; }
        public Boolean ShowMaterialMeasures { get; set; }

        /// <summary>
        /// Sets only the bitmap size. The model properties have to be assigned before a drawing
        /// method is called.
        /// </summary>
        public PrnDrawings(int width, int height)
        {
            widthField = width;
            heightField = height;
        }

        /// <summary>
        /// Fills a right-pointing arrow of length width from start. The shaft is 4 px thick and the
        /// last 5 px form a head 10 px tall. The smoothing mode set here stays on g after the call.
        /// </summary>
        void DrawArrow(Graphics g, System.Drawing.Point start, int width)
        {
            var pnts = new System.Drawing.Point[] { new System.Drawing.Point(start.X, start.Y - 2), new System.Drawing.Point(start.X + width - 5, start.Y - 2), new System.Drawing.Point(start.X + width - 5, start.Y - 5), new System.Drawing.Point(start.X + width, start.Y), new System.Drawing.Point(start.X + width - 5, start.Y + 5), new System.Drawing.Point(start.X + width - 5, start.Y + 2), new System.Drawing.Point(start.X, start.Y + 2) };
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.FillPolygon(Brushes.Black, pnts);
        }

        /// <summary>
        /// Treats each sheet point as an offset from the previous point, with the first point
        /// offset from (startX, startY). With scale 2, start (10,20) and sheet
        /// (0,0),(100,0),(0,50), the result is (10,20),(210,20),(210,120). Y is added without
        /// flipping.
        /// </summary>
        private System.Drawing.PointF[] SheetPolygonPoints(System.Windows.Point[] sheet, float startX, float startY)
        {
            System.Drawing.PointF[] points = new System.Drawing.PointF[sheet.Length];
            System.Drawing.PointF p = new System.Drawing.PointF();
            for (int i = 0; i < sheet.Length; i++)
            {
                if (i == 0)
                    p = new System.Drawing.PointF(startX, startY);
                points[i] = new System.Drawing.PointF();
                points[i].X = p.X + (float)(sheet[i].X * scale);
                points[i].Y = p.Y + (float)(sheet[i].Y * scale);
                p = points[i];
            }
            return points;
        }
        /// <summary>
        /// Returns a blank bitmap when shapesData is null or empty. Otherwise it deserializes a
        /// DmdShape collection, fits the scale to the outline, draws the sheet layer if asked, and
        /// then draws every shape on top of it.
        /// </summary>
        public Bitmap DrawOutline(Boolean showSheets, string shapesData)
        {
            var bm = new Bitmap(widthField, heightField);
            var shapesCollection = new ObservableCollection<DmdShape>();
            float[] dashValues = { 1F, 3F };
            var dottedPen = new Pen(Color.Black, 2);
            dottedPen.DashPattern = dashValues;

            if (!string.IsNullOrEmpty(shapesData))
            {
                XmlSerializer xsSubmit = new XmlSerializer(typeof(ObservableCollection<DmdShape>));
                shapesCollection = (ObservableCollection<DmdShape>)xsSubmit.Deserialize(new StringReader(shapesData));
                // The scale and the pMinX/pMinY extremes must exist before the conversions below
                // use them.
                CalculateOutlineDrawingScale();

                DmdPoint p0;
                DmdPoint p1;

                System.Windows.Point pMinDmdX = MetadataOperation.ConvertDmdPointToSysPoint(pMinX, scale);
                System.Windows.Point pMinDmdY = MetadataOperation.ConvertDmdPointToSysPoint(pMinY, scale);

                Graphics g = Graphics.FromImage(bm);
                g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                // Sheets are drawn only for plane material definitions, and only when the caller
                // asks for them.
                if (OutlineLayerField.OptimizingProductRef.DmdMaterialDefinitionTypeID == (int)DmdMaterialDefinitionTypeEnum.Plane && showSheets)
                {
                    foreach (var item in OutlineLayerField.ResultsList)
                    {
                        System.Windows.Point[] points = item.PatternPoints();
                        System.Windows.Point p = MetadataOperation.ConvertToSysPoint(item.PositionX, item.PositionY, scale);
                        float f = (float)Math.Abs(points[1].X * scale); //szerokość arkusza
                        float k = (float)Math.Abs((points[2].Y - points[0].Y) * scale); //wysokość arkusza

                        // The sheet position and first pattern point are scaled and shifted left
                        // by the scaled minimum X. Y is flipped and then reduced by the sheet
                        // height, because rectangles are anchored at their top-left corner on the
                        // bitmap.
                        float x = (float)p.X + (float)(points[0].X * scale) - (float)pMinDmdX.X + leftMargin;
                        float y = (float)(heightField - (float)p.Y - k) + (float)pMinDmdY.Y - bottomMargin;
                        // Sheets that report polygon drawing are traced point by point through
                        // SheetPolygonPoints. The others are drawn as a plain rectangle of the
                        // computed size.
                        if (item.PolygonDrawing())
                        {
                            var pp = SheetPolygonPoints(points, x, y);
                            g.DrawPolygon(new System.Drawing.Pen(Color.Silver), pp);
                        }
                        else
                            g.DrawRectangle(new System.Drawing.Pen(Color.Silver), x, y, f, k);
                    }
                    //ustaw tempID
                    foreach (var item in outlineLayerField.ResultsList)
                    {
                        // Writes a part identifier from the layer onto each result's transport
                        // reference. Drawing therefore changes the layer's data as a side effect.
                        item.ReqTransportRef.TempID = outlineLayerField.SheetPartID(item);
                    }
                    //** rysowanie wyciętych kawałków **
                    var fontSheets = new Font("Arial", 7, System.Drawing.FontStyle.Regular);
                    foreach (var item in OutlineLayerField.ResultsList)
                    {
                        // Only results that report a caption get text. It is placed in the pixel
                        // rectangle of that sheet, using the same position mapping as the sheet
                        // pass.
                        if (item.IsSheetCaption())
                        {
                            System.Windows.Point[] points = item.PatternPoints();
                            System.Windows.Point p = MetadataOperation.ConvertToSysPoint(item.PositionX, item.PositionY, scale);
                            float f = (float)Math.Abs(points[1].X * scale); //szerokość arkusza
                            float k = (float)Math.Abs(points[2].Y * scale); //wysokość arkusza
                            float x = (float)p.X + (float)(points[0].X * scale) - (float)pMinDmdX.X + leftMargin;
                            float y = (float)(heightField - (float)p.Y - k) + (float)pMinDmdY.Y - bottomMargin;

                            float xc = f / 2;
                            float yc = k / 2;

                            g.DrawString(
                                string.Format("{0}", item.SheetCaption()), "Arial",
                                new Rectangle((int)x, (int)y, (int)f, (int)k),
                                Color.Black, 1, 16);
                        }
                    }
                }
                // Each shape is closed: the last point is joined back to the first. Every vertex
                // gets a small 245-degree arc marker centred on it, and each edge becomes a dotted
                // line.
                foreach (var so in shapesCollection)
                {
                    for (int i = 0; i < so.DmdPoints.Count; i++)
                    {
                        p0 = so.DmdPoints[i];
                        System.Windows.Point pp0 = MetadataOperation.ConvertDmdPointToSysPoint(p0, scale);
                        if (i == so.DmdPoints.Count - 1)
                            p1 = so.DmdPoints[0];
                        else
                            p1 = so.DmdPoints[i + 1];
                        System.Windows.Point pp1 = MetadataOperation.ConvertDmdPointToSysPoint(p1, scale);
                        //odwrócenie film do góry nogami
                        pp0.Y = heightField - pp0.Y + pMinDmdY.Y - bottomMargin;
                        pp1.Y = heightField - pp1.Y + pMinDmdY.Y - bottomMargin;
                        //uwzględnienie odsunięcia minimalnego x od lewej krawędzi rysunku
                        pp0.X = (pp0.X - pMinDmdX.X + leftMargin);
                        pp1.X = (pp1.X - pMinDmdX.X + leftMargin);
                        g.DrawPie(new Pen(Color.Black, 2), (float)pp0.X - 2, (float)pp0.Y - 2, 4, 4, 0, 245);
                        g.DrawLine(dottedPen, (float)pp0.X, (float)pp0.Y, (float)pp1.X, (float)pp1.Y); //linia prosta
                        // Only the first shape in the collection gets length labels on its edges.
                        if (shapesCollection.IndexOf(so) == 0)
                        {
                            System.Windows.Point lineMidPoint = MathAlgorithms.LineMidPoint(new System.Windows.Point(pp0.X, pp0.Y), new System.Windows.Point(pp1.X, pp1.Y));
                            // Length is measured on unscaled model coordinates and rounded to a
                            // whole number. An edge from (0,0) to (300,400) is labelled 500.
                            double lineLenght = Math.Round(Math.Sqrt((p0.X - p1.X) * (p0.X - p1.X) + (p0.Y - p1.Y) * (p0.Y - p1.Y)), 0);
                            string l = String.Format("{0}", lineLenght);
                            Font fontPoint = new Font("Arial", 9, System.Drawing.FontStyle.Bold);
                            // The label is moved 10 px up and left of the edge midpoint. A white
                            // box of the measured text size is painted first so the dotted line
                            // does not show through.
                            PointF p = new PointF((float)lineMidPoint.X - 10, (float)lineMidPoint.Y - 10);
                            SizeF sz = g.MeasureString(l, fontPoint);
                            RectangleF r = new RectangleF(p, sz);
                            g.FillRectangle(Brushes.White, r);
                            g.DrawString(l, fontPoint, Brushes.Blue, p);
                        }
                    }
                }
            }

            // The Graphics and pens created above are not disposed before the bitmap is returned.
            return bm;
        }
        System.Windows.Point LocalizeRoofPoint(DmdRoofPoint point, System.Windows.Point startX, System.Windows.Point startY)
        {
            return LocalizePositionXY(point.X, point.Y, startX, startY);
        }
        /// <summary>
        /// Maps a model position to pixels. X becomes x*scale - startX.X + leftMargin. Y becomes
        /// heightField - y*scale + startY.Y - bottomMargin. startX and startY must already be
        /// scaled, as Draw2D builds them.
        /// </summary>
        System.Windows.Point LocalizePositionXY(double posx, double posy, System.Windows.Point startX, System.Windows.Point startY)
        {
            System.Windows.Point p = new System.Windows.Point(posx, posy);
            p.X = p.X * scale;
            p.Y = p.Y * scale;
            p.Y = heightField - p.Y + startY.Y - bottomMargin;
            p.X = p.X - startX.X + leftMargin;
            return p;
        }
        /// <summary>
        /// Returns a new pen on every call, coloured by the unified edge type. Two raw type values
        /// outside the listed cases share the side colour. Any other value gets a thin black pen.
        /// </summary>
        Pen EdgePen(byte edgeType)
        {
            switch ((RoofEdgeUnifiedType)edgeType)
            {
                case RoofEdgeUnifiedType.Basket: return new Pen(Color.Red, 2);
                case RoofEdgeUnifiedType.Eaves: return new Pen(Color.Orange, 2);
                case RoofEdgeUnifiedType.Ridge: return new Pen(Color.LightGreen, 2);
                case RoofEdgeUnifiedType.Side:
                case RoofEdgeUnifiedType.SideLeft:
                case RoofEdgeUnifiedType.SideRight: return new Pen(Color.LightSkyBlue, 2);
                default:
                    {
                        if (edgeType == 40 || edgeType == 24)
                            return new Pen(System.Drawing.Color.LightSkyBlue, 2);
                        return new Pen(Color.Black, 1);
                    }
            }
        }
        /// <summary>
        /// Rotates the text -90 degrees so it reads bottom to top. With startFromY the text starts
        /// at y. Otherwise the pivot moves down by the measured text width, so the text ends at y.
        /// Assigning g.Transform replaces any earlier transform, and ResetTransform clears it
        /// afterwards.
        /// </summary>
        void Draw90RotatedText(Graphics g, string text, Font font, Brush brush, int x, int y, bool startFromY)
        {
            var txtWidth = g.MeasureString(text, font);
            using (var m = new System.Drawing.Drawing2D.Matrix())
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                if (startFromY)
                {
                    m.RotateAt(-90.0f, new System.Drawing.PointF(x, y));
                    g.Transform = m;
                    g.DrawString(text, font, brush, x, y);
                }
                else
                {
                    float yy = y + txtWidth.Width;
                    m.RotateAt(-90.0f, new System.Drawing.PointF(x, yy));
                    g.Transform = m;
                    g.DrawString(text, font, brush, x, yy);
                }
                g.ResetTransform();
            }
        }
        /// <summary>
        /// Rotation is applied first and translation is appended, so the text turns about its own
        /// top-left corner and that corner lands at (x, y). The saved state restores the caller's
        /// transform afterwards.
        /// </summary>
        void DrawRotatedTextAt(System.Drawing.Graphics gr, float angle, string txt, int x, int y, System.Drawing.Font the_font, System.Drawing.Brush the_brush)
        {
            System.Drawing.Drawing2D.GraphicsState gr_state = gr.Save();
            gr.ResetTransform();
            gr.RotateTransform(angle);
            gr.TranslateTransform(x, y, System.Drawing.Drawing2D.MatrixOrder.Append);
            gr.DrawString(txt, the_font, the_brush, 0, 0);
            gr.Restore(gr_state);
        }

        /// <summary>
        /// Returns a blank bitmap when the object has no roof points. Otherwise, for each roof it
        /// draws the edges with length labels, then the point markers, then the outline captions.
        /// </summary>
        public Bitmap Draw2D()
        {
            Bitmap bm = new Bitmap(widthField, heightField);
            Pen outerMarkerPen = new Pen(Color.Black, 2);
            float[] dashValues = { 1F, 3F };
            DmdRoofPoint p0;
            DmdRoofPoint p1;
            Graphics g = Graphics.FromImage(bm);
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            Calculate2dDrawingScale();
            if (pminx == null || pminy == null || pmaxx == null || pmaxy == null)
                return bm;

            System.Windows.Point startX = new System.Windows.Point(pminx.X * scale, pminx.Y * scale);
            System.Windows.Point startY = new System.Windows.Point(pminy.X * scale, pminy.Y * scale);
            foreach (DmdObjectRoof objRoof in ObjectField.DmdObjectRoofs)
            {
                foreach (DmdRoofEdge edge in objRoof.EdgeList)
                {
                    // An edge whose point IDs match no point in the roof is skipped rather than
                    // drawn.
                    p0 = objRoof.PointsList.Where(x => x.PID == edge.PID1).FirstOrDefault();
                    p1 = objRoof.PointsList.Where(x => x.PID == edge.PID2).FirstOrDefault();
                    if (p0 == null || p1 == null)
                        continue;
                    double distance = DipHelper.ConvertFromBase(edge.Distance(), uomID);
                    // The label follows the edge direction. An angle that comes back as NaN falls
                    // back to 0, which gives horizontal text.
                    double angle = MathAlgorithms.RadiansToDegree(DemandCalculator.Core.Math.OHAngle(new System.Windows.Point(p0.X, p0.Y), new System.Windows.Point(p1.X, p1.Y)));
                    if (double.IsNaN(angle))
                        angle = 0D;
                    System.Windows.Point pp0 = LocalizeRoofPoint(p0, startX, startY);
                    System.Windows.Point pp1 = LocalizeRoofPoint(p1, startX, startY);
                    // LocalizeRoofPoint has already flipped Y, and this call subtracts from
                    // heightField again. The net pixel Y is y*scale - startY.Y + bottomMargin.
                    // Example: y 10, scale 3, startY.Y 6, bottomMargin 50 gives 74.
                    g.DrawLine(EdgePen(edge.RoofEdgeType), (float)pp0.X, heightField - (float)pp0.Y, (float)pp1.X, heightField - (float)pp1.Y);
                    System.Windows.Point lineMidPoint = MathAlgorithms.LineMidPoint(pp0, pp1);
                    // The distance is converted from base units and printed with no decimals,
                    // followed by the unit text.
                    DrawRotatedTextAt(g, (float)angle, String.Format("{0:0}{1}", distance, uomID), Convert.ToInt32(lineMidPoint.X), heightField - Convert.ToInt32(lineMidPoint.Y), new Font("Courier New", 8), Brushes.Blue);
                }
                foreach (DmdRoofPoint point in objRoof.PointsList)
                {
                    System.Windows.Point pp = LocalizeRoofPoint(point, startX, startY);
                    // Each point gets a 16 px white disc with a black ring centred on it, and its
                    // PID is written inside.
                    g.FillEllipse(Brushes.White, (float)pp.X - 8, heightField - (float)pp.Y - 8, 16, 16);
                    g.DrawEllipse(new Pen(Color.Black, 1), (float)pp.X - 8, heightField - (float)pp.Y - 8, 16, 16);
                    g.DrawString(point.PID.ToString(), new Font("Courier New", 9), Brushes.Blue, (float)pp.X - 8, heightField - (float)pp.Y - 8);
                }
                //nazwa i powierzchnia połaci
                foreach (DmdOutline outline in ObjectField.DmdOutlines)
                {
                    var outlinePoints = new List<PointF>();
                    DmdPoint firstPoint = outline.ContourShape.DmdPoints[0];
                    foreach (DmdPoint dp in outline.ContourShape.DmdPoints)
                    {
                        // Outline points are rotated and offset by the outline's own angle and
                        // offsets, relative to its first point, before being mapped to pixels. The
                        // outline must have at least one contour point.
                        System.Windows.Point rotated = dp.RoofRotatedPoint(outline.Angle, outline.OffsetX, outline.OffsetY, firstPoint);
                        System.Windows.Point localized = LocalizePositionXY(rotated.X, rotated.Y, startX, startY);
                        outlinePoints.Add(new PointF((float)localized.X, (float)localized.Y));
                    }
                    var polygon = new DemandCalcLib.Helpers.Polygon(outlinePoints.ToArray());
                    PointF centroid = polygon.FindCentroid();
                    // The caption is placed at the polygon centroid: name and slope on the first
                    // line, area in square metres on the second.
                    string caption = String.Format("{0} {1}\r\n{2}m²", outline.OutlineName, outline.SlopeDescription, outline.OutlineArea);
                    g.DrawString(caption, new Font("Courier New", 9), Brushes.Blue, centroid.X, heightField - centroid.Y);
                }
            }
            return bm;
        }

        /// <summary>
        /// Finds the extreme roof points, then fits the larger of the width and height into the
        /// space inside the margins. Half the size difference, scaled, is added to the margin of
        /// the shorter side. Example: widthField 800, margins 50, w 200, h 100 gives scale 700/200
        /// = 3.5. Half the difference is 50, and 50*3.5 = 175 pixels are added to bottomMargin.
        /// </summary>
        private void Calculate2dDrawingScale()
        {
            foreach (DmdObjectRoof objRoof in ObjectField.DmdObjectRoofs)
            {
                foreach (DmdRoofPoint p in objRoof.PointsList)
                {
                    if (pminx == null || pminx.X > p.X)
                        pminx = p;
                    if (pmaxx == null || pmaxx.X < p.X)
                        pmaxx = p;
                    if (pminy == null || pminy.Y > p.Y)
                        pminy = p;
                    if (pmaxy == null || pmaxy.Y < p.Y)
                        pmaxy = p;
                }
            }
            // No roof points means no extremes. The routine returns, leaving scale unchanged, and
            // Draw2D then returns a blank bitmap.
            if (pminx == null || pminy == null || pmaxx == null || pmaxy == null)
                return;
            double w = pmaxx.X - pminx.X;
            double h = pmaxy.Y - pminy.Y;
            //obliczenie odsunięcia rysunku od lewej krawędzi rysunku
            double rsha = Math.Abs(w - h) / 2;
            double uface;
            double face;
            if (w > h)
            {
                uface = w;
                face = widthField - leftMargin - rightMargin;
            }
            else
            {
                uface = h;
                face = heightField - bottomMargin - topMargin;
            } //end if
            scale = face / (uface * 1D);
            //uwzględnienie wielkości rysunku po pomniejszeniu w stosunku do rozmiarów rysunku (rsha)
            double shortest = rsha * scale;
            // When w equals h the else branch runs, and bottomMargin grows by zero.
            if (w < h)
            {
                //rysunek wyższy niż szerszy
                //rysunek przesunięty w prawo aby poprawnie znalazł się w okienku
                leftMargin = leftMargin + (int)shortest;
            }
            else
            {
                //rysunek niższy niż dłuższy
                //rysunek przesunięty w dół aby poprawnie znalazł się w okienku
                bottomMargin = bottomMargin + (int)shortest;
            } //end if
        }
        public void CalculateOutlineDrawingScale()
        {
            //gdybyśmy mieli rozrzucone sklejki na płaszczyźnie oraz linie kontrolne
            //to możemy dostosować zakres obszarów w ten sposób
            //najpierw znajdujemy min i max wartości dla płaszczyzn i linii kontrolnych
            //następnie bierzemy min i max wartósi tych dwóch skrajnych wartości 
            //aby uzyskać cały obszar podlegający rozrysowaniu - wyrysujemy więc nie tylko min max płaszczyzny
            //ale również lini kontrolnych
            DmdPoint pointMinX = Zalrator.BLL.DCalc.Enumeration.EntityOperations.OutlineMinXPoint(outlineField);
            // For each extreme, the outline point's coordinate is used when that point exists,
            // otherwise the layer bound is used. The other coordinate falls back to 0. Each layer
            // bound is then widened to include the outline point, so the fitted area covers both.
            DmdPoint pointMinY = Zalrator.BLL.DCalc.Enumeration.EntityOperations.OutlineMinYPoint(outlineField);
            DmdPoint pointMaxX = Zalrator.BLL.DCalc.Enumeration.EntityOperations.OutlineMaxXPoint(outlineField);
            DmdPoint pointMaxY = Zalrator.BLL.DCalc.Enumeration.EntityOperations.OutlineMaxYPoint(outlineField);
            double minXLayer = Zalrator.BLL.DCalc.Enumeration.EntityOperations.OutlineLayerMinX(outlineField);
            double minYLayer = Zalrator.BLL.DCalc.Enumeration.EntityOperations.OutlineLayerMinY(outlineField);
            double maxXLayer = Zalrator.BLL.DCalc.Enumeration.EntityOperations.OutlineLayerMaxX(outlineField);
            double maxYLayer = Zalrator.BLL.DCalc.Enumeration.EntityOperations.OutlineLayerMaxY(outlineField);
        
            double minX = (pointMinX != null ? pointMinX.X : minXLayer);
            double minY = (pointMinY != null ? pointMinY.Y : minYLayer);
            double maxX = (pointMaxX != null ? pointMaxX.X : maxXLayer);
            double maxY = (pointMaxY != null ? pointMaxY.Y : maxYLayer);

            double minXp = (pointMinX != null ? pointMinX.Y : 0);
            double minYp = (pointMinY != null ? pointMinY.X : 0);
            double maxXp = (pointMaxX != null ? pointMaxX.Y : 0);
            double maxYp = (pointMaxY != null ? pointMaxY.X : 0);

            minXLayer = minXLayer > minX ? minX : minXLayer;
            minYLayer = minYLayer > minY ? minY : minYLayer;
            maxXLayer = maxXLayer < maxX ? maxX : maxXLayer;
            maxYLayer = maxYLayer < maxY ? maxY : maxYLayer;

            pMinX = new DmdPoint() { X = minXLayer, Y = minXp };
            pMinY = new DmdPoint() { X = minYp, Y = minYLayer };
            pMaxX = new DmdPoint() { X = maxXLayer, Y = maxXp };
            pMaxY = new DmdPoint() { X = maxYp , Y = maxYLayer };
            var w = maxXLayer - minXLayer;
            var h = maxYLayer - minYLayer;
            //obliczenie odsunięcia rysunku od lewej krawędzi rysunku
            var rsha = Math.Abs(w - h) / 2;
            double uface;
            double face;
            // Width is fitted only when h is less than 0.462 of w. Example: w 1000 and h 400 gives
            // 462 > 400, so width is used. With h 500, height is used and scale = (heightField -
            // 100) / 500.
            if (w * 0.462 > h)
            {
                uface = w;
                face = widthField - leftMargin - rightMargin;
            }
            else
            {
                uface = h;
                face = heightField - bottomMargin - topMargin;
            } //end if
            scale = face / (uface * 1D);
        }
        public static void ScalePoint(double x, double y, double scale, int width, int height)
        {
        }
    }

    /// <summary>
    /// IsReference makes the data contract serializer keep object identity, so an instance reached
    /// twice is written once and referenced after that. BeforeInitialize is an empty virtual hook
    /// that derived classes may override.
    /// </summary>
    [DataContract(IsReference = true)]
    public class AlmeniaBaseEntity
    {
        public virtual void BeforeInitialize()
        {

        }
    }

    /// <summary>
    /// KnownType registers Company and AspNetUser with the data contract serializer so the two
    /// navigation members can be serialized. Each scalar setter passes the new value and the
    /// property name to the base class's SetProperty. Display takes each label from the
    /// DataTranslation resource under the given key.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Company))]
    [KnownType(typeof(AspNetUser))]
    public class ApiSetting : BaseEntityModel
    {
         private int _apiSettingID;
        private string _userID;
        private int _companyID;
        private Nullable<bool> _apiEnabled;
        private string _referenceID;
    
        [DataMember]
        [Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "APISETTINGID")]
        public int ApiSettingID
        {
            get { return _apiSettingID; }
            set { SetProperty(ref _apiSettingID, value, "ApiSettingID"); }
        }

        [DataMember]
        [Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "USERID")]
        public string UserID
        {
            get { return _userID; }
            set { SetProperty(ref _userID, value, "UserID"); }
        }

        [DataMember]
        [Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "COMPANYID")]
        public int CompanyID
        {
            get { return _companyID; }
            set { SetProperty(ref _companyID, value, "CompanyID"); }
        }

        [DataMember]
        [Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "APIENABLED")]
        public Nullable<bool> ApiEnabled
        {
            get { return _apiEnabled; }
            set { SetProperty(ref _apiEnabled, value, "ApiEnabled"); }
        }

        [DataMember]
        [Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "REFERENCEID")]
        public string ReferenceID
        {
            get { return _referenceID; }
            set { SetProperty(ref _referenceID, value, "ReferenceID"); }
        }
    
        [DataMember]
        public virtual Company Company { get; set; }
        [DataMember]
        public virtual AspNetUser AspNetUser { get; set; }
    }
}
