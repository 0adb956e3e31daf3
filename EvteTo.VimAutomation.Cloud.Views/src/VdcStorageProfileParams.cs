/*
 * Carries the settings of one Vdc storage profile: an optional enabled flag, units, a limit, a
 * default flag and a reference to the provider Vdc storage profile. PopulateFromSchemaObject
 * copies them from a VdcStorageProfileParamsType. GetSchemaObject builds a new one from the
 * current properties. In both directions, the nullable Enabled maps onto the schema's Enabled
 * value plus its EnabledSpecified flag.
 */
using System.Xml;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    public class VdcStorageProfileParams : VCloudExtensible
    {
        #region Fields
        /// <summary>
        /// Null means no value was given. Only this field is nullable, so Limit and Default always
        /// carry a value: 0 and false when never set.
        /// </summary>
        private bool? _enabled;
        private string _units;
        private long _limit;
        private bool _default;
        private Reference _providerVdcStorageProfile;
        #endregion Fields
        #region Constructors
        internal VdcStorageProfileParams(VdcStorageProfileParamsType schemaObject, CloudClient client)
            : base((VCloudExtensibleType)schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }
        #endregion Constructors

        #region Methods
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            VdcStorageProfileParamsType schemaObject = (VdcStorageProfileParamsType)schemaObjectData;

            // When the server marks Enabled as absent, the field is left as it was instead of
            // being reset to null.
            if (schemaObject.EnabledSpecified)
            {
                _enabled = schemaObject.Enabled;
            }
            _units = schemaObject.Units;
            _limit = schemaObject.Limit;
            _default = schemaObject.Default;
            // Unlike Enabled, this is assigned on every populate, so a reload always replaces the
            // earlier reference.
            _providerVdcStorageProfile = SchemaConvertable.ConvertFromSchemaObject<Reference>(
                schemaObject.ProviderVdcStorageProfile, client);
            AfterUpdateFromServer();
        }

        #endregion Methods
        #region Constructors
        public VdcStorageProfileParams()
            : base()
        {
        }
        #endregion Constructors
        #region Properties

        public bool? Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
            }
        }

        public string Units
        {
            get
            {
                return _units;
            }
            set
            {
                _units = value;
            }
        }

        public long Limit
        {
            get
            {
                return _limit;
            }
            set
            {
                _limit = value;
            }
        }

        public bool Default
        {
            get
            {
                return _default;
            }
            set
            {
                _default = value;
            }
        }

        public Reference ProviderVdcStorageProfile
        {
            get
            {
                return _providerVdcStorageProfile;
            }
            set
            {
                _providerVdcStorageProfile = value;
            }
        }



        #endregion Properties
        #region Methods

        internal override object GetSchemaObject()
        {
            VdcStorageProfileParamsType schemaObject = new VdcStorageProfileParamsType();
            schemaObject.AnyAttr = (XmlAttribute[])AnyAttr;
            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; i < this.VCloudExtension.Length; i++)
                {
                    schemaObject.VCloudExtension[i] = (VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
                }
            }
            // Example: Enabled true gives Enabled true with EnabledSpecified true. Enabled null
            // sets only the flag, to false, and leaves Enabled at its default, false.
            if (this.Enabled != null)
            {
                schemaObject.Enabled = this.Enabled.Value;
                schemaObject.EnabledSpecified = true;
            }
            else
            {
                schemaObject.EnabledSpecified = false;
            }
            schemaObject.Units = this.Units;
            // Limit and Default are copied with no presence check, so a Limit that was never set
            // goes out as 0.
            schemaObject.Limit = this.Limit;
            schemaObject.Default = this.Default;
            // A null reference leaves the schema field null instead of converting it.
            if (this.ProviderVdcStorageProfile != null)
            {
                schemaObject.ProviderVdcStorageProfile = (ReferenceType)this.ProviderVdcStorageProfile.GetSchemaObject();
            }
            return schemaObject;
        }
        #endregion Methods
    }
}
