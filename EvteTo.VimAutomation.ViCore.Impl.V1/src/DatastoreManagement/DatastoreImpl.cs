/*
 * Models a datastore whose name, capacity, free space, file system type and state come from a
 * Vim.Datastore server view. Create and the id constructor load a given view at once. An object
 * built from a Uid instead fetches its view on the first read of Type, State or ExtensionData.
 * Load copies the summary into the cached fields and marks the object initialized, so later reads
 * skip the server. Create picks the VMFS or NAS subclass from the summary's file system type.
 */
namespace EvteTo.VimAutomation.ViCore.Impl.V1.DatastoreManagement
{
   using System.Collections.Generic;
   using Interop = EvteTo.VimAutomation.ViCore.Interop.V1;
   using Types = EvteTo.VimAutomation.ViCore.Types.V1;

   /// <summary>
   /// Represents a datastore: its capacity, free space, file system type and state.
   /// </summary>
   public class DatastoreImpl :
      StorageResourceImpl,
      Interop.DatastoreManagement.DatastoreInterop
   {
      #region Static data members

      static readonly ManagedClassInfo s_classInfo
         = new ManagedClassInfo("Datastore",
            typeof(DatastoreImpl),
            "Datastore",
            new Dictionary<string, Interop.ApiVersion>());

      /// <summary>
      /// Fills the property table of the class info with name, parent and summary, each at
      /// ApiVersion.Unknown.
      /// </summary>
      static DatastoreImpl()
      {
         s_classInfo.Properties.Add("name", Interop.ApiVersion.Unknown);
         s_classInfo.Properties.Add("parent", Interop.ApiVersion.Unknown);
         s_classInfo.Properties.Add("summary", Interop.ApiVersion.Unknown);
      }

      #endregion

      #region Private members

      /// <summary>
      /// Set only by Load; while it is false, Initialize reads the view from the server.
      /// </summary>
      private bool _isInitialized;
      private string _type;
      private Types.DatastoreManagement.DatastoreState _state;
      private Vim.Datastore _extensionData;

      #endregion

      #region Constructors

      /// <summary>
      /// Load runs at once here, so Initialize never reaches the server for an object built this
      /// way.
      /// </summary>
      internal DatastoreImpl(string id, Interop.VIAutomation client, string datacenterId, Vim.Datastore extensionData)
         : base(id, null, -1, -1, "Datastore", client)
      {
         DatacenterId = datacenterId;
         Load(extensionData);
      }

      /// <summary>
      /// Builds a lazy object from a Uid only; the data is read from the server on first access.
      /// </summary>
      internal DatastoreImpl(string uid)
         : base(Sdk.Types.V1.DistinguishedName.GetRdnValue(uid, "Datastore"),
         null, -1, -1, "Datastore", Interop.ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(Sdk.Types.V1.DistinguishedName.GetConnectionDn(uid)))
      {
      }

      /// <summary>
      /// Marks the name as known up front; Type, State and ExtensionData still go through
      /// Initialize on first read.
      /// </summary>
      internal DatastoreImpl(string uid, string name)
         : this(uid)
      {
         _name = name;
         _isNameInitialized = true;
      }

      #endregion

      #region Public members

      public string Type
      {
         get
         {
            // Initialize reads the view only while the object is not yet initialized; after that
            // the cached field is returned.
            Initialize();
            return _type;
         }
      }

      public Types.DatastoreManagement.DatastoreState State
      {
         get
         {
            Initialize();
            return _state;
         }
      }

      public override object ExtensionData
      {
         get
         {
            Initialize();
            return _extensionData;
         }
      }

      /// <summary>
      /// The id of the datacenter of the datastore, when it was known on creation.
      /// </summary>
      internal string DatacenterId { get; private set; }

      #endregion

      #region Internal members

      /// <summary>
      /// Makes a VMFS, NAS or plain datastore from the retrieved properties, by the file system
      /// type in the summary.
      /// </summary>
      internal static DatastoreImpl Create(Vim.ManagedObjectReference moRef, VimClient client, Dictionary<string, object> props, object extensionData, string datacenterId)
      {
         // If extensionData is null or not a Vim.Datastore, a new view for moRef is made to
         // receive the retrieved properties.
         var view = extensionData as Vim.Datastore ?? new Vim.Datastore(client.ConnectivityService.ViNetClient, moRef);
         object value;
         // Only non-null retrieved values overwrite the view; a missing key keeps what the given
         // view already holds.
         if (props != null && props.TryGetValue("summary", out value) && value != null)
         {
            view.Summary = (Vim.DatastoreSummary)value;
         }
         if (props != null && props.TryGetValue("name", out value) && value != null)
         {
            view.Name = (string)value;
         }
         var id = InteropHelper.ConvertToStringId(moRef);
         // Matching is exact and case-sensitive: "NFS41" yields a NasDatastoreImpl, while a
         // missing summary or any other type yields a plain DatastoreImpl.
         switch (view.Summary == null ? null : view.Summary.Type)
         {
            case "VMFS":
               return new VmfsDatastoreImpl(id, client, datacenterId, view);
            case "NFS":
            case "NFS41":
               return new NasDatastoreImpl(id, client, datacenterId, view);
            default:
               return new DatastoreImpl(id, client, datacenterId, view);
         }
      }

      internal static ManagedClassInfo ClassInfo
      {
         [System.Diagnostics.DebuggerStepThrough]
         get { return s_classInfo; }
      }

      #endregion

      #region Protected methods

      protected override void Initialize()
      {
         if (!_isInitialized)
         {
            // A failed read throws before Load, leaving _isInitialized false, so the next property
            // access tries the server again.
            var view = new Vim.Datastore(VimClient.ConnectivityService.ViNetClient, MoRef);
            try
            {
               view.UpdateViewData("name", "summary", "info", "host", "vm", "browser");
            }
            catch (System.Exception e)
            {
               // Wraps the server error through the error service under this operation's message
               // key and throws it.
               throw VimClient.ErrorService.ConvertRawServerException("Client20_DatastoreImpl_UpdateExtensionData_ViError", e);
            }
            Load(view);
         }
      }

      #endregion

      #region Private methods

      private void Load(Vim.Datastore view)
      {
         _extensionData = view;
         var summary = view.Summary;
         // The summary's name wins over the view's name; if both are null, _name becomes null but
         // is still marked as known.
         _name = summary != null && summary.Name != null ? summary.Name : view.Name;
         if (summary != null)
         {
            // Without a summary, capacity, free space, type and state keep the values they held
            // before.
            _capacityGb = Util10.Common.UnitConverter.ConvertByteToGB(summary.Capacity);
            _freeSpaceGb = Util10.Common.UnitConverter.ConvertByteToGB(summary.FreeSpace);
            _type = summary.Type;
            _state = Service.StorageServiceImpl.GetDatastoreState(summary.MaintenanceMode, summary.Accessible);
         }
         _isNameInitialized = true;
         _isInitialized = true;
      }

      #endregion
   }

   /// <summary>
   /// A datastore on a VMFS volume.
   /// </summary>
   public class VmfsDatastoreImpl : DatastoreImpl, Interop.DatastoreManagement.VmfsDatastoreInterop
   {
      /// <summary>
      /// The subclasses add no state; they differ from DatastoreImpl only by the interface they
      /// implement.
      /// </summary>
      internal VmfsDatastoreImpl(string id, Interop.VIAutomation client, string datacenterId, Vim.Datastore extensionData)
         : base(id, client, datacenterId, extensionData)
      {
      }

      internal VmfsDatastoreImpl(string uid)
         : base(uid)
      {
      }
   }

   /// <summary>
   /// A datastore on a network file system share.
   /// </summary>
   public class NasDatastoreImpl : DatastoreImpl, Interop.DatastoreManagement.NasDatastoreInterop
   {
      internal NasDatastoreImpl(string id, Interop.VIAutomation client, string datacenterId, Vim.Datastore extensionData)
         : base(id, client, datacenterId, extensionData)
      {
      }

      internal NasDatastoreImpl(string uid)
         : base(uid)
      {
      }
   }
}
