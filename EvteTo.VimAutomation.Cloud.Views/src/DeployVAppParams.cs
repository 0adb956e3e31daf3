/*
 * Holds the options for deploying a vApp, moving them between DeployVAppParamsType and a view with
 * nullable properties. All three options are optional. PopulateFromSchemaObject reads each one
 * only when its lower-case Specified member is true. GetSchemaObject writes each back as a value
 * plus Specified flag, then adds the inherited AnyAttr and VCloudExtension values.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using System.Xml;

namespace EvteTo.VimAutomation.Cloud.Views
{
    public class DeployVAppParams : VCloudExtensible
    {

        private System.Nullable<bool> _powerOn;
        /// <summary>
        /// Null means no lease value is sent; any int, including 0 or a negative number, is passed
        /// through unchecked.
        /// </summary>
        private System.Nullable<int> _deploymentLeaseSeconds;
        private System.Nullable<bool> _forceCustomization;
        /// <summary>
        /// Fills the view from a server schema object after the base constructor has run.
        /// </summary>
        internal DeployVAppParams(DeployVAppParamsType schemaObject, CloudClient client)
            : 
                base(schemaObject, client)
        {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            DeployVAppParamsType schemaObject = ((DeployVAppParamsType)(schemaObjectData));
            // An unspecified option leaves its field as it was, which is null on a new object. For
            // example, powerOnSpecified false leaves PowerOn null even though powerOn reads false.
            if ((schemaObject.powerOnSpecified == true))
            {
                this._powerOn = new System.Nullable<bool>(schemaObject.powerOn);
            }
            if ((schemaObject.deploymentLeaseSecondsSpecified == true))
            {
                this._deploymentLeaseSeconds = new System.Nullable<int>(schemaObject.deploymentLeaseSeconds);
            }
            if ((schemaObject.forceCustomizationSpecified == true))
            {
                this._forceCustomization = new System.Nullable<bool>(schemaObject.forceCustomization);
            }
            // Runs once all three options have been copied.
            this.AfterUpdateFromServer();
        }
        /// <summary>
        /// All options start null, so a default instance sends none of them.
        /// </summary>
        public DeployVAppParams()
        {
        }
        public System.Nullable<bool> PowerOn
        {
            get
            {
                return this._powerOn;
            }
            set
            {
                this._powerOn = value;
            }
        }
        public System.Nullable<int> DeploymentLeaseSeconds
        {
            get
            {
                return this._deploymentLeaseSeconds;
            }
            set
            {
                this._deploymentLeaseSeconds = value;
            }
        }
        public System.Nullable<bool> ForceCustomization
        {
            get
            {
                return this._forceCustomization;
            }
            set
            {
                this._forceCustomization = value;
            }
        }
        /// <summary>
        /// Writes the options first and the inherited attributes after; the order has no effect
        /// because each assignment targets a separate member.
        /// </summary>
        internal override object GetSchemaObject()
        {
            DeployVAppParamsType schemaObject = new DeployVAppParamsType();
            // PowerOn = true gives powerOn true and powerOnSpecified true; null gives
            // powerOnSpecified false, and powerOn stays at its default.
            if ((this.PowerOn.HasValue == true))
            {
                schemaObject.powerOn = this.PowerOn.Value;
                schemaObject.powerOnSpecified = true;
            }
            else
            {
                schemaObject.powerOnSpecified = false;
            }
            if ((this.ForceCustomization.HasValue == true))
            {
                schemaObject.forceCustomization = this.ForceCustomization.Value;
                schemaObject.forceCustomizationSpecified = true;
            }
            else
            {
                schemaObject.forceCustomizationSpecified = false;
            }
            // DeploymentLeaseSeconds = 3600 gives deploymentLeaseSeconds 3600 with its flag true;
            // null only clears the flag.
            if ((this.DeploymentLeaseSeconds.HasValue == true))
            {
                schemaObject.deploymentLeaseSeconds = this.DeploymentLeaseSeconds.Value;
                schemaObject.deploymentLeaseSecondsSpecified = true;
            }
            else
            {
                schemaObject.deploymentLeaseSecondsSpecified = false;
            }
            ((VCloudExtensibleType)(schemaObject)).AnyAttr = ((System.Xml.XmlAttribute[])(this.AnyAttr));
            // A null extension array is not written; otherwise each element is converted in order.
            if ((this.VCloudExtension != null))
            {
                ((VCloudExtensibleType)(schemaObject)).VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1))
                {
                    ((VCloudExtensibleType)(schemaObject)).VCloudExtension[i] = ((VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            return schemaObject;
        }
    }
}
