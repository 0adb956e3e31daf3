/*
 * Converts a licensed server's cpu and memoryInstalled values and its VimObjectRef between this
 * view and LicensingManagedServerType. It derives from SchemaConvertable rather than Resource and
 * has no href, links or server calls; PopulateFromSchemaObject and GetSchemaObject are its only
 * conversion paths.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
    using Schema = EvteTo.VimAutomation.Cloud.Schema;

    
    using System.Xml.Serialization;
    
    ///<summary>
    ///Specifies licensed server details.
    ///</summary>
    public class LicensingManagedServer : SchemaConvertable
    {
        /// <summary>
        /// Plain ints with no ...Specified flag, so a missing value cannot be told apart from 0,
        /// and GetSchemaObject always writes both back.
        /// </summary>
        private int _cpu;
        private int _memoryInstalled;
        private VimObjectRef _vimObjectRef;
        
        internal LicensingManagedServer(Schema.LicensingManagedServerType schemaObject, CloudClient client)
                    : base(schemaObject,client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }
    
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            Schema.LicensingManagedServerType data = (Schema.LicensingManagedServerType) schemaObjectData;
            
            
            _cpu = data.cpu;
            
            
            _memoryInstalled = data.memoryInstalled;
            
            // Reassigned on every populate; the nested reference is converted through
            // ConvertFromSchemaObject.
            _vimObjectRef = SchemaConvertable.ConvertFromSchemaObject<VimObjectRef>(data.VimObjectRef, client);
            
            AfterUpdateFromServer();
        }

        public LicensingManagedServer()
        {
        }
        
        public int Cpu
        {
            get
            {
                return this._cpu;
            }
            set
            {
                this._cpu = value;
            }
        }
        
        public int MemoryInstalled
        {
            get
            {
                return this._memoryInstalled;
            }
            set
            {
                this._memoryInstalled = value;
            }
        }
        
        public VimObjectRef VimObjectRef
        {
            get
            {
                return this._vimObjectRef;
            }
            set
            {
                this._vimObjectRef = value;
            }
        }
        

        internal override object GetSchemaObject()
        {
            Schema.LicensingManagedServerType schemaObject = new Schema.LicensingManagedServerType();
            
            schemaObject.cpu = Cpu;
            
            
            schemaObject.memoryInstalled = MemoryInstalled;
            
            // A null reference leaves the schema field unset rather than calling GetSchemaObject
            // on null.
            if (this.VimObjectRef != null) schemaObject.VimObjectRef = (Schema.VimObjectRefType) this.VimObjectRef.GetSchemaObject();
            
            
            return schemaObject;
        }
    }
}
