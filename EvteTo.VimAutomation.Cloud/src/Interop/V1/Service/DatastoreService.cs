using System.Collections.Generic;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;

namespace EvteTo.VimAutomation.Cloud.Interop.V1.Service
{
   /// <summary>
   /// Datastores of the provider vDCs.
   /// </summary>
   public interface DatastoreService
   {
      /// <summary>
      /// The datastore with the given id; throws when there is none.
      /// </summary>
      CIDatastoreInterop GetCIDatastore(string id);

      /// <summary>
      /// The datastores whose name matches one of the patterns (all when null).
      /// </summary>
      IEnumerable<CIDatastoreInterop> GetCIDatastoreStream(string[] name);

      /// <summary>
      /// The datastores of the given provider vDCs whose name matches one of the patterns (all
      /// when null).
      /// </summary>
      IEnumerable<CIDatastoreInterop> GetCIDatastoreStream(IEnumerable<ProviderVdcInterop> providerVdcList, string[] name);

      /// <summary>
      /// Adds the datastores of the VI server to the provider vDC and returns them as cloud
      /// datastores.
      /// </summary>
      IEnumerable<CIDatastoreInterop> AddCIDatastore(ProviderVdcInterop providerVdc, IList<DatastoreInterop> datastoreList);
   }
}
