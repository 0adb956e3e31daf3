/*
 * Binds an authToken element holding a token string, a long validity value and an expiresAt
 * string. All three are stored without any parsing or checks.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("authToken", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class authToken {
        
        /// <summary>
        /// The token is held as a plain string. The class does not encode, mask or clear it.
        /// </summary>
        private string tokenField;
        
        /// <summary>
        /// validity has no Specified flag, so it is always written and reads as 0 when absent.
        /// expiresAt is stored unparsed, so callers must parse it before comparing it with a clock.
        /// </summary>
        private long validityField;
        
        private string expiresAtField;
        
        public string token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
            }
        }
        
        public long validity {
            get {
                return this.validityField;
            }
            set {
                this.validityField = value;
            }
        }
        
        public string expiresAt {
            get {
                return this.expiresAtField;
            }
            set {
                this.expiresAtField = value;
            }
        }
    }
}
