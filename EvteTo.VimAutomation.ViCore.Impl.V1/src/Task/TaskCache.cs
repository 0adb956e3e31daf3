using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Util10.Task;
using EvteTo.VimAutomation.ViCore.Interop.V1.Task;
using CmdletTaskInfo = EvteTo.VimAutomation.Sdk.Interop.V1.Task.CmdletTaskInfo;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Task
{
    // The TaskCache is responsible for caching TaskImpl objects.
    // The main reason for having TaskImpls is to hold the CmdletTaskInfo which possesses
    // various information like cmdlet context. 
    // The cache should work in the following way:
    //  -keep a dictionary for the tasks
    //  -in the task service, when a task is returned
    //      --call TaskCache.GetSetTask(new TaskImpl(task), cmdletTaskInfo)
    //       Provide the cmdlet task info in order to be properly set to the task
    //  -In Retrieval proxy, when task is queried
    //      --call TaskCache.GetSetTask(new TaskImpl(task))
    //       Usually cmdlet task info is not needed. If needed provide it in the same manner as above.
    // Each time GetSetTask is called, the cache stores/updates all properties of the TaskImpl except the
    // CmdletTaskInfo. The cache returns the cached TaskImpl with the new properties set.
    // TaskCache.CleanupByAliveServerObjectList(IList<TaskInterop>) needs to be called periodically to clean up 
    // non-existing tasks from the cache.
    // CmdletTaskInfo - contains a reference to user specified arguments and delegates which know
    // how to create a result from specific task.

    internal class TaskCache
    {
        /// <summary>
        /// Keyed by TaskImpl.Id. Not synchronized, so callers must serialize access.
        /// </summary>
        private Dictionary<string, TaskImpl> _taskListAliveOnServer
            = new Dictionary<string, TaskImpl>();

        // Summary:
        //     Adds, updates or returns a cached task
        //
        // Parameters:
        //   newValue:
        //     The task to be stored or retrieved
        //
        // Returns:
        //     The actual value stored in the cache.
        public TaskImpl GetSetTask(TaskImpl newValue, CmdletTaskInfoProvider cmdletTaskInfoProvider)
        {
            // A cached entry wins only for its CmdletTaskInfo; the provider is not called when the
            // task is already cached.
            TaskImpl existingValue = UseTaskFromCacheIfPossible(newValue);
            if (existingValue == null)
                existingValue = UseNewValue(newValue, cmdletTaskInfoProvider);

            return existingValue;
        }

        // Summary:
        //     Adds, updates or returns a cached task
        //
        // Parameters:
        //   newValue:
        //     The task to be stored or retrieved
        //
        //   cmdletTaskInfo:
        //     The cmdlet task info or null
        //
        // Returns:
        //     The actual value stored in the cache.
        public TaskImpl GetSetTask(TaskImpl newValue, CmdletTaskInfo cmdletTaskInfo)
        {
            // Wraps the fixed info in a provider that ignores the task; a null info is stored as
            // null for new tasks.
            return GetSetTask(newValue, (task) => cmdletTaskInfo);
        }

        // Summary:
        //     Removes all tasks which do not appear in <paramref name="aliveTaskList"/>
        //
        // Parameters:
        //   aliveTaskList:
        //     The list with alive tasks. 
        //     If null then all tasks will be cleaned up from cache.
        public void CleanupByAliveServerObjectList(IList<TaskInterop> aliveTaskList)
        {
            // Null means no task is alive on the server, so the whole cache is emptied.
            if (aliveTaskList == null)
            {
                _taskListAliveOnServer.Clear();
                return;
            }

            var serverTaskDictionary = new Dictionary<string, string>(aliveTaskList.Count);

            foreach (var task in aliveTaskList)
            {
                // Dictionary.Add throws ArgumentException if aliveTaskList repeats an Id or holds
                // a null Id.
                serverTaskDictionary.Add(task.Id, null);
            }

            // Keys are copied because entries are removed while iterating.
            var localTaskKeys = new string[_taskListAliveOnServer.Keys.Count];
            _taskListAliveOnServer.Keys.CopyTo(localTaskKeys, 0);
            foreach (var taskId in localTaskKeys)
            {
                if (!serverTaskDictionary.ContainsKey(taskId))
                {
                    _taskListAliveOnServer.Remove(taskId);
                }
            }
        }

        private TaskImpl UseTaskFromCacheIfPossible(TaskImpl newValue)
        {
            TaskImpl cachedTask = null;

            TaskImpl value;
            _taskListAliveOnServer.TryGetValue(newValue.Id, out value);
            if (value != null)
            {
                // The incoming object replaces the cached one so its fresh state is kept; only the
                // CmdletTaskInfo carries over from the older instance.
                cachedTask = newValue;
                ((TaskInterop)cachedTask).CmdletTaskInfo = ((TaskInterop)value).CmdletTaskInfo;

                //preserve the other properties of the new task 
                _taskListAliveOnServer[cachedTask.Id] = cachedTask;
            }

            return cachedTask;
        }

        private TaskImpl UseNewValue(TaskImpl newValue, CmdletTaskInfoProvider cmdletTaskInfoProvider)
        {
            if (cmdletTaskInfoProvider != null)
            {
                // Provider result may be null; a null provider leaves whatever CmdletTaskInfo
                // newValue already had.
                ((TaskInterop)newValue).CmdletTaskInfo = cmdletTaskInfoProvider(newValue);
            }
            _taskListAliveOnServer[newValue.Id] = newValue;

            return newValue;
        }
    }
}
