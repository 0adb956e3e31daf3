/*
 * Holds an integer Start and End and converts them, together with the extensible members AnyAttr
 * and VCloudExtension, to and from NumericRangeType. Loading runs the base populate step and then
 * copies both ints. GetSchemaObject writes the extensions first and the two bounds last. Nothing
 * ties Start to End, so a range such as Start 10, End 5 is kept and sent exactly as given.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A range of numbers from Start to End, such as a range of VLAN IDs.
   /// </summary>
   public class NumericRange : VCloudExtensible
   {
      private int _start;
      /// <summary>
      /// Both bounds are int rather than int?, so they read 0 until set, and a default-constructed
      /// range runs from 0 to 0.
      /// </summary>
      private int _end;

      #region Constructor
      internal NumericRange(EvteTo.VimAutomation.Cloud.Schema.NumericRangeType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.NumericRangeType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.NumericRangeType)schemaObjectData;
         this._start = schemaObject.Start;
         this._end = schemaObject.End;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public NumericRange()
      {
      }
      #endregion

      #region Properties
      public int Start
      {
         get
         {
            return _start;
         }

         set
         {
            _start = value;
         }
      }

      public int End
      {
         get
         {
            return _end;
         }

         set
         {
            _end = value;
         }
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.NumericRangeType tempVar = new EvteTo.VimAutomation.Cloud.Schema.NumericRangeType();
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         // Both bounds are always written, including 0 on a range that was never set.
         tempVar.Start = this.Start;
         tempVar.End = this.End;
         return tempVar;
      }
   }
}
