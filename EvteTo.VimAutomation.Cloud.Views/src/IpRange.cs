/*
 * Converts one range of IP addresses between its schema form and this view. The two ends are kept
 * as strings, and nothing here parses or compares them. A start that is higher than the end, or a
 * malformed address, passes through unchanged. Reading copies the two strings after the base has
 * read its own fields. Writing copies the any-attributes and extension data by hand, then the two
 * strings.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A range of IP addresses, both ends included.
   /// </summary>
   public class IpRange : VCloudExtensible
   {
      private string _startAddress;
      private string _endAddress;

      #region Constructor
      internal IpRange(EvteTo.VimAutomation.Cloud.Schema.IpRangeType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// Runs the base version first. The cast throws if a schema object of another type is passed
      /// in.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.IpRangeType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.IpRangeType)schemaObjectData;
         this._startAddress = schemaObject.StartAddress;
         this._endAddress = schemaObject.EndAddress;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public IpRange()
      {
      }
      #endregion

      #region Properties
      public string StartAddress
      {
         get
         {
            return _startAddress;
         }

         set
         {
            _startAddress = value;
         }
      }

      public string EndAddress
      {
         get
         {
            return _endAddress;
         }

         set
         {
            _endAddress = value;
         }
      }

      #endregion

      /// <summary>
      /// Builds a new schema object on each call, so later changes to it do not affect this view.
      /// </summary>
      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.IpRangeType tempVar = new EvteTo.VimAutomation.Cloud.Schema.IpRangeType();
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            // Each extension is converted by its own GetSchemaObject. A null array is left null.
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         // Both ends are copied as they are, so null or empty values reach the request unchanged.
         tempVar.StartAddress = this.StartAddress;
         tempVar.EndAddress = this.EndAddress;
         return tempVar;
      }
   }
}
