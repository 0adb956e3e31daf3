using System;
using System.Linq;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// Represents VMWVimServerReferencesType.
    /// </summary>
    public class VMWVimServerReferences : Resource
    {
        private Reference[] _vimServerReference;

        /// <summary>
        /// Used when converting a server response; this call fills in the server reference array
        /// after the base constructor has run.
        /// </summary>
        internal VMWVimServerReferences(VMWVimServerReferencesType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Base fields first. A missing reference list in the response sets the array to null
        /// instead of keeping the earlier one.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);

            VMWVimServerReferencesType objectData = (VMWVimServerReferencesType)schemaObjectData;

            if (objectData.VimServerReference != null)
            {
                this._vimServerReference = new Reference[objectData.VimServerReference.Length];
                for (int i = 0; i < objectData.VimServerReference.Length; i++)
                {
                    // Each wire reference becomes a general Reference view, so fields specific to
                    // other reference types are not kept.
                    this._vimServerReference[i] = SchemaConvertable.ConvertFromSchemaObject<Reference>(objectData.VimServerReference[i], client);
                }
            }
            else
            {
                this._vimServerReference = null;
            }

            AfterUpdateFromServer();
        }
        
        /// <summary>
        /// This constructor creates an instance of VMWVimServerReferences type, populated from a resource that can be accessed by an URL.
        /// </summary>
        /// <param name="href">Url of the resource from which this instance needs to be populated</param>
        /// <param name="client">CloudClient instance to use to interact with href</param>
        public VMWVimServerReferences(string href, CloudClient client)
            : base(href, client)
        {
        }

        /// <summary>
        /// This constructor creates an unpopulated instance of VMWVimServerReferences type, so that users can use the object and populate later;
        /// alternatively, use the result for CreateBlankObject method of VIAutomation cmdlets
        /// </summary>
        public VMWVimServerReferences()
        {
        }

        /// <summary>
        /// Gets or Sets Reference objects
        /// </summary>
        public Reference[] VimServerReference
        {
            get
            {
                return this._vimServerReference;
            }

            set
            {
                this._vimServerReference = value;
            }
        }

        /// <summary>
        /// A null reference array is left out of the output, and each element must not be null or
        /// the conversion throws.
        /// </summary>
        internal override object GetSchemaObject()
        {
            VMWVimServerReferencesType schemaObject = new VMWVimServerReferencesType();
            schemaObject.type = this.Type;
            schemaObject.href = this.Href;
            schemaObject.AnyAttr = this.AnyAttr;

            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    schemaObject.VCloudExtension[i] = (VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
                }
            }

            if (this.Link != null)
            {
                schemaObject.Link = new LinkType[this.Link.Length];
                for (int i = 0; i < this.Link.Length; i++)
                {
                    schemaObject.Link[i] = (LinkType)this.Link[i].GetSchemaObject();
                }
            }

            if (this.VimServerReference != null)
            {
                schemaObject.VimServerReference = new ReferenceType[this.VimServerReference.Length];
                for (int i = 0; i < this.VimServerReference.Length; i++)
                {
                    schemaObject.VimServerReference[i] = (ReferenceType)this.VimServerReference[i].GetSchemaObject();
                }
            }

            return schemaObject;
        }

        /// <summary>
        /// Updates View objec with the data from corresponding data type object in server
        /// </summary>
        public override void UpdateViewData()
        {
            // The GET response replaces this instance's data in place; errors are converted by
            // ExceptionUtil before the object is changed.
            VMWVimServerReferencesType schemaObjectData;
            try
            {
                schemaObjectData = Client.RestClient.GetForObject<VMWVimServerReferencesType>(GetHref());
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, this.Client);
            }

            PopulateFromSchemaObject(schemaObjectData, Client);
        }
    }
}
