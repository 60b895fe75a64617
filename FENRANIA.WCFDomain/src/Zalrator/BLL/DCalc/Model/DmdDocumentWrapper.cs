/*
 * Data contract that carries a DmdDocument together with its ID, user and file names, string
 * metadata, compressed bytes, optional modification date and offer stamp. IsReference keeps an
 * object that is shared within the graph as one instance when it is serialized.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    [KnownType(typeof(DmdDocument))]
    [KnownType(typeof(OfferStamp))]
    [DataContract(IsReference = true)]
    public class DmdDocumentWrapper
    {

        [DataMember]
        public string DmdDocumentID { get; set; }
        [DataMember]
        public DmdDocument DmdDocument { get; set; }
        [DataMember]
        public string UserName { get; set; }
        [DataMember]
        public string FileName { get; set; }
        [DataMember]
        public Dictionary<string, string> MarkerMetaData { get; set; }

        [DataMember]
        public byte[] CompressedDocument { get; set; }
        [DataMember]
        public DateTime? ModifyDate { get; set; }

        [DataMember]
        public OfferStamp OfferStamp { get; set; }

    }
}
