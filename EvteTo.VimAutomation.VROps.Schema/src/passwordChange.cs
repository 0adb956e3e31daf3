/*
 * Carries an id with a current and a new password as three string child elements under a
 * passwordChange root, for XmlSerializer to write or read.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("passwordChange", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class passwordChange {
        
        /// <summary>
        /// Each field is a string, so a null value is left out of the output entirely, and a
        /// missing element on read leaves the field null.
        /// </summary>
        private string idField;
        
        private string currentPasswordField;
        
        private string newPasswordField;
        
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string currentPassword {
            get {
                return this.currentPasswordField;
            }
            set {
                this.currentPasswordField = value;
            }
        }
        
        /// <summary>
        /// No length or format rule is applied here.
        /// </summary>
        public string newPassword {
            get {
                return this.newPasswordField;
            }
            set {
                this.newPasswordField = value;
            }
        }
    }
}
