using System;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Shared;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// A task of the cloud server. Built from the task's view (ViewData set) or from a query record
    /// (ViewData null); the cmdlet task info is attached through the client's task cache.
    /// </summary>
    internal class CITaskImpl : VersionedObjectImpl, CITaskInterop
    {
        #region Constructors
        /// <summary>
        /// From a query record: id, name, state and times are known, not the view.
        /// </summary>
        public CITaskImpl(string id, string name, CIClientImpl client, TaskState state, DateTime startTime, DateTime endTime)
        {
            Id = id;
            Name = name;
            Client = client;
            State = state;
            StartTime = startTime;
            EndTime = endTime;
            PercentComplete = (state == TaskState.Done || state == TaskState.Error) ? 100 : 0;
            Uid = DistinguishedName.AppendRdn(client.ConnectionId, "CITask", id);
        }

        /// <summary>
        /// From the task's view.
        /// </summary>
        public CITaskImpl(Views.Task view, CIClientImpl client)
            : this(view.Id, view.Name ?? view.OperationName, client, EnumConvertionUtil.ConvertToTaskStatus(view.Status),
                     DateTime.Now, DateTime.Now)
        {
            ViewData = view;
            Description = view.Description ?? view.OperationName;
            if (view.Progress.HasValue)
            {
                PercentComplete = view.Progress.Value;
            }
        }
        #endregion

        #region Properties
        public CIClientImpl Client { get; private set; }

        public string Id { get; private set; }

        public string Uid { get; private set; }

        public string Name { get; private set; }

        public string Description { get; private set; }

        public float PercentComplete { get; private set; }

        public TaskState State { get; private set; }

        public DateTime StartTime { get; private set; }

        public DateTime EndTime { get; private set; }

        /// <summary>
        /// The view of the task; null when built from a query record.
        /// </summary>
        public Views.Task ViewData { get; private set; }

        /// <summary>
        /// True when the server offers the cancel action on the task.
        /// </summary>
        public bool IsCancelable
        {
            get
            {
                if (ViewData == null || ViewData.Link == null)
                {
                    return false;
                }
                foreach (Views.Link link in ViewData.Link)
                {
                    if (link.Href != null && link.Href.EndsWith("/action/cancel", StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public CmdletTaskInfo CmdletTaskInfo { get; set; }
        #endregion

        public override string ToString()
        {
            return Name;
        }
    }
}
