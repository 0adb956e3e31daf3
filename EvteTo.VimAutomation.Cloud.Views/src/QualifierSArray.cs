/*
 * Holds a string value on top of QualifierString and converts it to and from the qualifierSArray
 * schema type. Filling first runs QualifierString's version, which sets the qualifier. It then
 * stores the value in this class's own field before calling AfterUpdateFromServer. GetSchemaObject
 * takes the qualifier from the base and the value from here.
 */
namespace EvteTo.VimAutomation.Cloud.Views {
    //
    // This file was automatically generated.
    //

    using System.Xml;

    #line 381 "pscloudconventions.xsl"
    #line 52 "viewconventions.xsl"
    #line 17 "pscloudconventions.xsl"
    public class QualifierSArray : 
        #line 55 "viewconventions.xsl"
        QualifierString {

        #line 120 "viewconventions.xsl"
        /// <summary>
        /// This field is separate from QualifierString's value field, because this Value hides the
        /// base property rather than overriding it. Filling stores the schema value in both. Code
        /// that holds the object as a QualifierString reads and writes the base property, while
        /// GetSchemaObject and ToString here use this one.
        /// </summary>
        private string _value; 
        #line 60 "viewconventions.xsl"
        
        #line 476 "viewconventions.xsl"
        internal 
        #line 494 "viewconventions.xsl"
        QualifierSArray(EvteTo.VimAutomation.Cloud.Schema.qualifierSArray schemaObject, CloudClient client) 
            : 
        #line 478 "viewconventions.xsl"
        base((EvteTo.VimAutomation.Cloud.Schema.qualifierString) schemaObject, client) {
            #line 507 "viewconventions.xsl"
            this.PopulateFromSchemaObject(schemaObject, client); 
        }
        #line 64 "viewconventions.xsl"
        
        #line 495 "viewconventions.xsl"
        internal override 
        #line 502 "viewconventions.xsl"
        void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            #line 95 "viewconventions.xsl"
            // The cast throws InvalidCastException unless schemaObjectData is a qualifierSArray.
            EvteTo.VimAutomation.Cloud.Schema.qualifierSArray schemaObjectRecast = (EvteTo.VimAutomation.Cloud.Schema.qualifierSArray) schemaObjectData; 
            #line 97 "viewconventions.xsl"
            this.Value = schemaObjectRecast.Value;
            #line 99 "viewconventions.xsl"
            this.AfterUpdateFromServer(); 
        }
        #line 66 "viewconventions.xsl"
        public QualifierSArray() { 
        }
        #line 121 "viewconventions.xsl"
        
		public string Value {
			get {
				return this._value;
            }

			set {
				this._value = value;
            }
        }
        #line 68 "viewconventions.xsl"
        
        #line 491 "viewconventions.xsl"
        internal override object 
        #line 490 "viewconventions.xsl"
        GetSchemaObject() {
            #line 93 "viewconventions.xsl"
            return new EvteTo.VimAutomation.Cloud.Schema.qualifierSArray() { qualifier = ((bool) (this.Qualifier)), AnyAttr = ((System.Xml.XmlAttribute[]) (this.AnyAttr)), Value = ((string) (this.Value)) }; 
        }
        #line 69 "viewconventions.xsl"
        
		public override string ToString() {
			// Returns Value unchanged, so the result is null when no value was set.
			return Value;
        }
    }
}
