/*
 * Records a product set member placed at one point of one outline, keyed by outline Guid and point
 * ID.
 */
using System;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class PointOccurrence
    {
        public Guid OutlineID { get; set; }
        public int DmdPointID { get; set; }
        public ProductSetMember ProductSetMember { get; set; }
        public PointOccurrence() { }
    }
}
