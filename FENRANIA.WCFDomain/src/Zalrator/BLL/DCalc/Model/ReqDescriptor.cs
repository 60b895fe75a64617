/*
 * Base for requirement descriptors; holds a ReqTransport reference that AutoGenerateField=false
 * hides from generated forms.
 */
using System.ComponentModel.DataAnnotations;

namespace Zalrator.BLL.DCalc.Model
{
    public class ReqDescriptor
    {
        private ReqTransport reqTransportRef;
        [Display(AutoGenerateField = false)]
        public ReqTransport ReqTransportRef
        {
            set
            {
                reqTransportRef = value;
            }
            get
            {
                return reqTransportRef;
            }
        }
    }
}
