namespace EvteTo.VimAutomation.Cloud.Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("AdminOrg", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class AdminOrgType : OrgType {
        
        private CatalogsListType catalogsField;
        
        private GroupsListType groupsField;
        
        private NetworksType networksField;
        
        private OrgAssociationsType orgAssociationsField;
        
        private OrgSettingsType settingsField;
        
        private UsersListType usersField;
        
        private VdcsType vdcsField;
        
        public CatalogsListType Catalogs {
            get {
                return this.catalogsField;
            }
            set {
                this.catalogsField = value;
            }
        }
        
        public GroupsListType Groups {
            get {
                return this.groupsField;
            }
            set {
                this.groupsField = value;
            }
        }
        
        public NetworksType Networks {
            get {
                return this.networksField;
            }
            set {
                this.networksField = value;
            }
        }
        
        public OrgAssociationsType OrgAssociations {
            get {
                return this.orgAssociationsField;
            }
            set {
                this.orgAssociationsField = value;
            }
        }
        
        public OrgSettingsType Settings {
            get {
                return this.settingsField;
            }
            set {
                this.settingsField = value;
            }
        }
        
        public UsersListType Users {
            get {
                return this.usersField;
            }
            set {
                this.usersField = value;
            }
        }
        
        public VdcsType Vdcs {
            get {
                return this.vdcsField;
            }
            set {
                this.vdcsField = value;
            }
        }
    }
}
