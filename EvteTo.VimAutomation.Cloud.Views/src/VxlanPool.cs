/*
 * Moves a VXLAN network pool between its schema object and this view. Building from a schema
 * object copies the server data in through the base class and then runs AfterUpdateFromServer.
 * GetSchemaObject goes the other way by filling a new VxlanPoolType.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A network pool backed by VXLAN segments.
   /// </summary>
   public class VxlanPool : NetworkPool
   {
      #region Constructor
      internal VxlanPool(EvteTo.VimAutomation.Cloud.Schema.VxlanPoolType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // Runs after the base copy, so it works on the fields just read from the server.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public VxlanPool(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public VxlanPool()
      {
      }
      #endregion

      internal override object GetSchemaObject()
      {
         // A VxlanPoolType is created here rather than the base's schema type, so the object
         // returned keeps its pool kind.
         EvteTo.VimAutomation.Cloud.Schema.VxlanPoolType tempVar = new EvteTo.VimAutomation.Cloud.Schema.VxlanPoolType();
         FillSchemaObject(tempVar);
         return tempVar;
      }
   }
}
