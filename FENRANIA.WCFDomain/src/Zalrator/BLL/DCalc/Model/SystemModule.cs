/*
 * Entity for a system module: its code, active flag, coupon, optional owning company and product
 * code, with collections of order details, price lists and members. The constructor calls the base
 * BeforeInitialize and then creates empty collections, so a new instance can be filled without
 * null checks. The product name is not stored but looked up from localized resources each time it
 * is read.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
	/// <summary>
	/// KnownType registers the element types of the three collections with the data-contract
	/// serializer.
	/// </summary>
	[DataContract(IsReference = true)]
	[KnownType(typeof(OrderDetail))]
    [KnownType(typeof(PriceList))]
    [KnownType(typeof(SystemModuleMember))]
	public class SystemModule : BaseEntityModel
	{
		public SystemModule()
		{
			this.BeforeInitialize();
			this.OrderDetails = new DataCollection<OrderDetail>();
			this.PriceLists = new DataCollection<PriceList>();
			this.SystemModuleMembers = new DataCollection<SystemModuleMember>();
		}

		private int _systemModuleID;

		private string _systemModuleCode;

		private bool _active;

		private string _coupon;

		private Nullable<int> _companyID;

		private string _systeModuleProductCode;

		public string SystemModuleProductName
		 
		{
			// Uses SysteModuleProductCode as the resource key; without DataMember the name is
			// never serialized.
			get { return LocalizedStrings.GetGlobalResourceString(this.SysteModuleProductCode); }
		}
		[DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "SYSTEMMODULEID")]
		public int SystemModuleID
		{
			get { return  _systemModuleID; }
			set { this.SetProperty(ref  _systemModuleID, value); }
		}

		[DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "SYSTEMMODULECODE")]
		public string SystemModuleCode
		{
			get { return  _systemModuleCode; }
			set { this.SetProperty(ref  _systemModuleCode, value); }
		}

		[DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "ACTIVE")]
		public bool Active
		{
			get { return  _active; }
			set { this.SetProperty(ref  _active, value); }
		}

		[DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "COUPON")]
		public string Coupon
		{
			get { return  _coupon; }
			set { this.SetProperty(ref  _coupon, value); }
		}

		/// <summary>
		/// Nullable, so a module need not belong to a company.
		/// </summary>
		[DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "COMPANYID")]
		public Nullable<int> CompanyID
		{
			get { return  _companyID; }
			set { this.SetProperty(ref  _companyID, value); }
		}

		[DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "SYSTEMODULEPRODUCTCODE")]
		public string SysteModuleProductCode
		{
			get { return  _systeModuleProductCode; }
			set { this.SetProperty(ref  _systeModuleProductCode, value); }
		}


		/// <summary>
		/// Virtual navigation collections, created empty by the constructor.
		/// </summary>
		[DataMember]
		public virtual ICollection<OrderDetail> OrderDetails { get; set; }

		[DataMember]
		public virtual ICollection<PriceList> PriceLists { get; set; }

		[DataMember]
		public virtual ICollection<SystemModuleMember> SystemModuleMembers { get; set; }
	}
}
