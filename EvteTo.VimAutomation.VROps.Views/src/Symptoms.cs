/*
 * Wraps one page of symptoms with the same layout as the definitions page: page info, links and
 * the item array. Reading from a schema object first fills the base resource fields, then converts
 * each part into views that share this object's Client. Writing builds a new schema object and
 * converts each part back without a client.
 */
using Spring.Http;
using Spring.Rest.Client;
using EvteTo.VimAutomation.VROps.Schema;


namespace EvteTo.VimAutomation.VROps.Views
{
    [SchemaType(typeof(Schema.symptoms))]
    public class Symptoms : ViewBase
    {
        /// <summary>
        /// Only this constructor passes a client to the base, and the items that
        /// PopulateFromSchemaObject converts receive that same Client.
        /// </summary>
        public Symptoms(IRestOperations client, Schema.symptoms schemaObject)
            : base(client)
        {
            PopulateFromSchemaObject(schemaObject);
        }
        public Symptoms()
        {
        }

        protected void PopulateFromSchemaObject(Schema.symptoms schemaObject)
        {
            base.PopulateFromSchemaObject((Schema.resource)schemaObject);
            this.PageInfo = ViewBase.FromSchemaObject<Views.PageInfo>(Client, schemaObject.pageInfo);
            this.Links = ConvertArray(schemaObject.links,
                x => ViewBase.FromSchemaObject<Views.LinkTag>(Client, x)
            );
            this.Symptom = ConvertArray(schemaObject.symptom,
                x => ViewBase.FromSchemaObject<Views.Symptom>(Client, x)
            );
        }
        protected void PopulateSchemaObject(Schema.symptoms schemaObject)
        {
            base.PopulateSchemaObject((Schema.resource)schemaObject);
            schemaObject.pageInfo = ViewBase.ToSchemaObject<Schema.pageInfo>(this.PageInfo);
            schemaObject.links = ConvertArray(this.Links,
                ViewBase.ToSchemaObject<Schema.linkTag>
            );
            // The items go back through the same generic converter as the links, with the schema
            // symptom type as the target.
            schemaObject.symptom = ConvertArray(this.Symptom,
                ViewBase.ToSchemaObject<Schema.symptom>
            );
        }
        protected override object ToSchemaObject()
        {
            var retval = new Schema.symptoms();
            this.PopulateSchemaObject(retval);
            return retval;

        }

        public Views.PageInfo PageInfo { get; set; }
        public Views.LinkTag[] Links { get; set; }
        public Views.Symptom[] Symptom { get; set; }
    }
}
