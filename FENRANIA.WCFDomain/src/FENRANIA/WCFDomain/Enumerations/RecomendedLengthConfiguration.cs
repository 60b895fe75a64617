/*
 * Plain data holders: a length entry whose Rate LenghtOptimizer multiplies by NominalLength for
 * cost and effective length, and an ID paired with a point.
 */
using System;
using System.Windows;

namespace FENRANIA.WCFDomain.Enumerations
{
    public class RecomendedLengthConfiguration
    {
        public RecomendedLengthConfiguration()
        {
        }

        public Guid ID { get; set; }

        public Point StartPoint { get; set; }

        public Int32 NominalLength { get; set; }

        public double Rate { get; set; }

    }

    public class RecomendedPointConfiguration
    {
        public RecomendedPointConfiguration()
        {
        }

        public Guid ID { get; set; }

        public Point Point1 { get; set; }
    }
}
