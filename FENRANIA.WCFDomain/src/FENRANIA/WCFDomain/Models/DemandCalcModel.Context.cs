/*
 * Gives the rest of the program Entity Framework access to the demand-calculation database. A
 * single context class exposes one DbSet per mapped table and one wrapper method per
 * stored-procedure function import. The constructor binds the context to the configuration entry
 * named DemandCalcModel and turns off lazy loading and proxy creation, so queries hand back plain
 * entity instances and related data must be loaded explicitly. The model must come from mapping
 * metadata, because the Code First hook throws. Each wrapper turns its arguments into
 * ObjectParameter values, using a typed null where an argument is missing. It then calls
 * ObjectContext.ExecuteFunction under the import's name and returns either a one-pass result
 * sequence or an affected-row count.
 */
namespace FENRANIA.WCFDomain.Models
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    
    /// <summary>
    /// Derives from DbContext, so each instance has its own connection handling and change tracker.
    /// Like any DbContext it is not thread-safe, and should serve one unit of work and then be
    /// disposed. All entity and result types come from the Zalrator.BLL.DCalc.Model namespace. The
    /// mapping metadata must name those same CLR types for the sets and function imports below to
    /// resolve at runtime.
    /// </summary>
    public class DemandCalcModel : DbContext
    {
        /// <summary>
        /// The name= prefix makes Entity Framework look the string up only in the application's
        /// configured connection strings. If no entry named DemandCalcModel exists, initialising
        /// the context throws instead of falling back to a database chosen by convention.
        /// </summary>
        public DemandCalcModel()
            : base("name=DemandCalcModel")
        {
            // With lazy loading off, reading a navigation property of a loaded entity never
            // triggers a query; it shows only what is already in memory. Callers needing related
            // rows must use Include or explicit loading.
            this.Configuration.LazyLoadingEnabled = false;
            // Without proxies, materialised entities are instances of the declared model classes,
            // not runtime-generated subclasses, so serializers that know only those classes can
            // handle them. Change detection then works by snapshot: edits are found by comparing
            // against original values when DetectChanges or SaveChanges runs.
            this.Configuration.ProxyCreationEnabled = false;
        }
    
        /// <summary>
        /// Entity Framework calls this only when it tries to build the model by Code First
        /// conventions. That path is valid only if the connection string is a plain database string
        /// without mapping metadata.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here makes a wrong connection string fail loudly with
            // UnintentionalCodeFirstException, instead of producing a model guessed from the class
            // shapes that would not match the mapped database.
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// The DbContext base constructor assigns every DbSet property that has a public setter, so
        /// none of these is null on a new context. They are virtual so a subclass or test double
        /// can replace them. Queries through them are tracked by default and, given the constructor
        /// settings, arrive without related rows.
        /// </summary>
        public virtual DbSet<Zalrator.BLL.DCalc.Model.DmdMaterialSystem> DmdMaterialSystems { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.DmdMaterialDefinition> DmdMaterialDefinitions { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.DmdObjectProjection> DmdObjectProjections { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.DmdObject> DmdObjects { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.DmdOutline> DmdOutlines { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.DmdOutlinesLayer> DmdOutlinesLayers { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.DmdMaterialDefinitionType> DmdMaterialDefinitionTypes { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.DmdObjectMaterial> DmdObjectMaterials { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.DmdOfferLine> DmdOfferLines { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.DmdOfferVariant> DmdOfferVariants { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.Company> Company { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.RoofProject> RoofProjects { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.RoofType> RoofTypes { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.Uoms> Uoms { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.DmdObjectParameter> DmdObjectParameters { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.OptimizingProduct> OptimizingProducts { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.PricingMethod> PricingMethods { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.Dimensioning> Dimensionings { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.TestChild> TestChilds { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.TestMaster> TestMasters { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.CalibrationDefinitionCpx> CalibrationDefinitionCpxes { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.ProductCpx> ProductCpxes { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.CompanyMember> CompanyMembers { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.DmdDocument> DmdDocuments { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.AspNetUser> AspNetUsers { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.DmdDocumentMarker> DmdDocumentMarkers { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.ProductGroup> ProductGroups { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.ProductVendor> ProductVendors { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.PropertyDef> PropertyDefs { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.PropertyDefValue> PropertyDefValues { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.PropertySchema> PropertySchemas { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.PropertySchemaLink> PropertySchemaLinks { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.TemsOfDelivery> TemsOfDeliveries { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.DocumentStatus> DocumentStatuses { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.SystemModule> SystemModules { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.DmdObjectRoof> DmdObjectRoofs { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.OptimizingRelatedProduct> OptimizingRelatedProducts { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.CompanyParameter> CompanyParameters { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.ProductPriceList> ProductPriceLists { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.ProductSet> ProductSets { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.ProductSetMember> ProductSetMembers { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.AspNetUserParameter> AspNetUserParameters { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.ProductSetType> ProductSetTypes { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.SystemParameter> SystemParameters { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.Order> Orders { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.OrderDetail> OrderDetails { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.PriceList> PriceLists { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.RegistrationCode> RegistrationCodes { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.DmdDocumentSharing> DmdDocumentSharings { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.OptimizingProductSchema> OptimizingProductSchemas { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.ProductPropertyPriceList> ProductPropertyPriceLists { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.ProductLocalization> ProductLocalizations { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.AspNetUserRole> AspNetUserRoles { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.CompanyRegion> CompanyRegions { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.PurchaseOrder> PurchaseOrders { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.PurchaseOrderDetail> PurchaseOrderDetails { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.PurchaseOrderMessage> PurchaseOrderMessages { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.ApiSetting> ApiSettings { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.ProductProperty> ProductProperties { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.OptimizingProductBasket> OptimizingProductBaskets { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.SystemModuleMember> SystemModuleMembers { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.SalesRepresentative> SalesRepresentatives { get; set; }
        public virtual DbSet<Zalrator.BLL.DCalc.Model.ExternalSharing> ExternalSharings { get; set; }
    
        /// <summary>
        /// Runs the ps_PrnDrariRoOfferHeader import for one document. The returned ObjectResult can
        /// be enumerated only once, and a second pass throws InvalidOperationException. Callers
        /// that need the rows twice should copy them, for example with ToList, and do so before
        /// disposing the context, because the rows are read from the command that ExecuteFunction
        /// has already run.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_PrnDrariRoOfferHeader_Result> ps_PrnDrariRoOfferHeader(Nullable<System.Guid> dmdDocumentID)
        {
            // When the argument is null, the parameter is built from its type alone, so the
            // procedure receives a Guid-typed database NULL instead of the call failing. The name
            // DmdDocumentID must be a plain identifier with no @ prefix and must match the
            // parameter declared on the function import.
            var dmdDocumentIDParameter = dmdDocumentID.HasValue ?
                new ObjectParameter("DmdDocumentID", dmdDocumentID) :
                new ObjectParameter("DmdDocumentID", typeof(System.Guid));
    
            // The string given to ExecuteFunction must equal the function import name in the
            // conceptual model; a mismatch fails at call time, not at compile time. The cast to
            // IObjectContextAdapter reaches the ObjectContext underneath this DbContext, which is
            // where ExecuteFunction is exposed.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_PrnDrariRoOfferHeader_Result>("ps_PrnDrariRoOfferHeader", dmdDocumentIDParameter);
        }
    
        /// <summary>
        /// Adds a second, independent filter for the offer variant. For example, document G with
        /// variant 2 sends DmdDocumentID = G and OfferVariantNumber = 2. Passing null for the
        /// variant sends an int-typed NULL, and the procedure alone decides what rows that yields.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_PrnDrariRoOfferLayerSpec_Result> ps_PrnDrariRoOfferLayerSpec(Nullable<System.Guid> dmdDocumentID, Nullable<int> offerVariantNumber)
        {
            var dmdDocumentIDParameter = dmdDocumentID.HasValue ?
                new ObjectParameter("DmdDocumentID", dmdDocumentID) :
                new ObjectParameter("DmdDocumentID", typeof(System.Guid));
    
            var offerVariantNumberParameter = offerVariantNumber.HasValue ?
                new ObjectParameter("OfferVariantNumber", offerVariantNumber) :
                new ObjectParameter("OfferVariantNumber", typeof(int));
    
            // Rows come back as ps_PrnDrariRoOfferLayerSpec_Result objects built from the result
            // columns by name. These are not tracked entities, so changing them saves nothing.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_PrnDrariRoOfferLayerSpec_Result>("ps_PrnDrariRoOfferLayerSpec", dmdDocumentIDParameter, offerVariantNumberParameter);
        }
    
        /// <summary>
        /// Takes the same two arguments as the other ps_PrnDrariRoOffer wrappers, so a caller
        /// gathering several parts of one offer passes the same document and variant to each. Every
        /// call runs as its own command and gives its own one-pass result.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_PrnDrariRoOfferLines_Result> ps_PrnDrariRoOfferLines(Nullable<System.Guid> dmdDocumentID, Nullable<int> offerVariantNumber)
        {
            var dmdDocumentIDParameter = dmdDocumentID.HasValue ?
                new ObjectParameter("DmdDocumentID", dmdDocumentID) :
                new ObjectParameter("DmdDocumentID", typeof(System.Guid));
    
            var offerVariantNumberParameter = offerVariantNumber.HasValue ?
                new ObjectParameter("OfferVariantNumber", offerVariantNumber) :
                new ObjectParameter("OfferVariantNumber", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_PrnDrariRoOfferLines_Result>("ps_PrnDrariRoOfferLines", dmdDocumentIDParameter, offerVariantNumberParameter);
        }
    
        /// <summary>
        /// ps_PrnDrariRoOfferObjects_Result is a separate type from the DmdObject entity exposed
        /// above. Instances from this call and from the DmdObjects set are never interchangeable,
        /// and an object edited through the set must be loaded from that set.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_PrnDrariRoOfferObjects_Result> ps_PrnDrariRoOfferObjects(Nullable<System.Guid> dmdDocumentID, Nullable<int> offerVariantNumber)
        {
            var dmdDocumentIDParameter = dmdDocumentID.HasValue ?
                new ObjectParameter("DmdDocumentID", dmdDocumentID) :
                new ObjectParameter("DmdDocumentID", typeof(System.Guid));
    
            var offerVariantNumberParameter = offerVariantNumber.HasValue ?
                new ObjectParameter("OfferVariantNumber", offerVariantNumber) :
                new ObjectParameter("OfferVariantNumber", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_PrnDrariRoOfferObjects_Result>("ps_PrnDrariRoOfferObjects", dmdDocumentIDParameter, offerVariantNumberParameter);
        }
    
        /// <summary>
        /// Layer rows here and outline rows from the next wrapper come from two separate commands.
        /// Data changed between the two calls can make their results disagree unless the caller
        /// runs both inside one transaction.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_PrnDrariRoOfferOutlineLayers_Result> ps_PrnDrariRoOfferOutlineLayers(Nullable<System.Guid> dmdDocumentID, Nullable<int> offerVariantNumber)
        {
            var dmdDocumentIDParameter = dmdDocumentID.HasValue ?
                new ObjectParameter("DmdDocumentID", dmdDocumentID) :
                new ObjectParameter("DmdDocumentID", typeof(System.Guid));
    
            var offerVariantNumberParameter = offerVariantNumber.HasValue ?
                new ObjectParameter("OfferVariantNumber", offerVariantNumber) :
                new ObjectParameter("OfferVariantNumber", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_PrnDrariRoOfferOutlineLayers_Result>("ps_PrnDrariRoOfferOutlineLayers", dmdDocumentIDParameter, offerVariantNumberParameter);
        }
    
        /// <summary>
        /// Same parameter handling as the layer query above. A null document together with a set
        /// variant is passed through exactly as given, with no check here that the pair makes
        /// sense.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_PrnDrariRoOfferOutlines_Result> ps_PrnDrariRoOfferOutlines(Nullable<System.Guid> dmdDocumentID, Nullable<int> offerVariantNumber)
        {
            var dmdDocumentIDParameter = dmdDocumentID.HasValue ?
                new ObjectParameter("DmdDocumentID", dmdDocumentID) :
                new ObjectParameter("DmdDocumentID", typeof(System.Guid));
    
            var offerVariantNumberParameter = offerVariantNumber.HasValue ?
                new ObjectParameter("OfferVariantNumber", offerVariantNumber) :
                new ObjectParameter("OfferVariantNumber", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_PrnDrariRoOfferOutlines_Result>("ps_PrnDrariRoOfferOutlines", dmdDocumentIDParameter, offerVariantNumberParameter);
        }
    
        /// <summary>
        /// The last of the per-variant print queries. Passing both arguments as null is accepted by
        /// this wrapper, and what comes back then depends only on the procedure.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_PrnDrariRoOfferSpec_Result> ps_PrnDrariRoOfferSpec(Nullable<System.Guid> dmdDocumentID, Nullable<int> offerVariantNumber)
        {
            var dmdDocumentIDParameter = dmdDocumentID.HasValue ?
                new ObjectParameter("DmdDocumentID", dmdDocumentID) :
                new ObjectParameter("DmdDocumentID", typeof(System.Guid));
    
            var offerVariantNumberParameter = offerVariantNumber.HasValue ?
                new ObjectParameter("OfferVariantNumber", offerVariantNumber) :
                new ObjectParameter("OfferVariantNumber", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_PrnDrariRoOfferSpec_Result>("ps_PrnDrariRoOfferSpec", dmdDocumentIDParameter, offerVariantNumberParameter);
        }
    
        /// <summary>
        /// Takes only the document ID, like the header query, and returns its own result type;
        /// there is no variant filter on this call.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_ProductTypeCpxDescription_Result> ps_ProductTypeCpxDescription(Nullable<System.Guid> dmdDocumentID)
        {
            var dmdDocumentIDParameter = dmdDocumentID.HasValue ?
                new ObjectParameter("DmdDocumentID", dmdDocumentID) :
                new ObjectParameter("DmdDocumentID", typeof(System.Guid));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_ProductTypeCpxDescription_Result>("ps_ProductTypeCpxDescription", dmdDocumentIDParameter);
        }
    
        /// <summary>
        /// The non-generic ExecuteFunction returns the affected-row count reported for the command,
        /// not a value the procedure selects or returns, so callers should not read it as an ID.
        /// The procedure changes data directly in the database, outside the change tracker.
        /// DmdObject entities already loaded in this context keep their old values until reloaded.
        /// </summary>
        public virtual int ps_DmdObjectClearOptimization(Nullable<System.Guid> dmdObjectID)
        {
            var dmdObjectIDParameter = dmdObjectID.HasValue ?
                new ObjectParameter("DmdObjectID", dmdObjectID) :
                new ObjectParameter("DmdObjectID", typeof(System.Guid));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("ps_DmdObjectClearOptimization", dmdObjectIDParameter);
        }
    
        /// <summary>
        /// Scalar imports come back as a sequence of nullable ints, one per result row. If the
        /// procedure selects one row holding 17, FirstOrDefault gives 17. If it selects no rows, or
        /// one row holding NULL, FirstOrDefault gives null in both cases, so the result alone
        /// cannot tell them apart.
        /// </summary>
        public virtual ObjectResult<Nullable<int>> ps_GetUserCompanyID(string userID)
        {
            // Only a null reference becomes a string-typed NULL. An empty string is sent as an
            // empty value, so it is not treated the same as null by this wrapper.
            var userIDParameter = userID != null ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<int>>("ps_GetUserCompanyID", userIDParameter);
        }
    
        /// <summary>
        /// Same scalar shape as the company lookup, but each row is a nullable Guid. The user is
        /// identified here by a string, while some imports further down take the user ID as a Guid.
        /// </summary>
        public virtual ObjectResult<Nullable<System.Guid>> ps_GetDmdDocument(string userID)
        {
            var userIDParameter = userID != null ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<System.Guid>>("ps_GetDmdDocument", userIDParameter);
        }
    
        /// <summary>
        /// Returns only the affected-row count. The procedure runs outside the change tracker, so
        /// any entities this context holds for the cleared document are stale afterwards and should
        /// be discarded or reloaded before further SaveChanges calls.
        /// </summary>
        public virtual int ps_ClearDmdDocument(Nullable<System.Guid> dmdDocumentID)
        {
            var dmdDocumentIDParameter = dmdDocumentID.HasValue ?
                new ObjectParameter("DmdDocumentID", dmdDocumentID) :
                new ObjectParameter("DmdDocumentID", typeof(System.Guid));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("ps_ClearDmdDocument", dmdDocumentIDParameter);
        }
    
        /// <summary>
        /// Yields nullable DateTime rows exactly as the provider materialises them. This wrapper
        /// applies no time-zone conversion, and an empty sequence or a NULL row both reach the
        /// caller unchanged.
        /// </summary>
        public virtual ObjectResult<Nullable<System.DateTime>> ps_ExpirationDate(string userID)
        {
            var userIDParameter = userID != null ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<System.DateTime>>("ps_ExpirationDate", userIDParameter);
        }
    
        /// <summary>
        /// Two different imports produce a new document number: this one takes the user as a Guid,
        /// and ps_DmdDocumentNewDocumentNumber1 below takes it as a string. Switching a caller
        /// between them changes which procedure runs, not just the parameter type.
        /// </summary>
        public virtual ObjectResult<Nullable<int>> ps_DmdDocumentNewDocumentNumber(Nullable<System.Guid> userID)
        {
            var userIDParameter = userID.HasValue ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(System.Guid));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<int>>("ps_DmdDocumentNewDocumentNumber", userIDParameter);
        }
    
        /// <summary>
        /// The string-keyed counterpart of the call above, mapped to its own import name. A null
        /// userID is sent as a string-typed NULL, not as an empty Guid.
        /// </summary>
        public virtual ObjectResult<Nullable<int>> ps_DmdDocumentNewDocumentNumber1(string userID)
        {
            var userIDParameter = userID != null ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<int>>("ps_DmdDocumentNewDocumentNumber1", userIDParameter);
        }
    
        /// <summary>
        /// Returns profile rows for one string user ID as ps_UserProfileData_Result objects. This
        /// wrapper applies no check on how many rows arrive, so an empty sequence reaches the
        /// caller as is.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_UserProfileData_Result> ps_UserProfileData(string userID)
        {
            var userIDParameter = userID != null ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_UserProfileData_Result>("ps_UserProfileData", userIDParameter);
        }
    
        /// <summary>
        /// A data-changing call whose only result is the affected-row count. AspNetUserRole
        /// entities already loaded through AspNetUserRoles in this context do not reflect its
        /// changes until they are queried again.
        /// </summary>
        public virtual int ps_SetCalculatorRole(string userID)
        {
            var userIDParameter = userID != null ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("ps_SetCalculatorRole", userIDParameter);
        }
    
        /// <summary>
        /// Takes no arguments, so ExecuteFunction receives the import name alone. The result is
        /// still one-pass and must be copied before the context is disposed.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_UserAccountsWillExpire_Result> ps_UserAccountsWillExpire()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_UserAccountsWillExpire_Result>("ps_UserAccountsWillExpire");
        }
    
        /// <summary>
        /// Five independently nullable arguments, each mapped to its own typed parameter. For
        /// example, iD = null, tableName = "T", fieldName = "F" and companyID = 3 send a Guid-typed
        /// NULL for ID and the other values as given. Parameter names, including Locallizations,
        /// must stay spelled as the function import declares them.
        /// </summary>
        public virtual int ps_DataLocalizationsModify(Nullable<System.Guid> iD, string tableName, string fieldName, Nullable<int> companyID, string locallizations)
        {
            var iDParameter = iD.HasValue ?
                new ObjectParameter("ID", iD) :
                new ObjectParameter("ID", typeof(System.Guid));
    
            var tableNameParameter = tableName != null ?
                new ObjectParameter("TableName", tableName) :
                new ObjectParameter("TableName", typeof(string));
    
            var fieldNameParameter = fieldName != null ?
                new ObjectParameter("FieldName", fieldName) :
                new ObjectParameter("FieldName", typeof(string));
    
            var companyIDParameter = companyID.HasValue ?
                new ObjectParameter("CompanyID", companyID) :
                new ObjectParameter("CompanyID", typeof(int));
    
            var locallizationsParameter = locallizations != null ?
                new ObjectParameter("Locallizations", locallizations) :
                new ObjectParameter("Locallizations", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("ps_DataLocalizationsModify", iDParameter, tableNameParameter, fieldNameParameter, companyIDParameter, locallizationsParameter);
        }
    
        /// <summary>
        /// companyID is an int, while userID, languageID and iD are all passed as text, so a caller
        /// holding a Guid or number must format it first. Each null is sent as a NULL of that
        /// parameter's declared type.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_ProductsConfiguratorBrs_Result> ps_ProductsConfiguratorBrs(Nullable<int> companyID, string userID, string languageID, string iD)
        {
            var companyIDParameter = companyID.HasValue ?
                new ObjectParameter("CompanyID", companyID) :
                new ObjectParameter("CompanyID", typeof(int));
    
            var userIDParameter = userID != null ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(string));
    
            var languageIDParameter = languageID != null ?
                new ObjectParameter("LanguageID", languageID) :
                new ObjectParameter("LanguageID", typeof(string));
    
            var iDParameter = iD != null ?
                new ObjectParameter("ID", iD) :
                new ObjectParameter("ID", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_ProductsConfiguratorBrs_Result>("ps_ProductsConfiguratorBrs", companyIDParameter, userIDParameter, languageIDParameter, iDParameter);
        }
    
        /// <summary>
        /// Takes exactly the same four arguments as the product configurator call above, but runs a
        /// different import and returns a different result type.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_ProductsSetsConfiguratorBrs_Result> ps_ProductsSetsConfiguratorBrs(Nullable<int> companyID, string userID, string languageID, string iD)
        {
            var companyIDParameter = companyID.HasValue ?
                new ObjectParameter("CompanyID", companyID) :
                new ObjectParameter("CompanyID", typeof(int));
    
            var userIDParameter = userID != null ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(string));
    
            var languageIDParameter = languageID != null ?
                new ObjectParameter("LanguageID", languageID) :
                new ObjectParameter("LanguageID", typeof(string));
    
            var iDParameter = iD != null ?
                new ObjectParameter("ID", iD) :
                new ObjectParameter("ID", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_ProductsSetsConfiguratorBrs_Result>("ps_ProductsSetsConfiguratorBrs", companyIDParameter, userIDParameter, languageIDParameter, iDParameter);
        }
    
        /// <summary>
        /// Both arguments are strings, and a null version is sent as a string-typed NULL rather
        /// than being left out. The only result is the affected-row count.
        /// </summary>
        public virtual int ps_UserStat(string userID, string version)
        {
            var userIDParameter = userID != null ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(string));
    
            var versionParameter = version != null ?
                new ObjectParameter("Version", version) :
                new ObjectParameter("Version", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("ps_UserStat", userIDParameter, versionParameter);
        }
    
        /// <summary>
        /// year and month are plain integers that this wrapper does not range-check. A month of 13
        /// or a null year reaches the procedure unchanged, so any validation must happen in the
        /// caller or the procedure.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_RptUserOffers_Result> ps_RptUserOffers(string userID, Nullable<int> year, Nullable<int> month)
        {
            var userIDParameter = userID != null ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(string));
    
            var yearParameter = year.HasValue ?
                new ObjectParameter("Year", year) :
                new ObjectParameter("Year", typeof(int));
    
            var monthParameter = month.HasValue ?
                new ObjectParameter("Month", month) :
                new ObjectParameter("Month", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_RptUserOffers_Result>("ps_RptUserOffers", userIDParameter, yearParameter, monthParameter);
        }
    
        /// <summary>
        /// Here the user ID is a Guid, so a string ID held elsewhere must be parsed first;
        /// Guid.Parse throws on malformed text. systemModuleCode is passed as text, and a null code
        /// is sent as a string-typed NULL.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_ApiCheckAccess_Result> ps_ApiCheckAccess(Nullable<System.Guid> userID, string systemModuleCode)
        {
            var userIDParameter = userID.HasValue ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(System.Guid));
    
            var systemModuleCodeParameter = systemModuleCode != null ?
                new ObjectParameter("SystemModuleCode", systemModuleCode) :
                new ObjectParameter("SystemModuleCode", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_ApiCheckAccess_Result>("ps_ApiCheckAccess", userIDParameter, systemModuleCodeParameter);
        }
    
        /// <summary>
        /// Keyed by the integer company member ID rather than a user ID. The nullable-int rows are
        /// read the same way as the company lookup above, where no row and a NULL row look alike
        /// after FirstOrDefault.
        /// </summary>
        public virtual ObjectResult<Nullable<int>> ps_ApiEnabled(Nullable<int> companyMemberID)
        {
            var companyMemberIDParameter = companyMemberID.HasValue ?
                new ObjectParameter("CompanyMemberID", companyMemberID) :
                new ObjectParameter("CompanyMemberID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<int>>("ps_ApiEnabled", companyMemberIDParameter);
        }
    
        /// <summary>
        /// Unlike the other print queries, this one takes no document or variant, so its rows do
        /// not depend on which offer is being printed.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_PrnDrariRoOfferAccessories_Result> ps_PrnDrariRoOfferAccessories()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_PrnDrariRoOfferAccessories_Result>("ps_PrnDrariRoOfferAccessories");
        }
    
        /// <summary>
        /// Combines an int company ID with a string user ID. Either may be null independently, and
        /// each is then sent as a NULL of its declared type.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_SharedPriceList_Result> ps_SharedPriceList(Nullable<int> companyID, string userID)
        {
            var companyIDParameter = companyID.HasValue ?
                new ObjectParameter("CompanyID", companyID) :
                new ObjectParameter("CompanyID", typeof(int));
    
            var userIDParameter = userID != null ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_SharedPriceList_Result>("ps_SharedPriceList", companyIDParameter, userIDParameter);
        }
    
        /// <summary>
        /// Filtered by company ID only; a null company sends an int-typed NULL, and the procedure
        /// decides what rows that yields.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_LibraryOptimizingProductBrs_Result> ps_LibraryOptimizingProductBrs(Nullable<int> companyID)
        {
            var companyIDParameter = companyID.HasValue ?
                new ObjectParameter("CompanyID", companyID) :
                new ObjectParameter("CompanyID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_LibraryOptimizingProductBrs_Result>("ps_LibraryOptimizingProductBrs", companyIDParameter);
        }
    
        /// <summary>
        /// Same single company argument as the optimizing-product listing above, returning the
        /// product-set result type instead.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_LibraryProductSetBrs_Result> ps_LibraryProductSetBrs(Nullable<int> companyID)
        {
            var companyIDParameter = companyID.HasValue ?
                new ObjectParameter("CompanyID", companyID) :
                new ObjectParameter("CompanyID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_LibraryProductSetBrs_Result>("ps_LibraryProductSetBrs", companyIDParameter);
        }
    
        /// <summary>
        /// No arguments: the listing does not depend on a user or company passed from here.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_LibraryCompaniesBrs_Result> ps_LibraryCompaniesBrs()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_LibraryCompaniesBrs_Result>("ps_LibraryCompaniesBrs");
        }
    
        /// <summary>
        /// Data-changing call taking a company, a user Guid and one optimizing product ID. The int
        /// is an affected-row count, so zero means no rows were reported as changed, not
        /// necessarily that the call failed. Rows it writes appear in the DbSets only when queried
        /// again.
        /// </summary>
        public virtual int ps_LibraryOptimizingProductDownload(Nullable<int> companyID, Nullable<System.Guid> userID, Nullable<System.Guid> optimizingProductID)
        {
            var companyIDParameter = companyID.HasValue ?
                new ObjectParameter("CompanyID", companyID) :
                new ObjectParameter("CompanyID", typeof(int));
    
            var userIDParameter = userID.HasValue ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(System.Guid));
    
            var optimizingProductIDParameter = optimizingProductID.HasValue ?
                new ObjectParameter("OptimizingProductID", optimizingProductID) :
                new ObjectParameter("OptimizingProductID", typeof(System.Guid));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("ps_LibraryOptimizingProductDownload", companyIDParameter, userIDParameter, optimizingProductIDParameter);
        }
    
        /// <summary>
        /// Mirrors the optimizing-product download but identifies a product set. The same
        /// affected-row meaning of the result and the same staleness of already-loaded entities
        /// apply.
        /// </summary>
        public virtual int ps_LibraryProductSetDownload(Nullable<int> companyID, Nullable<System.Guid> userID, Nullable<System.Guid> productSetID)
        {
            var companyIDParameter = companyID.HasValue ?
                new ObjectParameter("CompanyID", companyID) :
                new ObjectParameter("CompanyID", typeof(int));
    
            var userIDParameter = userID.HasValue ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(System.Guid));
    
            var productSetIDParameter = productSetID.HasValue ?
                new ObjectParameter("ProductSetID", productSetID) :
                new ObjectParameter("ProductSetID", typeof(System.Guid));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("ps_LibraryProductSetDownload", companyIDParameter, userIDParameter, productSetIDParameter);
        }
    
        /// <summary>
        /// userName, userID and langID are all strings and each may be null on its own. The rows
        /// come back as ps_CompaniesExtBrs_Result, not as Company entities.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_CompaniesExtBrs_Result> ps_CompaniesExtBrs(string userName, string userID, string langID)
        {
            var userNameParameter = userName != null ?
                new ObjectParameter("UserName", userName) :
                new ObjectParameter("UserName", typeof(string));
    
            var userIDParameter = userID != null ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(string));
    
            var langIDParameter = langID != null ?
                new ObjectParameter("LangID", langID) :
                new ObjectParameter("LangID", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_CompaniesExtBrs_Result>("ps_CompaniesExtBrs", userNameParameter, userIDParameter, langIDParameter);
        }
    
        /// <summary>
        /// searchPattern is passed through as given, with no escaping or wildcards added here, so
        /// any pattern matching rules belong to the procedure.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_ProductSetExtBrs_Result> ps_ProductSetExtBrs(string userName, string userID, string langID, Nullable<int> companyID, string searchPattern)
        {
            var userNameParameter = userName != null ?
                new ObjectParameter("UserName", userName) :
                new ObjectParameter("UserName", typeof(string));
    
            var userIDParameter = userID != null ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(string));
    
            var langIDParameter = langID != null ?
                new ObjectParameter("LangID", langID) :
                new ObjectParameter("LangID", typeof(string));
    
            var companyIDParameter = companyID.HasValue ?
                new ObjectParameter("CompanyID", companyID) :
                new ObjectParameter("CompanyID", typeof(int));
    
            var searchPatternParameter = searchPattern != null ?
                new ObjectParameter("SearchPattern", searchPattern) :
                new ObjectParameter("SearchPattern", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_ProductSetExtBrs_Result>("ps_ProductSetExtBrs", userNameParameter, userIDParameter, langIDParameter, companyIDParameter, searchPatternParameter);
        }
    
        /// <summary>
        /// Combines the three string identity arguments with a product set Guid. A null set ID
        /// sends a Guid-typed NULL rather than an empty Guid.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_ProductSetMembersExtBrs_Result> ps_ProductSetMembersExtBrs(string userName, string userID, string langID, Nullable<System.Guid> productSetID)
        {
            var userNameParameter = userName != null ?
                new ObjectParameter("UserName", userName) :
                new ObjectParameter("UserName", typeof(string));
    
            var userIDParameter = userID != null ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(string));
    
            var langIDParameter = langID != null ?
                new ObjectParameter("LangID", langID) :
                new ObjectParameter("LangID", typeof(string));
    
            var productSetIDParameter = productSetID.HasValue ?
                new ObjectParameter("ProductSetID", productSetID) :
                new ObjectParameter("ProductSetID", typeof(System.Guid));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_ProductSetMembersExtBrs_Result>("ps_ProductSetMembersExtBrs", userNameParameter, userIDParameter, langIDParameter, productSetIDParameter);
        }
    
        /// <summary>
        /// dateFrom and dateTo are each optional, and a null bound sends a DateTime-typed NULL.
        /// This wrapper does not check that dateFrom is not later than dateTo, so an inverted range
        /// goes to the procedure as given.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_CompanyOffers_Result> ps_CompanyOffers(Nullable<int> companyID, string userID, string systemID, Nullable<System.DateTime> dateFrom, Nullable<System.DateTime> dateTo)
        {
            var companyIDParameter = companyID.HasValue ?
                new ObjectParameter("CompanyID", companyID) :
                new ObjectParameter("CompanyID", typeof(int));
    
            var userIDParameter = userID != null ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(string));
    
            var systemIDParameter = systemID != null ?
                new ObjectParameter("SystemID", systemID) :
                new ObjectParameter("SystemID", typeof(string));
    
            var dateFromParameter = dateFrom.HasValue ?
                new ObjectParameter("DateFrom", dateFrom) :
                new ObjectParameter("DateFrom", typeof(System.DateTime));
    
            var dateToParameter = dateTo.HasValue ?
                new ObjectParameter("DateTo", dateTo) :
                new ObjectParameter("DateTo", typeof(System.DateTime));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_CompanyOffers_Result>("ps_CompanyOffers", companyIDParameter, userIDParameter, systemIDParameter, dateFromParameter, dateToParameter);
        }
    
        /// <summary>
        /// Same company, user and system arguments as the offers call above, without the date
        /// range.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_CompanyUsers_Result> ps_CompanyUsers(Nullable<int> companyID, string userID, string systemID)
        {
            var companyIDParameter = companyID.HasValue ?
                new ObjectParameter("CompanyID", companyID) :
                new ObjectParameter("CompanyID", typeof(int));
    
            var userIDParameter = userID != null ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(string));
    
            var systemIDParameter = systemID != null ?
                new ObjectParameter("SystemID", systemID) :
                new ObjectParameter("SystemID", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_CompanyUsers_Result>("ps_CompanyUsers", companyIDParameter, userIDParameter, systemIDParameter);
        }
    
        /// <summary>
        /// newHash goes as a byte-array parameter, and a null array as a binary-typed NULL.
        /// confirmedIp is plain text with no format check here. The procedure writes data, so the
        /// only result is the affected-row count.
        /// </summary>
        public virtual int ps_ExternalSharingInvite(string userID, string systemID, Nullable<int> companyID, string inviteUserName, byte[] newHash, string confirmedIp)
        {
            var userIDParameter = userID != null ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(string));
    
            var systemIDParameter = systemID != null ?
                new ObjectParameter("SystemID", systemID) :
                new ObjectParameter("SystemID", typeof(string));
    
            var companyIDParameter = companyID.HasValue ?
                new ObjectParameter("CompanyID", companyID) :
                new ObjectParameter("CompanyID", typeof(int));
    
            var inviteUserNameParameter = inviteUserName != null ?
                new ObjectParameter("InviteUserName", inviteUserName) :
                new ObjectParameter("InviteUserName", typeof(string));
    
            var newHashParameter = newHash != null ?
                new ObjectParameter("NewHash", newHash) :
                new ObjectParameter("NewHash", typeof(byte[]));
    
            var confirmedIpParameter = confirmedIp != null ?
                new ObjectParameter("ConfirmedIp", confirmedIp) :
                new ObjectParameter("ConfirmedIp", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("ps_ExternalSharingInvite", userIDParameter, systemIDParameter, companyIDParameter, inviteUserNameParameter, newHashParameter, confirmedIpParameter);
        }
    
        /// <summary>
        /// Unlike the other document calls, the document ID is a string here, so a caller holding a
        /// Guid must convert it to text first. This wrapper does not fix which text format the
        /// procedure accepts.
        /// </summary>
        public virtual ObjectResult<Zalrator.BLL.DCalc.Model.ps_GetOfferStampByID_Result> ps_GetOfferStampByID(string dmdDocumentID, string userID)
        {
            var dmdDocumentIDParameter = dmdDocumentID != null ?
                new ObjectParameter("DmdDocumentID", dmdDocumentID) :
                new ObjectParameter("DmdDocumentID", typeof(string));
    
            var userIDParameter = userID != null ?
                new ObjectParameter("UserID", userID) :
                new ObjectParameter("UserID", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Zalrator.BLL.DCalc.Model.ps_GetOfferStampByID_Result>("ps_GetOfferStampByID", dmdDocumentIDParameter, userIDParameter);
        }
    }
}
