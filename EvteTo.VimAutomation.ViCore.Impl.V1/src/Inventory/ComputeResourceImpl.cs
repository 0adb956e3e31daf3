using System;
using System.Collections.Generic;

using EvteTo.Vim;

using EvteTo.VimAutomation.ViCore.Impl.Resources;

using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Impl.V1.Host.VMStartPolicy;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Types.V1.Host;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Inventory
{
   /// <summary>
   /// A compute resource whose host, resource pool id and environment browser come from the server
   /// property set listed below.
   /// </summary>
   public class ComputeResourceImpl
       : InventoryItemImpl
   {
      #region ManagedObject access
      private static readonly ManagedClassInfo s_classInfo;
      internal static ManagedClassInfo ClassInfo { get { return s_classInfo; } }
      #endregion

      #region Private members
      protected string _resourcePoolId;
      protected VMHostInterop _host;
      private ResourcePoolInterop _resourcePool;

      /// <summary>
      /// This stays null until it is set through Create or the full constructor. The uid-based
      /// constructors leave it unset, and nothing shown fills it.
      /// </summary>
      protected EvteTo.Vim.ManagedObjectReference _environmentBrowserMoRef;
      #endregion

      #region Public properties
      internal Vim.ManagedObjectReference EnvironmentBrowserMoRef
      {
         get
         {
            Initialize();
            return _environmentBrowserMoRef;
         }
      }
      #endregion

      #region Non-public members

      internal VMHostInterop Host
      {
         get
         {
            Initialize();
            return this._host;
         }
      }

      internal string ResourcePoolId
      {
         get
         {
            Initialize();
            return this._resourcePoolId;
         }
      }

      internal ResourcePoolInterop ResourcePool
      {
         get
         {
            Initialize();

            // Lazy initialization of the ResourcePool object.
            if (_resourcePool == null && !String.IsNullOrEmpty(this.ResourcePoolId))
            {
               // The pool is fetched once and cached. A missing or empty ResourcePoolId leaves it
               // null, and later reads will try again.
               _resourcePool = this.VimClient.MoService.GetMoById<ResourcePoolInterop>(
                  this.ResourcePoolId);
            }

            return this._resourcePool;
         }
      }
      #endregion

      #region Constructors
      static ComputeResourceImpl()
      {
         // Registers the server properties to retrieve, each read whatever the server version.
         s_classInfo = new ManagedClassInfo("ComputeResource", typeof(ComputeResourceImpl), "ComputeResource", new Dictionary<string, EvteTo.VimAutomation.ViCore.Interop.V1.ApiVersion>());
         s_classInfo.Properties.Add("environmentBrowser", EvteTo.VimAutomation.ViCore.Interop.V1.ApiVersion.Unknown);
         s_classInfo.Properties.Add("resourcePool", EvteTo.VimAutomation.ViCore.Interop.V1.ApiVersion.Unknown);
         s_classInfo.Properties.Add("host", EvteTo.VimAutomation.ViCore.Interop.V1.ApiVersion.Unknown);
         s_classInfo.Properties.Add("parent", EvteTo.VimAutomation.ViCore.Interop.V1.ApiVersion.Unknown);
      }

      /// <summary>
      /// Instantiates exsisting compute resource impl object from specified parameter values.
      /// </summary>
      /// <param name="name">Name of the compute resource.</param>
      /// <param name="moRef"> moRef of the compute resource /></param>
      /// <param name="host">Host information.</param>
      /// <param name="resourcePoolId">Resource pool id that specified compute resource contains in this time.</param>
      /// <param name="distinguishedNameKey">Distinguished name key.</param>
      /// <param name="client">Client that is connected to specified session with VI API server.</param>
      /// <param name="customFields">Custom fields which is associated with the compute resource.</param>
      /// <param name="extensionData">Extension data of the underlaying ComputeResource object.</param>
      internal ComputeResourceImpl(string name, Vim.ManagedObjectReference moRef, VMHostInterop host,
         string resourcePoolId, Vim.ManagedObjectReference environmentBrowserMoRef, string distinguishedNameKey,
         VimClient client, Dictionary<string, string> customFields, Vim.ComputeResource extensionData)
         : base(InteropHelper.ConvertToStringId(moRef), name, customFields, distinguishedNameKey, client, extensionData)
      {
         _environmentBrowserMoRef = environmentBrowserMoRef;
         _host = host;
         _resourcePoolId = resourcePoolId;
      }

      /// <summary>
      /// This constructor instantiates an object implementation from the ID and the name 
      /// of the inventory item. It must be used only by the GetInventoryItem
      /// </summary>
      /// <param name="uid">String that uniquely identifies the inventory item.</param>
      internal ComputeResourceImpl(string uid)
         : base(uid)
      {
      }

      /// <summary>
      /// This constructor instantiates an object implementation from the ID and the name 
      /// of the inventory item. It must be used only by the GetInventoryItem cmdlet
      /// </summary>
      /// <param name="uid">String that uniquely identifies the inventory item.</param>
      /// <param name="name">Name of the inventory item.</param>
      internal ComputeResourceImpl(string uid, string name)
         : base(uid, name)
      {
      }
      #endregion

      #region Static methods

      /// <summary>
      /// Factory method for ComputeResource impl that accepts a managed object reference, client and 
      /// a dictionary of name-value pairs. The dictionary is used to initialize the ComputeResource impl's properties.
      /// </summary>
      /// <param name="moRef">Managed object reference, associated with a ComputeResource object</param>
      /// <param name="client">Client used to communicate with the service provider (VIServer).</param>
      /// <param name="props">Dictionary of name-value parirs, used to initialize the object's properties.</param>
      /// <param name="customFields">Dictionary of custom fields associated with the ComputeResource.</param>
      /// <param name="extensionData"></param>
      internal static ComputeResourceImpl Create(Vim.ManagedObjectReference moRef,
         VimClient client, Dictionary<string, object> props,
          Dictionary<string, string> customFields, object extensionData)
      {
         string name = null;
         VMHostInterop host = null;
         string resourcePoolId = null;
         Vim.ManagedObjectReference environmentBrowserMoRef = null;

         foreach (string key in props.Keys)
         {
            object value = props[key];

            if (key.Equals("name"))
            {
               // Keys that are not handled here are ignored. Any missing key leaves its field
               // null.
               name = (string) value;
            }
            else if (key.Equals("environmentBrowser"))
            {
               environmentBrowserMoRef = (Vim.ManagedObjectReference) value;
            }
            else if (key.Equals("host"))
            {
               // Only the first host is used, and an empty array throws. The host object is
               // resolved eagerly while the instance is being built.
               host = client.MoService.GetMoById<VMHostInterop>(
                  InteropHelper.ConvertToStringId(((Vim.ManagedObjectReference[]) value)[0]));
            }
            else if (key.Equals("resourcePool"))
            {
               resourcePoolId = InteropHelper.ConvertToStringId((Vim.ManagedObjectReference)value);
            }
         }

         // The distinguished name key is always "ComputeResource". If extensionData is not a
         // Vim.ComputeResource, the cast throws.
         return new ComputeResourceImpl(name, moRef, host, resourcePoolId,
            environmentBrowserMoRef, "ComputeResource", client, customFields,
             (Vim.ComputeResource)extensionData);
      }
      #endregion

      #region Extension data init

      protected override object UpdateExtensionData()
      {
         Vim.VimClient viNetClient = this.VimClient.ConnectivityService.ViNetClient;
         Vim.ManagedObjectReference moRef = this.MoRef;
         // A new view is built from the current MoRef each time. The base class calls this method
         // once, unless updates are locked.
         Vim.ComputeResource extensionData = new Vim.ComputeResource(viNetClient, moRef);
         try
         {
            extensionData.UpdateViewData();
         }
         catch (Exception ex)
         {
            // Every failure from the server read is rethrown as a converted error, keyed by this
            // resource string. The original exception is passed along with it.
            throw this.VimClient.ErrorService.ConvertRawServerException(
               "Client20_ComputeResourceImpl_UpdateExtensionData_ViError", ex);
         }

         return extensionData;
      }

      #endregion
   }
}
