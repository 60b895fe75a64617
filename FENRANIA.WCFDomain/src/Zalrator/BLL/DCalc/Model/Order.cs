/*
 * Models an order as a serializable entity whose scalar fields each go through SetProperty, whose
 * line items sit in OrderDetails and which holds a Company reference alongside. GrossOrderValue is
 * derived rather than stored: it totals quantity times unit price over OrderDetails, adds
 * VATPercent on top and rounds to two decimals, recomputing on every read. The constructor runs
 * BeforeInitialize and then gives OrderDetails an empty DataCollection, so a freshly built order
 * has a gross value of zero. DataContract with IsReference keeps object references intact across
 * serialization, so an object reached twice is written once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(Company))]
    [KnownType(typeof(OrderDetail))]
    public class Order: BaseEntityModel
    {

        [DataMember]
        public decimal GrossOrderValue
        {
            get
            {
                var val = default(decimal);
                // A null OrderDetails counts as no lines, so val stays zero and the result is zero
                // whatever the VAT.
                if (this.OrderDetails != null)
                {
                    val = this.OrderDetails.Sum(p => p.LicCount.Value * p.UnitPrice.Value);
                }
                // Math.Round on a decimal with two digits rounds midpoints to even, so 10.125
                // becomes 10.12 and 10.135 becomes 10.14; VAT is applied to the unrounded subtotal
                // before this single rounding.
                return Math.Round((val * (100 + this.VATPercent.Value))/100,2);
            }
            // The incoming value is discarded, so on deserialization the transmitted total is
            // ignored and the receiver recomputes it from its own OrderDetails and VATPercent.
            set
            {
            }//Need a set method for to Able to call OnPropertyChange method suggested by https://stackoverflow.com/a/39420349
        }

        /// <summary>
        /// A deserialized order does not pass through this constructor, because
        /// DataContractSerializer creates instances without calling constructors; its OrderDetails
        /// is whatever the serializer supplied, or null if none was sent.
        /// </summary>
        public Order()
        {
            BeforeInitialize();
            //inner variable
            OrderDetails = new DataCollection<OrderDetail>() ;
        }


		#region fields
        private int _orderID;

        private int _companyID;

        private Nullable<DateTime> _docDate;

        private Nullable<int> _docNumber;

        private string _iPAddress;

        private string _email;

        private Nullable<decimal> _vATPercent;

        private Nullable<decimal> _amountPaid;

        private string _currencyID;

        private string _remarks;

        private Nullable<bool> _demoOrder;
		#endregion


		#region Properties

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "ORDERID")]
        public int OrderID
        {
            get
            {
                return this._orderID;
            }
            set { this.SetProperty<int>(ref _orderID, value, "OrderID"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYID")]
        public int CompanyID
        {
            get
            {
                return this._companyID;
            }
            set { this.SetProperty<int>(ref _companyID, value, "CompanyID"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DOCDATE")]
        public Nullable<DateTime> DocDate
        {
            get
            {
                return this._docDate;
            }
            set { this.SetProperty<Nullable<DateTime>>(ref _docDate, value, "DocDate"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DOCNUMBER")]
        public Nullable<int> DocNumber
        {
            get
            {
                return this._docNumber;
            }
            set { this.SetProperty<Nullable<int>>(ref _docNumber, value, "DocNumber"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "IPADDRESS")]
        public string IPAddress
        {
            get
            {
                return this._iPAddress;
            }
            set { this.SetProperty<string>(ref _iPAddress, value, "IPAddress"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "EMAIL")]
        public string Email
        {
            get
            {
                return this._email;
            }
            set { this.SetProperty<string>(ref _email, value, "Email"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "VATPERCENT")]
        public Nullable<decimal> VATPercent
        {
            get
            {
                return this._vATPercent;
            }
            set { this.SetProperty<Nullable<decimal>>(ref _vATPercent, value, "VATPercent"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "AMOUNTPAID")]
        public Nullable<decimal> AmountPaid
        {
            get
            {
                return this._amountPaid;
            }
            set { this.SetProperty<Nullable<decimal>>(ref _amountPaid, value, "AmountPaid"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CURRENCYID")]
        public string CurrencyID
        {
            get
            {
                return this._currencyID;
            }
            set { this.SetProperty<string>(ref _currencyID, value, "CurrencyID"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "REMARKS")]
        public string Remarks
        {
            get
            {
                return this._remarks;
            }
            set { this.SetProperty<string>(ref _remarks, value, "Remarks"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DEMOORDER")]
        public Nullable<bool> DemoOrder
        {
            get
            {
                return this._demoOrder;
            }
            set { this.SetProperty<Nullable<bool>>(ref _demoOrder, value, "DemoOrder"); }        
        }

        #endregion

        #region Navigation Properties


        [DataMember]
        public virtual Company Company
        {
            get;
            set;
        }
        /// <summary>
        /// No serialization hook rewraps this collection as PricingMethod and ProductSet do, and
        /// GrossOrderValue reads it on every access, so each change to its lines alters the total
        /// without any setter running.
        /// </summary>
        [DataMember]
        public virtual ICollection<OrderDetail> OrderDetails
        {
            get;
            set;
        }

		#endregion
    }
}
