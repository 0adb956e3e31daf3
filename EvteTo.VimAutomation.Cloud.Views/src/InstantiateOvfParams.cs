/*
 * Converts the parameters for instantiating an OVF package between their schema form and this
 * view. It adds no fields of its own: reading and writing both pass through the base, so every
 * value it carries comes from the vApp creation parameters.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The parameters of the instantiation of an OVF package.
   /// </summary>
   public class InstantiateOvfParams : VAppCreationParams
   {
      #region Constructor
      internal InstantiateOvfParams(EvteTo.VimAutomation.Cloud.Schema.InstantiateOvfParamsType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// Only the base has fields to read. The override exists so that AfterUpdateFromServer still
      /// runs after population.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public InstantiateOvfParams()
      {
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.InstantiateOvfParamsType tempVar = new EvteTo.VimAutomation.Cloud.Schema.InstantiateOvfParamsType();
         // The base's schema object is of the base type, so its properties are copied into a new
         // object of this request's own schema type.
         CommonUtils.CopyProperties(base.GetSchemaObject(), tempVar);
         return tempVar;
      }
   }
}
