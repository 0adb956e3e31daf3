/*
 * Client view of a network's configuration: IP scope data, a parent network reference, a fence
 * mode string, an array of network services and an optional backward compatibility flag.
 * PopulateFromSchemaObject turns each nested schema object into its view with the same client.
 * GetSchemaObject converts the views back and skips nested objects that are null. The nullable
 * flag carries the schema's Specified pattern, so a value that is absent stays absent in both
 * directions.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Configuration of a network: its IP scopes, the parent network, the fence mode and the
   /// network services.
   /// </summary>
   public class NetworkConfiguration : VCloudExtensible
   {
      private IpScope _ipScope;
      private IpScopes _ipScopes;
      private Reference _parentNetwork;
      private string _fenceMode;
      private NetworkService[] _features;
      /// <summary>
      /// Null means the schema did not specify the flag; true or false means it was specified with
      /// that value.
      /// </summary>
      private bool? _backwardCompatibilityMode;

      #region Constructor
      internal NetworkConfiguration(EvteTo.VimAutomation.Cloud.Schema.NetworkConfigurationType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.NetworkConfigurationType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.NetworkConfigurationType)schemaObjectData;
         // IpScope and IpScopes are mapped separately, each into its own view type.
         this._ipScope = SchemaConvertable.ConvertFromSchemaObject<IpScope>(schemaObject.IpScope, client);
         this._ipScopes = SchemaConvertable.ConvertFromSchemaObject<IpScopes>(schemaObject.IpScopes, client);
         this._parentNetwork = SchemaConvertable.ConvertFromSchemaObject<Reference>(schemaObject.ParentNetwork, client);
         this._fenceMode = schemaObject.FenceMode;
         if (schemaObject.Features != null)
         {
            this._features = new NetworkService[schemaObject.Features.Length];
            // Each service is converted on its own, and the received order and count are kept.
            for (int i = 0; i < schemaObject.Features.Length; i++)
            {
               this._features[i] = SchemaConvertable.ConvertFromSchemaObject<NetworkService>(schemaObject.Features[i], client);
            }
         }
         // Read only when the Specified flag is set, because otherwise the bool member holds the
         // default false and not a server value.
         if (schemaObject.BackwardCompatibilityModeSpecified)
         {
            this._backwardCompatibilityMode = schemaObject.BackwardCompatibilityMode;
         }
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public NetworkConfiguration()
      {
      }
      #endregion

      #region Properties
      public IpScope IpScope
      {
         get
         {
            return _ipScope;
         }

         set
         {
            _ipScope = value;
         }
      }

      public IpScopes IpScopes
      {
         get
         {
            return _ipScopes;
         }

         set
         {
            _ipScopes = value;
         }
      }

      public Reference ParentNetwork
      {
         get
         {
            return _parentNetwork;
         }

         set
         {
            _parentNetwork = value;
         }
      }

      public string FenceMode
      {
         get
         {
            return _fenceMode;
         }

         set
         {
            _fenceMode = value;
         }
      }

      public NetworkService[] Features
      {
         get
         {
            return _features;
         }

         set
         {
            _features = value;
         }
      }

      /// <summary>
      /// Setting null leaves the flag out of the next request; setting false sends it explicitly.
      /// </summary>
      public bool? BackwardCompatibilityMode
      {
         get
         {
            return _backwardCompatibilityMode;
         }

         set
         {
            _backwardCompatibilityMode = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.NetworkConfigurationType tempVar = new EvteTo.VimAutomation.Cloud.Schema.NetworkConfigurationType();
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         // Each nested view is converted only when present, so a null property leaves the matching
         // schema member unset.
         if (this.IpScope != null)
         {
            tempVar.IpScope = (EvteTo.VimAutomation.Cloud.Schema.IpScopeType)this.IpScope.GetSchemaObject();
         }
         if (this.IpScopes != null)
         {
            tempVar.IpScopes = (EvteTo.VimAutomation.Cloud.Schema.IpScopesType)this.IpScopes.GetSchemaObject();
         }
         if (this.ParentNetwork != null)
         {
            tempVar.ParentNetwork = (EvteTo.VimAutomation.Cloud.Schema.ReferenceType)this.ParentNetwork.GetSchemaObject();
         }
         tempVar.FenceMode = this.FenceMode;
         // The services array goes through the shared array helper, with NetworkServiceType as the
         // element type.
         tempVar.Features = CommonUtils.ConvertArrayToSchemaObject<NetworkService, EvteTo.VimAutomation.Cloud.Schema.NetworkServiceType>(this.Features);
         // Example: with true, the schema gets true and Specified is set; with null, neither is
         // touched, so Specified keeps its default false and the flag is left out.
         if (this.BackwardCompatibilityMode.HasValue)
         {
            tempVar.BackwardCompatibilityMode = this.BackwardCompatibilityMode.Value;
            tempVar.BackwardCompatibilityModeSpecified = true;
         }
         return tempVar;
      }
   }
}
