/*
 * Network pool view that adds an isolation-ID count on top of NetworkPool. Populating reads the
 * count after the base fields, and GetSchemaObject lets FillSchemaObject fill the new schema
 * object before the count is set on it.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A network pool backed by isolation (fence) IDs.
   /// </summary>
   public class FencePool : NetworkPool
   {
      /// <summary>
      /// A plain int with no null state, so a view made with the default constructor holds 0 until
      /// a count is set.
      /// </summary>
      private int _fenceIdCount;

      #region Constructor
      internal FencePool(EvteTo.VimAutomation.Cloud.Schema.FencePoolType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.FencePoolType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.FencePoolType)schemaObjectData;
         // Read straight from the schema object with no Specified check, unlike the nullable
         // values in other views.
         this._fenceIdCount = schemaObject.FenceIdCount;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public FencePool(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public FencePool()
      {
      }
      #endregion

      #region Properties
      /// <summary>
      /// How many isolation IDs the pool holds.
      /// </summary>
      public int FenceIdCount
      {
         get
         {
            return _fenceIdCount;
         }

         set
         {
            _fenceIdCount = value;
         }
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.FencePoolType tempVar = new EvteTo.VimAutomation.Cloud.Schema.FencePoolType();
         // FillSchemaObject handles the inherited fields; the count is the only value this class
         // adds.
         FillSchemaObject(tempVar);
         tempVar.FenceIdCount = this.FenceIdCount;
         return tempVar;
      }
   }
}
