/*
 * View of an OVF annotation section: an annotation message plus arbitrary extra XML elements, on
 * top of the common envelope-section data. PopulateFromSchemaObject converts the message and takes
 * the element array from the schema object. GetSchemaObject builds a new AnnotationSection_Type
 * from the current properties for serialization.
 */
using System;
using System.Xml;
using EvteTo.VimAutomation.Cloud.Views.Util;
using EvteTo.VimAutomation.Cloud.Schema;
using Spring.Http;
using Spring.Rest.Client;
using Spring.Rest.Client.Support;

namespace EvteTo.VimAutomation.Cloud.Views
{
    public class OvfAnnotationSection : OvfEnvelopeSection
    {
        //Attribute Members
        private OvfMsg annotationField;
        private XmlElement[] anyField;

        //Constructors
        internal OvfAnnotationSection(AnnotationSection_Type schemaObject, CloudClient client)
            : base((Section_Type)schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);
            AnnotationSection_Type schemaObject = (AnnotationSection_Type)schemaObjectData;
            this.annotationField = SchemaConvertable.ConvertFromSchemaObject<OvfMsg>(schemaObject.Annotation, client);
            // The array is assigned by reference, not copied, so the view and the schema object
            // share the same XmlElement instances.
            this.anyField = schemaObject.Any;
            AfterUpdateFromServer();
        }

        public OvfAnnotationSection(string href, CloudClient client)
            : base(href, client)
        {
        }

        public OvfAnnotationSection()
            : base()
        {
        }

        public OvfMsg Annotation
        {
            get
            {
                return this.annotationField;
            }
            set
            {
                this.annotationField = value;
            }
        }

        public XmlElement[] Any
        {
            get
            {
                return this.anyField;
            }
            set
            {
                this.anyField = value;
            }
        }

        /// <summary>
        /// Writes only required, AnyAttr, Info, Annotation and Any. Unlike the resource views
        /// above, no href, type or links are set.
        /// </summary>
        internal override object GetSchemaObject()
        {
            AnnotationSection_Type schemaObject = new AnnotationSection_Type();

            // Taken from the inherited Required property, so it reflects whatever the base
            // populated or the caller set.
            schemaObject.required = Required;
            schemaObject.AnyAttr = (XmlAttribute[])this.AnyAttr;

            if (this.Info != null)
            {
                schemaObject.Info = (Msg_Type)this.Info.GetSchemaObject();
            }
            if (this.Annotation != null)
            {
                schemaObject.Annotation = (Msg_Type)this.Annotation.GetSchemaObject();
            }
            // Any goes back out as the same array reference it holds, so edits made to its
            // elements after this call also show in the returned schema object.
            schemaObject.Any = this.Any;
            return schemaObject;
        }
    }
}
