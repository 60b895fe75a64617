/*
 * Holds a registration code record: a Guid code value, the owning company's id, optional validity
 * bounds, a nullable paid flag and an optional order-detail link. Navigation properties carry the
 * company, the order detail and the company members tied to the code. The constructor gives new
 * instances an empty CompanyMembers collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Localization = FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// IsReference lets the company, its members and the order detail point back without endless
    /// recursion when serialized. The KnownType entries name those related types.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Company))]
    [KnownType(typeof(CompanyMember))]
    [KnownType(typeof(OrderDetail))]
    public class RegistrationCode : BaseEntityModel
    {
        
        /// <summary>
        /// Gives a newly built code an empty, non-null CompanyMembers collection. Deserialized
        /// instances skip this constructor and keep whatever the payload holds.
        /// </summary>
        public RegistrationCode()
        {
            // Any value this call assigns to CompanyMembers is overwritten by the next line.
            this.BeforeInitialize();
            this.CompanyMembers = new DataCollection<CompanyMember>();
        }

        /// <summary>
        /// The code's Guid value and the key of this record.
        /// </summary>
        private System.Guid _registrationCode1;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "REGISTRATIONCODE1")]
        public System.Guid RegistrationCode1
        {
            get { return _registrationCode1; }
            set
            {
                SetProperty(ref _registrationCode1, value, "RegistrationCode1");
            }
        }
    
        private int _companyID;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "COMPANYID")]
        public int CompanyID
        {
            get { return _companyID; }
            set
            {
                SetProperty(ref _companyID, value, "CompanyID");
            }
        }
    
        /// <summary>
        /// ValidFrom and ValidTo are both nullable and stored as given. No ordering between them is
        /// enforced here, and null leaves that side unbounded in the data.
        /// </summary>
        private Nullable<System.DateTime> _validFrom;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "VALIDFROM")]
        public Nullable<System.DateTime> ValidFrom
        {
            get { return _validFrom; }
            set
            {
                SetProperty(ref _validFrom, value, "ValidFrom");
            }
        }
    
        private Nullable<System.DateTime> _validTo;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "VALIDTO")]
        public Nullable<System.DateTime> ValidTo
        {
            get { return _validTo; }
            set
            {
                SetProperty(ref _validTo, value, "ValidTo");
            }
        }
    
        /// <summary>
        /// Three states: null, false and true. Treating null as unpaid has to be done by the
        /// caller.
        /// </summary>
        private Nullable<bool> _paid;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "PAID")]
        public Nullable<bool> Paid
        {
            get { return _paid; }
            set
            {
                SetProperty(ref _paid, value, "Paid");
            }
        }
    
        /// <summary>
        /// Nullable, so a code may exist without an order detail. Null here goes together with a
        /// null OrderDetail navigation property, but this class does not enforce that.
        /// </summary>
        private Nullable<int> _orderDetailID;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "ORDERDETAILID")]
        public Nullable<int> OrderDetailID
        {
            get { return _orderDetailID; }
            set
            {
                SetProperty(ref _orderDetailID, value, "OrderDetailID");
            }
        }

        [DataMember]
        public virtual Company Company { get; set; }

        /// <summary>
        /// The members linked to this code. The setter can replace the constructor's DataCollection
        /// with any ICollection.
        /// </summary>
        [DataMember]
        public virtual ICollection<CompanyMember> CompanyMembers { get; set; }

        [DataMember]
        public virtual OrderDetail OrderDetail { get; set; }
    }
}
