/*
 * Pairs a boolean value with a boolean qualifier flag and converts it to and from the
 * qualifierBoolean schema type. Filling runs the base part, then the qualifier and the value, then
 * AfterUpdateFromServer. GetSchemaObject rebuilds a schema object from Qualifier, AnyAttr and
 * Value in one initializer. ToString shows only the value.
 */
namespace EvteTo.VimAutomation.Cloud.Views {
    //
    // This file was automatically generated.
    //

    using System.Xml;

    #line 381 "pscloudconventions.xsl"
    #line 52 "viewconventions.xsl"
    #line 17 "pscloudconventions.xsl"
    public class QualifierBoolean : 
        #line 55 "viewconventions.xsl"
        CimBoolean {

        #line 120 "viewconventions.xsl"
        private bool _qualifier; 
        #line 120 "viewconventions.xsl"
        private bool _value; 
        #line 60 "viewconventions.xsl"
        
        #line 476 "viewconventions.xsl"
        internal 
        #line 494 "viewconventions.xsl"
        QualifierBoolean(EvteTo.VimAutomation.Cloud.Schema.qualifierBoolean schemaObject, CloudClient client) 
            : 
        #line 478 "viewconventions.xsl"
        base((EvteTo.VimAutomation.Cloud.Schema.cimBoolean) schemaObject, client) {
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
            // The cast throws InvalidCastException unless schemaObjectData is a qualifierBoolean.
            EvteTo.VimAutomation.Cloud.Schema.qualifierBoolean schemaObjectRecast = (EvteTo.VimAutomation.Cloud.Schema.qualifierBoolean) schemaObjectData; 
            #line 97 "viewconventions.xsl"
            this._qualifier = schemaObjectRecast.qualifier;
            #line 97 "viewconventions.xsl"
            // Assigns through the Value setter rather than the field; here that amounts to the
            // same store into _value.
            this.Value = schemaObjectRecast.Value;
            #line 99 "viewconventions.xsl"
            this.AfterUpdateFromServer(); 
        }
        #line 66 "viewconventions.xsl"
        public QualifierBoolean() { 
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
        
		public bool Value {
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
            // The qualifier and the value are always written, false included, because neither is
            // nullable and there is no Specified flag.
            return new EvteTo.VimAutomation.Cloud.Schema.qualifierBoolean() { qualifier = ((bool) (this.Qualifier)), AnyAttr = ((System.Xml.XmlAttribute[]) (this.AnyAttr)), Value = ((bool) (this.Value)) }; 
        }
        #line 69 "viewconventions.xsl"
        
		/// <summary>
		/// Returns only the value as bool.ToString gives it, True or False; the qualifier does not
		/// appear.
		/// </summary>
		public override string ToString() {
			return Value.ToString();
        }
    }
}
