/*
 * Models one edge of the roof model between two RoofPoints, with its type, layer and wing flag. It
 * gives the edge's length, midpoint, line function and 2D difference vector, and it finds the
 * neighbouring edges through each endpoint's Verges list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using Debug = System.Diagnostics.Debug;
using Vector2 = System.Numerics.Vector2;

namespace FENRANIA.WCFDomain.Core.RoofRepository
{
    public class RoofVerge
    {
        public RoofPoint Point1 { get; set; }
        public RoofPoint Point2 { get; set; }
        public RoofVergeType VergeType { get; set; }
        /// <summary>
        /// Only hood and wall verges count as outline; bisector and half verges do not.
        /// </summary>
        public Boolean IsOutlineVerge {
          get {
                if (this.VergeType == RoofVergeType.VergeHood || this.VergeType == RoofVergeType.VergeWall)
                {
                    return true;
                }
                return false;
            }
        }
        public int LayerNo { get; set; }
        
        public bool IsRoofWing { get; set; }

        /// <summary>
        /// 3D Euclidean distance, so Z counts too. For example, (1000,600,0)-(600,600,0) gives 400.
        /// A missing endpoint gives 0.
        /// </summary>
        public double VergeLength()
        {
            if (Point1 != null && Point2 != null)
            {
                var x1 = new[] { Point1.X, Point1.Y, Point1.Z };
                var x2 = new[] { Point2.X, Point2.Y, Point2.Z };

                // Calculate the squares of the differences
                var squaredDifferences = x1.Zip(x2, (a, b) => (a - b) * (a - b));

                // Sum the squared differences
                var sumOfSquaredDifferences = squaredDifferences.Sum();

                // Return the square root of the sum of the squared differences
                return Math.Sqrt(sumOfSquaredDifferences);
                
            }
            return 0;
        }

        public Vector VectorInsideOutline(double delta)
        {
            var point = MidPoint;
            return new Vector();
        }

        /// <summary>
        /// Each read builds a new point with Z forced to 0 and an empty verge list. The point is
        /// not linked into the outline, and reading it throws if an endpoint is null.
        /// </summary>
        public RoofPoint MidPoint
        {
            get
            {
                return new RoofPoint
                {
                    X = (this.Point1.X + this.Point2.X) / 2,
                    Y = (this.Point1.Y + this.Point2.Y) / 2,
                    Z = 0,
                    Verges = new List<RoofVerge>()
                };
            }
        }

        /// <summary>
        /// Returns the other end. Any point that is not Point1, including one not on this verge,
        /// gets Point1.
        /// </summary>
        public RoofPoint NextPoint(RoofPoint point)
        {
            if (point != Point1)
            {
                return Point1;
            }
            return Point2;
        }

        /// <summary>
        /// Result is fromPoint minus toPoint in X and Y only. From (3,4) to (1,1) gives (2,3).
        /// </summary>
        public System.Numerics.Vector2 GetVectorFrom(RoofPoint fromPoint, RoofPoint toPoint)
        {
            return Vector2.Subtract(
             new System.Numerics.Vector2(fromPoint.X,fromPoint.Y )
             ,
             new System.Numerics.Vector2(toPoint.X, toPoint.Y));
        }
        public LinearFunc VergeLinearFunc()
        {
            return new LinearFunc(this.Point1, this.Point2);
        }

        public Boolean PointBelongToVerge(RoofPoint point)
        {
            return this.Point1 == point || this.Point2 == point;
        }

        public LinearFunc HalfWingLearFunc()
        {
            return this.VergeLinearFunc().NormalLinearFunc(this.MidPoint);

        }

        /// <summary>
        /// First other verge in Point1's list, or null if there is none. When more than two verges
        /// meet there, list order decides which one is returned.
        /// </summary>
        public RoofVerge VergeP1
        {
            get
            {
                return this.Point1.Verges.Where(p => p.PointBelongToVerge(this.Point1) && p != this).FirstOrDefault();
            }
        }

        public RoofVerge VergeP2
        {
            get
            {
                return this.Point2.Verges.Where(p => p.PointBelongToVerge(this.Point2) && p != this).FirstOrDefault();
            }
        }

        public void Analise()
        {

        }
    }
}
