using System;

namespace EvteTo.VimAutomation.Cloud.Views {
    /// <summary>
    /// Represents the request body for an authorization check
    /// supplied to a proxy service.
    /// </summary>
    public class AuthorizationCheckParams : VCloudExtensible {
        /// <summary>
        /// The user whose request is being checked; it is null until it is set or read from the
        /// schema.
        /// </summary>
        private Reference _user;
        private string _httpMethod;
        private string _uRL;
        

        /// <summary>
        /// Internal constructor used when the check body comes from the server rather than being
        /// built by the caller.
        /// </summary>
        internal AuthorizationCheckParams(EvteTo.VimAutomation.Cloud.Schema.AuthorizationCheckParamsType schemaObject, CloudClient client)
            : base(schemaObject, client) {
            PopulateFromSchemaObject(schemaObject, client);
        }

        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            Schema.AuthorizationCheckParamsType typedResult = (Schema.AuthorizationCheckParamsType)schemaObjectData;
            // The user reference goes through the shared converter; HttpMethod and URL are copied
            // as plain strings with no validation of their values.
            this._user = (Reference)SchemaConvertable.ConvertFromSchemaObject<Reference>(typedResult.User, client);
            // The method is not checked against the documented GET, POST, PUT and DELETE; any
            // string passes both ways.
            this._httpMethod = typedResult.HttpMethod;
            this._uRL = typedResult.URL;
            this.AfterUpdateFromServer();
        }

        /// <summary>
        /// Creates a new type to represent the request body for an 
        /// authorization check supplied to a proxy service.
        /// </summary>
        public AuthorizationCheckParams() {}

        /// <summary>
        /// Gets or sets the vCloud entity reference to the user 
        /// attempting the operation.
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
        /// Gets or sets the HTTP method type the user is attempting 
        /// to perform.
        /// </summary>
        /// <remarks>
        /// <para>Valid values are: </para>
        /// <list type="table">
        /// <listheader>
        ///     <term> value </term>
        ///     <description> meaning </description></listheader>
        /// <item>
        ///     <term> GET </term>
        ///     <description> Indicates the user is performing a 
        /// retrieve operation on the object specified by the URL 
        /// entry property.</description></item>
        /// <item>
        ///     <term> POST </term>
        ///     <description> Indicates the user is performing a 
        /// create operation for the object that would be specified 
        /// by the URL entry property if the operation is being 
        /// authorized to complete.</description></item>
        /// <item>
        ///     <term> PUT </term>
        ///     <description> Indicates the user is performing an 
        /// update operation on the object specified by the URL 
        /// entry property.</description></item>
        /// <item>
        ///     <term> DELETE </term>
        ///     <description> Indicates the user is performing a 
        /// delete operation on the object specified by the URL 
        /// entry property.</description></item>
        /// </list>
        /// </remarks>
        public string HttpMethod {
            get {
                return this._httpMethod;
            }
            set {
                this._httpMethod = value;
            }
        }

        /// <summary>
        /// Gets or sets the RESTful URL of the object on which 
        /// the user is attempting to perform an operation.
        /// </summary>
        public string URL {
            get {
                return this._uRL;
            }
            set {
                this._uRL = value;
            }
        }

        internal override object GetSchemaObject() {
            EvteTo.VimAutomation.Cloud.Schema.AuthorizationCheckParamsType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.AuthorizationCheckParamsType();
            // Unknown XML attributes are carried over so that a round trip through this view does
            // not drop them.
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr;
            if ((this.VCloudExtension != null)) {
                schemaObject.VCloudExtension = new Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1)) {
                    schemaObject.VCloudExtension[i] = ((Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            // The User element is omitted when no user is set, rather than sent empty.
            if ((this.User != null)) {
                schemaObject.User = ((Schema.ReferenceType)(this.User.GetSchemaObject()));
            }
            // HttpMethod and URL are copied even when null, so unset values become absent
            // elements.
            schemaObject.HttpMethod = this.HttpMethod;
            schemaObject.URL = this.URL;

            return schemaObject;
        }
    }
    
    /// <summary>
    /// Represents the response to an authorization check made by a 
    /// proxy to service.
    /// </summary>
    public class AuthorizationCheckResponse : VCloudExtensible {
        /// <summary>
        /// This is nullable so it can tell "not specified" apart from an explicit false; a plain
        /// bool would turn a missing answer into a denial.
        /// </summary>
        private Nullable<bool> _isAuthorized;
        

        internal AuthorizationCheckResponse(EvteTo.VimAutomation.Cloud.Schema.AuthorizationCheckResponseType schemaObject, CloudClient client)
            : base(schemaObject, client) {
            PopulateFromSchemaObject(schemaObject, client);
        }

        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            Schema.AuthorizationCheckResponseType typedResult = (Schema.AuthorizationCheckResponseType)schemaObjectData;
            // When the flag is not specified the field keeps its earlier value instead of being
            // reset to null.
            if (typedResult.IsAuthorizedSpecified) {
                // For example, IsAuthorizedSpecified true with IsAuthorized false gives false;
                // with the flag false the field stays as it was.
                this._isAuthorized = new Nullable<bool>(typedResult.IsAuthorized);
            }
            this.AfterUpdateFromServer();
        }

        /// <summary>
        /// Creates a new type to represent the response to an 
        /// authorization check made by a 
        /// proxy to service.
        /// </summary>
        public AuthorizationCheckResponse() {}

        /// <summary>
        /// Gets or sets a value indicating whether or not the operation 
        /// is allowed.
        /// </summary>
        public Nullable<bool> IsAuthorized {
            get {
                return this._isAuthorized;
            }
            set {
                this._isAuthorized = value;
            }
        }

        internal override object GetSchemaObject() {
            EvteTo.VimAutomation.Cloud.Schema.AuthorizationCheckResponseType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.AuthorizationCheckResponseType();
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr;
            if ((this.VCloudExtension != null)) {
                schemaObject.VCloudExtension = new Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1)) {
                    schemaObject.VCloudExtension[i] = ((Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            // The Specified flag follows whether a value exists, so a null answer is left out of
            // the XML rather than sent as false.
            if ((this.IsAuthorized != null)) {
                // The cast is safe because the null check above guarantees that a value is
                // present.
                schemaObject.IsAuthorized = ((bool)(this.IsAuthorized));
                schemaObject.IsAuthorizedSpecified = true;
            }
            else {
                // This is set explicitly so that a reused or defaulted schema object never sends a
                // stale value.
                schemaObject.IsAuthorizedSpecified = false;
            }

            return schemaObject;
        }
    }
    
    /// <summary>
    /// Represents networks accessible to a proxy service. 
    /// </summary>
    public class AvailableNetworks : VCloudExtensible {
        /// <summary>
        /// A null array means no network list was received, which is different from an empty list.
        /// </summary>
        private Reference[] _network;
        

        internal AvailableNetworks(EvteTo.VimAutomation.Cloud.Schema.AvailableNetworksType schemaObject, CloudClient client)
            : base(schemaObject, client) {
            PopulateFromSchemaObject(schemaObject, client);
        }

        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            Schema.AvailableNetworksType typedResult = (Schema.AvailableNetworksType)schemaObjectData;
            // A missing Network list leaves the field as it was; an empty one gives a zero-length
            // array.
            if (typedResult.Network != null) {
                this._network = new Reference[typedResult.Network.Length];
                for (int i = 0; i < typedResult.Network.Length; i++) {
                    this._network[i] = (Reference)SchemaConvertable.ConvertFromSchemaObject<Reference>(typedResult.Network[i], client);
                }
            }
            this.AfterUpdateFromServer();
        }

        /// <summary>
        /// Creates a new type to represent networks accessible to a proxy 
        /// service. 
        /// </summary>
        public AvailableNetworks() {}

        /// <summary>
        /// Gets or sets a collection of VMWNetwork references.
        /// </summary>
        public Reference[] Network {
            get {
                return this._network;
            }
            set {
                this._network = value;
            }
        }

        internal override object GetSchemaObject() {
            EvteTo.VimAutomation.Cloud.Schema.AvailableNetworksType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.AvailableNetworksType();
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr;
            if ((this.VCloudExtension != null)) {
                schemaObject.VCloudExtension = new Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1)) {
                    schemaObject.VCloudExtension[i] = ((Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            // Each reference is converted in turn; a null entry in the array would throw here.
            if ((this.Network != null)) {
                schemaObject.Network = new Schema.ReferenceType[this.Network.Length];
                for (int i = 0; (i < this.Network.Length); i = (i + 1)) {
                    schemaObject.Network[i] = ((Schema.ReferenceType)(this.Network[i].GetSchemaObject()));
                }
            }

            return schemaObject;
        }
    }
}
