/*
 * Represents a template, a virtual machine object read with the template schema. Create builds the
 * instance from a query's property map, and SetProperties decodes the name and turns the datastore
 * references into string ids. An instance made from a uid stays uninitialized until
 * DatastoreIdList calls Initialize, which reads the schema paths for this one object through
 * VirtualMachineImpl.ReadProperties and feeds them to the same SetProperties. UpdateExtensionData
 * builds a fresh VirtualMachine view and refreshes it from the server.
 */
namespace EvteTo.VimAutomation.ViCore.Impl.V1.Inventory {
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using EvteTo.VimAutomation.ViCore.Impl.V1.Service;
   using EvteTo.VimAutomation.ViCore.Interop.V1;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;

   /// <summary>
   /// A template: a virtual machine marked as a template. Values read by a query are kept; an
   /// instance made from a Uid loads them from the server on first use.
   /// </summary>
   public class TemplateImpl : InventoryItemImpl, TemplateInterop {
      private static readonly ManagedClassInfo s_classInfo =
         new ManagedClassInfo("VirtualMachine", typeof(TemplateImpl), "VirtualMachine", null) {
            Properties = {
               {"name", ApiVersion.Unknown},
               {"customValue", ApiVersion.Unknown},
               {"datastore", ApiVersion.Unknown},
               {"config.template", ApiVersion.Unknown}
            }
         };

      internal static ManagedClassInfo ClassInfo { get { return s_classInfo; } }

      private bool _isInitialized;
      /// <summary>
      /// String ids of the datastores the template uses; after loading it is an empty array, not
      /// null, when the property is missing or null.
      /// </summary>
      private string[] _datastoreIdList;

      internal TemplateImpl(string uid)
         : base(uid) {
      }

      internal TemplateImpl(string uid, string name)
         : base(uid, name) {
      }

      private TemplateImpl(EvteTo.Vim.ManagedObjectReference moRef, VimClient client, Dictionary<string, string> customFields, object extensionData)
         : base(InteropHelper.ConvertToStringId(moRef), null, customFields, "VirtualMachine", client, extensionData) {
      }

      internal static TemplateImpl Create(EvteTo.Vim.ManagedObjectReference moRef, VimClient client,
         Dictionary<string, object> props, Dictionary<string, string> customFields, object extensionData) {
         var template = new TemplateImpl(moRef, client, customFields, extensionData);
         template.SetProperties(props);
         return template;
      }

      private void SetProperties(IDictionary<string, object> props) {
         object value;
         // A name in the map is decoded with DecodeViName; without one the current name stays.
         _name = props.TryGetValue("name", out value) ? MoServiceImpl.DecodeViName((string) value) : _name;
         _isNameInitialized = true;
         // Each reference becomes a string id; e.g. two datastore references give a two-element
         // array in the same order.
         _datastoreIdList = props.TryGetValue("datastore", out value) && value != null
            ? ((EvteTo.Vim.ManagedObjectReference[]) value).Select(InteropHelper.ConvertToStringId).ToArray()
            : new string[0];
         // Set even when keys are missing, so Initialize never reads the server again for this
         // instance.
         _isInitialized = true;
      }

      protected override void Initialize() {
         if (!_isInitialized) {
            // Reads the four schema paths of this one object and stores them as a query would
            // have.
            SetProperties(VirtualMachineImpl.ReadProperties(VimClient, MoRef, s_classInfo));
         }
      }

      protected override object UpdateExtensionData() {
         var extensionData = new EvteTo.Vim.VirtualMachine(VimClient.ConnectivityService.ViNetClient, MoRef);
         try {
            extensionData.UpdateViewData();
         } catch (Exception vimEx) {
            // Any server error is rethrown as a converted client error under this message key.
            throw VimClient.ErrorService.ConvertRawServerException("Client20_TemplateImpl_UpdateExtensionData_ViError", vimEx);
         }
         return extensionData;
      }

      public virtual string[] DatastoreIdList {
         get {
            Initialize();
            return _datastoreIdList;
         }
      }
   }
}
