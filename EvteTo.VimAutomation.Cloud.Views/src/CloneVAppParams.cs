/*
 * Clone-vApp parameters are the instantiate-vApp parameters with no members of their own, and
 * differ only in which schema type they read and write. The schema constructor hands the object up
 * through InstantiateVAppParams and VAppCreationParams, whose population steps fill every field.
 * GetSchemaObject copies all inherited fields into a new clone schema object.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
    using EvteTo.VimAutomation.Cloud.Schema;

    public class CloneVAppParams : InstantiateVAppParams        {
        
        /// <summary>
        /// The constructors of InstantiateVAppParams and VAppCreationParams also call
        /// PopulateFromSchemaObject. Because the call is virtual, each call reaches this override,
        /// so the whole population chain, AfterUpdateFromServer included, runs once per constructor
        /// level; every population step must stay repeatable.
        /// </summary>
        internal CloneVAppParams(EvteTo.VimAutomation.Cloud.Schema.CloneVAppParamsType schemaObject, CloudClient client) : 
            base(schemaObject, client) {
            this.PopulateFromSchemaObject(schemaObject, client);
        }
        
        /// <summary>
        /// All fields come from the base steps. The cast only requires a clone schema object: an
        /// instantiate schema object that is not one throws InvalidCastException.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            EvteTo.VimAutomation.Cloud.Schema.CloneVAppParamsType schemaObject = ((EvteTo.VimAutomation.Cloud.Schema.CloneVAppParamsType)(schemaObjectData));
            this.AfterUpdateFromServer();
        }
        
        public CloneVAppParams() {
        }
        
        /// <summary>
        /// Repeats the InstantiateVAppParams mapping member for member instead of calling it, so
        /// the result has the clone schema type; any field added to a base class must be added here
        /// as well.
        /// </summary>
        internal override object GetSchemaObject() {
            EvteTo.VimAutomation.Cloud.Schema.CloneVAppParamsType schemaObject = new EvteTo.VimAutomation.Cloud.Schema.CloneVAppParamsType();
            // Each optional bool sets its Specified flag only when it has a value. For example,
            // PowerOn true, LinkedClone null and Deploy false give powerOnSpecified and
            // deploySpecified true and linkedCloneSpecified false.
            if (((this.PowerOn != null) 
                        && this.PowerOn.HasValue)) {
                schemaObject.powerOn = this.PowerOn.Value;
                schemaObject.powerOnSpecified = true;
            }
            else {
                schemaObject.powerOnSpecified = false;
            }
            if (((this.LinkedClone != null) 
                        && this.LinkedClone.HasValue)) {
                schemaObject.linkedClone = this.LinkedClone.Value;
                schemaObject.linkedCloneSpecified = true;
            }
            else {
                schemaObject.linkedCloneSpecified = false;
            }
            schemaObject.name = this.Name;
            if (((this.Deploy != null) 
                        && this.Deploy.HasValue)) {
                schemaObject.deploy = this.Deploy.Value;
                schemaObject.deploySpecified = true;
            }
            else {
                schemaObject.deploySpecified = false;
            }
            schemaObject.AnyAttr = this.AnyAttr;
            if ((this.VCloudExtension != null)) {
                schemaObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
                for (int i = 0; (i < this.VCloudExtension.Length); i = (i + 1)) {
                    schemaObject.VCloudExtension[i] = ((EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
                }
            }
            schemaObject.Description = this.Description;
            if ((this.VAppParent != null)) {
                schemaObject.VAppParent = ((EvteTo.VimAutomation.Cloud.Schema.ReferenceType)(this.VAppParent.GetSchemaObject()));
            }
            if ((this.InstantiationParams != null)) {
                schemaObject.InstantiationParams = ((EvteTo.VimAutomation.Cloud.Schema.InstantiationParamsType)(this.InstantiationParams.GetSchemaObject()));
            }
            if ((this.Source != null)) {
                schemaObject.Source = ((EvteTo.VimAutomation.Cloud.Schema.ReferenceType)(this.Source.GetSchemaObject()));
            }
            if (((this.IsSourceDelete != null) 
                        && this.IsSourceDelete.HasValue)) {
                schemaObject.IsSourceDelete = this.IsSourceDelete.Value;
                schemaObject.IsSourceDeleteSpecified = true;
            }
            else {
                schemaObject.IsSourceDeleteSpecified = false;
            }
            // Array members are converted element by element into arrays of the same length and
            // order. A null array leaves the schema member unset, and every element must be
            // non-null because each element's GetSchemaObject is called.
            if ((this.SourcedVmInstantiationParams != null)) {
                schemaObject.SourcedVmInstantiationParams = new EvteTo.VimAutomation.Cloud.Schema.SourcedVmInstantiationParamsType[this.SourcedVmInstantiationParams.Length];
                for (int i = 0; (i < this.SourcedVmInstantiationParams.Length); i = (i + 1)) {
                    schemaObject.SourcedVmInstantiationParams[i] = ((EvteTo.VimAutomation.Cloud.Schema.SourcedVmInstantiationParamsType)(this.SourcedVmInstantiationParams[i].GetSchemaObject()));
                }
            }
            if ((this.SourcedItem != null)) {
                schemaObject.SourcedItem = new EvteTo.VimAutomation.Cloud.Schema.SourcedCompositionItemParamType[this.SourcedItem.Length];
                for (int i = 0; (i < this.SourcedItem.Length); i = (i + 1)) {
                    schemaObject.SourcedItem[i] = ((EvteTo.VimAutomation.Cloud.Schema.SourcedCompositionItemParamType)(this.SourcedItem[i].GetSchemaObject()));
                }
            }
            return schemaObject;
        }
    }
}
