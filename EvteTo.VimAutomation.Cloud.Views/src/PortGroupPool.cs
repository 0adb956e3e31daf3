/*
 * Extends a network pool with the set of VI port group references that back it. Population runs
 * the base class first and then converts PortGroupRefs. GetSchemaObject lets FillSchemaObject
 * write the inherited part and then adds the port groups.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A network pool backed by port groups of a VI server.
   /// </summary>
   public class PortGroupPool : NetworkPool
   {
      /// <summary>
      /// Null until populated or set, and replaced on each population.
      /// </summary>
      private VimObjectRefs _portGroupRefs;

      #region Constructor
      internal PortGroupPool(EvteTo.VimAutomation.Cloud.Schema.PortGroupPoolType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.PortGroupPoolType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.PortGroupPoolType)schemaObjectData;
         // The base population has already run, so only the port group references remain to be
         // converted here.
         this._portGroupRefs = SchemaConvertable.ConvertFromSchemaObject<VimObjectRefs>(schemaObject.PortGroupRefs, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public PortGroupPool(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public PortGroupPool()
      {
      }
      #endregion

      #region Properties
      /// <summary>
      /// The port groups that back the pool.
      /// </summary>
      public VimObjectRefs PortGroupRefs
      {
         get
         {
            return _portGroupRefs;
         }

         set
         {
            _portGroupRefs = value;
         }
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.PortGroupPoolType tempVar = new EvteTo.VimAutomation.Cloud.Schema.PortGroupPoolType();
         // FillSchemaObject writes the inherited network pool fields into the new object before
         // the port group references are added.
         FillSchemaObject(tempVar);
         // The schema field stays empty when no references are set.
         if (this.PortGroupRefs != null)
         {
            tempVar.PortGroupRefs = (EvteTo.VimAutomation.Cloud.Schema.VimObjectRefsType)this.PortGroupRefs.GetSchemaObject();
         }
         return tempVar;
      }
   }
}
