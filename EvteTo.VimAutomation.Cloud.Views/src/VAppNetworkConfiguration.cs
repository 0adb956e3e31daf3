/*
 * Maps the configuration of one vApp network between its schema type and view properties.
 * Populating lets the base resource fill its fields, then converts the nested network
 * configuration and copies the name, the description and the deployed flag. GetSchemaObject
 * rebuilds the schema object from the same properties.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The configuration of one network of a vApp, under its name.
   /// </summary>
   public class VAppNetworkConfiguration : Resource
   {
      private NetworkConfiguration _configuration;
      private string _description;
      private bool? _isDeployed;
      private string _networkName;

      #region Constructor
      internal VAppNetworkConfiguration(EvteTo.VimAutomation.Cloud.Schema.VAppNetworkConfigurationType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// The base fields are filled first, and AfterUpdateFromServer runs only after every
      /// configuration field below is set. The nested configuration is turned into a
      /// NetworkConfiguration view through SchemaConvertable.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.VAppNetworkConfigurationType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.VAppNetworkConfigurationType)schemaObjectData;
         this._configuration = SchemaConvertable.ConvertFromSchemaObject<NetworkConfiguration>(schemaObject.Configuration, client);
         this._description = schemaObject.Description;
         // IsDeployed is copied only when the server marked it as present. Otherwise the field
         // keeps its earlier value, which on a new view is null.
         if (schemaObject.IsDeployedSpecified)
         {
            this._isDeployed = schemaObject.IsDeployed;
         }
         this._networkName = schemaObject.networkName;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public VAppNetworkConfiguration()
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

      public string Description
      {
         get
         {
            return _description;
         }

         set
         {
            _description = value;
         }
      }

      public bool? IsDeployed
      {
         get
         {
            return _isDeployed;
         }

         set
         {
            _isDeployed = value;
         }
      }

      public string NetworkName
      {
         get
         {
            return _networkName;
         }

         set
         {
            _networkName = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         // Of the resource fields, only href and type are written, together with AnyAttr, the
         // extensions and the links; no id or name is set.
         EvteTo.VimAutomation.Cloud.Schema.VAppNetworkConfigurationType tempVar = new EvteTo.VimAutomation.Cloud.Schema.VAppNetworkConfigurationType();
         tempVar.href = this.Href;
         tempVar.type = this.Type;
         tempVar.AnyAttr = this.AnyAttr;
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
         // A null Configuration leaves the schema element unset instead of writing an empty one.
         if (this.Configuration != null)
         {
            tempVar.Configuration = (EvteTo.VimAutomation.Cloud.Schema.NetworkConfigurationType)this.Configuration.GetSchemaObject();
         }
         tempVar.Description = this.Description;
         // For example, IsDeployed false gives IsDeployed = false with the flag true, so false is
         // written. A null value leaves the flag false, and the element is left out.
         if (this.IsDeployed.HasValue)
         {
            tempVar.IsDeployed = this.IsDeployed.Value;
            tempVar.IsDeployedSpecified = true;
         }
         tempVar.networkName = this.NetworkName;
         return tempVar;
      }
   }
}
