/*
 * Stores roof vertices keyed by their invariant "X,Y,Z" text and links each vertex to its verges.
 * RoofPointCollection creates points from such keys and finds them by linear search, where the
 * first match wins. A point finds its outline neighbours through the hood or wall verges where it
 * is Point1 (left) or Point2 (right). BisectorPoint uses those neighbours. The vector helpers
 * return new points with only X and Y set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Windows;
namespace FENRANIA.WCFDomain.Core.RoofRepository
{    
    public class RoofPointCollection : List<RoofPoint>
    {
        public RoofPoint this[string dimensionKey]
        {
            get
            {
                foreach (var item in this)
                {
                    if(item.DimensionKey == dimensionKey)
                        return item;
                }
                return null;
            }
        }
        public bool ContainsKey(string dimensionKey)
        {
            foreach (var item in this)
            {
                if (item.DimensionKey == dimensionKey)
                    return true;
            }
            return false;
        }

        public RoofPoint CreatePoint(string dimensionKey, int layerNo)
        {
            // Expects at least three comma-separated invariant-culture numbers; e.g. "1.5,2,0"
            // gives X 1.5, Y 2, Z 0, whose DimensionKey is the same text. ID takes Count before
            // Add, so IDs equal list positions while points are added only here.
            RoofPoint point = new RoofPoint();
            string[] dimension = dimensionKey.Split(',');
            point.X = float.Parse(dimension[0], CultureInfo.InvariantCulture);
            point.Y = float.Parse(dimension[1], CultureInfo.InvariantCulture);
            point.Z = float.Parse(dimension[2], CultureInfo.InvariantCulture);
            point.LayerNo = layerNo;
            point.ID = Count;
            point.Verges = new List<RoofVerge>();
            
            this.Add(point);
            
            return point;
        }
    }

    public class RoofPoint
    {
        /// <summary>
        /// ID wierzchołka
        /// </summary>
        public int ID { get; set; }
        public int LayerNo { get; set; }
        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }



        public RoofPoint BisectorPoint()
        {
            RoofPoint p1 = NextPointLeft();
            RoofPoint p3 = NextPointRight();
            RoofPoint bisectorPoint = null;
            // Returns null when either outline neighbour is missing or the helper returns its
            // InfinitePoint marker; a result has only X and Y set and a null Verges list.
            if (p1 != null && p3 != null)
            {

                Point p2 = new Point() { X = this.X, Y = this.Y };
                Point p1_ = new Point() { X = p1.X, Y = p1.Y };
                Point p3_ = new Point() { X = p3.X, Y = p3.Y };

                Point bPoint = DemandCalculator.Core.Math.GetAngleBisectorPoint(p2, p1_, p3_);

                if (bPoint != DemandCalculator.Core.Math.InfinitePoint)
                {
                    bisectorPoint = new RoofPoint() { X = (float)bPoint.X, Y = (float)bPoint.Y };
                }
            }
            return bisectorPoint;
        }

        public RoofPoint Duplicate(int layerNo)
        {
            // Copies coordinates and ID but not Verges, which stays null, so the outline verge
            // properties cannot be used on the copy until Verges is set.
            RoofPoint point = new RoofPoint();
            point.X = this.X;
            point.Y = this.Y;
            point.Z = this.Z;
            point.ID = this.ID;
            point.LayerNo = layerNo;
            return point;
        }


        public string DimensionKey { get { return FormattableString.Invariant($"{X},{Y},{Z}"); } }
        /// <summary>
        /// Połączenia z punktem
        /// </summary>
        public List<RoofVerge> Verges { get; set; }

        public RoofVerge OutlineVergeLeft
        {
            get
            {
                return Verges.Where(p => p.Point1 == this && (p.VergeType == RoofVergeType.VergeHood || p.VergeType == RoofVergeType.VergeWall)).FirstOrDefault();
            }
        }
        public RoofVerge OutlineVergeRight
        {
            get
            {
                return Verges.Where(p => p.Point2 == this && (p.VergeType == RoofVergeType.VergeHood || p.VergeType == RoofVergeType.VergeWall)).FirstOrDefault();
            }
        }

        public RoofVerge NextOutlineVerge(RoofVerge fromVerge)
        {
            // Returns whichever outline verge is not fromVerge, checking left first; it returns
            // null only when both equal fromVerge.
            if(fromVerge != OutlineVergeLeft)
                return OutlineVergeLeft;
            else if(fromVerge != OutlineVergeRight)
                return OutlineVergeRight;
            return null;
        }

        public RoofPoint NextPointLeft()
        {
            RoofPoint point = null;
            var verge = OutlineVergeLeft;
            if (verge != null)
                point = verge.NextPoint(this);
            return point;
        }

        public RoofPoint NextPointRight()
        {
            RoofPoint point = null;
            var verge = OutlineVergeRight;
            if (verge != null)
                point = verge.NextPoint(this);
            return point;
        }
        
        public Vector2 ToVector()
        {
            return new Vector2() { X = this.X, Y = this.Y };
        }
        public RoofPoint AddVector(Vector2 vector)
        {
            // The result keeps Z and ID at 0 and has an empty Verges list.
            Vector2 addedVector = Vector2.Add(this.ToVector(), vector);
            return new RoofPoint() { Verges = new List<RoofVerge>(), X = addedVector.X, Y = addedVector.Y };
        }

        public RoofPoint SubstractVector(Vector2 vector)
        {
            Vector2 difference = Vector2.Subtract(this.ToVector(), vector);
            return new RoofPoint() { Verges = new List<RoofVerge>(), X = difference.X, Y = difference.Y };
        }

    }
}
