using System;
using System.Linq;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// Base type for task extension requests.
    /// </summary>
    public class TaskRequestBase : Entity
    {
        /// <summary>
        /// CreatedTime and TimeoutDate are non-nullable, so if they are absent they read as
        /// DateTime's default value.
        /// </summary>
        private DateTime _createdTime;
        private DateTime _timeoutDate;
        private string _timeoutAction;
        private Reference _organization;
        private Reference _user;
        private Reference _taskOwner;        

        /// <summary>
        /// Internal constructor used when the request comes from a server response; the base
        /// constructor fills only the inherited members.
        /// </summary>
        internal TaskRequestBase(Schema.TaskRequestBaseType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            this.PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Copies the base members first, then the request fields, then signals the update, in the
        /// same order as the other views.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {            
            base.PopulateFromSchemaObject(schemaObjectData, client);
            Schema.TaskRequestBaseType typedResult = (Schema.TaskRequestBaseType)schemaObjectData;
            this._createdTime = typedResult.createdTime;
            this._timeoutDate = typedResult.timeoutDate;
            // TimeoutAction is copied as free text; the documented rollback, abort and fail values
            // are not enforced on either path.
            this._timeoutAction = typedResult.timeoutAction;
            // Organization, User and TaskOwner go through the shared converter; what an absent
            // element becomes depends on it.
            this._organization = (Reference)SchemaConvertable.ConvertFromSchemaObject<Reference>(typedResult.Organization, client);
            this._user = (Reference)SchemaConvertable.ConvertFromSchemaObject<Reference>(typedResult.User, client);
            this._taskOwner = (Reference)SchemaConvertable.ConvertFromSchemaObject<Reference>(typedResult.TaskOwner, client);
            // Runs after all fields are assigned, so the update hook never sees a partly filled
            // request.
            this.AfterUpdateFromServer();
        }

        /// <summary>
        ///  Constructor, given an href.
        /// </summary>
        /// <param name="href"> href for the TaskRequestBase entity. </param>
        /// <param name="client">CloudClient instance. Used to make REST calls to the server.</param>
        public TaskRequestBase(string href, CloudClient client) : base(href, client) {}

        /// <summary>
        /// Constructor, creates an empty TaskRequestBase Entity object.
        /// </summary>
        public TaskRequestBase() : base() {}

        /// <summary>
        /// Gets or sets the creation date/time of a long running operation.
        /// </summary>
        public DateTime CreatedTime
        {
            get { return this._createdTime; }
            set { this._createdTime = value; }
        }

        /// <summary>
        /// Gets or sets the timeout date/time of an operation.
        /// </summary>
        public DateTime TimeoutDate
        {
            get { return this._timeoutDate; }
            set { this._timeoutDate = value; }
        }

        /// <summary>
        /// Gets or sets the action to take if the operation times out.
        /// </summary>
        /// <remarks>
        /// <para>Valid values are:</para>
        /// <list type="table">
        /// <listheader>
        ///     <term> value </term>
        ///     <term> meaning</term></listheader>
        /// <item>
        ///     <term> rollback </term>
        ///     <term> Performs a rollback on the operation and 
        /// reports a failure.</term></item>
        /// <item>
        ///     <term> abort </term>
        ///     <term> Cleanly aborts the operation and reports 
        /// a failure.</term></item>
        /// <item>
        ///     <term> fail </term>
        ///     <term> Reports a failure without perfoming 
        /// a rollback or cleaning up and aborting.</term></item>
        /// </list>
        /// </remarks>
        public string TimeoutAction
        {
            get { return this._timeoutAction; }
            set { this._timeoutAction = value; }
        }

        /// <summary> 
        /// Gets or sets a vCloud entity that represents the 
        /// organization associated with the operation.
        /// </summary>
        /// <remarks>
        /// This is the organization from which the original call
        /// that initiated the operation is received.
        /// </remarks>
        public Reference Organization
        {
            get { return this._organization; }
            set { this._organization = value; }
        }

        /// <summary>
        /// Gets or sets a vCloud entity that represents the user 
        /// associated with the operation.
        /// </summary>
        public Reference User
        {
            get { return this._user; }
            set { this._user = value; }
        }

        /// <summary>
        /// Gets or sets a vCloud entity representing the owner for 
        /// the task associated with the operation.
        /// </summary>
        public Reference TaskOwner
        {
            get { return this._taskOwner; }
            set { this._taskOwner = value; }
        }



        /// <summary>
        /// Returns the underlying schema object.
        /// </summary>
        /// <returns></returns>
        internal override object GetSchemaObject()
        {
            // Builds the base schema type, so a subclass's own fields are not included unless it
            // overrides this method.
            Schema.TaskRequestBaseType schemaObject = new Schema.TaskRequestBaseType();
            schemaObject.id = this.Id;
            // The dates are always written; an unset date goes out as DateTime's default value
            // rather than being left out.
            schemaObject.timeoutDate = this.TimeoutDate;
            schemaObject.createdTime = this.CreatedTime;
            schemaObject.name = this.Name;
            schemaObject.type = this.Type;
            schemaObject.operationKey = this.OperationKey;
            schemaObject.href = this.Href;
            schemaObject.timeoutAction = this.TimeoutAction;
            // Unknown attributes are carried through so that round trips keep them.
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr;
            if ((this.VCloudExtension != null))
            {
                schemaObject.VCloudExtension = new Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1))
                {
                    schemaObject.VCloudExtension[i] = ((Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            if ((this.Link != null))
            {
                schemaObject.Link = new Schema.LinkType[this.Link.Length];
                for (int i = 0; (i < this.Link.Length); i = (i + 1))
                {
                    schemaObject.Link[i] = ((Schema.LinkType)(this.Link[i].GetSchemaObject()));
                }
            }
            // Description is copied even when null, while Tasks and the references below are added
            // only when present.
            schemaObject.Description = this.Description;
            if ((this.Tasks != null))
            {
                schemaObject.Tasks = ((Schema.TasksInProgressType)(this.Tasks.GetSchemaObject()));
            }
            // Null references are skipped, which leaves the matching schema element unset instead
            // of empty.
            if ((this.Organization != null))
            {
                schemaObject.Organization = ((Schema.ReferenceType)(this.Organization.GetSchemaObject()));
            }
            if ((this.User != null))
            {
                schemaObject.User = ((Schema.ReferenceType)(this.User.GetSchemaObject()));
            }
            if ((this.TaskOwner != null))
            {
                schemaObject.TaskOwner = ((Schema.ReferenceType)(this.TaskOwner.GetSchemaObject()));
            }            

            return schemaObject;
        }
    }
}
