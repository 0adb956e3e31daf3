using System;
using System.Linq;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    /// <summary>
    /// Represents VMWStorageProfilesType.
    /// </summary>
    public class VMWStorageProfiles : Resource
    {
        private VMWStorageProfile[] _vMWStorageProfile;

        /// <summary>
        /// Used when converting a server response; this call fills in the storage profile array
        /// after the base constructor has set the resource fields.
        /// </summary>
        internal VMWStorageProfiles(VMWStorageProfilesType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// Base fields are set first. A response with no profiles clears any earlier array
        /// rather than leaving it unchanged.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);

            VMWStorageProfilesType objectData = (VMWStorageProfilesType)schemaObjectData;

            if (objectData.VMWStorageProfile != null)
            {
                // A new array is allocated on each reload, so callers holding the old array are
                // not affected.
                this._vMWStorageProfile = new VMWStorageProfile[objectData.VMWStorageProfile.Length];
                for (int i = 0; i < objectData.VMWStorageProfile.Length; i++)
                {
                    this._vMWStorageProfile[i] = SchemaConvertable.ConvertFromSchemaObject<VMWStorageProfile>(objectData.VMWStorageProfile[i], client);
                }
            }
            else
            {
                this._vMWStorageProfile = null;
            }

            AfterUpdateFromServer();
        }
        
        /// <summary>
        /// This constructor creates an instance of VMWStorageProfiles type, populated from a resource that can be accessed by an URL.
        /// </summary>
        /// <param name="href">Url of the resource from which this instance needs to be populated</param>
        /// <param name="client">CloudClient instance to use to interact with href</param>
        public VMWStorageProfiles(string href, CloudClient client)
            : base(href, client)
        {
        }

        /// <summary>
        /// This constructor creates an unpopulated instance of VMWStorageProfiles type, so that users can use the object and populate later;
        /// alternatively, use the result for CreateBlankObject method of VIAutomation cmdlets
        /// </summary>
        public VMWStorageProfiles()
        {
        }

        /// <summary>
        /// Gets or Sets VMWStorageProfile objects
        /// </summary>
        public VMWStorageProfile[] VMWStorageProfile
        {
            get
            {
                return this._vMWStorageProfile;
            }

            set
            {
                this._vMWStorageProfile = value;
            }
        }

        /// <summary>
        /// A null profile array is left out of the output, while an empty array produces an empty
        /// element list.
        /// </summary>
        internal override object GetSchemaObject()
        {
            VMWStorageProfilesType schemaObject = new VMWStorageProfilesType();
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

            if (this.VMWStorageProfile != null)
            {
                schemaObject.VMWStorageProfile = new VMWStorageProfileType[this.VMWStorageProfile.Length];
                for (int i = 0; i < this.VMWStorageProfile.Length; i++)
                {
                    schemaObject.VMWStorageProfile[i] = (VMWStorageProfileType)this.VMWStorageProfile[i].GetSchemaObject();
                }
            }

            return schemaObject;
        }

        /// <summary>
        /// Updates View objec with the data from corresponding data type object in server
        /// </summary>
        public override void UpdateViewData()
        {
            // A failed GET is converted by ExceptionUtil before it is thrown, and the object is
            // updated in place only after a successful read.
            VMWStorageProfilesType schemaObjectData;
            try 
            {
                schemaObjectData = Client.RestClient.GetForObject<VMWStorageProfilesType>(GetHref());
            }
            catch (Exception e)
            {
                throw ExceptionUtil.ConvertException(e, this.Client);
            }

            PopulateFromSchemaObject(schemaObjectData, Client);
        }
    }
}
