/*
 * Adds width and quantity to the base descriptor; unlike the sheet descriptor, neither field is
 * marked read-only.
 */
using System.ComponentModel.DataAnnotations;

namespace Zalrator.BLL.DCalc.Model
{
    public class ReqFlashingDescriptor :ReqDescriptor
    {
        [Display(Name = "Długość")]
        public double  Width { get; set; }
        [Display(Name = "Ilość")]
        public double  Qty { get; set; }
    }
}
