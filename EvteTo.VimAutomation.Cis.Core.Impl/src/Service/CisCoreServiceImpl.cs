using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Net.Http;
using EvteTo.VimAutomation.Cis.Core.Interop.V1.Service;
using EvteTo.VimAutomation.Sdk.Util10Ps;

namespace EvteTo.VimAutomation.Cis.Core.Impl.V1.Service
{
   /// <summary>
   /// The services of the server, read through the session of the client.
   /// </summary>
   internal class CisCoreServiceImpl : CisCoreService
   {
      private readonly CisConnectionServiceImpl _connectionService;

      public CisCoreServiceImpl(CisConnectionServiceImpl connectionService)
      {
         _connectionService = connectionService;
      }

      /// <summary>
      /// Each service (its id and description) whose id matches one of the wildcard patterns,
      /// ignoring case; no patterns match every service.
      /// </summary>
      public IEnumerable<PSObject> GetCisService(string[] serviceIdFilter)
      {
         List<WildcardPattern> patterns = serviceIdFilter == null || serviceIdFilter.Length == 0 ? null : serviceIdFilter.CreateMatcher();
         var services = (object[])_connectionService.Invoke(HttpMethod.Get, "services");
         return services.Cast<PSObject>().Where(service => patterns.MatchAny((string)service.Properties["id"].Value)).ToList();
      }
   }
}
