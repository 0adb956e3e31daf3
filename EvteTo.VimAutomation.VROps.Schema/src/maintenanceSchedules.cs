/*
 * Lists maintenance schedules as repeated maintenanceSchedule elements directly under a
 * maintenanceSchedules root.
 */
namespace EvteTo.VimAutomation.VROps.Schema {
    using System.Xml;
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/")]
    [System.Xml.Serialization.XmlRootAttribute("maintenanceSchedules", Namespace="http://webservice.evteto.com/vRealizeOpsMgr/1.0/", IsNullable=false)]
    public class maintenanceSchedules {
        
        private maintenanceSchedule[] maintenanceScheduleField;
        
        /// <summary>
        /// Items appear without a wrapping element. When there are none, the array can be null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("maintenanceSchedule")]
        public maintenanceSchedule[] maintenanceSchedule {
            get {
                return this.maintenanceScheduleField;
            }
            set {
                this.maintenanceScheduleField = value;
            }
        }
    }
}
