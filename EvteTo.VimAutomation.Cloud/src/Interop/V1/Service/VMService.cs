using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;

namespace EvteTo.VimAutomation.Cloud.Interop.V1.Service
{
   /// <summary>
   /// VMs of the vApps: lookup and power operations.
   /// </summary>
   public interface VMService
   {
      /// <summary>
      /// The VMs with the given ids, or whose name matches one of the patterns, with one of the
      /// given statuses, of the given organizations, organization networks, organization vDCs and
      /// vApps; a null filter does not restrict.
      /// </summary>
      IEnumerable<CIVMInterop> GetCloudVM(string[] ids = null, string[] names = null, CIVAppStatus[] status = null, List<OrgInterop> organizations = null,
         List<OrgNetworkBaseInterop> organizationNetworks = null, List<OrgVdcInterop> organizationVdc = null, List<CIVAppInterop> vapps = null);

      TaskInterop StartVM(CIVMInterop vm);

      TaskInterop RestartVM(CIVMInterop vm);

      TaskInterop SuspendVM(CIVMInterop vm);

      TaskInterop StopVM(CIVMInterop vm);

      TaskInterop RestartVMGuest(CIVMInterop vm);

      TaskInterop StopVMGuest(CIVMInterop vm);
   }
}
