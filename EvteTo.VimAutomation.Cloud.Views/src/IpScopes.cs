/*
 * Wraps the schema IpScopesType as a view that holds an array of IpScope views, and converts
 * between the two forms. The internal constructor passes the schema object to the base and then to
 * PopulateFromSchemaObject. That method lets the base fill the inherited state, converts each
 * schema scope, and finishes with AfterUpdateFromServer. GetSchemaObject runs the other way and
 * builds a fresh IpScopesType from AnyAttr, the extensions and the scopes. The public
 * parameterless constructor leaves every field unset.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The IP scopes of a network.
   /// </summary>
   public class IpScopes : VCloudExtensible
   {
      /// <summary>
      /// Null until the view is populated or the property is set. If a later population brings a
      /// null IpScope, the old array is kept rather than cleared.
      /// </summary>
      private IpScope[] _ipScope;

      #region Constructor
      internal IpScopes(EvteTo.VimAutomation.Cloud.Schema.IpScopesType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.IpScopesType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.IpScopesType)schemaObjectData;
         if (schemaObject.IpScope != null)
         {
            // A new array of the same length is allocated, so the view does not hold the schema's
            // array object. Element i of the view comes from element i of the schema.
            this._ipScope = new IpScope[schemaObject.IpScope.Length];
            for (int i = 0; i < schemaObject.IpScope.Length; i++)
            {
               this._ipScope[i] = SchemaConvertable.ConvertFromSchemaObject<IpScope>(schemaObject.IpScope[i], client);
            }
         }
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public IpScopes()
      {
      }
      #endregion

      #region Properties
      public IpScope[] IpScope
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

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.IpScopesType tempVar = new EvteTo.VimAutomation.Cloud.Schema.IpScopesType();
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         tempVar.IpScope = CommonUtils.ConvertArrayToSchemaObject<IpScope, EvteTo.VimAutomation.Cloud.Schema.IpScopeType>(this.IpScope);
         return tempVar;
      }
   }
}
