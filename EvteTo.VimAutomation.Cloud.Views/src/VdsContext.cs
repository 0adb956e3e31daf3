/*
 * Wraps a single VimObjectRef, exposed as VdsContextRef, and converts it from and to the
 * VdsContext element of a VdsContextType. It derives straight from SchemaConvertable, so it
 * carries no extension data or extra attributes.
 */
using EvteTo.VimAutomation.Cloud.Schema;


namespace EvteTo.VimAutomation.Cloud.Views
{
    public class VdsContext : SchemaConvertable
    {
        #region Fields
        private VimObjectRef _vdsContextRef;
        #endregion Fields
        #region Constructors
        internal VdsContext(VdsContextType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }
        #endregion Constructors

        #region Methods
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            VdsContextType schemaObject = (VdsContextType)schemaObjectData;
            // Assigned on every populate, so a reload replaces the earlier reference.
            _vdsContextRef = SchemaConvertable.ConvertFromSchemaObject<VimObjectRef>(
                schemaObject.VdsContext, client);
            AfterUpdateFromServer();
        }

        #endregion Methods
        #region Constructors
        public VdsContext()
            : base()
        {
        }
        #endregion Constructors
        #region Properties

        public VimObjectRef VdsContextRef
        {
            get 
            {
                return _vdsContextRef;
            }
            set 
            {
                _vdsContextRef = value;
            }
        }


       
        #endregion Properties
        #region Methods

        internal override object GetSchemaObject()
        {
            VdsContextType schemaObject = new VdsContextType();
            // A null reference leaves VdsContext unset. So a view made with the public constructor
            // and never filled yields a schema object with no context.
            if (this.VdsContextRef != null)
            {
                schemaObject.VdsContext = (VimObjectRefType)this.VdsContextRef.GetSchemaObject();
            }
            return schemaObject;
        }

        

        #endregion Methods
    }
}
