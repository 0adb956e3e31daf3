/*
 * Client view of a network entity that adds a NetworkConfiguration to the entity fields of its
 * base. PopulateFromSchemaObject fills it from a received NetworkType after the base has mapped
 * the entity fields. GetSchemaObject rebuilds a NetworkType from the id, operation key, href,
 * type, links, name, description, tasks and configuration, converting each nested view through its
 * own GetSchemaObject. GetRetrievalMetaUri supplies the href template for retrieval and is
 * virtual, so subclasses can return their own.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Base of the organization, organization vDC and external networks: the network configuration.
   /// </summary>
   public class Network : Entity
   {
      private NetworkConfiguration _configuration;

      #region Constructor
      internal Network(EvteTo.VimAutomation.Cloud.Schema.NetworkType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.NetworkType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.NetworkType)schemaObjectData;
         // The nested configuration becomes its own view with the same client, so it can also make
         // server calls.
         this._configuration = SchemaConvertable.ConvertFromSchemaObject<NetworkConfiguration>(schemaObject.Configuration, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public Network(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public Network()
      {
      }
      #endregion

      #region Properties
      public NetworkConfiguration Configuration
      {
         get
         {
            return _configuration;
         }

         set
         {
            _configuration = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.NetworkType tempVar = new EvteTo.VimAutomation.Cloud.Schema.NetworkType();
         tempVar.id = this.Id;
         tempVar.operationKey = this.OperationKey;
         tempVar.href = this.Href;
         tempVar.type = this.Type;
         tempVar.AnyAttr = this.AnyAttr;
         // Each extension is converted one by one into a new array of equal length; when the view
         // has none, the schema member stays unset.
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         if (this.Link != null)
         {
            tempVar.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[this.Link.Length];
            for (int i = 0; i < this.Link.Length; i++)
            {
               tempVar.Link[i] = (EvteTo.VimAutomation.Cloud.Schema.LinkType)this.Link[i].GetSchemaObject();
            }
         }
         tempVar.name = this.Name;
         tempVar.Description = this.Description;
         // Tasks and Configuration are converted only when present, so a network built with the
         // default constructor sends neither.
         if (this.Tasks != null)
         {
            tempVar.Tasks = (EvteTo.VimAutomation.Cloud.Schema.TasksInProgressType)this.Tasks.GetSchemaObject();
         }
         if (this.Configuration != null)
         {
            tempVar.Configuration = (EvteTo.VimAutomation.Cloud.Schema.NetworkConfigurationType)this.Configuration.GetSchemaObject();
         }
         return tempVar;
      }

      /// <summary>
      /// Gets the href template to use for the GetView call of this object.
      /// </summary>
      protected internal virtual string GetRetrievalMetaUri()
      {
         // The literal {id} is part of the template string and is returned unchanged here.
         return "/network/{id}";
      }
   }
}
