using System.Collections.Generic;

namespace EvteTo.VimAutomation.Cloud.Interop.V1.Task
{
   /// <summary>
   /// The part of the cloud component that knows the tasks of the cloud servers.
   /// </summary>
   public interface CITaskServiceProvider
   {
      /// <summary>
      /// Maps each task locator that is a bare task id (urn:vcloud:task:...) to the candidate task
      /// Uids on every given cloud server connection. Other locators are left out.
      /// </summary>
      IDictionary<string, List<string>> ResolveTaskLocatorToUid(IList<string> locatorList, IList<string> connectionUidList);
   }
}
