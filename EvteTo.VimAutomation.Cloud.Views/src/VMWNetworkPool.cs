/*
 * Network pool view that adds an optional count of the networks using the pool to the Entity
 * fields. Population runs Entity's code first and reads the count only when the schema marks it as
 * specified. GetSchemaObject creates a VMWNetworkPoolType and lets FillSchemaObject write every
 * field into it. FillSchemaObject is internal and takes the schema object as a parameter, so it
 * can also fill objects of types derived from VMWNetworkPoolType.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A network pool.
   /// </summary>
   public class VMWNetworkPool : Entity
   {
      /// <summary>
      /// Null means no count was received or set; a plain int could not tell an absent count from a
      /// count of 0.
      /// </summary>
      private int? _usedNetworksCount;

      #region Constructor
      internal VMWNetworkPool(EvteTo.VimAutomation.Cloud.Schema.VMWNetworkPoolType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.VMWNetworkPoolType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.VMWNetworkPoolType)schemaObjectData;
         // When the flag is false, the field is not touched, so a count read earlier stays in
         // place.
         if (schemaObject.UsedNetworksCountSpecified)
         {
            this._usedNetworksCount = schemaObject.UsedNetworksCount;
         }
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public VMWNetworkPool(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public VMWNetworkPool()
      {
      }
      #endregion

      #region Properties
      /// <summary>
      /// How many networks use the pool.
      /// </summary>
      public int? UsedNetworksCount
      {
         get
         {
            return _usedNetworksCount;
         }

         set
         {
            _usedNetworksCount = value;
         }
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.VMWNetworkPoolType tempVar = new EvteTo.VimAutomation.Cloud.Schema.VMWNetworkPoolType();
         FillSchemaObject(tempVar);
         return tempVar;
      }

      /// <summary>
      /// Writes the fields of this view into a network pool schema object, so the pool kinds can
      /// write their own schema type with the same base fields.
      /// </summary>
      internal void FillSchemaObject(EvteTo.VimAutomation.Cloud.Schema.VMWNetworkPoolType tempVar)
      {
         // These fields are assigned whatever they hold, so nulls in the view become nulls in the
         // schema object.
         tempVar.id = this.Id;
         tempVar.operationKey = this.OperationKey;
         tempVar.href = this.Href;
         tempVar.type = this.Type;
         tempVar.AnyAttr = this.AnyAttr;
         // A null extension array stays null; otherwise each extension view converts itself and
         // keeps its index.
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         // A null link array stays null; otherwise each link is converted in the same order.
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
         // Tasks is one nested view, converted only when present.
         if (this.Tasks != null)
         {
            tempVar.Tasks = (EvteTo.VimAutomation.Cloud.Schema.TasksInProgressType)this.Tasks.GetSchemaObject();
         }
         // The value and its Specified flag are set together, because the flag is what marks the
         // count as present; for example, UsedNetworksCount = 0 is sent as 0 with the flag true,
         // while null sets neither.
         if (this.UsedNetworksCount.HasValue)
         {
            tempVar.UsedNetworksCount = this.UsedNetworksCount.Value;
            tempVar.UsedNetworksCountSpecified = true;
         }
      }
   }
}
