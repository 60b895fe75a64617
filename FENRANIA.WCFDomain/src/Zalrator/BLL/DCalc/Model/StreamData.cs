/*
 * Carries a named block of raw bytes across the WCF boundary. Both members are data members.
 */
using FENRANIA.Localization;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    public class StreamData : BaseEntityModel
    {
        private byte[] _blob;

        private string _name;
        /// <summary>
        /// DataContractSerializer writes a byte array as base64 text in XML, so large blobs grow in
        /// the message.
        /// </summary>
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "BLOB")]
        public byte[] Blob
        {
            get { return _blob; }
            set { SetProperty(ref _blob, value); }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "NAME")]
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

    }
}
