using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;

namespace EvteTo.VimAutomation.Cloud.Interop.V1.Service
{
   /// <summary>
   /// vApp templates: lookup, import, capture from a vApp, modification and removal.
   /// </summary>
   public interface VAppTemplateService
   {
      /// <summary>
      /// The templates whose name matches one of the patterns, of the given catalogs and owners;
      /// a null filter does not restrict.
      /// </summary>
      IEnumerable<CIVAppTemplateInterop> GetCloudVAppTemplate(string[] name, List<CatalogInterop> catalogs, List<CIUserInterop> owners);

      /// <summary>
      /// The templates with the given ids.
      /// </summary>
      IEnumerable<CIVAppTemplateInterop> GetCloudVAppTemplate(string[] id);

      /// <summary>
      /// The template with the given id; throws when there is none.
      /// </summary>
      CIVAppTemplateInterop GetCloudVAppTemplateById(string id);

      /// <summary>
      /// Imports a VM of a VI server registered with the cloud server as a template of the catalog.
      /// </summary>
      TaskInterop ImportVmAsVAppTemplate(string name, VirtualMachineInterop vm, OrgVdcInterop organizationVdc, CatalogInterop catalog,
         string description, string computerName, bool noCopy, bool goldMaster, bool runAsync);

      /// <summary>
      /// Deletes the template and its catalog item.
      /// </summary>
      TaskInterop RemoveVAppTemplate(CIVAppTemplate vAppTemplate);

      /// <summary>
      /// Renames the template or changes its description (a null value is left unchanged) and
      /// returns it as it is afterwards.
      /// </summary>
      CIVAppTemplate ModifyVAppTemplate(CIVAppTemplate vAppTemplate, string name, string description);

      /// <summary>
      /// Changes the storage lease of the template when isStorageLeaseSpecified is set (a null
      /// lease means no lease) and returns it as it is afterwards.
      /// </summary>
      CIVAppTemplate UpdateVAppTemplateStorageLease(CIVAppTemplate vAppTemplate, TimeSpan? storageLease, bool isStorageLeaseSpecified);

      /// <summary>
      /// Captures the vApp as a template of the catalog, made in the organization vDC.
      /// </summary>
      TaskInterop NewTemplateFromVApp(string name, CIVAppInterop vApp, OrgVdcInterop orgVdc, CatalogInterop catalog, bool customizeOnInstantiate,
         string description, TimeSpan? storageLease);

      /// <summary>
      /// Captures the vApp as a template of the catalog.
      /// </summary>
      TaskInterop NewTemplateFromVApp(string name, CIVAppInterop vApp, CatalogInterop catalog, bool customizeOnInstantiate, string description,
         TimeSpan? storageLease);
   }
}
