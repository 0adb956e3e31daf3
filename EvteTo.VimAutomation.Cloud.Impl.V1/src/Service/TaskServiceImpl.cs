/*
 * Looks up a task by ID for one client connection through the shared core task service, and owns a
 * task cache and a conflicting-task tracker created with each instance.
 */
using System;
using EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Impl.V1.Tasks;
using EvteTo.VimAutomation.Cloud.Interop.V1.Service;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
   internal class TaskServiceImpl : BaseServiceImpl, TaskService
   {
      #region Properties
      public TaskCache TaskCache { get; private set; }

      public ConflictingTaskTracker ConflictingTaskTracker { get; private set; }
      #endregion

      #region Public API interface implementation

      public TaskServiceImpl(CIClientImpl client) : base(client)
      {
         TaskCache = new TaskCache();
         ConflictingTaskTracker = new ConflictingTaskTracker();
      }

      public TaskInterop GetTaskById(string id)
      {
         if (id == null) throw new ArgumentNullException("id");

         // The short ID is qualified under this connection's distinguished name as a CITask, and
         // the list query is also restricted to this connection.
         var fullId = Sdk.Types.V1.DistinguishedName.AppendRdn(Client.ConnectionId, "CITask", id);
         var resultTasks = CoreServiceFactory.CoreService.TaskService.GetTaskList(new []{fullId}, new []{Client.ConnectionId});

         // An empty result throws not-found instead of returning null; with several matches, the
         // first is returned.
         if (resultTasks.Count < 1)
            throw new CIEntityNotFoundException(id);

         return resultTasks[0];    
      }

      #endregion

   }
}
