using Spring.Rest.Client;
using Spring.Rest.Client.Support;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// Specifies the attributes used by vCD to query the LDAP org for group information for import.
    /// </summary>
    public class LdapGroupAttributes : Resource
    {

        ///<summary>
        /// Constructor that takes a schema object and vCloud Director server. Used internally only.
        ///</summary>
        /// <param name="schemaObject">The underlying schema object</param>
        /// <param name="client">The vCloud Director client to use</param>
        internal LdapGroupAttributes(LdapGroupAttributesType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            // The base class sets the href and links, and this call copies the group attribute
            // names.
            PopulateFromSchemaObject(schemaObject, client);
        }
        /// <summary>
        /// Rebuild this object from the specified schema object.
        /// </summary>
        ///
        /// <param name="schemaObjectData">
        /// schema object data. Must be of type
        /// <see cref="LdapGroupAttributesType"/>.
        /// </param>
        /// <param name="client">The client to use to interact with the server</param>
        ///
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            LdapGroupAttributesType ldapGroupAttribute = (LdapGroupAttributesType)schemaObjectData;
            // All six attribute names are plain strings, so a missing element becomes null, and a
            // null ObjectClass falls back to the server's groupOfNames default.
            _objectClass = ldapGroupAttribute.ObjectClass;
            _objectIdentifier = ldapGroupAttribute.ObjectIdentifier;
            _groupName = ldapGroupAttribute.GroupName;
            // Membership holds the name of the directory attribute, not the member list itself,
            // because it is copied and sent as a single string.
            _membership = ldapGroupAttribute.Membership;
            _membershipIdentifier = ldapGroupAttribute.MembershipIdentifier;
            // BackLinkIdentifier names an attribute on the user side, while MembershipIdentifier
            // names one on the group side, so the two are not interchangeable.
            _backLinkIdentifier = ldapGroupAttribute.BackLinkIdentifier;
            AfterUpdateFromServer();
        }


        /// <summary>
        /// Constructor that takes a url associated with the resource and
        /// the client object through which the server can be interacted with.
        ///</summary>
        public LdapGroupAttributes(string href, CloudClient client)
            :
            base(href, client)
        {
        }

        /// <summary>
        /// Default constructor.
        ///</summary>
        public LdapGroupAttributes() { }

        private string _objectClass;

        /// <summary>
        /// Gets or sets the objectClass.
        /// </summary>
        /// <remarks>
        /// The object class name to restrict the search in the directory service when importing from LDAP using the attributes above.
        /// 
        /// The possible values are <code>groupOfNames</code>, <code>group-of-names</code> and <code>groupOfUniqueNames</code>
        ///
        /// If no class is specified, <code>groupOfNames</code> is the default behavior.
        /// </remarks>
        public string ObjectClass
        {
            get
            {
                return _objectClass;
            }
            set
            {
                _objectClass = value;
            }
        }

        private string _objectIdentifier;

        /// <summary>
        /// Gets or sets the objectIdentifier.
        /// </summary>
        /// <remarks>
        /// The directory server (Open LDAP, ActiveDirectory or generic) attribute which uniquely identifies a group in that 
        /// directory service. vCD chooses this value as the right one if there is a conflict.
        /// </remarks>
        public string ObjectIdentifier
        {
            get
            {
                return _objectIdentifier;
            }
            set
            {
                _objectIdentifier = value;
            }
        }

        private string _groupName;

        /// <summary>
        /// Gets or sets the groupName.
        /// </summary>
        /// <remarks>
        /// The vCD group name. This can be different from the actual group name stored in the directory service (AD, Open LDAP).
        /// </remarks>
        public string GroupName
        {
            get
            {
                return _groupName;
            }
            set
            {
                _groupName = value;
            }
        }

        private string _membership;

        /// <summary>
        /// Gets or sets the memberShip.
        /// </summary>
        /// <remarks>
        /// The list of members of this group.
        /// </remarks>
        public string Membership
        {
            get
            {
                return _membership;
            }
            set
            {
                _membership = value;
            }
        }

        private string _membershipIdentifier;

        /// <summary>
        /// Gets or sets the membershipIdentifier.
        /// </summary>
        /// <remarks>
        /// The unique ID of each member in the membership chain. The ObjectIdentifier attribute defined above identifies a user in the
        /// same search base.
        /// 
        /// If the model is different from the original vCD membership model, the scripting step must be purposefully designed. Refer
        /// to OpenLdapCustom.groovy used to translate (map) attributes of Open LDAP to vCD model.
        /// </remarks>
        public string MembershipIdentifier
        {
            get
            {
                return _membershipIdentifier;
            }
            set
            {
                _membershipIdentifier = value;
            }
        }

        private string _backLinkIdentifier;

        /// <summary>
        /// Gets or sets the backLinkIdentifier.
        /// </summary>
        /// <remarks>
        /// The attribute of the user object that holds membership information. Usually this attribute is implicitly associated to 
        /// directory users.
        /// </remarks>
        public string BackLinkIdentifier
        {
            get
            {
                return _backLinkIdentifier;
            }
            set
            {
                _backLinkIdentifier = value;
            }
        }

        /// <summary>
        /// Rebuild the underlying REST schema object based on the current state of this object.
        ///</summary>
        /// <returns>The REST schema object</returns>
        internal override object GetSchemaObject()
        {
            LdapGroupAttributesType schemaObject = new LdapGroupAttributesType
            {
            }
            ;
            // Type and href are written back so the server can tell which resource this body
            // belongs to.
            schemaObject.type = Type;
            schemaObject.href = Href;
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])AnyAttr;
            if (VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[VCloudExtension.Length];
                for (int i = 0; i < VCloudExtension.Length; ++i)
                {
                    schemaObject.VCloudExtension[i] = (VCloudExtensionType)VCloudExtension[i].GetSchemaObject();
                }
            }
            // Links go out only when present, so a null Link writes no element, while an empty
            // array writes an empty one.
            if (Link != null)
            {
                schemaObject.Link = new LinkType[Link.Length];
                for (int i = 0; i < Link.Length; ++i)
                {
                    schemaObject.Link[i] = (LinkType)Link[i].GetSchemaObject();
                }
            }
            // Every attribute is sent even when it is null, and null values leave their elements
            // out of the XML.
            schemaObject.ObjectClass = ObjectClass;
            schemaObject.ObjectIdentifier = ObjectIdentifier;
            schemaObject.GroupName = GroupName;
            schemaObject.Membership = Membership;
            schemaObject.MembershipIdentifier = MembershipIdentifier;
            schemaObject.BackLinkIdentifier = BackLinkIdentifier;
            return schemaObject;
        }
    }
}
