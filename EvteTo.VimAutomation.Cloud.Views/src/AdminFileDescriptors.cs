/*
 * Holds a list of admin file descriptors as AdminFileDescriptor views. Server data is converted
 * entry by entry in PopulateFromSchemaObject, and GetSchemaObject rebuilds an
 * AdminFileDescriptorsType from the current views.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>C#  View class for the AdminFileDescriptors type.
    /// </summary>
    public class AdminFileDescriptors : VCloudExtensible
    {
        internal AdminFileDescriptors(AdminFileDescriptorsType schemaObject, CloudClient client) : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

		private AdminFileDescriptor[] _fileDescriptor;
    
        internal override void PopulateFromSchemaObject(Object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);

            AdminFileDescriptorsType data = (AdminFileDescriptorsType)schemaObjectData;

			// A null FileDescriptor array from the server leaves _fileDescriptor untouched, so a
			// previous list survives a refresh; otherwise a new array of the same length replaces
			// it.
			if (data.FileDescriptor != null)
			{
				this._fileDescriptor = new AdminFileDescriptor[data.FileDescriptor.Length];
				for (int i = 0; i < data.FileDescriptor.Length; i++)
				{
					_fileDescriptor[i] = SchemaConvertable.ConvertFromSchemaObject<AdminFileDescriptor>(data.FileDescriptor[i], client);
				}
			}
            AfterUpdateFromServer();
        }

        /// <summary>The parameterless C# constructors.
        /// </summary>
         public AdminFileDescriptors()
        {
        }

        public AdminFileDescriptor[] FileDescriptor
        {
            get { return _fileDescriptor;}
            set { _fileDescriptor = value;}
        }
        internal override object GetSchemaObject()
        {
			var retVal = new AdminFileDescriptorsType();

            retVal.AnyAttr =  (System.Xml.XmlAttribute[]) AnyAttr;
            if (VCloudExtension != null) {
                retVal.VCloudExtension = new VCloudExtensionType[VCloudExtension.Length];
                for (int i = 0; i < VCloudExtension.Length; i++) {
                    retVal.VCloudExtension[i] = (VCloudExtensionType) VCloudExtension[i].GetSchemaObject();}
            }
            // A null FileDescriptor property leaves the schema array unset; otherwise each view
            // becomes an AdminFileDescriptorType through its own GetSchemaObject, for example four
            // descriptors give an array of four.
            if (FileDescriptor != null) {
                retVal.FileDescriptor = new AdminFileDescriptorType[FileDescriptor.Length];
                for (int i = 0; i < FileDescriptor.Length; i++) {
                    retVal.FileDescriptor[i] = (AdminFileDescriptorType) FileDescriptor[i].GetSchemaObject();}
            }

            return retVal;
        }
    }
}
