/*
 * Represents a group entity and keeps it in step with the server over REST.
 * PopulateFromSchemaObject fills the base entity data, then the group's source name, user list,
 * provider type and role. UpdateViewData reloads this instance with GET. UpdateServerData sends
 * the current values with PUT through GetSchemaObject and returns a new Group built from the
 * reply. Delete removes the resource at Href. Each REST failure is rethrown as the exception
 * ExceptionUtil.ConvertException returns.
 */
using System.Xml;
using Spring.Rest.Client;
using Spring.Rest.Client.Support;
using Spring.Http;
using Spring.Http.Converters.Xml;
using Schema = EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;
using System;

namespace EvteTo.VimAutomation.Cloud.Views
{
    using EntityType = EvteTo.VimAutomation.Cloud.Schema.EntityType;
    using GroupType = EvteTo.VimAutomation.Cloud.Schema.GroupType;
    using LinkType = EvteTo.VimAutomation.Cloud.Schema.LinkType;
    using OperationKeyType = EvteTo.VimAutomation.Cloud.Schema.OperationKeyType;
    using ReferenceType = EvteTo.VimAutomation.Cloud.Schema.ReferenceType;
    using ResourceType = EvteTo.VimAutomation.Cloud.Schema.ResourceType;
    using TasksInProgressType = EvteTo.VimAutomation.Cloud.Schema.TasksInProgressType;
    using UsersListType = EvteTo.VimAutomation.Cloud.Schema.UsersListType;
    using VCloudExtensibleType = EvteTo.VimAutomation.Cloud.Schema.VCloudExtensibleType;
    using VCloudExtensionType = EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType;

    public class Group : Entity
    {
        private string _nameInSource;
        private UsersList _usersList;
        private string _providerType;
        private Reference _role;
        /// <summary>
        /// Wraps a server response: the base receives the same schema object, then the group fields
        /// are filled from it.
        /// </summary>
        internal Group(GroupType schemaObject, CloudClient client) : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);

            GroupType schemaObject = (GroupType) schemaObjectData;
            _nameInSource = schemaObject.NameInSource;
            // The user list and the role are wrapped as view objects bound to the same client. The
            // two strings are copied as they are.
            _usersList = schemaObject.UsersList.ConvertFromSchemaObject<UsersList>(client);
            _providerType = schemaObject.ProviderType;
            _role = schemaObject.Role.ConvertFromSchemaObject<Reference>(client);
            // Called only after every group field is set, so it runs against the complete
            // refreshed state.
            AfterUpdateFromServer();
        }
        /// <summary>
        /// Knows only its href; the group fields stay null until UpdateViewData loads them.
        /// </summary>
        public Group(string href, CloudClient client): base(href, client)
        {
        }
        /// <summary>
        /// Empty group for client-side construction, with every field null.
        /// </summary>
        public Group()
        {
        }
        public string NameInSource
        {
            get { return _nameInSource; }
            set { _nameInSource = value; }
        }
        public UsersList UsersList
        {
            get { return _usersList; }
            set { _usersList = value; }
        }
        public string ProviderType
        {
            get { return _providerType; }
            set { _providerType = value; }
        }
        public Reference Role
        {
            get { return _role; }
            set { _role = value; }
        }
        /// <summary>
        /// Copies id, name, type, operationKey, href, AnyAttr, description and tasks from the
        /// Entity base before the group fields, so the PUT body carries the full entity.
        /// </summary>
        internal override object GetSchemaObject()
        {
            GroupType schemaObject = new GroupType();
            schemaObject.id = Id;
            schemaObject.name = Name;
            schemaObject.type = Type;
            schemaObject.operationKey = OperationKey;
            schemaObject.href = Href;
            schemaObject.AnyAttr = (XmlAttribute[]) AnyAttr;
            // Extensions and links are each rebuilt element by element into new arrays; a null
            // array stays unset.
            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                schemaObject.VCloudExtension[i] = (VCloudExtensionType) this.VCloudExtension[i].GetSchemaObject();
                }
            }
            if (this.Link != null)
            {
                schemaObject.Link = new LinkType[this.Link.Length];
                for (int i = 0; i < this.Link.Length; i++)
                {
                schemaObject.Link[i] = (LinkType) this.Link[i].GetSchemaObject();
                }
            }
            schemaObject.Description = Description;
            // Null tasks, user list and role are left unassigned rather than converted.
            if (Tasks != null)
                schemaObject.Tasks = (TasksInProgressType)Tasks.GetSchemaObject();
            schemaObject.NameInSource = NameInSource;
            if (this.UsersList != null)
            schemaObject.UsersList = (UsersListType) this.UsersList.GetSchemaObject();
            schemaObject.ProviderType = ProviderType;
            if (this.Role != null)
            schemaObject.Role = (ReferenceType) this.Role.GetSchemaObject();
            return schemaObject;
        }
        /// <summary>
        /// GET on GetHref(), then PopulateFromSchemaObject overwrites this instance's fields, so
        /// unsaved edits are lost.
        /// </summary>
        public override void UpdateViewData()
        {
            GroupType schemaObject;
            try {
                schemaObject = Client.RestClient.GetForObject<GroupType>(GetHref());
            } catch (Exception e) {
                throw ExceptionUtil.ConvertException(e, Client);
            }
            PopulateFromSchemaObject(schemaObject, Client);
        }
        /// <summary>
        /// Sends DELETE to Href. The local object keeps its fields and is not marked as deleted.
        /// </summary>
        public void Delete()
        {
            try {
                Client.RestClient.Delete(Href);
            } catch (Exception e) {
                throw ExceptionUtil.ConvertException(e, Client);
            }
        }
        /// <summary>
        /// The hook sees the built schema object before it is sent. The reply becomes a new Group,
        /// and this method does not repopulate this instance.
        /// </summary>
        public Group UpdateServerData()
        {
            GroupType schemaObject = (GroupType) GetSchemaObject();
            BeforeUpdateServerData(schemaObject);
            HttpEntityRequestCallback requestCallback = new HttpEntityRequestCallback(schemaObject, typeof(GroupType), Client.RestClient.MessageConverters);
            MessageConverterResponseExtractor<GroupType> responseExtractor = new MessageConverterResponseExtractor<GroupType>(Client.RestClient.MessageConverters);
            GroupType responseSchemaObject;
            try {
                responseSchemaObject = Client.RestClient.Execute<GroupType>(Href, HttpMethod.PUT, requestCallback, responseExtractor);
            } catch (Exception e) {
                throw ExceptionUtil.ConvertException(e, Client);
            }
            Group group = new Group(responseSchemaObject, Client);
            return group;
        }
    }
}
