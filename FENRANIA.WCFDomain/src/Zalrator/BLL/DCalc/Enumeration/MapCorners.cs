/*
 * Plain data holder linking a roof point to an outline Guid and to integer point and shape IDs.
 */
using System;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class MapCorners
    {
        public DmdRoofPoint DmdRoofPoint { get; set; }
        public Guid OutlineID { get; set; }
        public int DmdPointID { get; set; }
        public int DmdShapeID { get; set; }

    }
}
