using System;
using System.Collections.Generic;

using EvteTo.Vim;
using EvteTo.VimAutomation.ViCore.Impl.Resources;
using Datastore = EvteTo.Vim.Datastore;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1;

using EvteTo.VimAutomation.ViCore.Impl.V1.Host.VMStartPolicy;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.VMStartPolicy;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Inventory
{
   /// <summary>
   /// Base for inventory objects that load server data lazily through Initialize and
   /// UpdateExtensionData. Both overrides may run on first access.
   /// </summary>
   public abstract class InventoryItemImpl
       : VIObjectImpl,
       InventoryItemInterop
   {
      #region Protected members
      /// <summary>
      /// A cache of the InventoryItem's custom fields
      /// </summary>
      protected Dictionary<string, string> _customFields;

      /// <summary>
      /// Flag indicating if Name of the inventory item is already initialized.
      /// </summary>
      protected bool _isNameInitialized;

      /// <summary>
      /// Stores the underlying extension data.
      /// </summary>
      protected Object _extensionData;
      #endregion

      #region Private members
      
      /// <summary>
      /// Indicates whether the underlying extension data was updated or not.
      /// </summary>
      private bool _extensionDataUpdated = false;

      /// <summary>
      /// Flag preventing the update of the extension data
      /// </summary>
      bool _lock = false;
      #endregion

      #region Constructors
      
      /// <summary>
      /// Constructs the Automation object from a VI API managed object.
      /// </summary>
      /// <param name="id">Name of the VI API managed object.</param>
      /// <param name="name">Name of the InventoryItem</param>
      /// <param name="customFields"></param>
      /// <param name="distinguishedNameKey"></param>
      /// <param name="client">The Client instance to be used for communication with the service provider.</param>
      /// <param name="extensionData">The underlying VI API object.</param>
      internal InventoryItemImpl(string id, string name, Dictionary<string, string> customFields, string distinguishedNameKey, VimClient client, Object extensionData) :
         base(id, name, distinguishedNameKey, client)
      {
         _customFields = customFields;
         _extensionData = extensionData;
      }

      /// <summary>
      /// Constructs the Automation object using the specified distinguished name.
      /// </summary>
      /// <param name="uid">Distinguished name that identifies the Automation object.</param>
      internal InventoryItemImpl(string uid) :
         base(
             DistinguishedName.GetRdnValue(uid, DistinguishedName.GetRdnKey(uid)),
             null,
             DistinguishedName.GetRdnKey(uid),
             ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(DistinguishedName.GetConnectionDn(uid)))
      {
      }

      /// <summary>
      /// Constructs the Automation object using the specified distinguished name and name.
      /// </summary>
      /// <param name="uid">Distinguished name that identifies the Automation object.</param>
      /// <param name="name">Name of the Automation object.</param>
      internal InventoryItemImpl(string uid, string name) :
         base(
             DistinguishedName.GetRdnValue(uid, DistinguishedName.GetRdnKey(uid)),
             null,
             DistinguishedName.GetRdnKey(uid),
             ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(DistinguishedName.GetConnectionDn(uid)))
      {
         // The supplied name is marked initialized, so reading Name never triggers Initialize for
         // this instance.
         _name = name;
         _isNameInitialized = true;
      }
      #endregion

      #region Public members
      
      /// <summary>
      /// Name of the inventory item.
      /// </summary>
      public override string Name
      {
         get
         {
            // Only instances built without a known name call Initialize here. The base class does
            // not define what Initialize fills in.
            if (!_isNameInitialized)
            {
               Initialize();
            }

            return base.Name;
         }
      }
      
      /// <summary>
      /// Collection of the custom fields associated with the inventory item.
      /// </summary>
      public virtual IDictionary<string, string> CustomFields
      {
         get
         {
            // Initialize runs on every read, not just the first. The caller receives a read-only
            // wrapper over the cached dictionary, so it cannot change the cache through it. A null
            // cache yields an empty dictionary.
            Initialize();

            ReadOnlyDictionary<string, string> readOnlyCustomFields =
               new ReadOnlyDictionary<string, string>(new Dictionary<string, string>());
            
            if (_customFields != null)
            {
               readOnlyCustomFields = new ReadOnlyDictionary<string, string>(_customFields);
            }

            return readOnlyCustomFields;
         }
      }

      #endregion

      #region Non-public members

      /// <summary>
      /// Returns a collection of name/value pairs representing custom fields.
      /// </summary>
      /// <param name="fieldDefs"></param>
      /// <param name="fieldValues"></param>
      /// <returns></returns>
      protected static Dictionary<string, string> GetCustomFieldsDictionary(CustomFieldDef[] fieldDefs, CustomFieldValue[] fieldValues)
      {
         Dictionary<string, string> customFields = new Dictionary<string, string>();
         // Each definition gets an entry. When no value matches, the entry is an empty string. A
         // later definition with the same name overwrites an earlier one. Every value is cast to
         // the string form, so a non-string value throws InvalidCastException.
         foreach (CustomFieldDef def in fieldDefs)
         {
            string value = "";
            foreach (CustomFieldValue v in fieldValues)
            {
               CustomFieldStringValue sv = (CustomFieldStringValue)v;
               if (sv.Key == def.Key)
               {
                  value = sv.Value;
                  break;
               }
            }
            customFields[def.Name] = value;
         }
         return customFields;
      }

      /// <summary>
      /// Queries the server to retrieves the nearest parent with the specified type.
      /// </summary>
      /// <returns></returns>
      /// <param name="typeName"></param>
      /// <param name="additionalTypeNameList"></param>
      internal T GetNearestParentOfType<T>(string typeName, params string[] additionalTypeNameList) where T : class, InventoryItemInterop
      {
         // Delegate the task to the inventory service, because
         // the server's FindByInventoryPath method can't return
         // the InventoryItems' root objects - StorageResource, 
         // ComputeResource and VMHost
         return ((Service.InventoryServiceImpl)this.VimClient.InventoryService).
            GetNearestParentOfType<T>(this, typeName, additionalTypeNameList);
      }

      #endregion

      #region Extension data

      /// <summary>
      /// Retrieves the underlying extension data.
      /// </summary>
      public virtual object ExtensionData
      {
         get
         {
            // Initialize runs outside the lock, so it can run at the same time on several threads.
            this.Initialize();
            lock (this)
            {
               // The data is loaded from the server at most once. While updates are locked, the
               // value set at construction is returned, even if it is null.
               if (_extensionDataUpdated == false && _lock == false)
               {
                  _extensionData = UpdateExtensionData();
                  _extensionDataUpdated = true;
               }
               return _extensionData;
            }
         }
      }
      
      /// <summary>
      /// Abstract method used for updating the extension data. Implemented separately
      /// for each inventory item, because there is no base class for the VI API
      /// inventory item managed objects. 
      /// </summary>
      /// <returns></returns>
      protected abstract object UpdateExtensionData();

      /// <summary>
      /// Locks the underlying extension data to prevent automatic updates.
      /// </summary>
      void ExtensionData.LockUpdates()
      {
         lock (this)
         {
            // Locking only stops the first load. Data already loaded is never reloaded, whether or
            // not updates are locked.
            _lock = true;
         }
      }

      /// <summary>
      /// Unocks the underlying extension data to allow automatic updates.
      /// </summary>
      void ExtensionData.UnlockUpdates()
      {
         lock (this)
         {
            _lock = false;
         }
      }

      #endregion

      #region Object initialization

      /// <summary>
      /// Retrieves updated information about a InventoryItem object.
      /// </summary>
      protected virtual void Initialize()
      {
      }
      #endregion

   }
}
