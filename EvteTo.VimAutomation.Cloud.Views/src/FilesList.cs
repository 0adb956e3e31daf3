/*
 * Holds a list of File views and maps it to and from FilesListType, along with extension data.
 * Each entry is converted one by one in both directions, so order and count match.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
    using EvteTo.VimAutomation.Cloud.Views.Util;

   public class FilesList : VCloudExtensible
   {
        private File[] _file;
        
        internal FilesList(EvteTo.VimAutomation.Cloud.Schema.FilesListType schemaObject, CloudClient
    client) : 
            base(schemaObject, client)
        {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient
    client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.FilesListType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.FilesListType)schemaObjectData;
            // A null list in the schema leaves the current array as it was; an empty list gives an
            // empty array.
            if ((null != schemaObject.File))
            {
                _file = new File[schemaObject.File.Length];
                for (int Cnt = 0; (Cnt < schemaObject.File.Length); Cnt++)
                {
                    // Each entry goes through the shared converter, so entry i of the view matches
                    // entry i of the schema list.
                    _file[Cnt] = SchemaConvertable.ConvertFromSchemaObject<File>(schemaObject.File[Cnt], client);
                }
            }
            this.AfterUpdateFromServer();
        }
        
        public FilesList() : 
            base()
        {
        }
        
        public File[] File
        {
            get
            {
                return this._file;
            }
            set
            {
                this._file = value;
            }
        }

    /// <summary>
    /// Builds a new FilesListType on each call, with the extension data converted first.
    /// </summary>
    internal override object GetSchemaObject()
        {
            EvteTo.VimAutomation.Cloud.Schema.FilesListType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.FilesListType();
            schemaObject.AnyAttr = (System.Xml.XmlAttribute[])this.AnyAttr;
            if ((null != this.VCloudExtension))
            {
                schemaObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int extensionCnt = 0; (extensionCnt < this.VCloudExtension.Length); extensionCnt++)
                {
                    schemaObject.VCloudExtension[extensionCnt] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[extensionCnt].GetSchemaObject()));
                }
            }
            // Rebuilds the list at the same length, e.g. three files give a three-element FileType
            // array; each element must be non-null because its GetSchemaObject is called.
            if ((null != this.File))
            {
                schemaObject.File = new EvteTo.VimAutomation.Cloud.Schema.FileType[this.File.Length];
                for (int fileCnt = 0; (fileCnt < this.File.Length); fileCnt++)
                {
                    schemaObject.File[fileCnt] = ((EvteTo.VimAutomation.Cloud.Schema.FileType)(this.File[fileCnt].GetSchemaObject()));
                }
            }
            return schemaObject;
        }
    }
}
