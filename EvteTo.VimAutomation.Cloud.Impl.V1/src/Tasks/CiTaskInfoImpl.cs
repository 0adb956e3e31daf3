namespace EvteTo.VimAutomation.Cloud.Impl.V1.Tasks
{
    /// <summary>
    /// What the server tells about a finished task (its view), handed to the result converters
    /// of the cmdlets.
    /// </summary>
    internal class CiTaskInfoImpl
    {
        public CiTaskInfoImpl(Views.Task taskInfo)
        {
            TaskInfo = taskInfo;
        }

        /// <summary>
        /// The view of the task: its owner (the object it created or changed), operation, error.
        /// </summary>
        public Views.Task TaskInfo { get; private set; }
    }
}
