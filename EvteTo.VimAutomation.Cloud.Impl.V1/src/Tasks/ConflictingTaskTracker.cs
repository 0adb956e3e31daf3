/*
 * Serializes work on a server object: a caller blocks until every task already recorded for its
 * object uid has finished, then holds the registry lock until it records the tasks its own
 * operation started. BeginTransaction prunes entries older than 300 seconds, waits on a snapshot
 * of the uid's tasks outside the lock, and loops until it takes the lock with none left. The
 * returned Transaction owns that lock: Complete records the new tasks and releases it, while
 * Cancel or Dispose releases it unchanged. While it is open, every other thread's BeginTransaction
 * blocks, whatever its uid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EvteTo.VimAutomation.Sdk.Interop.V1;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Tasks
{
    /// <summary>
    /// The registry dictionary is also the Monitor lock object, and every read or write of it
    /// happens while that lock is held.
    /// </summary>
    internal class ConflictingTaskTracker
    {
        /// <summary>
        /// How long a task stays tracked; RemoveOldTasks drops tasks older than this.
        /// </summary>
        private const int TRACKING_MAX_TIME_SECONDS = 300;

        //
        // Summary:
        //     Create a new Transaction object.
        //
        // Parameters:
        //   affectedObjectUid:
        //     Uid of the object for which the cancels or synchronization are to be tracked.
        //
        // Returns:
        //     A new Transaction object.
        public Transaction BeginTransaction(string affectedObjectUid)
        {
            // The uid is the dictionary key that groups tasks per object, so null or empty values
            // are rejected up front.
            if (string.IsNullOrEmpty(affectedObjectUid))
            {
                throw new ArgumentException("affectedObjectUid cannot be null or empty");
            }
            // Pruning first keeps expired entries from making this caller wait on tasks that are
            // no longer tracked.
            RemoveOldTasks();
            while (true)
            {
                // Waits, without the lock, only for the tasks known at this moment; other threads
                // may record new ones for this uid meanwhile, which the check below catches.
                WaitForConflictingTasks(affectedObjectUid);
                // Entered without try/finally: on the success path the lock stays held and passes
                // to the returned Transaction, which exits it in Complete or Cancel.
                Monitor.Enter(_tasks);
                List<TrackedTask> trackedTasks;
                _tasks.TryGetValue(affectedObjectUid, out trackedTasks);
                // No remaining tasks means no conflict, and breaking here keeps the lock held;
                // otherwise a task was recorded between the wait and this check.
                if (trackedTasks == null || trackedTasks.Count <= 0)
                {
                    break;
                }
                // Releasing before looping lets other threads use the registry while this one
                // waits again.
                Monitor.Exit(_tasks);
            }
            // Monitor ownership is per thread, so Complete, Cancel or Dispose must run on this
            // same thread, or Monitor.Exit throws SynchronizationLockException.
            return new Transaction(this, affectedObjectUid);
        }

        // Summary:
        //     Removed all finished or too old tasks from the tracking list.
        private void RemoveOldTasks()
        {
            // The lockTaken overload of Monitor.Enter sets the flag only once the lock is held, so
            // finally never exits a lock that was not taken.
            bool lockTaken = false;
            Dictionary<string, List<TrackedTask>> lockedTasks = null;
            try
            {
                // Assigning lockedTasks inside the call lets finally exit exactly the object that
                // was entered.
                Monitor.Enter(lockedTasks = _tasks, ref lockTaken);
                List<string>.Enumerator enumerator;
                // Iterates over a copy of the keys because removing entries while enumerating the
                // dictionary's Keys would throw InvalidOperationException.
                using (enumerator = new List<string>(_tasks.Keys).GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        string objectUid = enumerator.Current;
                        List<TrackedTask> trackedTasks;
                        _tasks.TryGetValue(objectUid, out trackedTasks);
                        if (trackedTasks == null || trackedTasks.Count == 0)
                        {
                            _tasks.Remove(objectUid);
                        }
                        else
                        {
                            // Only age counts: with the cutoff at now minus 300 seconds, a task
                            // recorded 301 seconds ago is removed and one recorded 299 seconds ago
                            // stays, finished or not.
                            DateTime tooOldDate = System.DateTime.Now.AddSeconds(-TRACKING_MAX_TIME_SECONDS);
                            for (int i = 0; i < trackedTasks.Count; i++)
                            {
                                if (trackedTasks[i].Time < tooOldDate)
                                {
                                    trackedTasks.RemoveAt(i);
                                    // Stepping back after RemoveAt rechecks the element that
                                    // shifted into index i; for [old, old, new], removing index 0
                                    // leaves i at 0 for the second old entry.
                                    i--;
                                }
                            }
                            // A uid whose every task expired is dropped, so the dictionary does
                            // not keep empty lists.
                            if (trackedTasks.Count == 0)
                            {
                                _tasks.Remove(objectUid);
                            }
                        }
                    }
                    return;
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(lockedTasks);
                }
            }
        }        

        //
        // Summary:
        //     Finishes a transaction. Updates the registry with newly created tasks.
        //
        // Parameters:
        //   transaction:
        //     A transaction.
        //
        //   resultingTasks:
        //     The result of the transaction for which it synchronizes.
        private void CompleteTransaction(Transaction transaction, ICollection<EvteTo.VimAutomation.Sdk.Interop.V1.Task.TaskInterop> resultingTasks)
        {
            try
            {
                if (transaction == null)
                {
                    throw new ArgumentNullException("transaction");
                }
                // A null collection records nothing, but finally still releases the lock.
                if (resultingTasks == null)
                {
                    return;
                }
                List<TrackedTask> trackedTasks;
                _tasks.TryGetValue(transaction.AffectedObjectUid, out trackedTasks);
                // The uid's list may be gone, removed by pruning, so it is created on first use.
                if (trackedTasks == null)
                {
                    trackedTasks = (_tasks[transaction.AffectedObjectUid] = new List<TrackedTask>());
                }
                foreach (EvteTo.VimAutomation.Sdk.Interop.V1.Task.TaskInterop task in resultingTasks)
                {
                    // Null entries in the collection are skipped.
                    if (task != null)
                    {
                        bool alreadyTracked = false;
                        foreach (var taskInList in trackedTasks)
                        {
                            // A task already tracked by Uid only has its time refreshed, so
                            // duplicates are never added and its 300-second window restarts.
                            if (taskInList.Task.Uid == task.Uid)
                            {
                                taskInList.UpdateTimeToNow();
                                alreadyTracked = true;
                                break;
                            }
                        }
                        if (!alreadyTracked)
                        {
                            trackedTasks.Add(new TrackedTask(task, System.DateTime.Now));
                        }
                    }
                }
            }
            finally
            {
                // Releases the lock taken in BeginTransaction even if recording throws.
                Monitor.Exit(_tasks);
            }
        }
        
        //
        // Summary:
        //     Called when a transaction is aborted.
        //     Unlocks the registry without updating it.
        private void CancelTransaction()
        {
            // Exits the lock held since BeginTransaction; Transaction.Cancel's flag keeps this
            // from running twice, which would throw once the thread no longer owns the lock.
            Monitor.Exit(_tasks);
        }
        
        //
        // Summary:
        //     Wait and return when all conflicting tasks are finished.
        //
        // Parameters:
        //   affectedObjectUid:
        //     The affected object uid.
        private void WaitForConflictingTasks(string affectedObjectUid)
        {
            bool lockTaken = false;
            List<TrackedTask> list;
            Dictionary<string, List<TrackedTask>> lockedTasks = null;
            try
            {
                Monitor.Enter(lockedTasks = _tasks, ref lockTaken);
                // Copies the list under the lock so the wait below works on a fixed snapshot while
                // other threads change the registry.
                list = (_tasks.ContainsKey(affectedObjectUid) ? new List<TrackedTask>(_tasks[affectedObjectUid]) : new List<TrackedTask>());
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(lockedTasks);
                }
            }
            // Waits with no lock held, so other threads can finish their transactions; the
            // progress callback ignores every update.
            CoreServiceFactory.CoreService.TaskService.WaitForTask(list.ConvertAll((TrackedTask task) => task.Task),
                new EvteTo.VimAutomation.Sdk.Interop.V1.Task.ProgressCallback((progressTask, state, isCompleted) => { }));
            bool lockTaken2 = false;
            try
            {
                Monitor.Enter(lockedTasks = _tasks, ref lockTaken2);
                // Removes by Uid only the tasks that were waited on; tasks added for this uid
                // during the wait stay, so BeginTransaction sees them and loops.
                if (_tasks.ContainsKey(affectedObjectUid))
                {
                    var tasklist = _tasks[affectedObjectUid];
                    foreach (var taskInL in list)
                    {
                        for (int i = 0; i < tasklist.Count; i++)
                        {
                            if (taskInL.Task.Uid == tasklist[i].Task.Uid)
                            {
                                tasklist.RemoveAt(i);
                                i--;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken2)
                {
                    Monitor.Exit(lockedTasks);
                }
            }
        }

        // Summary:
        //     Registry of currently running tasks.
        //     Tasks are grouped by the affected object.
        //     Must be locked when accessed.
        private readonly Dictionary<string, List<TrackedTask>> _tasks = new Dictionary<string, List<TrackedTask>>();

        // Summary:
        //     Transaction-like object for safe completing and aborting of sessions
        //     with the ConflictingTaskTracker.
        public class Transaction : IDisposable
        {
            public string AffectedObjectUid { get { return _affectedObjectUid; } }

            /// <summary>
            /// Internal so only the tracker creates it, while the calling thread holds the lock
            /// this object then owns.
            /// </summary>
            internal Transaction(ConflictingTaskTracker tracker, string affectedObjectUid)
            {
                if (tracker == null)
                {
                    throw new ArgumentNullException("tracker");
                }
                if (affectedObjectUid == null)
                {
                    throw new ArgumentNullException("affectedObjectUid");
                }
                _tracker = tracker;
                _affectedObjectUid = affectedObjectUid;
            }

            /// <summary>
            /// Sets the flag before releasing so a later Dispose, such as at the end of a using
            /// block, does not exit the lock again; call at most once, since each call exits the
            /// monitor.
            /// </summary>
            public void Complete(ICollection<EvteTo.VimAutomation.Sdk.Interop.V1.Task.TaskInterop> resultingTasks)
            {
                _supressCancel = true;
                _tracker.CompleteTransaction(this, resultingTasks);
            }

            public void Complete(EvteTo.VimAutomation.Sdk.Interop.V1.Task.TaskInterop resultingTask)
            {
                // A null task becomes a null collection, which releases the lock without recording
                // anything.
                Complete(resultingTask==null?null: new[]{resultingTask});
            }

            public void Dispose()
            {
                // Disposing an uncompleted transaction releases the lock unchanged, so a using
                // block frees it even when the operation throws.
                Cancel();
            }

            public void Cancel()
            {
                if (!_supressCancel)
                {
                    _tracker.CancelTransaction();
                    _supressCancel = true;
                }
            }

            private readonly ConflictingTaskTracker _tracker;
            private readonly string _affectedObjectUid;
            /// <summary>
            /// Set by Complete or the first Cancel; once true, Cancel does nothing.
            /// </summary>
            private bool _supressCancel;
        }

        //
        // Summary:
        //     Simple structure of task and time
        private class TrackedTask
        {
            public EvteTo.VimAutomation.Sdk.Interop.V1.Task.TaskInterop Task { get; private set; }
            /// <summary>
            /// When the task was recorded or last refreshed by a completed transaction; pruning
            /// compares it with the 300-second cutoff.
            /// </summary>
            public System.DateTime Time { get; private set; }
            public TrackedTask(EvteTo.VimAutomation.Sdk.Interop.V1.Task.TaskInterop task, System.DateTime time)
            {
                if (task == null)
                {
                    throw new System.ArgumentNullException("task");
                }
                Task = task;
                Time = time;
            }
            public void UpdateTimeToNow()
            {
                Time = DateTime.Now;
            }

            /// <summary>
            /// Unwraps the tracked task in the shape of a Converter from TrackedTask to
            /// TaskInterop.
            /// </summary>
            public static EvteTo.VimAutomation.Sdk.Interop.V1.Task.TaskInterop ConvertToSdkTask(TrackedTask trackedTask)
            {
                return trackedTask.Task;
            }
        }
    }
}
