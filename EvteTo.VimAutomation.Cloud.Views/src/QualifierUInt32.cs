/*
 * Pairs an unsigned 32-bit value with a boolean qualifier flag and converts it to and from the
 * qualifierUInt32 schema type. Filling runs the base part, then the qualifier, then the value,
 * then AfterUpdateFromServer. GetSchemaObject builds the schema object in one initializer.
 * ToString prints the number alone.
 */
namespace EvteTo.VimAutomation.Cloud.Views {
    //
    // This file was automatically generated.
    //

    using System.Xml;

    #line 381 "pscloudconventions.xsl"
    #line 52 "viewconventions.xsl"
    #line 17 "pscloudconventions.xsl"
    public class QualifierUInt32 : 
        #line 55 "viewconventions.xsl"
        CimUnsignedInt {

        #line 120 "viewconventions.xsl"
        private bool _qualifier; 
        #line 120 "viewconventions.xsl"
        /// <summary>
        /// Unsigned, so the range is 0 to 4294967295. A new instance reads 0 until it is set.
        /// </summary>
        private uint _value; 
        #line 60 "viewconventions.xsl"
        
        #line 476 "viewconventions.xsl"
        internal 
        #line 494 "viewconventions.xsl"
        QualifierUInt32(EvteTo.VimAutomation.Cloud.Schema.qualifierUInt32 schemaObject, CloudClient client) 
            : 
        #line 478 "viewconventions.xsl"
        base((EvteTo.VimAutomation.Cloud.Schema.cimUnsignedInt) schemaObject, client) {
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
            // The cast throws InvalidCastException unless schemaObjectData is a qualifierUInt32.
            EvteTo.VimAutomation.Cloud.Schema.qualifierUInt32 schemaObjectRecast = (EvteTo.VimAutomation.Cloud.Schema.qualifierUInt32) schemaObjectData; 
            #line 97 "viewconventions.xsl"
            this._qualifier = schemaObjectRecast.qualifier;
            #line 97 "viewconventions.xsl"
            this.Value = schemaObjectRecast.Value;
            #line 99 "viewconventions.xsl"
            // Runs last, once both the qualifier and the value hold the new data.
            this.AfterUpdateFromServer(); 
        }
        #line 66 "viewconventions.xsl"
        public QualifierUInt32() { 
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
        
		public uint Value {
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
            // Both fields are always written, 0 and false included, since neither has a Specified
            // flag.
            return new EvteTo.VimAutomation.Cloud.Schema.qualifierUInt32() { qualifier = ((bool) (this.Qualifier)), AnyAttr = ((System.Xml.XmlAttribute[]) (this.AnyAttr)), Value = ((uint) (this.Value)) }; 
        }
        #line 69 "viewconventions.xsl"
        
		/// <summary>
		/// Formats the number with uint.ToString: for example, 42 gives "42". The qualifier is left
		/// out.
		/// </summary>
		public override string ToString() {
			return Value.ToString();
        }
    }
}
