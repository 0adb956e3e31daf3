/*
 * Wraps one page of symptom definitions returned by the service and converts it to and from its
 * XML schema object. The client-taking constructor fills the view from a schema object. It copies
 * the base resource fields first, then turns the page info, the links and each definition into
 * views that share the same Client. ToSchemaObject goes the other way: it builds a fresh schema
 * object and copies every property back.
 */
using Spring.Http;
using Spring.Rest.Client;
using EvteTo.VimAutomation.VROps.Schema;


namespace EvteTo.VimAutomation.VROps.Views
{
    [SchemaType(typeof(Schema.symptomDefinitions))]
    public class SymptomDefinitions : ViewBase
    {
        public SymptomDefinitions(IRestOperations client, Schema.symptomDefinitions schemaObject)
            : base(client)
        {
            PopulateFromSchemaObject(schemaObject);
        }
        public SymptomDefinitions()
        {
        }

        protected void PopulateFromSchemaObject(Schema.symptomDefinitions schemaObject)
        {
            base.PopulateFromSchemaObject((Schema.resource)schemaObject);
            this.PageInfo = ViewBase.FromSchemaObject<Views.PageInfo>(Client, schemaObject.pageInfo);
            this.Links = ConvertArray(schemaObject.links,
                x => ViewBase.FromSchemaObject<Views.LinkTag>(Client, x)
            );
            // Each nested definition is given this view's Client, so the items keep the connection
            // that the page itself was built with.
            this.Symptomdefinition = ConvertArray(schemaObject.symptomdefinition,
                x => ViewBase.FromSchemaObject<Views.SymptomDefinition>(Client, x)
            );
        }
        protected void PopulateSchemaObject(Schema.symptomDefinitions schemaObject)
        {
            base.PopulateSchemaObject((Schema.resource)schemaObject);
            schemaObject.pageInfo = ViewBase.ToSchemaObject<Schema.pageInfo>(this.PageInfo);
            // Converting back to the schema form needs no client, so the generic ToSchemaObject is
            // passed as a method group instead of a lambda.
            schemaObject.links = ConvertArray(this.Links,
                ViewBase.ToSchemaObject<Schema.linkTag>
            );
            schemaObject.symptomdefinition = ConvertArray(this.Symptomdefinition,
                ViewBase.ToSchemaObject<Schema.symptomDefinition>
            );
        }
        protected override object ToSchemaObject()
        {
            var retval = new Schema.symptomDefinitions();
            this.PopulateSchemaObject(retval);
            return retval;

        }

        public Views.PageInfo PageInfo { get; set; }
        public Views.LinkTag[] Links { get; set; }
        public Views.SymptomDefinition[] Symptomdefinition { get; set; }
    }
}
