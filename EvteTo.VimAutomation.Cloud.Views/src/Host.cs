/*
 * Represents a host as a client-side view that is loaded from and turned back into the schema
 * HostType, and that starts admin actions on that host over the REST client.
 * PopulateFromSchemaObject copies the server's fields into local properties. Both the schema
 * constructor and UpdateViewData use it; UpdateViewData re-reads the host from its href.
 * GetSchemaObject goes the other way and rebuilds a HostType from the inherited entity fields plus
 * this class's own. Each action pair posts to an admin extension path and wraps the returned
 * TaskType in a Task; the plainly named method then calls Wait on that Task.
 */
using System;
using System.Xml;
using EvteTo.VimAutomation.Cloud.Views.Util;
using SchemaObject = EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
   public partial class Host : Entity
   {
      #region Fields

      /// <summary>
      /// Each field below mirrors one HostType member. PopulateFromSchemaObject sets it and
      /// GetSchemaObject reads it back, with no checks or conversion in between.
      /// </summary>
      private bool _ready;
      private bool _available;
      private bool _enabled;
      private bool _busy;
      private bool _enableHostForHostSpanning;
      private string _cpuType;
      private Int32 _numOfCpusPackages;
      private Int32 _numOfCpusLogical;
      private Int64 _cpuTotal;
      /// <summary>
      /// The memory figures are doubles and CpuTotal is an Int64. They are copied as they are, so
      /// their units are whatever HostType carries.
      /// </summary>
      private double _memUsed;
      private double _memTotal;
      private string _hostOsName;
      private string _hostOsVersion;
      private string _systemMessages;
      private string _vimPropertyPageUrl;
      private string _vmMoRef;

      #endregion Fields

      #region Properties

      public bool Ready {
       get { return _ready; }
         set { _ready = value; }
      }

      public bool Available {
       get { return _available; }
         set { _available = value; }
      }

      public bool Enabled {
       get { return _enabled; }
         set { _enabled = value; }
      }

      public bool Busy {
       get { return _busy; }
         set { _busy = value; }
      }

      public bool EnableHostForHostSpanning {
       get { return _enableHostForHostSpanning; }
         set { _enableHostForHostSpanning = value; }
      }

      public string CpuType {
       get { return _cpuType; }
         set { _cpuType = value; }
      }

      public Int32 NumOfCpusPackages {
       get { return _numOfCpusPackages; }
         set { _numOfCpusPackages = value; }
      }

      public Int32 NumOfCpusLogical {
       get { return _numOfCpusLogical; }
         set { _numOfCpusLogical = value; }
      }

      public Int64 CpuTotal {
       get { return _cpuTotal; }
         set { _cpuTotal = value; }
      }

      public double MemUsed {
       get { return _memUsed; }
         set { _memUsed = value; }
      }

      public double MemTotal {
       get { return _memTotal; }
         set { _memTotal = value; }
      }

      public string HostOsName {
       get { return _hostOsName; }
         set { _hostOsName = value; }
      }

      public string HostOsVersion {
       get { return _hostOsVersion; }
         set { _hostOsVersion = value; }
      }

      public string SystemMessages {
       get { return _systemMessages; }
         set { _systemMessages = value; }
      }

      public string VimPropertyPageUrl {
       get { return _vimPropertyPageUrl; }
         set { _vimPropertyPageUrl = value; }
      }

      public string VmMoRef {
       get { return _vmMoRef; }
         set { _vmMoRef = value; }
      }

      #endregion Properties

      #region Methods

      /// <summary>
      /// Builds the view from a schema object that has already been fetched. The base constructor
      /// gets the same object and client, and then PopulateFromSchemaObject copies this class's own
      /// fields.
      /// </summary>
      internal Host(SchemaObject.HostType schemaObject, CloudClient client) : base(schemaObject, client) {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// The base fields are filled first, so the cast and copy below only add Host's members.
      /// AfterUpdateFromServer runs last, so it sees every field already set. If schemaObjectData
      /// is not a HostType, the cast throws InvalidCastException.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         var convertedSchemaObject = (SchemaObject.HostType) schemaObjectData;
        Ready = convertedSchemaObject.Ready;
         Available = convertedSchemaObject.Available;
         Enabled = convertedSchemaObject.Enabled;
         Busy = convertedSchemaObject.Busy;
         EnableHostForHostSpanning = convertedSchemaObject.EnableHostForHostSpanning;
         CpuType = convertedSchemaObject.CpuType;
         NumOfCpusPackages = convertedSchemaObject.NumOfCpusPackages;
         NumOfCpusLogical = convertedSchemaObject.NumOfCpusLogical;
         CpuTotal = convertedSchemaObject.CpuTotal;
         MemUsed = convertedSchemaObject.MemUsed;
         MemTotal = convertedSchemaObject.MemTotal;
         HostOsName = convertedSchemaObject.HostOsName;
         HostOsVersion = convertedSchemaObject.HostOsVersion;
         SystemMessages = convertedSchemaObject.SystemMessages;
         VimPropertyPageUrl = convertedSchemaObject.VimPropertyPageUrl;
         VmMoRef = convertedSchemaObject.VmMoRef;
         AfterUpdateFromServer();
      }
      
      /// <summary>
      /// This constructor sets none of Host's own fields; UpdateViewData can fill them by fetching
      /// the href.
      /// </summary>
      public Host(string href, CloudClient client) : base(href, client) {}

      /// <summary>
      /// Leaves all of Host's own fields at their language defaults: false, 0 or null.
      /// </summary>
      public Host() {}
      
      /// <summary>
      /// Builds a fresh HostType for sending. The inherited entity fields come first, then the
      /// nested extensions, links and tasks, each converted through its own GetSchemaObject, and
      /// then Host's own values. A null array or a null Tasks is left unset on the result and is
      /// not replaced with an empty one.
      /// </summary>
      internal override object GetSchemaObject() {
         var returnValue = new SchemaObject.HostType();
         returnValue.id = Id;
         returnValue.name = Name;
         returnValue.type = Type;
         returnValue.operationKey = OperationKey;
         returnValue.href = Href;
         // AnyAttr must be null or an XmlAttribute[]; any other type makes this cast throw.
         returnValue.AnyAttr = (XmlAttribute[])AnyAttr;
         if (VCloudExtension != null)         
         {
            // Builds a new array of the same length and converts each element in order. For
            // example, three extensions give a three-element VCloudExtensionType array.
            returnValue.VCloudExtension = new SchemaObject.VCloudExtensionType[VCloudExtension.Length];
            for (int i = 0; i < VCloudExtension.Length; i++) {
               returnValue.VCloudExtension[i] = (SchemaObject.VCloudExtensionType) VCloudExtension[i].GetSchemaObject();
            }
         }
         if (Link != null)         
         {
            returnValue.Link = new SchemaObject.LinkType[Link.Length];
            for (int i = 0; i < Link.Length; i++) {
               returnValue.Link[i] = (SchemaObject.LinkType) Link[i].GetSchemaObject();
            }
         }
         returnValue.Description = Description;
         if (Tasks != null)         
         {
            returnValue.Tasks = (SchemaObject.TasksInProgressType) Tasks.GetSchemaObject();
         }
         returnValue.Ready = Ready;
         returnValue.Available = Available;
         returnValue.Enabled = Enabled;
         returnValue.Busy = Busy;
         returnValue.EnableHostForHostSpanning = EnableHostForHostSpanning;
         returnValue.CpuType = CpuType;
         returnValue.NumOfCpusPackages = NumOfCpusPackages;
         returnValue.NumOfCpusLogical = NumOfCpusLogical;
         returnValue.CpuTotal = CpuTotal;
         returnValue.MemUsed = MemUsed;
         returnValue.MemTotal = MemTotal;
         returnValue.HostOsName = HostOsName;
         returnValue.HostOsVersion = HostOsVersion;
         returnValue.SystemMessages = SystemMessages;
         returnValue.VimPropertyPageUrl = VimPropertyPageUrl;
         returnValue.VmMoRef = VmMoRef;
         return returnValue;
      }

      /// <summary>
      /// Re-reads the host with a GET on GetHref() and repopulates this same instance. If the
      /// request fails, the code throws the exception that ExceptionUtil.ConvertException returns
      /// instead. A failure inside PopulateFromSchemaObject happens outside the try and propagates
      /// unconverted.
      /// </summary>
      public override void UpdateViewData() {
         SchemaObject.HostType schemaObjectData;
         try {
            schemaObjectData = Client.RestClient.GetForObject<SchemaObject.HostType>(GetHref());
         } catch (Exception e) {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         PopulateFromSchemaObject(schemaObjectData, Client);
      }

      /// <summary>
      /// Posts a null body to the disable action path. The path is composed from the client's base
      /// address, this Href and a template that holds {id}. The server's TaskType reply becomes a
      /// Task bound to the same client, which is returned without waiting.
      /// </summary>
      public virtual Task Disable_Task() {
         object postData = null;
         SchemaObject.TaskType result;
         string uri = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/extension/host/{id}/action/disable");
         try {
            result = Client.RestClient.PostForObject<SchemaObject.TaskType>(uri, postData);
         } catch (Exception e) {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         Task returnVal = new Task(result, Client);
         return returnVal;
      }

      /// <summary>
      /// Blocking form of Disable_Task: it starts the action and calls Wait on the returned Task
      /// before returning.
      /// </summary>
      public void Disable() {
         Task task = Disable_Task();
         task.Wait();
      }

      /// <summary>
      /// Follows the same flow as Disable_Task; only the action path differs.
      /// </summary>
      public virtual Task Enable_Task() {
         object postData = null;
         SchemaObject.TaskType result;
         string uri = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/extension/host/{id}/action/enable");
         try {
            result = Client.RestClient.PostForObject<SchemaObject.TaskType>(uri, postData);
         } catch (Exception e) {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         Task returnVal = new Task(result, Client);
         return returnVal;
      }

      public void Enable() {
         Task task = Enable_Task();
         task.Wait();
      }

      /// <summary>
      /// The parameter order is password first, then username. Both go into a
      /// PrepareHostParamsType, which is posted as the body to the prepare action path.
      /// </summary>
      public virtual Task Prepare_Task(string password, string username) {
         var prepareHostParams = new SchemaObject.PrepareHostParamsType();
         prepareHostParams.Password = password;
         prepareHostParams.Username = username;
         SchemaObject.TaskType result;
         string uri = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/extension/host/{id}/action/prepare");
         try {
            result = Client.RestClient.PostForObject<SchemaObject.TaskType>(uri, prepareHostParams);
         } catch (Exception e) {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         Task returnVal = new Task(result, Client);
         return returnVal;
      }

      /// <summary>
      /// Passes password and username to Prepare_Task in the same order and then waits on the
      /// result.
      /// </summary>
      public void Prepare(string password, string username) {
         Task task = Prepare_Task(password, username);
         task.Wait();
      }

      /// <summary>
      /// Overload for callers that already hold a PrepareHostParams view. CommonUtils converts it
      /// to PrepareHostParamsType, and it is posted to the same prepare path as the string
      /// overload.
      /// </summary>
      public virtual Task Prepare_Task(PrepareHostParams prepareHostParams) {
         var postData = CommonUtils.ConvertSingleObjectToSchemaObject<SchemaObject.PrepareHostParamsType>(prepareHostParams);
         SchemaObject.TaskType result;
         string uri = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/extension/host/{id}/action/prepare");
         try {
            result = Client.RestClient.PostForObject<SchemaObject.TaskType>(uri, postData);
         } catch (Exception e) {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         Task returnVal = new Task(result, Client);
         return returnVal;
      }

      /// <summary>
      /// Uses the same null-body post and Task wrapping as the other actions, against the repair
      /// path.
      /// </summary>
      public virtual Task Repair_Task() {
         object postData = null;
         SchemaObject.TaskType result;
         string uri = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/extension/host/{id}/action/repair");
         try {
            result = Client.RestClient.PostForObject<SchemaObject.TaskType>(uri, postData);
         } catch (Exception e) {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         Task returnVal = new Task(result, Client);
         return returnVal;
      }

      /// <summary>
      /// Starts Repair_Task and calls Wait on it.
      /// </summary>
      public void Repair() {
         Task task = Repair_Task();
         task.Wait();
      }

      /// <summary>
      /// Uses the same null-body post as Disable_Task, against the unprepare path.
      /// </summary>
      public virtual Task Unprepare_Task() {
         object postData = null;
         SchemaObject.TaskType result;
         string uri = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/extension/host/{id}/action/unprepare");
         try {
            result = Client.RestClient.PostForObject<SchemaObject.TaskType>(uri, postData);
         } catch (Exception e) {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         Task returnVal = new Task(result, Client);
         return returnVal;
      }

      /// <summary>
      /// Starts Unprepare_Task and calls Wait on it.
      /// </summary>
      public void Unprepare() {
         Task task = Unprepare_Task();
         task.Wait();
      }

      /// <summary>
      /// Uses the same null-body post as Disable_Task, against the upgrade path.
      /// </summary>
      public virtual Task Upgrade_Task() {
         object postData = null;
         SchemaObject.TaskType result;
         string uri = CommonUtils.ComposeOperationHref(Client.RestClient.BaseAddress.AbsoluteUri, Href, "/admin/extension/host/{id}/action/upgrade");
         try {
            result = Client.RestClient.PostForObject<SchemaObject.TaskType>(uri, postData);
         } catch (Exception e) {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         Task returnVal = new Task(result, Client);
         return returnVal;
      }

      /// <summary>
      /// Starts Upgrade_Task and calls Wait on it.
      /// </summary>
      public void Upgrade() {
         Task task = Upgrade_Task();
         task.Wait();
      }

      #endregion Methods
   }
}
