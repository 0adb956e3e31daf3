using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Impl.V1.Interop.OMResource;
using EvteTo.VimAutomation.vROps.Types.V1;
using EvteTo.VimAutomation.VROps.Views;
using EvteTo.VimAutomation.vROps.Impl.Resources;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Util
{
   internal class RelatedObjectHelper
   {
      #region Fields

      private List<InteropAdapterInstanceInfo> _adapterInstanceInfoList;

      private readonly string[] _supportedRelatedSolutionUuidProperties = 
                  { "summary|vcuuid"
                  };

      private readonly OMClientImpl _client;

      #endregion

      #region CTOR

      /// <summary>
      /// Initialize a new instance of RelatedObjectHelper class.
      /// </summary>
      /// <param name="client">A reference to OMClientImpl.</param>
      public RelatedObjectHelper(OMClientImpl client)
      {
         _client = client;
      }

      #endregion

      private void UpdateAdapterInstanceInfos()
      {
         // The adapter list is built once per helper and never refreshed, so instances added later
         // are not seen.
         if (_adapterInstanceInfoList == null)
         {
            _adapterInstanceInfoList = new List<InteropAdapterInstanceInfo>();
            
            var adapterInstanceIds = _client.OmAdapterService
               .GetApiAdapterInstance(null)
               .Select(ai => ai.Id)
               .ToArray();

            // Every adapter instance is looked up as a resource so that its properties can be
            // read.
            var appAdapters = _client.OmResourceService.GetOMResource(adapterInstanceIds);
            foreach (var appAdapter in appAdapters)
            {
               // The hard casts throw InvalidCastException if a returned resource does not carry a
               // ResourceDto in its extension data.
               var resourceProperties = ((ResourceDto)((ExtensionData)appAdapter).ExtensionData).GetResourceProperties();
               if (resourceProperties != null && resourceProperties.Property != null)
               {
                  // With several matching properties the first one in the server's order wins.
                  var relatedSolutionUuid = resourceProperties.Property
                     .Where(p => _supportedRelatedSolutionUuidProperties.Contains(p.Name))
                     .Select(p => p.Value)
                     .FirstOrDefault();

                  // Adapters without a supported uuid property are left out, so lookups for them
                  // return null.
                  if (relatedSolutionUuid != null)
                  {
                     _adapterInstanceInfoList.Add(new InteropAdapterInstanceInfo(
                        appAdapter.Id,
                        relatedSolutionUuid));
                  }
               }
            }

         }
      }

      /// <summary>
      /// Returns all solution uuids (vcuuid) from all related adapter instances in vROps.
      /// </summary>
      public IEnumerable<string> GetRelatedSolutionUuids()
      {
         UpdateAdapterInstanceInfos();
         
         return _adapterInstanceInfoList.Select(ai => ai.SolutionUuid).AsEnumerable();
      }

      /// <summary>
      /// Returns the adapter id from its solution uuid (vcuuid).
      /// </summary>
      /// <param name="solutionUuid">A solution uuid (vcuuid)</param>
      public string GetAdapterInstanceId(string solutionUuid)
      {
         UpdateAdapterInstanceInfos();

         // If more than one adapter shares a uuid, the first one found is returned; an unknown
         // uuid gives null.
         return _adapterInstanceInfoList
            .Where(pair => pair.SolutionUuid == solutionUuid)
            .Select(pair => pair.AdapterInstanceId)
            .FirstOrDefault();
      }

      /// <summary>
      /// Returns the solution uuid (vcuuid) from the adapter instance id.
      /// </summary>
      /// <param name="adapterInstanceId">An adapter id</param>
      public string GetSolutionUuid(string adapterInstanceId)
      {
         UpdateAdapterInstanceInfos();

         return _adapterInstanceInfoList
             .Where(ai => ai.AdapterInstanceId == adapterInstanceId)
             .Select(ai => ai.SolutionUuid)
             .FirstOrDefault();
      }

      /// <summary>
      /// Helper class to keep information about Adapter instances in vROps that can access SDDC.
      /// </summary>
      private class InteropAdapterInstanceInfo
      {
         public InteropAdapterInstanceInfo(string adapterInstanceId, string solutionUuid)
         {
            AdapterInstanceId = adapterInstanceId;
            SolutionUuid = solutionUuid;
         }

         /// <summary>
         /// An adapter id.
         /// </summary>
         public string AdapterInstanceId { get; private set; }
         
         /// <summary>
         /// The 'vcuuid' value.
         /// </summary>
         public string SolutionUuid { get; private set; }
      }
   }
}
