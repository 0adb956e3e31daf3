/*
 * Pairs a string value with a boolean qualifier flag and converts it to and from the
 * qualifierString schema type. Filling runs the base part, then the qualifier, then the value,
 * then AfterUpdateFromServer. GetSchemaObject builds a new schema object from Qualifier, AnyAttr
 * and Value, and ToString shows the value alone. QualifierSArray derives from this class and
 * reuses its Qualifier.
 */
namespace EvteTo.VimAutomation.Cloud.Views {
    //
    // This file was automatically generated.
    //

    using System.Xml;

    #line 381 "pscloudconventions.xsl"
    #line 52 "viewconventions.xsl"
    #line 17 "pscloudconventions.xsl"
    public class QualifierString : 
        #line 55 "viewconventions.xsl"
        CimString {

        #line 120 "viewconventions.xsl"
        private bool _qualifier; 
        #line 120 "viewconventions.xsl"
        private string _value; 
        #line 60 "viewconventions.xsl"
        
        #line 476 "viewconventions.xsl"
        internal 
        #line 494 "viewconventions.xsl"
        QualifierString(EvteTo.VimAutomation.Cloud.Schema.qualifierString schemaObject, CloudClient client) 
            : 
        #line 478 "viewconventions.xsl"
        base((EvteTo.VimAutomation.Cloud.Schema.cimString) schemaObject, client) {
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
            // The cast throws InvalidCastException unless schemaObjectData is a qualifierString.
            EvteTo.VimAutomation.Cloud.Schema.qualifierString schemaObjectRecast = (EvteTo.VimAutomation.Cloud.Schema.qualifierString) schemaObjectData; 
            #line 97 "viewconventions.xsl"
            this._qualifier = schemaObjectRecast.qualifier;
            #line 97 "viewconventions.xsl"
            // Within this class, Value binds to this class's own non-virtual property. A derived
            // class with a property of the same name therefore gets this field set here and its
            // own field set by its own filling.
            this.Value = schemaObjectRecast.Value;
            #line 99 "viewconventions.xsl"
            this.AfterUpdateFromServer(); 
        }
        #line 66 "viewconventions.xsl"
        public QualifierString() { 
        }
        #line 121 "viewconventions.xsl"
        
		public bool Qualifier {
			get {
				return this._qualifier;
            }

			set {
				this._qualifier = value;
            }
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
            // Value may be null and is passed on as null. The qualifier is always written, since
            // it is a plain bool.
            return new EvteTo.VimAutomation.Cloud.Schema.qualifierString() { qualifier = ((bool) (this.Qualifier)), AnyAttr = ((System.Xml.XmlAttribute[]) (this.AnyAttr)), Value = ((string) (this.Value)) }; 
        }
        #line 69 "viewconventions.xsl"
        
		public override string ToString() {
			// Returns Value unchanged, so the result is null when no value is set.
			return Value;
        }
    }
}
