/*
 * Carries the power action for a vApp undeployment between a schema UndeployVAppParamsType and
 * this view. The internal constructor passes the schema object to VCloudExtensible and then to
 * PopulateFromSchemaObject, which copies UndeployPowerAction and calls AfterUpdateFromServer.
 * GetSchemaObject builds a new schema object from the extension attributes, the extension array
 * and the current UndeployPowerAction. The default constructor leaves the action null.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Parameters of the undeployment of a vApp: what happens to its virtual machines.
   /// </summary>
   public class UndeployVAppParams : VCloudExtensible
   {
      /// <summary>
      /// Stored as given, without checking it against any set of allowed values; null passes
      /// through to the schema object unchanged.
      /// </summary>
      private string _undeployPowerAction;

      #region Constructor
      internal UndeployVAppParams(EvteTo.VimAutomation.Cloud.Schema.UndeployVAppParamsType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // The cast throws InvalidCastException when a different schema type is passed.
         EvteTo.VimAutomation.Cloud.Schema.UndeployVAppParamsType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.UndeployVAppParamsType)schemaObjectData;
         this._undeployPowerAction = schemaObject.UndeployPowerAction;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public UndeployVAppParams()
      {
      }
      #endregion

      #region Properties
      public string UndeployPowerAction
      {
         get
         {
            return _undeployPowerAction;
         }

         set
         {
            _undeployPowerAction = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.UndeployVAppParamsType tempVar = new EvteTo.VimAutomation.Cloud.Schema.UndeployVAppParamsType();
         tempVar.AnyAttr = this.AnyAttr;
         // The extension array is rebuilt element by element in the same order, and skipped when
         // null.
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         tempVar.UndeployPowerAction = this.UndeployPowerAction;
         return tempVar;
      }
   }
}
