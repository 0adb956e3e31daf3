using System.Collections.Generic;

namespace EvteTo.VimAutomation.Cloud.Interop.V1.Service
{
   /// <summary>
   /// The VMs of the vApp templates.
   /// </summary>
   public interface VMTemplateService
   {
      /// <summary>
      /// The VM templates whose name matches one of the patterns, of the given vApp templates; a
      /// null filter does not restrict.
      /// </summary>
      IEnumerable<CIVMTemplateInterop> GetCIVMTemplate(string[] names, List<CIVAppTemplateInterop> vAppTemplates);

      /// <summary>
      /// The VM templates with the given ids.
      /// </summary>
      IEnumerable<CIVMTemplateInterop> GetCIVMTemplate(string[] ids);

   }
}
