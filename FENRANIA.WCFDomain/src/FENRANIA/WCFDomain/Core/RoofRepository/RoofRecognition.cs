/*
 * Builds a roof outline from text and starts a straight-skeleton-style analysis of it. FixupEntry
 * parses a semicolon-separated list of verges into shared RoofPoint objects and a RoofVerge list.
 * It then links each point to the verges ending at it and flags roof wings. Recognize needs that
 * state, since both collections stay null until FixupEntry runs. It takes a quarter of the
 * shortest outline verge as delta and builds skeleton layer 0. Each layer-0 corner gets a bisector
 * verge and a next-layer point, placed at whichever intersection candidate IsPointInPolygon finds
 * inside the outline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace FENRANIA.WCFDomain.Core.RoofRepository
{
    public class RoofRecognition
    {
        /// <summary>
        /// Step distance handed to GetIntersectionVectors; it stays 0 until Recognize sets it.
        /// </summary>
        Double delta = 0;

        private RoofPointCollection listEntryPoints;
        private List<RoofVerge> verges;

        public RoofPointCollection ListEntryPoints { get { return this.listEntryPoints; } set { this.listEntryPoints = value; } }
        public List<RoofVerge> Verges { get { return this.verges; } set { this.verges = value; } }

        /// <summary>
        /// Both this and the vector list below throw if read before FixupEntry, because Where is
        /// called on a null list.
        /// </summary>
        public List<RoofVerge> HoodOrWallsVerges { get {
                return this.verges.Where(p => p.VergeType == RoofVergeType.VergeHood || p.VergeType == RoofVergeType.VergeWall).ToList();
            }
        }
        /// <summary>
        /// The polygon's corners are the Point1 of each outline verge, in list order, so the entry
        /// text must list verges in walking order. The list is rebuilt on every read.
        /// </summary>
        public List<Vector2> HoodOrWallsVergesAsVectors
        {
            get
            {
                List<RoofVerge> list = this.verges.Where(p => p.VergeType == RoofVergeType.VergeHood || p.VergeType == RoofVergeType.VergeWall).ToList();
                List<Vector2> vectors = new List<Vector2>();
                foreach (var verge in list)
                {
                    vectors.Add(new Vector2(verge.Point1.X,verge.Point1.Y));
                }

                return vectors;
            }
        }

        public List<RoofVerge> HalfVerges {
            get
            {
                return this.verges.Where(p => p.VergeType == RoofVergeType.HalfVerge).ToList();
            }
        }

        /// <summary>
        /// Replaces both collections, so calling it again discards any earlier outline and
        /// skeleton.
        /// </summary>
        public void FixupEntry(String entry)
        {
            this.listEntryPoints = new RoofPointCollection();
            this.Verges = new List<RoofVerge>();
            var entries = entry.Split(';');

            foreach (string innerEntry in entries)
            {
                // Any entry that does not start with "H:" becomes a wall verge.
                RoofVergeType vt = innerEntry.StartsWith("H:") ? RoofVergeType.VergeHood : RoofVergeType.VergeWall;
                // Always drops two characters; an entry shorter than two characters, such as the
                // empty piece a trailing ';' produces, makes Remove throw.
                string s = innerEntry.Remove(0, 2);
                // "H:0,0,0:1000,0,0" leaves "0,0,0:1000,0,0" and splits into "0,0,0" and
                // "1000,0,0". Only the first two parts are used, and fewer than two throws.
                var points = s.Split(':');
                RoofPoint p1 = null;
                RoofPoint p2 = null;
                // A key seen before reuses the same RoofPoint, so two verges meeting at a corner
                // share one object, which the linking loop below depends on.
                if (!this.ListEntryPoints.ContainsKey(points[0]))
                {
                    p1 = ListEntryPoints.CreatePoint(points[0], 0);
                }
                else
                {
                    p1 = this.ListEntryPoints[points[0]];
                }

                if (!this.ListEntryPoints.ContainsKey(points[1]))
                {
                    p2 = ListEntryPoints.CreatePoint(points[1], 0);
                }
                else
                {
                    p2 = this.ListEntryPoints[points[1]];
                }

                RoofVerge verge = new RoofVerge
                {
                    Point1 = p1,
                    Point2 = p2,
                    VergeType = vt
                };
                this.Verges.Add(verge);
            }

            //go through list entry point, and locate the corresponding Verges.

            foreach(RoofVerge v in this.verges)
            {
                // Every point collects each verge that ends at it, so a corner of a closed outline
                // ends up with both of its verges.
                var entryPoints = this.listEntryPoints.Where(p => p == v.Point1 || p == v.Point2).ToList();
                foreach(RoofPoint ep in entryPoints)
                {
                    ep.Verges.Add(v);
                }
            }


            // identify roof wings
            for(int i = 0; i< verges.Count; i++)
            {
                var vergeBeingChecked = verges[i];
                var p1Verge = vergeBeingChecked.Point1.NextOutlineVerge(vergeBeingChecked);
                var p2Verge = vergeBeingChecked.Point2.NextOutlineVerge(vergeBeingChecked);
                // A wing check needs a neighbouring verge at both ends.
                if (p1Verge != null && p2Verge !=null)
                {
                    var f1 = p1Verge.VergeLinearFunc();
                    var f2 = p2Verge.VergeLinearFunc();

                    // Exact comparison of the A values of the two neighbours' line functions.
                    if (f1.A == f2.A)
                    {
                        var p1 = p1Verge.NextPoint(vergeBeingChecked.Point1);
                        var p2 = p2Verge.NextPoint(vergeBeingChecked.Point2);

                        var deltaP1_X = p1.X - vergeBeingChecked.Point1.X;
                        var deltaP2_X = p2.X - vergeBeingChecked.Point2.X;

                        var deltaP1_Y = p1.Y - vergeBeingChecked.Point1.Y;
                        var deltaP2_Y = p2.Y - vergeBeingChecked.Point2.Y;

                        // The verge is a wing when both neighbours run off the same way in X and
                        // in Y. Example: verge (1500,0)-(1500,900) with neighbours ending at (0,0)
                        // and (0,900) gives X deltas -1500 and -1500 (product positive) and Y
                        // deltas 0 and 0 (product 0), so it is a wing.
                        vergeBeingChecked.IsRoofWing = deltaP1_X * deltaP2_X >= 0 && deltaP1_Y * deltaP2_Y >= 0;
                    }
                }

                // Only verges next to each other in list order are compared. Of two neighbouring
                // wings, the longer one loses the flag; on equal length the current verge loses
                // it.
                if(i>0)
                {
                    // Index 0 has no previous verge, and the last verge is never compared with the
                    // first.
                    RoofVerge prevVerge = verges[i - 1];
                    if (prevVerge.IsRoofWing && vergeBeingChecked.IsRoofWing)
                    {
                        if (prevVerge.VergeLength() > vergeBeingChecked.VergeLength())
                        {
                            prevVerge.IsRoofWing = false;
                        }
                        else
                        {
                            vergeBeingChecked.IsRoofWing = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives fixed outlines made only of hood verges for ids 0 to 3, for example id 1 as a 1500
        /// by 900 rectangle. Any other id gives String.Empty.
        /// </summary>
        string CreateSampleRoof(int? id)
        {
            if (id != null)
            {
                switch (id)
                {
                    case 0:return "H:0,0,0:1000,0,0;H:1000,0,0:1000,600,0;H:1000,600,0:600,600,0;H:600,600,0:600,900,0;H:600,900,0:0,900,0;H:0,900,0:0,0,0";
                    
                    case 1: return "H:0,0,0:1500,0,0;H:1500,0,0:1500,900,0;H:1500,900,0:0,900,0;H:0,900,0:0,0,0";

                    case 2: return "H:0,0,0:900,0,0;H:900,0,0:900,700,0;H:900,700,0:600,700,0;H:600,700,0:600,400,0;H:600,400,0:300,400,0;H:300,400,0:300,700,0;H:300,700,0:0,700,0;H:0,700,0:0,0,0";
                       
                    case 3: return "H:0,0,0:1500,0,0;H:1500,0,0:1500,600,0;H:1050,600,0:1500,600,0;H:1050,600,0:1050,1350,0;H:1050,1350,0:250,1350,0;H:250,1350,0:250,800,0;H:250,800,0:0,800,0;H:0,800,0:0,0,0";

                }
            }

            return String.Empty;
        }

        // an entry to test / debug
        public bool SampleInputMeasures(int? id)
        {
            // A null id falls back to sample 0.
            if (id == null)
            {
                id = 0;
            }

            var s = this.CreateSampleRoof(id);
            return this.SetInputMeasures(s);
        }
        /// <summary>
        /// Always returns true; bad input surfaces as an exception from FixupEntry.
        /// </summary>
        public bool SetInputMeasures(String entry)
        {
            this.FixupEntry(entry);
            return true;
        }

        /// <summary>
        /// Even-odd ray test: it counts outline edges that cross the horizontal line through the
        /// point to its right, and an odd count means inside. Example: (500,450) in the rectangle
        /// 0..1500 by 0..900 crosses only the edge x=1500, so the result is true. An empty array
        /// throws when it reads the last corner.
        /// </summary>
        public bool IsPointInPolygon(Vector2 point, Vector2[] polygon)
        {
            int polyCorners = polygon.Length;
            int j = 0;
            bool oddNodes = false;

            float x = point.X, y = point.Y;

            float x1,  y1;
            // Starting from the last corner makes the first edge run from the last corner to the
            // first, which closes the polygon.
            Vector2 lastPoint = polygon[polyCorners - 1];
            float x0 = lastPoint.X;
            float y0 = lastPoint.Y;

            while (j < polyCorners)
            {
                x1 = x0; y1 = y0;
                Vector2 nextPoint = polygon[j++];
                x0 = nextPoint.X;
                y0 = nextPoint.Y;

                // ^ binds tighter than &&, so the division runs only for edges that straddle y.
                // Horizontal edges therefore never divide by zero.
                oddNodes ^= (y0 > y) ^ (y1 > y) && x - x0 < (y - y0) * (x1 - x0) / (y1 - y0);
            }
            return oddNodes;
        }

        /// <summary>
        /// Create a  layer bisector
        /// </summary>
        private void CreateSkeletonLayer(int layerNo)
        {
            // ToList fixes the set of points first, so points added to listEntryPoints in this
            // loop are not visited in the same call.
            var currentLayerPoints = this.listEntryPoints.Where(p => p.LayerNo == layerNo).ToList();
            foreach (var point in currentLayerPoints)
            {
                var bisectorPoint = point.BisectorPoint();
                if (bisectorPoint != null)
                {
                    var bisector = new LinearFunc(point, bisectorPoint);
                    bisectorPoint.LayerNo = layerNo + 1;
                    listEntryPoints.Add(bisectorPoint);
                    var bisectorPointDup = point.Duplicate(layerNo + 1);
                    // The bisector runs from a next-layer copy of the corner to the bisector
                    // point, and it is tagged VergeBisector.
                    verges.Add(new RoofVerge { Point1 = bisectorPointDup, Point2 = bisectorPoint, LayerNo = layerNo + 1, VergeType = RoofVergeType.VergeBisector });
                    Vector2[] result = bisector.GetIntersectionVectors(bisectorPointDup, delta);
                    if (result.Length == 2)
                    {
                        Vector2 intersection = new Vector2(float.NaN);
                        // Bisector verges are not hood or wall verges, so the test polygon stays
                        // the original outline. The first candidate inside wins.
                        if (this.IsPointInPolygon(result[0], this.HoodOrWallsVergesAsVectors.ToArray()))
                        {
                            intersection = result[0];
                        }
                        else if (this.IsPointInPolygon(result[1], this.HoodOrWallsVergesAsVectors.ToArray()))
                        {
                            intersection = result[1];
                        }
                        // If neither candidate is inside, the new point gets NaN coordinates.
                        var p = listEntryPoints.CreatePoint(point.DimensionKey, layerNo + 1);
                        p.X = intersection.X;
                        p.Y = intersection.Y;
                    }
                }
            }
        }

        public bool Recognize()
        {
            // Sorting ascending means this takes the shortest outline verge. It
            // throws when there are no outline verges.
            RoofVerge shortestVerge = this.verges.Where(p=> p.IsOutlineVerge).OrderBy(k => k.VergeLength()).FirstOrDefault();
            // Math.Round here rounds halves to even. For sample 0 the shortest outline verge is
            // 300 long, giving delta 75; for sample 1 it is 900, giving 225.
            delta = Math.Round(shortestVerge.VergeLength() / 4);
            // Only layer 0 is built.
            CreateSkeletonLayer(0);
            return true;
        }

        /// <summary>
        /// For each wing verge, the longer neighbour supplies the offset for a half verge, so every
        /// wing needs neighbours at both ends. The new verges are added after the loop, which
        /// leaves the list being walked unchanged.
        /// </summary>
        private void MakeWingsOld()
        {

            var wingVerges = this.verges.Where(p => p.IsRoofWing).ToList();
            List<RoofVerge> halfVerges = new List<RoofVerge>();

            for (int i = 0; i < wingVerges.Count; i++)
            {
                var wingVerge = wingVerges[i];
                var linInt = wingVerge.HalfWingLearFunc();
                var longerVerge = wingVerge.VergeP1.VergeLength() > wingVerge.VergeP2.VergeLength() ? wingVerge.VergeP1 : wingVerge.VergeP2;
                // p1 is the end of the longer neighbour not shared with the wing, and p2 is the
                // shared end. GetVectorFrom(p2, p1) yields p2 minus p1.
                var p1 = (longerVerge.Point1 == wingVerge.Point1 || longerVerge.Point1 == wingVerge.Point2) ? longerVerge.Point2 : longerVerge.Point1;
                var p2 = (p1 == longerVerge.Point1) ? longerVerge.Point2 : longerVerge.Point1;
                Vector2 vector = longerVerge.GetVectorFrom(p2, p1);
                RoofPoint newLine = wingVerge.VergeLinearFunc().Solve(linInt);
                RoofPoint newLine2 = newLine.SubstractVector(vector);
                halfVerges.Add(new RoofVerge { IsRoofWing = false, Point1 = newLine, Point2 = newLine2, VergeType = RoofVergeType.HalfVerge });

            }
            this.verges.AddRange(halfVerges);
        }
    }
}
