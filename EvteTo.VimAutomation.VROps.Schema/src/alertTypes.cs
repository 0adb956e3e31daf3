/*
 * A root wrapper whose only content is a repeated alertType element, read into an array of
 * alertType objects.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("alertTypes", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class alertTypes {
        
        private alertType[] alertTypeField;
        
        /// <summary>
        /// Unlike alerts and alertDefinitions, this root has no pageInfo member. Any paging
        /// information in the input would be skipped.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("alertType")]
        public alertType[] alertType {
            get {
                return this.alertTypeField;
            }
            set {
                this.alertTypeField = value;
            }
        }
    }
}
