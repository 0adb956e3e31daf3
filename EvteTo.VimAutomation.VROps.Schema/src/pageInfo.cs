/*
 * Carries three paging counters as integer child elements of a pageInfo root, read and written by
 * XmlSerializer with no checks between them.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("pageInfo", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class pageInfo {
        
        /// <summary>
        /// The fields are value types, so all three elements are always written: an unset counter
        /// goes out as 0, and a missing element on read leaves 0.
        /// </summary>
        private int totalCountField;
        
        private int pageField;
        
        private int pageSizeField;
        
        public int totalCount {
            get {
                return this.totalCountField;
            }
            set {
                this.totalCountField = value;
            }
        }
        
        /// <summary>
        /// Negative values are stored and written as given.
        /// </summary>
        public int page {
            get {
                return this.pageField;
            }
            set {
                this.pageField = value;
            }
        }
        
        public int pageSize {
            get {
                return this.pageSizeField;
            }
            set {
                this.pageSizeField = value;
            }
        }
    }
}
