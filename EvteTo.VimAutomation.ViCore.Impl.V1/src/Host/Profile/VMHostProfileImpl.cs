using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Profile;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host.Profile
{
   /// <summary>
   /// A host profile, made from its uid; its name, description and reference host are read from
   /// the server on first access.
   /// </summary>
   public class VMHostProfileImpl : VIObjectImpl, VMHostProfileInterop
   {
      private EvteTo.Vim.HostProfile _extensionData;

      internal VMHostProfileImpl(string uid)
         : base(DistinguishedName.GetRdnValue(uid, "VMHostProfile"), null, "VMHostProfile",
            ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(DistinguishedName.GetConnectionDn(uid)))
      {
      }

      public override string Name
      {
         get { return ((EvteTo.Vim.HostProfile)ExtensionData).Name; }
      }

      public string Description
      {
         get { return ((EvteTo.Vim.HostProfile)ExtensionData).Annotation; }
      }

      /// <summary>
      /// The id of the reference host; null when the profile has none.
      /// </summary>
      public string ReferenceHostId
      {
         get
         {
            var host = ((EvteTo.Vim.HostProfile)ExtensionData).ReferenceHost;
            return host == null ? null : InteropHelper.ConvertToStringId(host);
         }
      }

      public override object ExtensionData
      {
         get
         {
            if (_extensionData == null)
            {
               var view = new EvteTo.Vim.HostProfile(VimClient.ConnectivityService.ViNetClient, MoRef);
               try
               {
                  view.UpdateViewData();
               }
               catch (System.Exception e)
               {
                  throw VimClient.ErrorService.ConvertRawServerException("Client20_VMHostProfileImpl_UpdateExtensionData_ViError", e);
               }
               _extensionData = view;
            }
            return _extensionData;
         }
      }
   }
}
