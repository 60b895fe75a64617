/*
 * Adds width, height and quantity, each marked Editable(false), so generated forms that honour
 * DataAnnotations show them read-only while code can still set them.
 */
using System.ComponentModel.DataAnnotations;

namespace Zalrator.BLL.DCalc.Model
{
    public class ReqSheetDescriptor:ReqDescriptor
    {
        [Display(Name = "Szerokość")]
        [Editable(false)]
        public double Width { get; set; }
        [Display(Name = "Wysokość")]
        [Editable(false)]
        public double Height { get; set; }
        [Display(Name = "Ilość")]
        [Editable(false)]
        public double Qty { get; set; }
    }
}
