/*
 * Views over the CIM scalar and reference schema types, each holding a value plus any extra XML
 * attributes. The schema constructor calls PopulateFromSchemaObject, which lets the base copy its
 * part, copies the value and attributes, then calls AfterUpdateFromServer. GetSchemaObject goes
 * the other way and builds a fresh schema object from the current properties. Attribute and
 * element arrays are assigned by reference in both directions, so a view and its schema object
 * share the same array instances.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
    using System.Xml;
    using EvteTo.VimAutomation.Cloud.Schema;

    public class CimBoolean : SchemaConvertable        {

        /// <summary>
        /// Attributes the schema type collects beyond its known members; the same array instance as
        /// the schema object's, not a copy.
        /// </summary>
        private XmlAttribute[] _anyAttr;
        private bool _value;

        internal CimBoolean(EvteTo.VimAutomation.Cloud.Schema.cimBoolean schemaObject, CloudClient client) : 
            base(schemaObject, client) {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            // A schema object of any other type makes this cast throw InvalidCastException.
            EvteTo.VimAutomation.Cloud.Schema.cimBoolean schemaObject = ((EvteTo.VimAutomation.Cloud.Schema.cimBoolean)(schemaObjectData));
            this._anyAttr = schemaObject.AnyAttr;
            this.Value = schemaObject.Value;
            this.AfterUpdateFromServer();
        }
        
        public CimBoolean() {
        }
        
        public XmlAttribute[] AnyAttr {
            get {
                return this._anyAttr;
            }
            set {
                this._anyAttr = value;
            }
        }
        
        public bool Value {
            get {
                return this._value;
            }
            set {
                this._value = value;
            }
        }
        
        /// <summary>
        /// Builds a new schema object on each call, so later edits to the result do not reach this
        /// view, except through the shared AnyAttr array.
        /// </summary>
        internal override object GetSchemaObject() {
            EvteTo.VimAutomation.Cloud.Schema.cimBoolean schemaObject = new EvteTo.VimAutomation.Cloud.Schema.cimBoolean();
            schemaObject.AnyAttr = this.AnyAttr;
            schemaObject.Value = this.Value;
            return schemaObject;
        }
        
        /// <summary>
        /// Gives the text of the bool, "True" or "False".
        /// </summary>
        public override string ToString() {
            return this.Value.ToString();
        }
    }
    
    /// <summary>
    /// Derives from CimString rather than SchemaConvertable and takes its AnyAttr from there,
    /// declaring only its own string value.
    /// </summary>
    public class CimChar16 : CimString        {

        private string _value;
        
        internal CimChar16(EvteTo.VimAutomation.Cloud.Schema.cimChar16 schemaObject, CloudClient client) : 
            base(schemaObject, client) {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        /// <summary>
        /// The CimString population runs first on the same schema object, then the value is copied
        /// and AfterUpdateFromServer is called.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.cimChar16 schemaObject = ((EvteTo.VimAutomation.Cloud.Schema.cimChar16)(schemaObjectData));
            this.Value = schemaObject.Value;
            this.AfterUpdateFromServer();
        }
        
        public CimChar16() {
        }
        
        public string Value {
            get {
                return this._value;
            }
            set {
                this._value = value;
            }
        }
        
        /// <summary>
        /// AnyAttr is the inherited property here, so the output carries the attributes held
        /// through CimString.
        /// </summary>
        internal override object GetSchemaObject() {
            EvteTo.VimAutomation.Cloud.Schema.cimChar16 schemaObject = new EvteTo.VimAutomation.Cloud.Schema.cimChar16();
            schemaObject.AnyAttr = this.AnyAttr;
            schemaObject.Value = this.Value;
            return schemaObject;
        }
        
        /// <summary>
        /// Returns the raw value, which is null when none was set, not an empty string.
        /// </summary>
        public override string ToString() {
            return this.Value;
        }
    }
    
    /// <summary>
    /// Holds no typed value: the reference content stays as raw XML elements in Any, with
    /// attributes in AnyAttr, passed through untouched both ways.
    /// </summary>
    public class CimReference : SchemaConvertable        {

        private XmlAttribute[] _anyAttr;
        /// <summary>
        /// Unparsed child elements of the reference, shared with the schema object rather than
        /// copied.
        /// </summary>
        private System.Xml.XmlElement[] _any;

        internal CimReference(EvteTo.VimAutomation.Cloud.Schema.cimReference schemaObject, CloudClient client) : 
            base(schemaObject, client) {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.cimReference schemaObject = ((EvteTo.VimAutomation.Cloud.Schema.cimReference)(schemaObjectData));
            this._anyAttr = schemaObject.AnyAttr;
            this._any = schemaObject.Any;
            this.AfterUpdateFromServer();
        }
        
        public CimReference() {
        }
        
        public XmlAttribute[] AnyAttr {
            get {
                return this._anyAttr;
            }
            set {
                this._anyAttr = value;
            }
        }
        
        public System.Xml.XmlElement[] Any {
            get {
                return this._any;
            }
            set {
                this._any = value;
            }
        }
        
        /// <summary>
        /// Both arrays go into the new schema object as the same instances, so changing an element
        /// through either side changes both.
        /// </summary>
        internal override object GetSchemaObject() {
            EvteTo.VimAutomation.Cloud.Schema.cimReference schemaObject = new EvteTo.VimAutomation.Cloud.Schema.cimReference();
            schemaObject.AnyAttr = this.AnyAttr;
            schemaObject.Any = this.Any;
            return schemaObject;
        }
    }
    
    public class CimUnsignedInt : SchemaConvertable        {

        private XmlAttribute[] _anyAttr;
        /// <summary>
        /// Holds 0 to 4294967295. There is no flag to mark it absent, so 0 cannot be told apart
        /// from an unset value.
        /// </summary>
        private uint _value;
        
        internal CimUnsignedInt(EvteTo.VimAutomation.Cloud.Schema.cimUnsignedInt schemaObject, CloudClient client) : 
            base(schemaObject, client) {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.cimUnsignedInt schemaObject = ((EvteTo.VimAutomation.Cloud.Schema.cimUnsignedInt)(schemaObjectData));
            this._anyAttr = schemaObject.AnyAttr;
            this.Value = schemaObject.Value;
            this.AfterUpdateFromServer();
        }
        
        public CimUnsignedInt() {
        }
        
        public XmlAttribute[] AnyAttr {
            get {
                return this._anyAttr;
            }
            set {
                this._anyAttr = value;
            }
        }
        
        public uint Value {
            get {
                return this._value;
            }
            set {
                this._value = value;
            }
        }
        
        internal override object GetSchemaObject() {
            EvteTo.VimAutomation.Cloud.Schema.cimUnsignedInt schemaObject = new EvteTo.VimAutomation.Cloud.Schema.cimUnsignedInt();
            schemaObject.AnyAttr = this.AnyAttr;
            schemaObject.Value = this.Value;
            return schemaObject;
        }
        
        /// <summary>
        /// Formats with uint.ToString; for example 42 gives "42".
        /// </summary>
        public override string ToString() {
            return this.Value.ToString();
        }
    }
    
    /// <summary>
    /// Same shape as CimUnsignedInt, but for 64-bit values from 0 to 18446744073709551615.
    /// </summary>
    public class CimUnsignedLong : SchemaConvertable        {

        private XmlAttribute[] _anyAttr;
        private ulong _value;

        internal CimUnsignedLong(EvteTo.VimAutomation.Cloud.Schema.cimUnsignedLong schemaObject, CloudClient client) : 
            base(schemaObject, client) {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        /// <summary>
        /// Copies the attributes and value after the base step, then calls AfterUpdateFromServer.
        /// Both sides are ulong, so no range check is needed.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.cimUnsignedLong schemaObject = ((EvteTo.VimAutomation.Cloud.Schema.cimUnsignedLong)(schemaObjectData));
            this._anyAttr = schemaObject.AnyAttr;
            this.Value = schemaObject.Value;
            this.AfterUpdateFromServer();
        }
        
        public CimUnsignedLong() {
        }
        
        public XmlAttribute[] AnyAttr {
            get {
                return this._anyAttr;
            }
            set {
                this._anyAttr = value;
            }
        }
        
        public ulong Value {
            get {
                return this._value;
            }
            set {
                this._value = value;
            }
        }
        
        /// <summary>
        /// Returns a fresh schema object; the ulong is copied by value and the attribute array by
        /// reference.
        /// </summary>
        internal override object GetSchemaObject() {
            EvteTo.VimAutomation.Cloud.Schema.cimUnsignedLong schemaObject = new EvteTo.VimAutomation.Cloud.Schema.cimUnsignedLong();
            schemaObject.AnyAttr = this.AnyAttr;
            schemaObject.Value = this.Value;
            return schemaObject;
        }
        
        public override string ToString() {
            return this.Value.ToString();
        }
    }
}
