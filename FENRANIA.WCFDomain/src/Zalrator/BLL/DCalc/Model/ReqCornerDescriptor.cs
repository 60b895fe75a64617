/*
 * Adds a quantity to the base descriptor's transport reference.
 */
using System.ComponentModel.DataAnnotations;

namespace Zalrator.BLL.DCalc.Model
{
    public class ReqCornerDescriptor :ReqDescriptor
    {
        [Display(Name = "Ilość")]
        public double  Qty { get; set; }
    }
}
