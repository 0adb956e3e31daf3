using System;
using System.Threading.Tasks;
using Spring.Http;
using Spring.Rest.Client;
using EvteTo.VimAutomation.VROps.Schema;
using System.Xml;


namespace EvteTo.VimAutomation.VROps.Views
{
    /// <summary>
    ///
    ///A definition of a symptom.A symptom
    ///        definition has three primary uses.
    ///    1. It identifies the information needed
    ///       to gather the measure the symptom
    ///       should use to determine its activity.
    ///    2. It identifies the condition which sets the
    ///       symptom to its active state.
    ///    3. It identifies the severity of the
    ///       problem to which the symptom belongs.
    ///                    Symptom definitions that are in use should not be
    ///                    modified. Updating a symptom definition has the
    ///                    potential to change the activity of the symptom
    ///                    for any object in the system, changing the behavior
    ///                    of the system and of any alerts, recommendations,
    ///                    or policy compliance which rely on the symptom.
    ///                    Symptom definitions which are in use can only be
    ///                    deleted with the force option. If the symptom
    ///                    definition is a parent symptom definition, the
    ///                    symptom definitions which refer take it as a
    ///                    parent must also be deleted with the force
    ///                    option.
    ///    
    ///
    /// </summary>

    [SchemaType(typeof(Schema.symptomDefinition))]
    public class SymptomDefinition : ViewBase
    {
        /// <summary>
        /// Builds the view around an existing client and copies every wire field from the schema
        /// object, so the instance can call the server straight away.
        /// </summary>
        public SymptomDefinition(IRestOperations client, Schema.symptomDefinition schemaObject)
            : base(client)
        {
            PopulateFromSchemaObject(schemaObject);
        }
        /// <summary>
        /// Parameterless constructor leaves every property at its default and sets no client, so
        /// the delete and update calls need a client from elsewhere before use.
        /// </summary>
        public SymptomDefinition()
        {
        }

        protected void PopulateFromSchemaObject(Schema.symptomDefinition schemaObject)
        {
            // The base resource fields are copied first, and the fields specific to a symptom
            // definition are layered on top of them.
            base.PopulateFromSchemaObject((Schema.resource)schemaObject);
            this.Name = schemaObject.name;
            // The nested state becomes its own view that shares this client, so it is converted
            // separately and not copied as a reference.
            this.State = ViewBase.FromSchemaObject<Views.SymptomState>(Client, schemaObject.state);
            // Any and AnyAttr carry XML elements and attributes that the schema does not name, so
            // they survive a round trip without being understood here.
            this.Any = schemaObject.Any;
            this.Id = schemaObject.id;
            this.AdapterKindKey = schemaObject.adapterKindKey;
            this.ResourceKindKey = schemaObject.resourceKindKey;
            // WaitCycles and CancelCycles are plain Int32 values copied as they stand. For
            // example, a WaitCycles of 2 means the symptom must stay true for 3 cycles before it
            // becomes active.
            this.WaitCycles = schemaObject.waitCycles;
            this.CancelCycles = schemaObject.cancelCycles;
            this.AnyAttr = schemaObject.AnyAttr;
        }
        protected void PopulateSchemaObject(Schema.symptomDefinition schemaObject)
        {
            // Mirrors PopulateFromSchemaObject field for field, so a property added to one method
            // must also be added to the other or it is lost on update.
            base.PopulateSchemaObject((Schema.resource)schemaObject);
            schemaObject.name = this.Name;
            schemaObject.state = ViewBase.ToSchemaObject<Schema.symptomState>(this.State);
            schemaObject.Any = this.Any;
            schemaObject.id = this.Id;
            schemaObject.adapterKindKey = this.AdapterKindKey;
            schemaObject.resourceKindKey = this.ResourceKindKey;
            schemaObject.waitCycles = this.WaitCycles;
            schemaObject.cancelCycles = this.CancelCycles;
            schemaObject.AnyAttr = this.AnyAttr;
        }
        protected override object ToSchemaObject()
        {
            // A fresh schema object is filled on every call, so later edits to this view do not
            // reach a copy that was already sent.
            var retval = new Schema.symptomDefinition();
            this.PopulateSchemaObject(retval);
            return retval;

        }

        public System.String Name { get; set; }
        /// <summary>
        /// SymptomState object contains the list of conditions which
        /// must be satisfied for the symptom to be active.Currently
        /// there is only a single condition.
        /// </summary>
        public Views.SymptomState State { get; set; }
        public System.Xml.XmlElement[] Any { get; set; }
        /// <summary>
        /// The unique identifier of the symptom definition.
        /// </summary>
        public System.String Id { get; set; }
        public System.String AdapterKindKey { get; set; }
        public System.String ResourceKindKey { get; set; }
        /// <summary>
        /// This attribute is used in stateful alert calculation.
        /// It indicates number of cycles symptom definition needs
        /// to be true before symptom gets active. To be specific,
        /// the symptom is activated after staying true for (waitCycles
        /// + 1) cycles.In these waitCycles, the symptom is considered
        /// to be dormant.
        /// </summary>
        public System.Int32 WaitCycles { get; set; }
        /// <summary>
        /// This attribute is used in stateful alert calculation.
        /// It indicates number of cycles symptom definition needs
        /// to be false before symptom gets cancelled. To be specific,
        /// the symptom is cancelled after staying false for (cancelCycles
        /// + 1) cycles.
        /// </summary>
        public System.Int32 CancelCycles { get; set; }
        public System.Xml.XmlAttribute[] AnyAttr { get; set; }
        /// <summary>
        /// Deletes a symptom definition.
        /// </summary>
        [EmitterInfo("Operation", "Delete")]
        [EmitterInfo("Href", "/api/symptomdefinitions/{id}")]
        public void DeleteSymptomDefinition()
        {
            Params @params = new Params();
       
            // Id fills the {id} segment of the path, so it must be set before the call. Deleting a
            // definition that is in use needs the force option, and this call never sends one.
            ViewBase.AddTemplateArgument(@params, "id", this.Id);
            this.Exchange("./api/symptomdefinitions/{id}", HttpMethod.DELETE, null, @params);
        
    
        }
  
        /// <summary>
        /// Deletes a symptom definition.
        /// </summary>
        [EmitterInfo("Operation", "Delete")]
        [EmitterInfo("Href", "/api/symptomdefinitions/{id}")]
        public async Task DeleteSymptomDefinitionAsync(System.Threading.CancellationToken cancellationToken)
        {
            Params @params = new Params();

            ViewBase.AddTemplateArgument(@params, "id", this.Id);
            // Same DELETE request as the blocking call, but it honours the caller's cancellation
            // token.
            await this.ExchangeAsync("./api/symptomdefinitions/{id}", HttpMethod.DELETE, null, @params, cancellationToken);

        }
        /// <summary>
        /// Deletes a symptom definition.
        /// </summary>
        [EmitterInfo("Operation", "Delete")]
        [EmitterInfo("Href", "/api/symptomdefinitions/{id}")]
        public async Task DeleteSymptomDefinitionAsync()
        {
            Params @params = new Params();

            ViewBase.AddTemplateArgument(@params, "id", this.Id);
            // Same request as the token overload, but no cancellation token is passed.
            await this.ExchangeAsync("./api/symptomdefinitions/{id}", HttpMethod.DELETE, null, @params);

        }
        /// <summary>
        /// Updates a symptom definition.
        /// </summary>
        [EmitterInfo("Operation", "Put")]
        [EmitterInfo("Href", "/api/symptomdefinitions")]
        public SymptomDefinition UpdateSymptomDefinition()
        {
            Params @params = new Params();
       
            // PUT goes to the collection path with no id in the URL, so the server finds the
            // definition from the Id inside the serialized body. The result is a new view built
            // from the server's reply, and this instance is left unchanged.
            return ViewBase.FromSchemaObject<Views.SymptomDefinition>(this.Client,
                 this.ExchangeForMessage<Schema.symptomDefinition>( "./api/symptomdefinitions", HttpMethod.PUT, ViewBase.ToSchemaObject<Schema.symptomDefinition>(this), @params
                 ));
        }
  
        /// <summary>
        /// Updates a symptom definition.
        /// </summary>
        [EmitterInfo("Operation", "Put")]
        [EmitterInfo("Href", "/api/symptomdefinitions")]
        public async Task<SymptomDefinition> UpdateSymptomDefinitionAsync(System.Threading.CancellationToken cancellationToken)
        {
            Params @params = new Params();

            // Awaitable form of the update, with the cancellation token passed through to the
            // exchange.
            return ViewBase.FromSchemaObject<Views.SymptomDefinition>(this.Client,
                 await this.ExchangeForMessageAsync<Schema.symptomDefinition>("./api/symptomdefinitions", HttpMethod.PUT, ViewBase.ToSchemaObject<Schema.symptomDefinition>(this), @params, cancellationToken));
                 
        }
        /// <summary>
        /// Updates a symptom definition.
        /// </summary>
        [EmitterInfo("Operation", "Put")]
        [EmitterInfo("Href", "/api/symptomdefinitions")]
        public async Task<SymptomDefinition> UpdateSymptomDefinitionAsync()
        {
            Params @params = new Params();

            // Awaitable form of the update that passes no cancellation token.
            return ViewBase.FromSchemaObject<Views.SymptomDefinition>(this.Client,
                 await this.ExchangeForMessageAsync<Schema.symptomDefinition>("./api/symptomdefinitions", HttpMethod.PUT, ViewBase.ToSchemaObject<Schema.symptomDefinition>(this), @params));
                 

        }
    }
}
