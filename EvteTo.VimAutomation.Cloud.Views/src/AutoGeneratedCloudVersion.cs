/*
 * Converts several cloud API payloads between schema objects and editable view classes: vApp
 * template cloning, compliance results, vApp composition, compute capacity, paged containers,
 * access control, catalog item copy or move, CPU compatibility levels and snapshot creation. Each
 * internal constructor takes a schema object and a client and passes them to
 * PopulateFromSchemaObject. That method lets the base class fill inherited members first, then
 * copies or converts this class's own fields, and calls AfterUpdateFromServer last.
 * GetSchemaObject goes the other way: it builds a fresh schema object from the current properties
 * and calls GetSchemaObject on each nested view. Optional value fields are nullables on the view
 * side and a value plus Specified flag on the schema side; Container can also reload itself from
 * the server.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
    using System;
    using System.Linq;
    using System.Xml.Serialization;
    using EvteTo.VimAutomation.Cloud.Schema;
    
    
    /// <summary>
    /// Wraps CloneVAppTemplateParamsType. It adds a source reference, an optional delete-source
    /// flag and a storage profile reference to the name, description and extension data that come
    /// from Params.
    /// </summary>
    public class CloneVAppTemplateParams : Params
    {
        private Reference _source;
        
        /// <summary>
        /// Null when the schema object had IsSourceDeleteSpecified false, or when the value was
        /// never set on a new object. GetSchemaObject turns null back into a false Specified flag.
        /// </summary>
        private System.Nullable<bool> _isSourceDelete;
        
        private Reference _vdcStorageProfile;
        
        /// <summary>
        /// Used to wrap a payload already in schema form. The cast inside PopulateFromSchemaObject
        /// expects exactly this schema type.
        /// </summary>
        internal CloneVAppTemplateParams(EvteTo.VimAutomation.Cloud.Schema.CloneVAppTemplateParamsType schemaObject, CloudClient client) : 
                base(schemaObject, client)
        {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        /// <summary>
        /// Order matters here. The base call fills inherited members such as Name and Description
        /// before the fields below are set, and AfterUpdateFromServer runs only once every field is
        /// assigned. Passing any other schema type makes the cast throw InvalidCastException.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.CloneVAppTemplateParamsType data = ((EvteTo.VimAutomation.Cloud.Schema.CloneVAppTemplateParamsType)(schemaObjectData));
            // Nested references are not kept as schema objects. SchemaConvertable turns them into
            // Reference views and receives the same client.
            this._source = SchemaConvertable.ConvertFromSchemaObject<Reference>(data.Source, client);
            // The value is copied only when its Specified flag is true. When the flag is false the
            // field keeps its previous value (null on the constructor path), so the schema's
            // default of false is never read as an explicit false.
            if (data.IsSourceDeleteSpecified)
            {
                this._isSourceDelete = new System.Nullable<bool>(data.IsSourceDelete);
            }
            this._vdcStorageProfile = SchemaConvertable.ConvertFromSchemaObject<Reference>(data.VdcStorageProfile, client);
            this.AfterUpdateFromServer();
        }

        /// <summary>
        /// Leaves every field unset for callers who build a request themselves: set the properties,
        /// then call GetSchemaObject to get the payload.
        /// </summary>
        public CloneVAppTemplateParams()
        {
        }
        
        public Reference Source
        {
            get
            {
                return this._source;
            }
            set
            {
                this._source = value;
            }
        }
        
        public System.Nullable<bool> IsSourceDelete
        {
            get
            {
                return this._isSourceDelete;
            }
            set
            {
                this._isSourceDelete = value;
            }
        }
        
        public Reference VdcStorageProfile
        {
            get
            {
                return this._vdcStorageProfile;
            }
            set
            {
                this._vdcStorageProfile = value;
            }
        }
        
        /// <summary>
        /// Builds a new schema object on every call. Scalars are copied and the extension array is
        /// new, but AnyAttr is handed over as the same array instance.
        /// </summary>
        internal override object GetSchemaObject()
        {
            EvteTo.VimAutomation.Cloud.Schema.CloneVAppTemplateParamsType result = new EvteTo.VimAutomation.Cloud.Schema.CloneVAppTemplateParamsType();
            result.name = this.Name;
            // Casting an array reference does not copy it, so the view and the schema object share
            // one attribute array.
            result.AnyAttr = ((System.Xml.XmlAttribute[])(this.AnyAttr));
            // A null extension array stays null in the result. Otherwise each element is converted
            // in order into an array of the same length; for example, two extensions give a
            // two-slot array. Every element must be non-null, because GetSchemaObject is called on
            // it directly.
            if ((this.VCloudExtension != null))
            {
                result.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1))
                {
                    result.VCloudExtension[i] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            result.Description = this.Description;
            // A null reference is skipped instead of being dereferenced, which leaves the schema
            // member at its default.
            if ((this.Source != null))
            {
                result.Source = ((EvteTo.VimAutomation.Cloud.Schema.ReferenceType)(this.Source.GetSchemaObject()));
            }
            // Example: IsSourceDelete = true sets the bool and IsSourceDeleteSpecified to true.
            // Null sets only the flag to false and leaves the bool at its default, so a reader
            // must check the flag before trusting the value.
            if (this.IsSourceDelete.HasValue)
            {
                result.IsSourceDelete = this.IsSourceDelete.Value;
                result.IsSourceDeleteSpecified = true;
            }
            else
            {
                result.IsSourceDeleteSpecified = false;
            }
            if ((this.VdcStorageProfile != null))
            {
                result.VdcStorageProfile = ((EvteTo.VimAutomation.Cloud.Schema.ReferenceType)(this.VdcStorageProfile.GetSchemaObject()));
            }
            return result;
        }
    }
    
    /// <summary>
    /// Wraps ComplianceResultType: a status string, a status message and an optional check time, on
    /// top of the extension data from VCloudExtensible. It has no name or description.
    /// </summary>
    public class ComplianceResult : VCloudExtensible
    {
        private string _complianceStatus;
        
        private string _complianceStatusMessage;
        
        /// <summary>
        /// Null when the schema object carried no check time. The DateTime is copied as is, with no
        /// time zone handling in this class.
        /// </summary>
        private System.Nullable<System.DateTime> _complianceCheckTime;
        
        internal ComplianceResult(EvteTo.VimAutomation.Cloud.Schema.ComplianceResultType schemaObject, CloudClient client) : 
                base(schemaObject, client)
        {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.ComplianceResultType data = ((EvteTo.VimAutomation.Cloud.Schema.ComplianceResultType)(schemaObjectData));
            // The strings are copied by reference with no check, so a null or empty status from
            // the schema object reaches the view unchanged.
            this._complianceStatus = data.ComplianceStatus;
            this._complianceStatusMessage = data.ComplianceStatusMessage;
            // A false ComplianceCheckTimeSpecified leaves the field as it was, so the schema's
            // default DateTime is never shown as a real check time.
            if (data.ComplianceCheckTimeSpecified)
            {
                this._complianceCheckTime = new System.Nullable<System.DateTime>(data.ComplianceCheckTime);
            }
            this.AfterUpdateFromServer();
        }

        public ComplianceResult()
        {
        }

        public string ComplianceStatus
        {
            get
            {
                return this._complianceStatus;
            }
            set
            {
                this._complianceStatus = value;
            }
        }
        
        public string ComplianceStatusMessage
        {
            get
            {
                return this._complianceStatusMessage;
            }
            set
            {
                this._complianceStatusMessage = value;
            }
        }
        
        public System.Nullable<System.DateTime> ComplianceCheckTime
        {
            get
            {
                return this._complianceCheckTime;
            }
            set
            {
                this._complianceCheckTime = value;
            }
        }
        
        internal override object GetSchemaObject()
        {
            EvteTo.VimAutomation.Cloud.Schema.ComplianceResultType result = new EvteTo.VimAutomation.Cloud.Schema.ComplianceResultType();
            result.AnyAttr = ((System.Xml.XmlAttribute[])(this.AnyAttr));
            if ((this.VCloudExtension != null))
            {
                result.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1))
                {
                    result.VCloudExtension[i] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            result.ComplianceStatus = this.ComplianceStatus;
            result.ComplianceStatusMessage = this.ComplianceStatusMessage;
            // The time and its Specified flag are written together. A null time writes only
            // ComplianceCheckTimeSpecified = false.
            if (this.ComplianceCheckTime.HasValue)
            {
                result.ComplianceCheckTime = this.ComplianceCheckTime.Value;
                result.ComplianceCheckTimeSpecified = true;
            }
            else
            {
                result.ComplianceCheckTimeSpecified = false;
            }
            return result;
        }
    }
    
    /// <summary>
    /// Wraps ComposeVAppParamsType. It adds linked-clone, sourced items and the accept-all-EULAs
    /// flag to the vApp creation fields it inherits (power-on, deploy, parent and instantiation
    /// parameters).
    /// </summary>
    public class ComposeVAppParams : VAppCreationParams
    {
        private System.Nullable<bool> _linkedClone;
        
        /// <summary>
        /// Null when the schema object had no SourcedItem array, and empty when that array was
        /// empty. Each element is a converted view, not the schema item itself.
        /// </summary>
        private SourcedCompositionItemParam[] _sourcedItem;
        
        private System.Nullable<bool> _allEULAsAccepted;
        
        internal ComposeVAppParams(EvteTo.VimAutomation.Cloud.Schema.ComposeVAppParamsType schemaObject, CloudClient client) : 
                base(schemaObject, client)
        {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.ComposeVAppParamsType data = ((EvteTo.VimAutomation.Cloud.Schema.ComposeVAppParamsType)(schemaObjectData));
            // The lower-case linkedClone and linkedCloneSpecified mirror the schema members. As
            // with the other flags, false Specified leaves the field untouched.
            if (data.linkedCloneSpecified)
            {
                this._linkedClone = new System.Nullable<bool>(data.linkedClone);
            }
            // A null SourcedItem leaves the field as it was. Otherwise each schema item is
            // converted in order into a fresh array of the same length, so index 0 here matches
            // index 0 of the schema array.
            if ((data.SourcedItem != null))
            {
                this._sourcedItem = new SourcedCompositionItemParam[data.SourcedItem.Length];
                for (int i = 0; (i < data.SourcedItem.Length); i = (i + 1))
                {
                    this._sourcedItem[i] = SchemaConvertable.ConvertFromSchemaObject<SourcedCompositionItemParam>(data.SourcedItem[i], client);
                }
            }
            if (data.AllEULAsAcceptedSpecified)
            {
                this._allEULAsAccepted = new System.Nullable<bool>(data.AllEULAsAccepted);
            }
            this.AfterUpdateFromServer();
        }

        public ComposeVAppParams()
        {
        }
        
        public System.Nullable<bool> LinkedClone
        {
            get
            {
                return this._linkedClone;
            }
            set
            {
                this._linkedClone = value;
            }
        }
        
        public SourcedCompositionItemParam[] SourcedItem
        {
            get
            {
                return this._sourcedItem;
            }
            set
            {
                this._sourcedItem = value;
            }
        }
        
        public System.Nullable<bool> AllEULAsAccepted
        {
            get
            {
                return this._allEULAsAccepted;
            }
            set
            {
                this._allEULAsAccepted = value;
            }
        }
        
        /// <summary>
        /// Copies the inherited creation fields as well as the ones declared here, so the payload
        /// carries the full request. The order of the assignments does not matter.
        /// </summary>
        internal override object GetSchemaObject()
        {
            EvteTo.VimAutomation.Cloud.Schema.ComposeVAppParamsType result = new EvteTo.VimAutomation.Cloud.Schema.ComposeVAppParamsType();
            // PowerOn and Deploy are inherited nullables and are encoded the same way as the
            // fields declared here. For example, PowerOn = false still goes out as powerOn false
            // with powerOnSpecified true, which is not the same as leaving it null.
            if (this.PowerOn.HasValue)
            {
                result.powerOn = this.PowerOn.Value;
                result.powerOnSpecified = true;
            }
            else
            {
                result.powerOnSpecified = false;
            }
            if (this.LinkedClone.HasValue)
            {
                result.linkedClone = this.LinkedClone.Value;
                result.linkedCloneSpecified = true;
            }
            else
            {
                result.linkedCloneSpecified = false;
            }
            result.name = this.Name;
            if (this.Deploy.HasValue)
            {
                result.deploy = this.Deploy.Value;
                result.deploySpecified = true;
            }
            else
            {
                result.deploySpecified = false;
            }
            result.AnyAttr = ((System.Xml.XmlAttribute[])(this.AnyAttr));
            if ((this.VCloudExtension != null))
            {
                result.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1))
                {
                    result.VCloudExtension[i] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            result.Description = this.Description;
            // VAppParent and InstantiationParams are inherited nested views. Each is converted
            // only when it is non-null.
            if ((this.VAppParent != null))
            {
                result.VAppParent = ((EvteTo.VimAutomation.Cloud.Schema.ReferenceType)(this.VAppParent.GetSchemaObject()));
            }
            if ((this.InstantiationParams != null))
            {
                result.InstantiationParams = ((EvteTo.VimAutomation.Cloud.Schema.InstantiationParamsType)(this.InstantiationParams.GetSchemaObject()));
            }
            // Mirrors the populate loop: a null array stays null, and a null element would throw
            // NullReferenceException when GetSchemaObject is called on it.
            if ((this.SourcedItem != null))
            {
                result.SourcedItem = new EvteTo.VimAutomation.Cloud.Schema.SourcedCompositionItemParamType[this.SourcedItem.Length];
                for (int j = 0; (j < this.SourcedItem.Length); j = (j + 1))
                {
                    result.SourcedItem[j] = ((EvteTo.VimAutomation.Cloud.Schema.SourcedCompositionItemParamType)(this.SourcedItem[j].GetSchemaObject()));
                }
            }
            if (this.AllEULAsAccepted.HasValue)
            {
                result.AllEULAsAccepted = this.AllEULAsAccepted.Value;
                result.AllEULAsAcceptedSpecified = true;
            }
            else
            {
                result.AllEULAsAcceptedSpecified = false;
            }
            return result;
        }
    }
    
    /// <summary>
    /// Wraps ComputeCapacityType, pairing CPU and memory capacity as CapacityWithUsage views.
    /// </summary>
    public class ComputeCapacity : VCloudExtensible
    {
        private CapacityWithUsage _cpu;
        
        private CapacityWithUsage _memory;
        
        internal ComputeCapacity(EvteTo.VimAutomation.Cloud.Schema.ComputeCapacityType schemaObject, CloudClient client) : 
                base(schemaObject, client)
        {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.ComputeCapacityType data = ((EvteTo.VimAutomation.Cloud.Schema.ComputeCapacityType)(schemaObjectData));
            // Both members go to ConvertFromSchemaObject with no null check of their own in this
            // class.
            this._cpu = SchemaConvertable.ConvertFromSchemaObject<CapacityWithUsage>(data.Cpu, client);
            this._memory = SchemaConvertable.ConvertFromSchemaObject<CapacityWithUsage>(data.Memory, client);
            this.AfterUpdateFromServer();
        }

        public ComputeCapacity()
        {
        }
        
        public CapacityWithUsage Cpu
        {
            get
            {
                return this._cpu;
            }
            set
            {
                this._cpu = value;
            }
        }
        
        public CapacityWithUsage Memory
        {
            get
            {
                return this._memory;
            }
            set
            {
                this._memory = value;
            }
        }
        
        internal override object GetSchemaObject()
        {
            EvteTo.VimAutomation.Cloud.Schema.ComputeCapacityType result = new EvteTo.VimAutomation.Cloud.Schema.ComputeCapacityType();
            result.AnyAttr = ((System.Xml.XmlAttribute[])(this.AnyAttr));
            if ((this.VCloudExtension != null))
            {
                result.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1))
                {
                    result.VCloudExtension[i] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            // Cpu and Memory are independent, so either may be null and only the non-null ones are
            // written.
            if ((this.Cpu != null))
            {
                result.Cpu = ((EvteTo.VimAutomation.Cloud.Schema.CapacityWithUsageType)(this.Cpu.GetSchemaObject()));
            }
            if ((this.Memory != null))
            {
                result.Memory = ((EvteTo.VimAutomation.Cloud.Schema.CapacityWithUsageType)(this.Memory.GetSchemaObject()));
            }
            return result;
        }
    }
    
    /// <summary>
    /// Wraps ContainerType: a Resource with a name and paging data (page number, page size and
    /// total count).
    /// </summary>
    public class Container : Resource
    {
        /// <summary>
        /// Holds the name for this class; GetSchemaObject writes this field into the schema's name
        /// member.
        /// </summary>
        private string _name;
        
        private System.Nullable<int> _page;
        
        private System.Nullable<int> _pageSize;
        
        /// <summary>
        /// Total is a long, while Page and PageSize are int, matching the schema members they are
        /// copied from.
        /// </summary>
        private System.Nullable<long> _total;
        
        internal Container(EvteTo.VimAutomation.Cloud.Schema.ContainerType schemaObject, CloudClient client) : 
                base(schemaObject, client)
        {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.ContainerType data = ((EvteTo.VimAutomation.Cloud.Schema.ContainerType)(schemaObjectData));
            // The name has no Specified flag and is copied directly, so an absent name arrives as
            // null.
            this._name = data.name;
            // Example: pageSpecified true with page 2 gives Page = 2. pageSpecified false leaves
            // Page as it was (null on a new object), even though data.page then holds 0.
            if (data.pageSpecified)
            {
                this._page = new System.Nullable<int>(data.page);
            }
            if (data.pageSizeSpecified)
            {
                this._pageSize = new System.Nullable<int>(data.pageSize);
            }
            if (data.totalSpecified)
            {
                this._total = new System.Nullable<long>(data.total);
            }
            this.AfterUpdateFromServer();
        }

        /// <summary>
        /// Passes the href and client to the base constructor only. The paging fields and name stay
        /// unset until UpdateViewData or PopulateFromSchemaObject fills them.
        /// </summary>
        public Container(string href, CloudClient client) : 
                base(href, client)
        {
        }
        
        public Container()
        {
        }
        
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        
        public System.Nullable<int> Page
        {
            get
            {
                return this._page;
            }
            set
            {
                this._page = value;
            }
        }
        
        public System.Nullable<int> PageSize
        {
            get
            {
                return this._pageSize;
            }
            set
            {
                this._pageSize = value;
            }
        }
        
        public System.Nullable<long> Total
        {
            get
            {
                return this._total;
            }
            set
            {
                this._total = value;
            }
        }
        
        internal override object GetSchemaObject()
        {
            EvteTo.VimAutomation.Cloud.Schema.ContainerType result = new EvteTo.VimAutomation.Cloud.Schema.ContainerType();
            // Each paging value is written with its Specified flag. For example, Total = 150 with
            // Page and PageSize null sends total 150, totalSpecified true, and both other flags
            // false.
            if (this.Total.HasValue)
            {
                result.total = this.Total.Value;
                result.totalSpecified = true;
            }
            else
            {
                result.totalSpecified = false;
            }
            if (this.Page.HasValue)
            {
                result.page = this.Page.Value;
                result.pageSpecified = true;
            }
            else
            {
                result.pageSpecified = false;
            }
            result.name = this.Name;
            if (this.PageSize.HasValue)
            {
                result.pageSize = this.PageSize.Value;
                result.pageSizeSpecified = true;
            }
            else
            {
                result.pageSizeSpecified = false;
            }
            // Type, Href and Link are inherited from Resource and are copied back with the paging
            // fields. The Link array is rebuilt element by element, the same way as the
            // extensions.
            result.type = this.Type;
            result.href = this.Href;
            result.AnyAttr = ((System.Xml.XmlAttribute[])(this.AnyAttr));
            if ((this.VCloudExtension != null))
            {
                result.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1))
                {
                    result.VCloudExtension[i] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            if ((this.Link != null))
            {
                result.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
                for (int j = 0; (j < this.Link.Length); j = (j + 1))
                {
                    result.Link[j] = ((EvteTo.VimAutomation.Cloud.Schema.LinkType)(this.Link[j].GetSchemaObject()));
                }
            }
            return result;
        }
        
        /// <summary>
        /// Reloads the view with a GET on GetHref() and reads the response as ContainerType. Any
        /// exception is passed through ExceptionUtil.ConvertException and the converted one is
        /// thrown.
        /// </summary>
        public override void UpdateViewData()
        {
            EvteTo.VimAutomation.Cloud.Schema.ContainerType data;
            try
            {
                // A failed request throws before PopulateFromSchemaObject runs, so the current
                // field values stay in place.
                data = this.Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.ContainerType>(this.GetHref());
            }
            catch (Exception exception)
            {
                throw ExceptionUtil.ConvertException(exception, this.Client);
            }
            // Repopulating overwrites name, but a page value the new response does not specify
            // keeps its earlier value, because PopulateFromSchemaObject never resets unspecified
            // fields.
            this.PopulateFromSchemaObject(data, this.Client);
        }
    }
    
    /// <summary>
    /// Wraps ControlAccessParamsType: a shared-to-everyone flag, an access level for everyone and
    /// an AccessSettings view.
    /// </summary>
    public class ControlAccessParams : VCloudExtensible
    {
        /// <summary>
        /// A plain bool, not a nullable, so it is always copied in both directions. A new object
        /// sends false unless it is set.
        /// </summary>
        private bool _isSharedToEveryone;
        
        private string _everyoneAccessLevel;
        
        private AccessSettings _accessSettings;
        
        internal ControlAccessParams(EvteTo.VimAutomation.Cloud.Schema.ControlAccessParamsType schemaObject, CloudClient client) : 
                base(schemaObject, client)
        {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.ControlAccessParamsType data = ((EvteTo.VimAutomation.Cloud.Schema.ControlAccessParamsType)(schemaObjectData));
            this._isSharedToEveryone = data.IsSharedToEveryone;
            // The access level is a free string. Nothing in this class ties its value to
            // IsSharedToEveryone.
            this._everyoneAccessLevel = data.EveryoneAccessLevel;
            // The AccessSettings schema member is converted into a view through SchemaConvertable,
            // with the same client.
            this._accessSettings = SchemaConvertable.ConvertFromSchemaObject<AccessSettings>(data.AccessSettings, client);
            this.AfterUpdateFromServer();
        }

        public ControlAccessParams()
        {
        }
        
        public bool IsSharedToEveryone
        {
            get
            {
                return this._isSharedToEveryone;
            }
            set
            {
                this._isSharedToEveryone = value;
            }
        }
        
        public string EveryoneAccessLevel
        {
            get
            {
                return this._everyoneAccessLevel;
            }
            set
            {
                this._everyoneAccessLevel = value;
            }
        }
        
        public AccessSettings AccessSettings
        {
            get
            {
                return this._accessSettings;
            }
            set
            {
                this._accessSettings = value;
            }
        }
        
        internal override object GetSchemaObject()
        {
            EvteTo.VimAutomation.Cloud.Schema.ControlAccessParamsType result = new EvteTo.VimAutomation.Cloud.Schema.ControlAccessParamsType();
            result.AnyAttr = ((System.Xml.XmlAttribute[])(this.AnyAttr));
            if ((this.VCloudExtension != null))
            {
                result.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1))
                {
                    result.VCloudExtension[i] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            result.IsSharedToEveryone = this.IsSharedToEveryone;
            result.EveryoneAccessLevel = this.EveryoneAccessLevel;
            // Null settings are left out of the schema object instead of being converted.
            if ((this.AccessSettings != null))
            {
                result.AccessSettings = ((EvteTo.VimAutomation.Cloud.Schema.AccessSettingsType)(this.AccessSettings.GetSchemaObject()));
            }
            return result;
        }
    }
    
    /// <summary>
    /// Wraps CopyOrMoveCatalogItemParamsType. Besides the name, description and extensions from
    /// Params, it carries only the Source reference.
    /// </summary>
    public class CopyOrMoveCatalogItemParams : Params
    {
        private Reference _source;
        
        internal CopyOrMoveCatalogItemParams(EvteTo.VimAutomation.Cloud.Schema.CopyOrMoveCatalogItemParamsType schemaObject, CloudClient client) : 
                base(schemaObject, client)
        {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.CopyOrMoveCatalogItemParamsType data = ((EvteTo.VimAutomation.Cloud.Schema.CopyOrMoveCatalogItemParamsType)(schemaObjectData));
            // The source reference is converted into a Reference view, as in the other params
            // classes here.
            this._source = SchemaConvertable.ConvertFromSchemaObject<Reference>(data.Source, client);
            this.AfterUpdateFromServer();
        }

        public CopyOrMoveCatalogItemParams()
        {
        }
        
        public Reference Source
        {
            get
            {
                return this._source;
            }
            set
            {
                this._source = value;
            }
        }
        
        internal override object GetSchemaObject()
        {
            EvteTo.VimAutomation.Cloud.Schema.CopyOrMoveCatalogItemParamsType result = new EvteTo.VimAutomation.Cloud.Schema.CopyOrMoveCatalogItemParamsType();
            result.name = this.Name;
            result.AnyAttr = ((System.Xml.XmlAttribute[])(this.AnyAttr));
            if ((this.VCloudExtension != null))
            {
                result.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1))
                {
                    result.VCloudExtension[i] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            result.Description = this.Description;
            // A null Source is skipped, and the schema object's Source keeps its default.
            if ((this.Source != null))
            {
                result.Source = ((EvteTo.VimAutomation.Cloud.Schema.ReferenceType)(this.Source.GetSchemaObject()));
            }
            return result;
        }
    }

    /// <summary>
    /// Wraps the schema's CpuCompatibilitySection_TypeLevel. It derives straight from
    /// SchemaConvertable, keeps its own AnyAttr and has no extension data. Every member is a
    /// string, so no Specified flags are involved.
    /// </summary>
    public class CpuCompatibilitySection_TypeLevel : SchemaConvertable
    {
        private string _level;

        /// <summary>
        /// The empty string holds only for objects made with the parameterless constructor.
        /// PopulateFromSchemaObject overwrites it with data.vendor, null included.
        /// </summary>
        private string _vendor = "";

        private string _eax;

        private string _ebx;

        private string _ecx;

        private string _edx;

        /// <summary>
        /// Held here rather than inherited, because this class does not derive from the extensible
        /// base types used by the others.
        /// </summary>
        private System.Xml.XmlAttribute[] _anyAttr = null;

        internal CpuCompatibilitySection_TypeLevel(EvteTo.VimAutomation.Cloud.Schema.CpuCompatibilitySection_TypeLevel schemaObject, CloudClient client) :
            base(schemaObject, client)
        {
            this.PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Populate this class directly from a schema object. Used for convenience by internal constructors.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            // This schema type has the same name as the view class, which is why the fully
            // qualified name is needed to tell them apart.
            EvteTo.VimAutomation.Cloud.Schema.CpuCompatibilitySection_TypeLevel data = (EvteTo.VimAutomation.Cloud.Schema.CpuCompatibilitySection_TypeLevel)schemaObjectData;
            this._level = data.level;
            this._vendor = data.vendor;
            this._eax = data.eax;
            this._ebx = data.ebx;
            this._ecx = data.ecx;
            this._edx = data.edx;
            // The attribute array is shared with the schema object, not copied.
            this._anyAttr = (System.Xml.XmlAttribute[])data.AnyAttr;

            AfterUpdateFromServer();
        }

        public CpuCompatibilitySection_TypeLevel()
        {
        }

        public string  Level
        {
            get
            {
                return this._level;
            }
            set
            {
                this._level = value;
            }
        }

        public string  Vendor
        {
            get
            {
                return this._vendor;
            }
            set
            {
                this._vendor = value;
            }
        }

        public string  Eax
        {
            get
            {
                return this._eax;
            }
            set
            {
                this._eax = value;
            }
        }

        public string  Ebx
        {
            get
            {
                return this._ebx;
            }
            set
            {
                this._ebx = value;
            }
        }

        public string  Ecx
        {
            get
            {
                return this._ecx;
            }
            set
            {
                this._ecx = value;
            }
        }

        public string  Edx
        {
            get
            {
                return this._edx;
            }
            set
            {
                this._edx = value;
            }
        }

        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this._anyAttr;
            }
            set {
                this._anyAttr = value;
            }
        }

        /// <summary>
        /// Client-side serialize this object into its schema object.
        /// </summary>
        internal override object  GetSchemaObject()
        {
            // Builds the schema object in one initializer. Every string, null or empty, is passed
            // as is, and AnyAttr is the same array instance this view holds.
            return new EvteTo.VimAutomation.Cloud.Schema.CpuCompatibilitySection_TypeLevel(){level = Level, edx = Edx, ecx = Ecx, vendor = Vendor, ebx = Ebx, AnyAttr = (System.Xml.XmlAttribute[])AnyAttr, eax = Eax};
        }
    }
    
    /// <summary>
    /// Wraps CreateSnapshotParamsType: optional memory and quiesce flags on top of the name,
    /// description and extensions from Params.
    /// </summary>
    public class CreateSnapshotParams : Params
    {
        /// <summary>
        /// Null means the flag is not sent. True or false is sent with its Specified flag set.
        /// </summary>
        private System.Nullable<bool> _memory;
        
        private System.Nullable<bool> _quiesce;
        
        internal CreateSnapshotParams(EvteTo.VimAutomation.Cloud.Schema.CreateSnapshotParamsType schemaObject, CloudClient client) : 
                base(schemaObject, client)
        {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.CreateSnapshotParamsType data = ((EvteTo.VimAutomation.Cloud.Schema.CreateSnapshotParamsType)(schemaObjectData));
            // Each flag is read only when its Specified member is true, so an unspecified schema
            // default of false stays null here.
            if (data.memorySpecified)
            {
                this._memory = new System.Nullable<bool>(data.memory);
            }
            if (data.quiesceSpecified)
            {
                this._quiesce = new System.Nullable<bool>(data.quiesce);
            }
            this.AfterUpdateFromServer();
        }

        public CreateSnapshotParams()
        {
        }
        
        public System.Nullable<bool> Memory
        {
            get
            {
                return this._memory;
            }
            set
            {
                this._memory = value;
            }
        }
        
        public System.Nullable<bool> Quiesce
        {
            get
            {
                return this._quiesce;
            }
            set
            {
                this._quiesce = value;
            }
        }
        
        internal override object GetSchemaObject()
        {
            EvteTo.VimAutomation.Cloud.Schema.CreateSnapshotParamsType result = new EvteTo.VimAutomation.Cloud.Schema.CreateSnapshotParamsType();
            // Example: Quiesce = true with Memory = null gives quiesce true, quiesceSpecified true
            // and memorySpecified false, and the memory bool stays at its default.
            if (this.Quiesce.HasValue)
            {
                result.quiesce = this.Quiesce.Value;
                result.quiesceSpecified = true;
            }
            else
            {
                result.quiesceSpecified = false;
            }
            result.name = this.Name;
            if (this.Memory.HasValue)
            {
                result.memory = this.Memory.Value;
                result.memorySpecified = true;
            }
            else
            {
                result.memorySpecified = false;
            }
            result.AnyAttr = ((System.Xml.XmlAttribute[])(this.AnyAttr));
            if ((this.VCloudExtension != null))
            {
                result.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1))
                {
                    result.VCloudExtension[i] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            result.Description = this.Description;
            return result;
        }
    }
}
