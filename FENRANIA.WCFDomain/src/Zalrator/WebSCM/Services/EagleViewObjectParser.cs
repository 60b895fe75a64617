/*
 * Builds a demand document from an EagleView JSON roof export. Each roof face becomes an outline
 * with one shape whose points are in millimetres. ParseFromJson deserializes into eagleField,
 * which GetLine, GetPoint and ParseFace then read, so faces can only be parsed after that step. A
 * face lists line IDs, and ParseFace chains lines that share endpoints to recover the polygon's
 * point order. After all faces, the object creates the roof, builds its point list and analyses
 * edges, in that order; DemandDocument must be set beforehand.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Numerics;
using Newtonsoft.Json;
using FENRANIA.WCFDomain.Helpers;
using FENRANIA.WCFDomain.Models.EagleView;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.WebSCM.Services
{
    public class EagleViewObjectParser
    {
        private Zalrator.BLL.DCalc.Model.DmdDocument demandDocumentField;
        private EagleViewRootObject eagleField;
        private CultureInfo usCulture;
        public EagleViewObjectParser()
        {
            // Numbers are parsed with this culture and its "." decimal separator, so export values
            // read the same whatever the server locale is.
            this.usCulture = new CultureInfo("en-US");
            this.usCulture.NumberFormat.NumberDecimalSeparator = ".";
        }

        public DmdDocument DemandDocument
        {
            get
            {
                return this.demandDocumentField;
            }
            set
            {
                this.demandDocumentField = value;
            }
        }


        /// <summary>
        /// Returns null when nothing is loaded, or when no line has that id because List.Find gives
        /// null on no match.
        /// </summary>
        private LINE GetLine(string linedID)
        {
            if (eagleField == null)
                return null;

             return eagleField.EAGLEVIEW_EXPORT.STRUCTURES.ROOF.LINES.LINE.Find(l => l.id == linedID);
        }

        private POINT GetPoint(string pointID)
        {
            if (eagleField == null)
                return null;

            return eagleField.EAGLEVIEW_EXPORT.STRUCTURES.ROOF.POINTS.POINT.Find(l => l.id == pointID);
        }

        /// <summary>
        /// Returns the first line in list order, other than currentLine, whose path has pointID as
        /// its first or second ID. IDs with no matching line are skipped.
        /// </summary>
        private LINE GetOtherLine(string currentLine, string[] linesIDs, string pointID)
        {
            foreach (string line in linesIDs)
            {
                if (line != currentLine)
                {
                    LINE linePtr = GetLine(line);
                    if (linePtr == null)
                        continue;
                    string[] pointsIDs = linePtr.path.Split(new char[] { ',' });
                    if(pointsIDs[0] == pointID || pointsIDs[1] == pointID)
                        return linePtr;
                }
            }
            return null;
        }

        private void ParseFace(FACE face, DmdObject obj)
        {
            double faceAngle = double.Parse(face.POLYGON.orientation, System.Globalization.NumberStyles.Number, usCulture);
            double northAngle = double.Parse(eagleField.EAGLEVIEW_EXPORT.STRUCTURES.northorientation, System.Globalization.NumberStyles.Number, usCulture);

            // Face orientation is shifted by the north orientation plus a half turn, then wrapped
            // once. Orientation 270 with north 0 gives 450, stored as 90; only one 360 is ever
            // subtracted.
            faceAngle = faceAngle + northAngle + 180;
            if(faceAngle>360)
            faceAngle -= 360;

            DmdOutline dmdOutline = new DmdOutline();
            dmdOutline.DmdOutlinesLayers = new ObservableCollection<DmdOutlinesLayer>();
            dmdOutline.DmdObjectID = obj.DmdObjectID;
            dmdOutline.DmdObject = obj;
            dmdOutline.DmdOutlineID = Guid.NewGuid();
            dmdOutline.DmdShapes = new ObservableCollection<DmdShape>();
            dmdOutline.SlopeType = (int)SlopeType.Degree;
            dmdOutline.OutlineName = face.designator;
            dmdOutline.Angle = (decimal)faceAngle;
            dmdOutline.Slope = (decimal)MeasureSystemConverts.PitchToSlopeDeg(face.POLYGON.pitch);

            DmdShape dmdElement = dmdOutline.CreateShape();
            dmdOutline.DmdShapes.Add(dmdElement);
            dmdElement.DmdPoints = new ObservableCollection<DmdPoint>();

            string[] linesIDs = face.POLYGON.path.Split(new char[] { ',' });

            List<string> pointsIDs = new List<string>();
            List<string> lineIDs = new List<string>();

            // The walk starts with the first listed line and takes both of its endpoints; the next
            // line must join at the second one. linePtr is used without a null check, so an
            // unknown first ID throws out of ParseFromJson.
            string line = linesIDs[0];
            LINE linePtr = GetLine(line);
            string[] pointsIDs2 = linePtr.path.Split(new char[] { ',' });
            pointsIDs.Add(pointsIDs2[0]);
            pointsIDs.Add(pointsIDs2[1]);
            lineIDs.Add(line);
            string point = pointsIDs2[1];
            // Each pass adds the line that shares the current point and steps to its far end.
            // Lines A(p1,p2), B(p3,p2) and C(p3,p1) give the points p1, p2, p3, p1. The loop stops
            // when all lines are used or when no joining line is found.
            while (lineIDs.Count < linesIDs.Length)
            {
                LINE tmpLine = GetOtherLine(line, linesIDs, point);
                if (tmpLine == null)
                    break;

                lineIDs.Add(tmpLine.id);

                pointsIDs2 = tmpLine.path.Split(new char[] { ',' });
                point = pointsIDs2[0] == point ? pointsIDs2[1] : pointsIDs2[0];
                pointsIDs.Add(point);
                line = tmpLine.id;
            }

            // The first point's coordinates, in millimetres, are the pivot for rotating every
            // point by faceAngle.
            string[] pointCoordinates = this.GetPoint(pointsIDs[0]).data.Split(new char[] { ',' });

            PointJS startPoint = new PointJS()
            {
                x = MeasureSystemConverts.FeetToMm(pointCoordinates[0], usCulture),
                y = MeasureSystemConverts.FeetToMm(pointCoordinates[1], usCulture)
            };

            // On a closed polygon the last ID repeats the start, so it is dropped; in the example
            // above p1, p2 and p3 are kept.
            pointsIDs.RemoveAt(pointsIDs.Count - 1);

            foreach (string pid in pointsIDs)
            {
                POINT pointObj = GetPoint(pid);
                if (pointObj != null)
                {
                    string[] xy = pointObj.data.Split(new char[] { ',' });
                    double x1 = MeasureSystemConverts.FeetToMm(xy[0], usCulture);
                    double y1 = MeasureSystemConverts.FeetToMm(xy[1], usCulture);

                    PointJS pointJS = new PointJS() { x = x1, y = y1 };
                    PointJS pointJSR = Zalrator.BLL.DCalc.Model.MetadataOperation.RotatePointJS(pointJS, startPoint, faceAngle);

                    // A point whose rotated coordinates already exist in the shape is not added a
                    // second time.
                    if (dmdElement.FindPointByCoordinates(pointJSR.x, pointJSR.y) == null)
                    {
                        DmdPoint p = dmdElement.CreatePoint();
                        p.X = pointJSR.x;
                        p.YCalc = pointJSR.y;
                    }
                    
                }

            }
            dmdOutline.RaiseChange("DimensionsChanged", null);
            obj.DmdOutlines.Add(dmdOutline);
            obj.RaiseChange("DimensionsChanged", null);
        }

        public bool ParseFromJson(string jsonText)
        {
            // Returns false only when deserialization yields null; missing nested sections throw
            // instead.
            eagleField = (EagleViewRootObject)JsonConvert.DeserializeObject(jsonText, typeof(EagleViewRootObject), new JsonSerializerSettings());
            if (eagleField == null)
                return false;

            this.demandDocumentField.DmdDocumentID = Guid.NewGuid();
            this.demandDocumentField.CustomerEmail = string.Empty;
            this.demandDocumentField.CustomerStreet = eagleField.EAGLEVIEW_EXPORT.LOCATION.address;
            this.demandDocumentField.CustomerCity = eagleField.EAGLEVIEW_EXPORT.LOCATION.city;
            this.demandDocumentField.CustomerPostalCode = eagleField.EAGLEVIEW_EXPORT.LOCATION.postal;
            this.demandDocumentField.Description = string.Empty;
            this.demandDocumentField.DmdNumber = eagleField.EAGLEVIEW_EXPORT.REPORT.reportId;
            this.demandDocumentField.DmdObjects = new ObservableCollection<DmdObject>();
            DmdObject obj = this.demandDocumentField.NewDmdObject();
            obj.DmdDocument = this.demandDocumentField;
            // Roof id R1 and report 123 give the object name "R1 [123]".
            obj.ObjectName = eagleField.EAGLEVIEW_EXPORT.STRUCTURES.ROOF.id + " [" + eagleField.EAGLEVIEW_EXPORT.REPORT.reportId+"]";
            obj.ObjectDescription = string.Empty;


            foreach (FACE FACE in eagleField.EAGLEVIEW_EXPORT.STRUCTURES.ROOF.FACES.FACE)
            {
                ParseFace(FACE, obj);
            }

            obj.CreateRoof();
            obj.BuildPointListForRoof();
            obj.AnalyseEdges();
            
            return true;
        }
    }
}
