/*
 * Converts the collection of address ranges of an IP scope between its schema form and this view.
 * On the way in, each schema range becomes an IpRange view built with the same client, at the same
 * index. On the way out, a shared helper converts the view array back into schema ranges.
 * Any-attributes and extension data are copied by hand, as in the other extensible views.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The address ranges of an IP scope.
   /// </summary>
   public class IpRanges : VCloudExtensible
   {
      private IpRange[] _ipRange;

      #region Constructor
      internal IpRanges(EvteTo.VimAutomation.Cloud.Schema.IpRangesType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// Runs the base first. When IpRange is null the field is left untouched, so it stays null on
      /// a new object.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.IpRangesType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.IpRangesType)schemaObjectData;
         if (schemaObject.IpRange != null)
         {
            // A view array of the same length is filled in order. Two schema ranges give two
            // IpRange views, each populated through its own PopulateFromSchemaObject.
            this._ipRange = new IpRange[schemaObject.IpRange.Length];
            for (int i = 0; i < schemaObject.IpRange.Length; i++)
            {
               this._ipRange[i] = SchemaConvertable.ConvertFromSchemaObject<IpRange>(schemaObject.IpRange[i], client);
            }
         }
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public IpRanges()
      {
      }
      #endregion

      #region Properties
      public IpRange[] IpRange
      {
         get
         {
            return _ipRange;
         }

         set
         {
            _ipRange = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.IpRangesType tempVar = new EvteTo.VimAutomation.Cloud.Schema.IpRangesType();
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            // Each extension is converted by its own GetSchemaObject into an array of the same
            // length.
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         // Unlike reading, which converts each range in a loop, writing converts the whole range
         // array with one helper call.
         tempVar.IpRange = CommonUtils.ConvertArrayToSchemaObject<IpRange, EvteTo.VimAutomation.Cloud.Schema.IpRangeType>(this.IpRange);
         return tempVar;
      }
   }
}
