/*
 * Represents one email template of a REST service. It copies state between a generated
 * emailTemplate schema object and its own properties, and issues HTTP requests through the base
 * class's exchange helpers. Each operation comes in three forms: synchronous, async with a
 * cancellation token, and async without one. Each form builds a Params and, where the route
 * contains {id}, fills it from Id at call time before sending. Update and condition calls convert
 * an object to its schema type and wrap the reply in a new view bound to the same client, while
 * delete calls pass no body and return nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;

using Spring.Http;
using Spring.Rest.Client;

using EvteTo.VimAutomation.VROps.Schema;

namespace EvteTo.VimAutomation.VROps.Views {
[SchemaType(typeof(emailTemplate))]
public class EmailTemplate : ViewBase {
   /// <summary>
   /// Lets the base class read its part of the schema object first, then copies each template field
   /// onto this view. The Any and AnyAttr arrays are assigned by reference, so the view and the
   /// schema object share the same array instances.
   /// </summary>
   protected void PopulateFromSchemaObject(emailTemplate schemaObject) {
      base.PopulateFromSchemaObject(schemaObject);
      Name = schemaObject.name;
      Template = schemaObject.template;
      Any = schemaObject.Any;
      Id = schemaObject.id;
      Html = schemaObject.html;
      AnyAttr = schemaObject.AnyAttr;
   }
   /// <summary>
   /// Mirror of PopulateFromSchemaObject, writing each property back onto the schema object after
   /// the base class fills its own part; ToSchemaObject relies on it to build a request body.
   /// </summary>
   protected void PopulateSchemaObject(emailTemplate schemaObject) {
      base.PopulateSchemaObject(schemaObject);
      schemaObject.name = Name;
      schemaObject.template = Template;
      schemaObject.Any = Any;
      schemaObject.id = Id;
      schemaObject.html = Html;
      schemaObject.AnyAttr = AnyAttr;
   }
   /// <summary>
   /// Binds the view to the client used by every later request and loads its state from the given
   /// schema object.
   /// </summary>
   public EmailTemplate(IRestOperations client, emailTemplate schemaObject) : base(client) {
      PopulateFromSchemaObject(schemaObject);
   }
   /// <summary>
   /// Leaves every property at its default, so Html is false and the reference-typed properties are
   /// null until set.
   /// </summary>
   public EmailTemplate() {
   }
   /// <summary>
   /// Builds a new schema object on each call, so later changes to it do not flow back into this
   /// view.
   /// </summary>
   protected override object ToSchemaObject() {
      emailTemplate so = new emailTemplate();
      PopulateSchemaObject(so);
      return so;
   }
   public string Name {
      get;
      set;
   }

   public string Template {
      get;
      set;
   }

   public XmlElement[] Any {
      get;
      set;
   }

   public string Id {
      get;
      set;
   }

   public bool Html {
      get;
      set;
   }

   public XmlAttribute[] AnyAttr {
      get;
      set;
   }
   [EmitterInfo("Operation", "Delete")]
   [EmitterInfo("Href", "/api/notifications/email/templates/{id}")]
   public void DeleteEmailTemplate() {
      Params @params = new Params();
      // The {id} placeholder in the path below is filled from this binding, so Id must hold the
      // template's identifier when this runs.
      AddTemplateArgument(@params, "id", this.Id);
      Exchange("./api/notifications/email/templates/{id}", HttpMethod.DELETE, null, @params);
   }
   [EmitterInfo("Operation", "Delete")]
   [EmitterInfo("Href", "/api/notifications/email/templates/{id}")]
   public async Task DeleteEmailTemplateAsync(CancellationToken cancellationToken) {
      Params @params = new Params();
      AddTemplateArgument(@params, "id", this.Id);
       await (ExchangeAsync("./api/notifications/email/templates/{id}", HttpMethod.DELETE, null, @params, cancellationToken));
   }
   [EmitterInfo("Operation", "Delete")]
   [EmitterInfo("Href", "/api/notifications/email/templates/{id}")]
   public async Task DeleteEmailTemplateAsync() {
      Params @params = new Params();
      AddTemplateArgument(@params, "id", this.Id);
       await (ExchangeAsync("./api/notifications/email/templates/{id}", HttpMethod.DELETE, null, @params));
   }
   [EmitterInfo("Operation", "Put")]
   [EmitterInfo("Href", "/api/notifications/email/templates")]
   public EmailTemplate UpdateEmailTemplate() {
      Params @params = new Params();
      // Uses the collection route without {id}, so the template's identity travels only in the PUT
      // body. The server's reply becomes a new EmailTemplate, and this instance's properties are
      // left unchanged.
      return FromSchemaObject<EmailTemplate>(this.Client, (object)this.ExchangeForMessage<emailTemplate>("./api/notifications/email/templates", HttpMethod.PUT, ToSchemaObject<emailTemplate>(this), @params));
   }

   [EmitterInfo("Operation", "Put")]
   [EmitterInfo("Href", "/api/notifications/email/templates")]
   public async Task<EmailTemplate> UpdateEmailTemplateAsync(CancellationToken cancellationToken) {
      Params @params = new Params();
      // The client is read before the await and reused afterwards so the returned view is bound to
      // the same client that sent the request.
      var client = this.Client;
      var rest = await (ExchangeForMessageAsync<emailTemplate>("./api/notifications/email/templates", HttpMethod.PUT, ToSchemaObject<emailTemplate>(this), @params, cancellationToken));
      emailTemplate restunTyped = restunTyped = rest;
      return FromSchemaObject<EmailTemplate>(client, (object)restunTyped);
   }
   [EmitterInfo("Operation", "Put")]
   [EmitterInfo("Href", "/api/notifications/email/templates")]
   public async Task<EmailTemplate> UpdateEmailTemplateAsync() {
      Params @params = new Params();
      var client = this.Client;
      var rest = await (ExchangeForMessageAsync<emailTemplate>("./api/notifications/email/templates", HttpMethod.PUT, ToSchemaObject<emailTemplate>(this), @params));
      emailTemplate restunTyped = restunTyped = rest;
      return FromSchemaObject<EmailTemplate>(client, (object)restunTyped);
   }
   [EmitterInfo("Operation", "Post")]
   [EmitterInfo("Href", "/api/notifications/email/templates/{id}/conditions")]
   public EmailTemplateCondition SetEmailCondition(EmailTemplateCondition input) {
      Params @params = new Params();
      AddTemplateArgument(@params, "id", this.Id);
      // Posts the given condition under this template's {id}. The reply is wrapped as a new
      // EmailTemplateCondition, and the input object is not updated from it.
      return FromSchemaObject<EmailTemplateCondition>(this.Client, (object)this.ExchangeForMessage<emailTemplateCondition>("./api/notifications/email/templates/{id}/conditions", HttpMethod.POST, ToSchemaObject<emailTemplateCondition>(input), @params));
   }

   [EmitterInfo("Operation", "Post")]
   [EmitterInfo("Href", "/api/notifications/email/templates/{id}/conditions")]
   public async Task<EmailTemplateCondition> SetEmailConditionAsync(CancellationToken cancellationToken, EmailTemplateCondition input) {
      Params @params = new Params();
      AddTemplateArgument(@params, "id", this.Id);
      var client = this.Client;
      // The token is passed through to the exchange, so cancelling it ends the wait for the POST
      // reply.
      var rest = await (ExchangeForMessageAsync<emailTemplateCondition>("./api/notifications/email/templates/{id}/conditions", HttpMethod.POST, ToSchemaObject<emailTemplateCondition>(input), @params, cancellationToken));
      emailTemplateCondition restunTyped = restunTyped = rest;
      return FromSchemaObject<EmailTemplateCondition>(client, (object)restunTyped);
   }
   [EmitterInfo("Operation", "Post")]
   [EmitterInfo("Href", "/api/notifications/email/templates/{id}/conditions")]
   public async Task<EmailTemplateCondition> SetEmailConditionAsync(EmailTemplateCondition input) {
      Params @params = new Params();
      AddTemplateArgument(@params, "id", this.Id);
      var client = this.Client;
      var rest = await (ExchangeForMessageAsync<emailTemplateCondition>("./api/notifications/email/templates/{id}/conditions", HttpMethod.POST, ToSchemaObject<emailTemplateCondition>(input), @params));
      emailTemplateCondition restunTyped = restunTyped = rest;
      return FromSchemaObject<EmailTemplateCondition>(client, (object)restunTyped);
   }

   [EmitterInfo("Operation", "Delete")]
   [EmitterInfo("Href", "/api/notifications/email/templates/{id}/conditions")]
   public void UnsetEmailCondition() {
      Params @params = new Params();
      AddTemplateArgument(@params, "id", this.Id);
      // Sends DELETE to the conditions route of this template with no request body and discards
      // any reply, like DeleteEmailTemplate but one path segment deeper.
      Exchange("./api/notifications/email/templates/{id}/conditions", HttpMethod.DELETE, null, @params);
   }
   [EmitterInfo("Operation", "Delete")]
   [EmitterInfo("Href", "/api/notifications/email/templates/{id}/conditions")]
   public async Task UnsetEmailConditionAsync(CancellationToken cancellationToken) {
      Params @params = new Params();
      AddTemplateArgument(@params, "id", this.Id);
       // Same DELETE as UnsetEmailCondition, awaited with the caller's cancellation token.
       await (ExchangeAsync("./api/notifications/email/templates/{id}/conditions", HttpMethod.DELETE, null, @params, cancellationToken));
   }
   [EmitterInfo("Operation", "Delete")]
   [EmitterInfo("Href", "/api/notifications/email/templates/{id}/conditions")]
   public async Task UnsetEmailConditionAsync() {
      Params @params = new Params();
      AddTemplateArgument(@params, "id", this.Id);
       await (ExchangeAsync("./api/notifications/email/templates/{id}/conditions", HttpMethod.DELETE, null, @params));
   }
}
}
