/*
 * Converts a list of task statuses between wire form and an array of TaskStatus views. Reading
 * wraps each wire taskStatus with FromSchemaObject and this view's Client. Writing unwraps each
 * view with ViewBase.ToSchemaObject into a newly created wire list. Each element's XML content
 * passes through unchanged, as it does in TaskStatus.
 */
using System;
using System.Xml;
using Spring.Rest.Client;

namespace EvteTo.VimAutomation.VROps.Views {
    /// <summary>
    /// List of taskStatus items.
    /// </summary>
    [SchemaTypeAttribute(typeof(EvteTo.VimAutomation.VROps.Schema.taskStatuses))]
    public class TaskStatuses : ViewBase {

        public TaskStatuses(IRestOperations client, EvteTo.VimAutomation.VROps.Schema.taskStatuses schemaObject) : base(client) {
            PopulateFromSchemaObject(schemaObject);
        }

        public TaskStatuses() {}

        protected void PopulateFromSchemaObject(EvteTo.VimAutomation.VROps.Schema.taskStatuses schemaObject) {
            base.PopulateFromSchemaObject(schemaObject);
            TaskStatus = ViewBase.ConvertArray(schemaObject.taskStatus,x=>FromSchemaObject<TaskStatus>(Client,x));
        }

        protected void PopulateSchemaObject(EvteTo.VimAutomation.VROps.Schema.taskStatuses schemaObject) {
            base.PopulateSchemaObject(schemaObject);
            schemaObject.taskStatus = ViewBase.ConvertArray(TaskStatus,ViewBase.ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.taskStatus>);
        }

        protected override object ToSchemaObject() {
            var _taskStatuses = new EvteTo.VimAutomation.VROps.Schema.taskStatuses();
            PopulateSchemaObject(_taskStatuses);
            return _taskStatuses;
        }

        /// <summary>
        /// The property has the same name as its element type. Where TaskStatus is used as a type
        /// argument inside this class, C# looks up only types there, so it still names the class.
        /// </summary>
        public TaskStatus[] TaskStatus {get;set;}
    }
}
