/*
 * Holds one startup entry's id, order, start and stop delays and start and stop actions, and moves
 * them between a schema StartupSection_TypeItem and this view in both directions. The internal
 * constructor hands the schema object to the base class and then to PopulateFromSchemaObject,
 * which fills the six fields and finishes with AfterUpdateFromServer. GetSchemaObject later builds
 * a new schema object from the current property values. The public default constructor leaves the
 * strings null and the numbers zero, and the properties store whatever they are given without
 * checks.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The start and stop settings of one virtual machine of a startup section.
   /// </summary>
   public class StartupSection_TypeItem : SchemaConvertable
   {
      private string _id;
      private int _order;
      private int _startDelay;
      private int _stopDelay;
      private string _startAction;
      private string _stopAction;

      #region Constructor
      internal StartupSection_TypeItem(EvteTo.VimAutomation.Cloud.Schema.StartupSection_TypeItem schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// Base fields are filled first, so AfterUpdateFromServer, called last, sees the whole
      /// object; the cast below throws InvalidCastException for any other schema type.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.StartupSection_TypeItem schemaObject = (EvteTo.VimAutomation.Cloud.Schema.StartupSection_TypeItem)schemaObjectData;
         this._id = schemaObject.id;
         this._order = schemaObject.order;
         this._startDelay = schemaObject.startDelay;
         this._stopDelay = schemaObject.stopDelay;
         this._startAction = schemaObject.startAction;
         this._stopAction = schemaObject.stopAction;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public StartupSection_TypeItem()
      {
      }
      #endregion

      #region Properties
      public string Id
      {
         get
         {
            return _id;
         }

         set
         {
            _id = value;
         }
      }

      public int Order
      {
         get
         {
            return _order;
         }

         set
         {
            _order = value;
         }
      }

      public int StartDelay
      {
         get
         {
            return _startDelay;
         }

         set
         {
            _startDelay = value;
         }
      }

      public int StopDelay
      {
         get
         {
            return _stopDelay;
         }

         set
         {
            _stopDelay = value;
         }
      }

      public string StartAction
      {
         get
         {
            return _startAction;
         }

         set
         {
            _startAction = value;
         }
      }

      public string StopAction
      {
         get
         {
            return _stopAction;
         }

         set
         {
            _stopAction = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         // A fresh schema object is built on each call, so changes made to this view after the
         // call do not reach an earlier result.
         EvteTo.VimAutomation.Cloud.Schema.StartupSection_TypeItem tempVar = new EvteTo.VimAutomation.Cloud.Schema.StartupSection_TypeItem();
         tempVar.id = this.Id;
         // In an unchecked context the ushort casts here and on the next two lines wrap values
         // outside 0 to 65535, so -1 is sent as 65535 and 70000 as 4464.
         tempVar.order = (ushort)this.Order;
         tempVar.startDelay = (ushort)this.StartDelay;
         tempVar.stopDelay = (ushort)this.StopDelay;
         tempVar.startAction = this.StartAction;
         tempVar.stopAction = this.StopAction;
         return tempVar;
      }
   }
}
