using System;

namespace EvteTo.VimAutomation.Cloud.Views {
    /// <summary>
    /// Represents an audit event in vCloud Director.
    /// </summary>
    public class AuditEvent : Entity {
        private string _eventType;
        private string _serviceNamespace;
        private DateTime _timeStamp;
        private bool _success;
        private Reference _org;
        private Reference _owner;
        private Reference _user;
        private string _details;

        /// <summary>
        /// Internal constructor for a view built from a server response rather than fetched by
        /// href.
        /// </summary>
        internal AuditEvent(EvteTo.VimAutomation.Cloud.Schema.AuditEventType schemaObject, CloudClient client)
            : base(schemaObject, client) {
            PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Copies every schema field on each call, so a refresh through UpdateViewData overwrites
        /// any local edits.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            Schema.AuditEventType typedResult = (Schema.AuditEventType)schemaObjectData;
            this._eventType = typedResult.eventType;
            this._serviceNamespace = typedResult.serviceNamespace;
            // TimeStamp is a non-nullable DateTime, so an event without one reads as DateTime's
            // default value rather than as missing.
            this._timeStamp = typedResult.timeStamp;
            this._success = typedResult.success;
            // Org, Owner and User go through the shared converter; what they become when the
            // schema element is absent depends on that converter.
            this._org = (Reference)SchemaConvertable.ConvertFromSchemaObject<Reference>(typedResult.Org, client);
            this._owner = (Reference)SchemaConvertable.ConvertFromSchemaObject<Reference>(typedResult.Owner, client);
            this._user = (Reference)SchemaConvertable.ConvertFromSchemaObject<Reference>(typedResult.User, client);
            this._details = typedResult.Details;
            // Called only after every field has been assigned, so any hook it triggers sees the
            // complete event.
            this.AfterUpdateFromServer();
        }

        /// <summary>
        /// Creates a new AuditEvent instance with the specified href
        /// and client objects.
        /// </summary>
        /// <param name="href">Href string for the evet.</param>
        /// <param name="client">CloudClient object used to fetch the view.</param>
        public AuditEvent(string href, CloudClient client)
            : base(href, client) {
        }

        /// <summary>
        /// Creates a new empty AuditEvent instance.
        /// </summary>
        public AuditEvent() {
        }

        /// <summary>
        /// Gets or sets the event type for the audit event.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Examples of event types include login, logout, store container
        /// creation and store object creation.
        /// </para>
        /// </remarks>
        public string EventType {
            get {
                return this._eventType;
            }
            set {
                this._eventType = value;
            }
        }

        /// <summary>
        /// Gets or sets the service namespace for the audit event.
        /// </summary>
        public string ServiceNamespace {
            get {
                return this._serviceNamespace;
            }
            set {
                this._serviceNamespace = value;
            }
        }

        /// <summary>
        /// Gets or sets the time at which the audit event ocurred.
        /// </summary>
        public DateTime TimeStamp {
            get {
                return this._timeStamp;
            }
            set {
                this._timeStamp = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the event the
        /// audit event record represents succeeded.
        /// </summary>
        public bool Success {
            get {
                return this._success;
            }
            set {
                this._success = value;
            }
        }

        /// <summary>
        /// Gets or sets the organization that the event the
        /// audit event record represents targeted.
        /// </summary>
        public Reference Org {
            get {
                return this._org;
            }
            set {
                this._org = value;
            }
        }

        /// <summary>
        /// Gets or sets the owner that the event the
        /// audit event record represents targeted.
        /// </summary>
        public Reference Owner {
            get {
                return this._owner;
            }
            set {
                this._owner = value;
            }
        }

        /// <summary>
        /// Gets or sets the user that the event the
        /// audit event record represents targeted.
        /// </summary>
        public Reference User {
            get {
                return this._user;
            }
            set {
                this._user = value;
            }
        }

        /// <summary>
        /// Gets an XML blob of all operation parameters associated with the
        /// audit event.
        /// </summary>
        public string Details {
            get {
                return this._details;
            }
            set {
                this._details = value;
            }
        }

        internal override object GetSchemaObject() {
            EvteTo.VimAutomation.Cloud.Schema.AuditEventType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.AuditEventType();
            // The inherited identity fields are copied by hand here because this schema type is
            // built directly rather than from the base view.
            schemaObject.id = this.Id;
            schemaObject.timeStamp = this.TimeStamp;
            schemaObject.name = this.Name;
            schemaObject.serviceNamespace = this.ServiceNamespace;
            schemaObject.eventType = this.EventType;
            schemaObject.type = this.Type;
            schemaObject.success = this.Success;
            schemaObject.operationKey = this.OperationKey;
            schemaObject.href = this.Href;
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr;
            // Extensions and links are converted element by element; a null array stays null, and
            // a null element would throw.
            if ((this.VCloudExtension != null)) {
                schemaObject.VCloudExtension = new Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1)) {
                    schemaObject.VCloudExtension[i] = ((Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            if ((this.Link != null)) {
                schemaObject.Link = new Schema.LinkType[this.Link.Length];
                for (int i = 0; (i < this.Link.Length); i = (i + 1)) {
                    schemaObject.Link[i] = ((Schema.LinkType)(this.Link[i].GetSchemaObject()));
                }
            }
            schemaObject.Description = this.Description;
            // Tasks is copied only when present, so an event without in-progress tasks sends no
            // Tasks element.
            if ((this.Tasks != null)) {
                schemaObject.Tasks = ((Schema.TasksInProgressType)(this.Tasks.GetSchemaObject()));
            }
            // Null references are skipped rather than converted, which leaves the schema element
            // unset.
            if ((this.Org != null)) {
                schemaObject.Org = ((Schema.ReferenceType)(this.Org.GetSchemaObject()));
            }
            if ((this.Owner != null)) {
                schemaObject.Owner = ((Schema.ReferenceType)(this.Owner.GetSchemaObject()));
            }
            if ((this.User != null)) {
                schemaObject.User = ((Schema.ReferenceType)(this.User.GetSchemaObject()));
            }
            schemaObject.Details = this.Details;

            return schemaObject;
        }

        /// <summary>
        /// Refreshes the data in this view by querying the server.
        /// </summary>
        /// <returns/>
        /// <exception cref="T:EvteTo.VimAutomation.Cloud.Views.CloudException"><para>
        /// if the view data has been modified on the server since
        /// last update.
        ///  </para></exception>
        public override void UpdateViewData() {
            // The fetch and the repopulate are kept apart so that only the REST call's failures
            // are converted into the client's exception type.
            Schema.AuditEventType schemaObject;
            try {
                // The current href is resolved through GetHref at call time, not taken from the
                // Href field directly.
                schemaObject = this.Client.RestClient.GetForObject<Schema.AuditEventType>(this.GetHref());
            } catch (Exception exc) {
                // Every failure, transport or parsing, goes through ExceptionUtil so callers see
                // one exception family.
                throw ExceptionUtil.ConvertException(exc, this.Client);
            }

            // Runs only when the GET succeeds, so a failed refresh leaves the existing data
            // unchanged.
            PopulateFromSchemaObject(schemaObject, this.Client);
        }
    }
}
