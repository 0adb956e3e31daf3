/*
 * Maps server schema objects for DHCP pools, network services, disks, disk attach and create
 * parameters and object references into editable view objects, and maps them back. Each
 * schema-taking constructor passes the object to its base, then calls PopulateFromSchemaObject.
 * That method fills the base part first, copies this level's fields, wraps nested schema objects
 * with SchemaConvertable.ConvertFromSchemaObject on the same client, and ends with
 * AfterUpdateFromServer. GetSchemaObject goes the other way: it builds a new schema object, and a
 * null nullable property becomes a false Specified flag. Disk also talks to the server through
 * Client.RestClient, and each _Task method has a blocking twin that waits on the returned Task.
 */
using System;

using EvteTo.VimAutomation.Cloud.Views.Util;

using Spring.Http;
using Spring.Rest.Client;
using Spring.Rest.Client.Support;

namespace EvteTo.VimAutomation.Cloud.Views
{
public class DhcpPoolService : VCloudExtensible 
{
   /// <summary>
   /// Null means the schema object did not carry the value, because IsEnabledSpecified was false;
   /// GetSchemaObject turns null back into that false flag.
   /// </summary>
   private System.Nullable <System.Boolean> _isEnabled;
   private Reference _network;
   private System.Nullable <System.Int32> _defaultLeaseTime;
   private System.Nullable <System.Int32> _maxLeaseTime;
   private System.String _lowIpAddress;
   private System.String _highIpAddress;


/// <summary>
/// The base constructor handles the extensible part; the call below then fills the pool-specific
/// fields from the same schema object.
/// </summary>
internal DhcpPoolService(Schema.DhcpPoolServiceType schemaObject, EvteTo.VimAutomation.Cloud.Views.CloudClient  client) 
      : base((Schema.VCloudExtensibleType)schemaObject, client)
   {
      this.PopulateFromSchemaObject(schemaObject, client);
   }

/// <summary>
/// The cast throws InvalidCastException if the object is not a DhcpPoolServiceType. A flagged value
/// is only assigned when its Specified flag is true, so an unflagged value leaves the field as it
/// was (null on a fresh instance) rather than clearing it.
/// </summary>
internal override void PopulateFromSchemaObject(Object schemaObjectData, EvteTo.VimAutomation.Cloud.Views.CloudClient client)
   {
      base.PopulateFromSchemaObject(schemaObjectData, client);
      Schema.DhcpPoolServiceType data = (Schema.DhcpPoolServiceType)schemaObjectData;
      if (data.IsEnabledSpecified)
      {   _isEnabled = new System.Nullable<System.Boolean>(data.IsEnabled);   }
      
      // The nested reference becomes a Reference view bound to the same client, so its own
      // conversions and calls use that connection.
      _network = SchemaConvertable.ConvertFromSchemaObject<Reference>(data.Network, client);
      if (data.DefaultLeaseTimeSpecified)
      {   _defaultLeaseTime = new System.Nullable<System.Int32>(data.DefaultLeaseTime);   }
      
      if (data.MaxLeaseTimeSpecified)
      {   _maxLeaseTime = new System.Nullable<System.Int32>(data.MaxLeaseTime);   }
      
      // The address strings are copied as they come, null included; nothing here checks their
      // format or that the low address is below the high one.
      _lowIpAddress =  data.LowIpAddress;
      _highIpAddress =  data.HighIpAddress;
   // Runs only after every field is set, so the hook sees the fully populated object.
   AfterUpdateFromServer();
}
   /// <summary>
   /// Leaves every field null, for building a new pool on the client side before converting it with
   /// GetSchemaObject.
   /// </summary>
   public DhcpPoolService()
   {}

public System.Nullable <System.Boolean> IsEnabled
   {
      get { return this._isEnabled; }
      set { this._isEnabled = value; }
   }

public Reference Network
   {
      get { return this._network; }
      set { this._network = value; }
   }

public System.Nullable <System.Int32> DefaultLeaseTime
   {
      get { return this._defaultLeaseTime; }
      set { this._defaultLeaseTime = value; }
   }

public System.Nullable <System.Int32> MaxLeaseTime
   {
      get { return this._maxLeaseTime; }
      set { this._maxLeaseTime = value; }
   }

public System.String LowIpAddress
   {
      get { return this._lowIpAddress; }
      set { this._lowIpAddress = value; }
   }

public System.String HighIpAddress
   {
      get { return this._highIpAddress; }
      set { this._highIpAddress = value; }
   }

/// Get the schema object corresponding to the current instance of DhcpPoolService.

internal override Object GetSchemaObject()
{
   // Each call builds a new schema object from the current property values; AnyAttr is assigned as
   // the same array, not element by element.
   Schema.DhcpPoolServiceType  dhcppoolserviceType = new Schema.DhcpPoolServiceType();
   ((Schema.VCloudExtensibleType)dhcppoolserviceType).AnyAttr = (System.Xml.XmlAttribute[])((System.Xml.XmlAttribute[])(this.AnyAttr));
   // Each extension view produces its own schema object, in the same order; a null extension array
   // leaves the schema field unset.
   if (VCloudExtension != null)
   {
        ((Schema.VCloudExtensibleType)dhcppoolserviceType).VCloudExtension = new Schema.VCloudExtensionType[VCloudExtension.Length];
        for (int i=0; i<VCloudExtension.Length; ++i)
            ((Schema.VCloudExtensibleType)dhcppoolserviceType).VCloudExtension[i] = (Schema.VCloudExtensionType)VCloudExtension[i].GetSchemaObject();
   }
   // For example, IsEnabled = false gives IsEnabled false with IsEnabledSpecified true, while
   // IsEnabled = null gives only IsEnabledSpecified false, which marks the value as absent.
   if (this.IsEnabled != null)
   {
       ((Schema.DhcpPoolServiceType)dhcppoolserviceType).IsEnabled = this.IsEnabled.Value;
       ((Schema.DhcpPoolServiceType)dhcppoolserviceType).IsEnabledSpecified = true;
   }
   else
   {
       ((Schema.DhcpPoolServiceType)dhcppoolserviceType).IsEnabledSpecified = false;
   }
   
   // A null Network leaves the schema Network at its default instead of producing an empty
   // reference.
   if (this.Network != null)
   {   dhcppoolserviceType.Network = (Schema.ReferenceType)this.Network.GetSchemaObject();   }

   // Same nullable-to-flag mapping: DefaultLeaseTime 3600 gives DefaultLeaseTime 3600 and
   // DefaultLeaseTimeSpecified true. No check ties it to MaxLeaseTime.
   if (this.DefaultLeaseTime != null)
   {
       dhcppoolserviceType.DefaultLeaseTime = this.DefaultLeaseTime.Value;
       dhcppoolserviceType.DefaultLeaseTimeSpecified = true;
   }
   else
   {
       dhcppoolserviceType.DefaultLeaseTimeSpecified = false;
   }
   
   if (this.MaxLeaseTime != null)
   {
       dhcppoolserviceType.MaxLeaseTime = this.MaxLeaseTime.Value;
       dhcppoolserviceType.MaxLeaseTimeSpecified = true;
   }
   else
   {
       dhcppoolserviceType.MaxLeaseTimeSpecified = false;
   }
   
   dhcppoolserviceType.LowIpAddress = this.LowIpAddress;
   dhcppoolserviceType.HighIpAddress = this.HighIpAddress;
   
   return dhcppoolserviceType;
}
}

/// <summary>
/// Abstract base for network services; its only own state is the optional enabled flag, which
/// subclasses inherit along with its conversion from the schema object.
/// </summary>
public abstract class NetworkService : VCloudExtensible 
{
   private System.Nullable <System.Boolean> _isEnabled;


internal NetworkService(Schema.NetworkServiceType schemaObject, EvteTo.VimAutomation.Cloud.Views.CloudClient  client) 
      : base((Schema.VCloudExtensibleType)schemaObject, client)
   {
      // PopulateFromSchemaObject is virtual, so when a subclass is being built this call runs the
      // subclass override, and that override calls back into this level first.
      this.PopulateFromSchemaObject(schemaObject, client);
   }

internal override void PopulateFromSchemaObject(Object schemaObjectData, EvteTo.VimAutomation.Cloud.Views.CloudClient client)
   {
      base.PopulateFromSchemaObject(schemaObjectData, client);
      Schema.NetworkServiceType data = (Schema.NetworkServiceType)schemaObjectData;
      // When IsEnabledSpecified is false, _isEnabled keeps its previous value.
      if (data.IsEnabledSpecified)
      {   _isEnabled = new System.Nullable<System.Boolean>(data.IsEnabled);   }
      
   AfterUpdateFromServer();
}
   public NetworkService()
   {}

public System.Nullable <System.Boolean> IsEnabled
   {
      get { return this._isEnabled; }
      set { this._isEnabled = value; }
   }
}

/// <summary>
/// A DHCP service on top of the enabled flag: lease times, an address range, a router, a subnet
/// mask, name servers and a domain.
/// </summary>
public class DhcpService : NetworkService 
{
   private System.Nullable <System.Int32> _defaultLeaseTime;
   private System.Nullable <System.Int32> _maxLeaseTime;
   private IpRange _ipRange;
   private System.String _routerIp;
   private System.String _subMask;
   private System.String _primaryNameServer;
   private System.String _secondaryNameServer;
   private System.String _domainName;


internal DhcpService(Schema.DhcpServiceType schemaObject, EvteTo.VimAutomation.Cloud.Views.CloudClient  client) 
      : base((Schema.NetworkServiceType)schemaObject, client)
   {
      // Because the NetworkService constructor already dispatched to this override, the populate
      // logic runs again here; it only assigns fields, so running it twice with the same data
      // gives the same result.
      this.PopulateFromSchemaObject(schemaObject, client);
   }

internal override void PopulateFromSchemaObject(Object schemaObjectData, EvteTo.VimAutomation.Cloud.Views.CloudClient client)
   {
      // Calls the base first so IsEnabled and the extensible data are set before this level's
      // fields.
      base.PopulateFromSchemaObject(schemaObjectData, client);
      Schema.DhcpServiceType data = (Schema.DhcpServiceType)schemaObjectData;
      if (data.DefaultLeaseTimeSpecified)
      {   _defaultLeaseTime = new System.Nullable<System.Int32>(data.DefaultLeaseTime);   }
      
      if (data.MaxLeaseTimeSpecified)
      {   _maxLeaseTime = new System.Nullable<System.Int32>(data.MaxLeaseTime);   }
      
      // The range becomes an IpRange view on the same client; its contents are not checked against
      // RouterIp or SubMask.
      _ipRange = SchemaConvertable.ConvertFromSchemaObject<IpRange>(data.IpRange, client);
      // These address and name strings are copied as they are, null included, with no parsing.
      _routerIp =  data.RouterIp;
      _subMask =  data.SubMask;
      _primaryNameServer =  data.PrimaryNameServer;
      _secondaryNameServer =  data.SecondaryNameServer;
      _domainName =  data.DomainName;
   AfterUpdateFromServer();
}
   public DhcpService()
   {}

public System.Nullable <System.Int32> DefaultLeaseTime
   {
      get { return this._defaultLeaseTime; }
      set { this._defaultLeaseTime = value; }
   }

public System.Nullable <System.Int32> MaxLeaseTime
   {
      get { return this._maxLeaseTime; }
      set { this._maxLeaseTime = value; }
   }

public IpRange IpRange
   {
      get { return this._ipRange; }
      set { this._ipRange = value; }
   }

public System.String RouterIp
   {
      get { return this._routerIp; }
      set { this._routerIp = value; }
   }

public System.String SubMask
   {
      get { return this._subMask; }
      set { this._subMask = value; }
   }

public System.String PrimaryNameServer
   {
      get { return this._primaryNameServer; }
      set { this._primaryNameServer = value; }
   }

public System.String SecondaryNameServer
   {
      get { return this._secondaryNameServer; }
      set { this._secondaryNameServer = value; }
   }

public System.String DomainName
   {
      get { return this._domainName; }
      set { this._domainName = value; }
   }

/// Get the schema object corresponding to the current instance of DhcpService.

internal override Object GetSchemaObject()
{
   // Does not call the base GetSchemaObject: it fills the extensible and NetworkService fields
   // itself before its own, so a field added to a base must also be copied here.
   Schema.DhcpServiceType  dhcpserviceType = new Schema.DhcpServiceType();
   ((Schema.VCloudExtensibleType)dhcpserviceType).AnyAttr = (System.Xml.XmlAttribute[])((System.Xml.XmlAttribute[])(this.AnyAttr));
   if (VCloudExtension != null)
   {
        ((Schema.VCloudExtensibleType)dhcpserviceType).VCloudExtension = new Schema.VCloudExtensionType[VCloudExtension.Length];
        for (int i=0; i<VCloudExtension.Length; ++i)
            ((Schema.VCloudExtensibleType)dhcpserviceType).VCloudExtension[i] = (Schema.VCloudExtensionType)VCloudExtension[i].GetSchemaObject();
   }
   // A null IsEnabled becomes IsEnabledSpecified false on the NetworkService part of the schema
   // object.
   if (this.IsEnabled != null)
   {
       ((Schema.NetworkServiceType)dhcpserviceType).IsEnabled = this.IsEnabled.Value;
       ((Schema.NetworkServiceType)dhcpserviceType).IsEnabledSpecified = true;
   }
   else
   {
       ((Schema.NetworkServiceType)dhcpserviceType).IsEnabledSpecified = false;
   }
   
   if (this.DefaultLeaseTime != null)
   {
       dhcpserviceType.DefaultLeaseTime = this.DefaultLeaseTime.Value;
       dhcpserviceType.DefaultLeaseTimeSpecified = true;
   }
   else
   {
       dhcpserviceType.DefaultLeaseTimeSpecified = false;
   }
   
   if (this.MaxLeaseTime != null)
   {
       dhcpserviceType.MaxLeaseTime = this.MaxLeaseTime.Value;
       dhcpserviceType.MaxLeaseTimeSpecified = true;
   }
   else
   {
       dhcpserviceType.MaxLeaseTimeSpecified = false;
   }
   
   // A null IpRange leaves the schema range unset; otherwise the IpRange view converts itself.
   if (this.IpRange != null)
   {   dhcpserviceType.IpRange = (Schema.IpRangeType)this.IpRange.GetSchemaObject();   }

   // The strings go out unchanged; a null one stays null in the schema object.
   dhcpserviceType.RouterIp = this.RouterIp;
   dhcpserviceType.SubMask = this.SubMask;
   dhcpserviceType.PrimaryNameServer = this.PrimaryNameServer;
   dhcpserviceType.SecondaryNameServer = this.SecondaryNameServer;
   dhcpserviceType.DomainName = this.DomainName;
   
   return dhcpserviceType;
}
}

/// <summary>
/// Server-side disk resource. Besides converting to and from DiskType, it can refresh itself,
/// delete itself, push its edits, add metadata and fetch its attached VMs, metadata and owner.
/// </summary>
public class Disk : ResourceEntity 
{
   /// <summary>
   /// A plain Int64, not nullable, so it has no Specified flag: a new Disk holds 0, and
   /// GetSchemaObject always writes a size.
   /// </summary>
   private System.Int64 _size;
   private System.String _busType;
   private System.String _busSubType;
   private Reference _storageProfile;
   private Owner _owner;


internal Disk(Schema.DiskType schemaObject, EvteTo.VimAutomation.Cloud.Views.CloudClient  client) 
      : base((Schema.ResourceEntityType)schemaObject, client)
   {
      this.PopulateFromSchemaObject(schemaObject, client);
   }

internal override void PopulateFromSchemaObject(Object schemaObjectData, EvteTo.VimAutomation.Cloud.Views.CloudClient client)
   {
      base.PopulateFromSchemaObject(schemaObjectData, client);
      Schema.DiskType data = (Schema.DiskType)schemaObjectData;
      // Size and bus strings are copied without any flag check, unlike the nullable fields of the
      // other classes.
      _size =  data.size;
      _busType =  data.busType;
      _busSubType =  data.busSubType;
      // Storage profile and owner become Reference and Owner views on the same client.
      _storageProfile = SchemaConvertable.ConvertFromSchemaObject<Reference>(data.StorageProfile, client);
      _owner = SchemaConvertable.ConvertFromSchemaObject<Owner>(data.Owner, client);
   AfterUpdateFromServer();
}
   /// <summary>
   /// Builds a disk that only knows its href; its data stays unset until something such as
   /// UpdateViewData fetches it.
   /// </summary>
   public Disk(System.String href, 
      CloudClient client)
         : base(href, client)
   {
   }
   /// <summary>
   /// Empty disk for client-side construction, for example as the Disk inside DiskCreateParams.
   /// </summary>
   public Disk()
   {}

public System.Int64 Size
   {
      get { return this._size; }
      set { this._size = value; }
   }

public System.String BusType
   {
      get { return this._busType; }
      set { this._busType = value; }
   }

public System.String BusSubType
   {
      get { return this._busSubType; }
      set { this._busSubType = value; }
   }

public Reference StorageProfile
   {
      get { return this._storageProfile; }
      set { this._storageProfile = value; }
   }

public Owner Owner
   {
      get { return this._owner; }
      set { this._owner = value; }
   }

/// Get the schema object corresponding to the current instance of Disk.

internal override Object GetSchemaObject()
{
   // Unlike the simpler classes, this copies the inherited resource fields too: id, name, type,
   // operation key, href, status, links, tasks, files and description.
   Schema.DiskType  diskType = new Schema.DiskType();
   ((Schema.IdentifiableResourceType)diskType).id = this.Id;
   diskType.busSubType = this.BusSubType;
   diskType.busType = this.BusType;
   // Status is nullable; null gives statusSpecified false, and a value is copied together with
   // statusSpecified true.
   if (this.Status != null)
   {
       ((Schema.ResourceEntityType)diskType).status = this.Status.Value;
       ((Schema.ResourceEntityType)diskType).statusSpecified = true;
   }
   else
   {
       ((Schema.ResourceEntityType)diskType).statusSpecified = false;
   }
   
   ((Schema.EntityType)diskType).name = this.Name;
   ((Schema.ResourceType)diskType).type = this.Type;
   ((Schema.IdentifiableResourceType)diskType).operationKey = this.OperationKey;
   ((Schema.ResourceType)diskType).href = this.Href;
   ((Schema.VCloudExtensibleType)diskType).AnyAttr = (System.Xml.XmlAttribute[])((System.Xml.XmlAttribute[])(this.AnyAttr));
   // Always written, so an untouched new Disk sends size 0.
   diskType.size = this.Size;
   if (VCloudExtension != null)
   {
        ((Schema.VCloudExtensibleType)diskType).VCloudExtension = new Schema.VCloudExtensionType[VCloudExtension.Length];
        for (int i=0; i<VCloudExtension.Length; ++i)
            ((Schema.VCloudExtensibleType)diskType).VCloudExtension[i] = (Schema.VCloudExtensionType)VCloudExtension[i].GetSchemaObject();
   }
   // Each link view converts itself into its own slot; a null Link array leaves the schema links
   // unset.
   if (Link != null)
   {
        ((Schema.ResourceType)diskType).Link = new Schema.LinkType[Link.Length];
        for (int i=0; i<Link.Length; ++i)
            ((Schema.ResourceType)diskType).Link[i] = (Schema.LinkType)Link[i].GetSchemaObject();
   }
   ((Schema.EntityType)diskType).Description = this.Description;
   // Tasks and Files are converted only when present; their absence leaves the schema fields at
   // their defaults.
   if (this.Tasks != null)
   {   ((Schema.EntityType)diskType).Tasks = (Schema.TasksInProgressType)this.Tasks.GetSchemaObject();   }

   if (this.Files != null)
   {   ((Schema.ResourceEntityType)diskType).Files = (Schema.FilesListType)this.Files.GetSchemaObject();   }

   if (this.StorageProfile != null)
   {   diskType.StorageProfile = (Schema.ReferenceType)this.StorageProfile.GetSchemaObject();   }

   if (this.Owner != null)
   {   diskType.Owner = (Schema.OwnerType)this.Owner.GetSchemaObject();   }

   return diskType;
}

/// <summary>
/// Refreshes this object from the server: a GET on GetHref returns a DiskType, which is then fed
/// through PopulateFromSchemaObject.
/// </summary>
public override void UpdateViewData()
{
    Schema.DiskType data;

    try
   {
        data = (Schema.DiskType)Client.RestClient.GetForObject<Schema.DiskType>(GetHref());
   }
   catch (Exception e) 
   {
        // Any failure from the GET is rethrown as the result of ExceptionUtil.ConvertException.
        // PopulateFromSchemaObject is only reached on success, so a failed refresh leaves the
        // fields unchanged.
        throw ExceptionUtil.ConvertException(e, Client);
   }
   PopulateFromSchemaObject(data, Client);
}
public virtual Task CreateMetadata_Task(Metadata metadata)
{
    // The metadata view is turned into its schema form before sending.
    Schema.MetadataType metadataSchemaObject = CommonUtils.ConvertSingleObjectToSchemaObject<Schema.MetadataType>(metadata);
    Schema.TaskType data;
    // The href is combined with the client's base address and the "/disk/{id}/metadata" template
    // to form the POST target.
    string path = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/disk/{id}/metadata");
   try
   {
        // Posts the metadata and reads back a TaskType describing the server-side job; the method
        // returns without waiting for it.
        data = (Schema.TaskType)Client.RestClient.PostForObject<Schema.TaskType>(path, metadataSchemaObject);
   }
   catch (Exception e) 
   {
        throw ExceptionUtil.ConvertException(e, Client);
   }
    return new Task(data, Client);
}

/// <summary>
/// Blocking form: starts the same POST and returns only once Wait on the returned Task has
/// returned.
/// </summary>
public void CreateMetadata(Metadata metadata)
{
   Task task = CreateMetadata_Task(metadata);
   task.Wait();
}
public Task Delete_Task()
{
// The callback sets the Accept header for TaskType, using the client's message converters, and the
// extractor deserializes the reply with those converters.
AcceptHeaderRequestCallback requestCallback = new AcceptHeaderRequestCallback(typeof(Schema.TaskType), Client.RestClient.MessageConverters);
MessageConverterResponseExtractor<Schema.TaskType> responseExtractor = new MessageConverterResponseExtractor
    <Schema.TaskType>(Client.RestClient.MessageConverters);
Schema.TaskType data;
try
    {
        // Sends an HTTP DELETE to this disk's Href; the reply is a task, not the disk, and no
        // local field is cleared.
        data = Client.RestClient.Execute<Schema.TaskType>(Href, HttpMethod.DELETE, requestCallback, responseExtractor);
    }
    catch (Exception e)
    {
        throw ExceptionUtil.ConvertException(e, Client);
    }
return new Task(data, Client);
}
/// <summary>
/// Blocks on the delete task, so it returns only after Wait on that task returns.
/// </summary>
public void Delete()
{
   Task task = Delete_Task();
   task.Wait();
}
public Task UpdateServerData_Task()
{
    // Takes a snapshot of the current properties; edits made after this line are not part of the
    // request.
    Schema.DiskType diskType = (Schema.DiskType)this.GetSchemaObject();
    // The hook receives the outgoing DiskType before it is serialized, so it can still change what
    // is sent.
    this.BeforeUpdateServerData(diskType);
// The callback carries the DiskType as the request body, serialized with the client's message
// converters.
HttpEntityRequestCallback requestCallback = new HttpEntityRequestCallback((object)diskType,
        typeof(Schema.DiskType), Client.RestClient.MessageConverters);
MessageConverterResponseExtractor<Schema.TaskType> responseExtractor = new MessageConverterResponseExtractor
    <Schema.TaskType>(Client.RestClient.MessageConverters);
Schema.TaskType data;
try
    {
        // Sends a PUT to Href and returns the server's task; this object's fields are not
        // refreshed from the reply, so UpdateViewData is needed to see the server's result.
        data = Client.RestClient.Execute<Schema.TaskType>(Href, HttpMethod.PUT, requestCallback, responseExtractor);
    }
    catch (Exception e)
    {
        throw ExceptionUtil.ConvertException(e, Client);
    }
return new Task(data, Client);
}
/// <summary>
/// Blocking form of the update: starts the PUT and waits on the returned task before returning.
/// </summary>
public void UpdateServerData()
{
   Task task = UpdateServerData_Task();
   task.Wait();
}
public virtual Vms GetAttachedVms()
{
    // Reads the attachedVms sub-resource under this disk's href through the client's generic view
    // lookup.
    System.String path = CommonUtils.BuildUrl(this.Href, "/attachedVms");
    try
    {
        // The cast is inside the try, so a response that is not a Vms view also ends up as an
        // exception converted by ExceptionUtil.
        return (Vms)Client.GetView(path);
    }
    catch (Exception e)
    {
        throw ExceptionUtil.ConvertException(e, Client);
    }
}
public virtual Metadata GetMetadata()
{
    // Same pattern for the metadata sub-resource: BuildUrl on Href, GetView, then a cast to
    // Metadata.
    System.String path = CommonUtils.BuildUrl(this.Href, "/metadata");
    try
    {
        return (Metadata)Client.GetView(path);
    }
    catch (Exception e)
    {
        throw ExceptionUtil.ConvertException(e, Client);
    }
}
public virtual Owner GetOwner()
{
    // Same pattern for the owner sub-resource; this fetches it fresh and does not update the
    // cached Owner property.
    System.String path = CommonUtils.BuildUrl(this.Href, "/owner");
    try
    {
        return (Owner)Client.GetView(path);
    }
    catch (Exception e)
    {
        throw ExceptionUtil.ConvertException(e, Client);
    }
}}

/// <summary>
/// Parameters naming a disk and, optionally, the bus and unit numbers to use when attaching or
/// detaching it.
/// </summary>
public class DiskAttachOrDetachParams : VCloudExtensible 
{
   private Reference _disk;
   private System.Nullable <System.Int32> _busNumber;
   private System.Nullable <System.Int32> _unitNumber;


internal DiskAttachOrDetachParams(Schema.DiskAttachOrDetachParamsType schemaObject, EvteTo.VimAutomation.Cloud.Views.CloudClient  client) 
      : base((Schema.VCloudExtensibleType)schemaObject, client)
   {
      this.PopulateFromSchemaObject(schemaObject, client);
   }

internal override void PopulateFromSchemaObject(Object schemaObjectData, EvteTo.VimAutomation.Cloud.Views.CloudClient client)
   {
      base.PopulateFromSchemaObject(schemaObjectData, client);
      Schema.DiskAttachOrDetachParamsType data = (Schema.DiskAttachOrDetachParamsType)schemaObjectData;
      _disk = SchemaConvertable.ConvertFromSchemaObject<Reference>(data.Disk, client);
      // Bus and unit numbers stay null unless their Specified flags are set, so an absent number
      // is distinct from 0.
      if (data.BusNumberSpecified)
      {   _busNumber = new System.Nullable<System.Int32>(data.BusNumber);   }
      
      if (data.UnitNumberSpecified)
      {   _unitNumber = new System.Nullable<System.Int32>(data.UnitNumber);   }
      
   AfterUpdateFromServer();
}
   public DiskAttachOrDetachParams()
   {}

public Reference Disk
   {
      get { return this._disk; }
      set { this._disk = value; }
   }

public System.Nullable <System.Int32> BusNumber
   {
      get { return this._busNumber; }
      set { this._busNumber = value; }
   }

public System.Nullable <System.Int32> UnitNumber
   {
      get { return this._unitNumber; }
      set { this._unitNumber = value; }
   }

/// Get the schema object corresponding to the current instance of DiskAttachOrDetachParams.

internal override Object GetSchemaObject()
{
   Schema.DiskAttachOrDetachParamsType  diskAttachOrDetachParamsType = new Schema.DiskAttachOrDetachParamsType();
   ((Schema.VCloudExtensibleType)diskAttachOrDetachParamsType).AnyAttr = (System.Xml.XmlAttribute[])((System.Xml.XmlAttribute[])(this.AnyAttr));
   if (VCloudExtension != null)
   {
        ((Schema.VCloudExtensibleType)diskAttachOrDetachParamsType).VCloudExtension = new Schema.VCloudExtensionType[VCloudExtension.Length];
        for (int i=0; i<VCloudExtension.Length; ++i)
            ((Schema.VCloudExtensibleType)diskAttachOrDetachParamsType).VCloudExtension[i] = (Schema.VCloudExtensionType)VCloudExtension[i].GetSchemaObject();
   }
   if (this.Disk != null)
   {   diskAttachOrDetachParamsType.Disk = (Schema.ReferenceType)this.Disk.GetSchemaObject();   }

   // For example, BusNumber 0 gives BusNumber 0 with BusNumberSpecified true, while a null
   // BusNumber sends only BusNumberSpecified false.
   if (this.BusNumber != null)
   {
       diskAttachOrDetachParamsType.BusNumber = this.BusNumber.Value;
       diskAttachOrDetachParamsType.BusNumberSpecified = true;
   }
   else
   {
       diskAttachOrDetachParamsType.BusNumberSpecified = false;
   }
   
   if (this.UnitNumber != null)
   {
       diskAttachOrDetachParamsType.UnitNumber = this.UnitNumber.Value;
       diskAttachOrDetachParamsType.UnitNumberSpecified = true;
   }
   else
   {
       diskAttachOrDetachParamsType.UnitNumberSpecified = false;
   }
   
   return diskAttachOrDetachParamsType;
}
}

/// <summary>
/// Parameters for creating a disk: a full Disk description and an optional locality reference.
/// </summary>
public class DiskCreateParams : VCloudExtensible 
{
   private Disk _disk;
   private Reference _locality;


internal DiskCreateParams(Schema.DiskCreateParamsType schemaObject, EvteTo.VimAutomation.Cloud.Views.CloudClient  client) 
      : base((Schema.VCloudExtensibleType)schemaObject, client)
   {
      this.PopulateFromSchemaObject(schemaObject, client);
   }

internal override void PopulateFromSchemaObject(Object schemaObjectData, EvteTo.VimAutomation.Cloud.Views.CloudClient client)
   {
      base.PopulateFromSchemaObject(schemaObjectData, client);
      Schema.DiskCreateParamsType data = (Schema.DiskCreateParamsType)schemaObjectData;
      // The nested disk becomes a complete Disk view, with its own populate chain and
      // AfterUpdateFromServer call.
      _disk = SchemaConvertable.ConvertFromSchemaObject<Disk>(data.Disk, client);
      _locality = SchemaConvertable.ConvertFromSchemaObject<Reference>(data.Locality, client);
   AfterUpdateFromServer();
}
   public DiskCreateParams()
   {}

public Disk Disk
   {
      get { return this._disk; }
      set { this._disk = value; }
   }

public Reference Locality
   {
      get { return this._locality; }
      set { this._locality = value; }
   }

/// Get the schema object corresponding to the current instance of DiskCreateParams.

internal override Object GetSchemaObject()
{
   Schema.DiskCreateParamsType  diskCreateParamsType = new Schema.DiskCreateParamsType();
   ((Schema.VCloudExtensibleType)diskCreateParamsType).AnyAttr = (System.Xml.XmlAttribute[])((System.Xml.XmlAttribute[])(this.AnyAttr));
   if (VCloudExtension != null)
   {
        ((Schema.VCloudExtensibleType)diskCreateParamsType).VCloudExtension = new Schema.VCloudExtensionType[VCloudExtension.Length];
        for (int i=0; i<VCloudExtension.Length; ++i)
            ((Schema.VCloudExtensibleType)diskCreateParamsType).VCloudExtension[i] = (Schema.VCloudExtensionType)VCloudExtension[i].GetSchemaObject();
   }
   // The nested Disk converts itself with its own GetSchemaObject, so its size, bus settings,
   // status and links are sent as well; a null Disk leaves the schema field unset.
   if (this.Disk != null)
   {   diskCreateParamsType.Disk = (Schema.DiskType)this.Disk.GetSchemaObject();   }

   if (this.Locality != null)
   {   diskCreateParamsType.Locality = (Schema.ReferenceType)this.Locality.GetSchemaObject();   }

   return diskCreateParamsType;
}
}

/// <summary>
/// Reference to an object on a server, made of a server reference, a managed-object reference
/// string and an object type. It derives directly from SchemaConvertable, so it has no AnyAttr or
/// extension data to copy.
/// </summary>
public class VimObjectRef : SchemaConvertable 
{
   private Reference _vimServerRef;
   private System.String _moRef;
   private System.String _vimObjectType;


internal VimObjectRef(Schema.VimObjectRefType schemaObject, EvteTo.VimAutomation.Cloud.Views.CloudClient  client) 
      : base(schemaObject, client)
   {
      this.PopulateFromSchemaObject(schemaObject, client);
   }

internal override void PopulateFromSchemaObject(Object schemaObjectData, EvteTo.VimAutomation.Cloud.Views.CloudClient client)
   {
      base.PopulateFromSchemaObject(schemaObjectData, client);
      Schema.VimObjectRefType data = (Schema.VimObjectRefType)schemaObjectData;
      // The server reference becomes a Reference view; the two strings are copied as they are.
      _vimServerRef = SchemaConvertable.ConvertFromSchemaObject<Reference>(data.VimServerRef, client);
      _moRef =  data.MoRef;
      _vimObjectType =  data.VimObjectType;
   AfterUpdateFromServer();
}
   public VimObjectRef()
   {}

public Reference VimServerRef
   {
      get { return this._vimServerRef; }
      set { this._vimServerRef = value; }
   }

public System.String MoRef
   {
      get { return this._moRef; }
      set { this._moRef = value; }
   }

public System.String VimObjectType
   {
      get { return this._vimObjectType; }
      set { this._vimObjectType = value; }
   }

/// Get the schema object corresponding to the current instance of VimObjectRef.

internal override Object GetSchemaObject()
{
   // Only three fields exist at this level; a null VimServerRef leaves the schema reference unset.
   Schema.VimObjectRefType  vimObjectRefType = new Schema.VimObjectRefType();
   if (this.VimServerRef != null)
   {   vimObjectRefType.VimServerRef = (Schema.ReferenceType)this.VimServerRef.GetSchemaObject();   }

   vimObjectRefType.MoRef = this.MoRef;
   vimObjectRefType.VimObjectType = this.VimObjectType;
   
   return vimObjectRefType;
}
}

/// <summary>
/// A VimObjectRef that also carries an instance id string.
/// </summary>
public class DiskDatastore : VimObjectRef 
{
   private System.String _instanceId;


internal DiskDatastore(Schema.DiskDatastoreType schemaObject, EvteTo.VimAutomation.Cloud.Views.CloudClient  client) 
      : base((Schema.VimObjectRefType)schemaObject, client)
   {
      // As with DhcpService, the base constructor has already run this override once; this second
      // call repeats the same plain assignments.
      this.PopulateFromSchemaObject(schemaObject, client);
   }

internal override void PopulateFromSchemaObject(Object schemaObjectData, EvteTo.VimAutomation.Cloud.Views.CloudClient client)
   {
      // Calls the base first, so the server reference, the managed-object reference and the type
      // are filled before instanceId.
      base.PopulateFromSchemaObject(schemaObjectData, client);
      Schema.DiskDatastoreType data = (Schema.DiskDatastoreType)schemaObjectData;
      _instanceId =  data.instanceId;
   AfterUpdateFromServer();
}
   public DiskDatastore()
   {}

public System.String InstanceId
   {
      get { return this._instanceId; }
      set { this._instanceId = value; }
   }

/// Get the schema object corresponding to the current instance of DiskDatastore.

internal override Object GetSchemaObject()
{
   // Does not call the base GetSchemaObject; it copies the three inherited fields itself alongside
   // instanceId, so a field added to VimObjectRef must also be copied here.
   Schema.DiskDatastoreType  diskDatastoreType = new Schema.DiskDatastoreType();
   diskDatastoreType.instanceId = this.InstanceId;
   if (this.VimServerRef != null)
   {   ((Schema.VimObjectRefType)diskDatastoreType).VimServerRef = (Schema.ReferenceType)this.VimServerRef.GetSchemaObject();   }

   ((Schema.VimObjectRefType)diskDatastoreType).MoRef = this.MoRef;
   ((Schema.VimObjectRefType)diskDatastoreType).VimObjectType = this.VimObjectType;
   
   return diskDatastoreType;
}
}
}
