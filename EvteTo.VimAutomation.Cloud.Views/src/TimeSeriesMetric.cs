/*
 * Converts between a schema TimeSeriesMetricType and a view that adds no members to
 * VCloudExtensible, so neither direction copies any metric values. PopulateFromSchemaObject defers
 * to the base and ends with AfterUpdateFromServer, and GetSchemaObject writes AnyAttr and the
 * extension array into a new TimeSeriesMetricType.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A metric with a value per point in time.
   /// </summary>
   public class TimeSeriesMetric : VCloudExtensible
   {
      #region Constructor
      internal TimeSeriesMetric(EvteTo.VimAutomation.Cloud.Schema.TimeSeriesMetricType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public TimeSeriesMetric()
      {
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.TimeSeriesMetricType tempVar = new EvteTo.VimAutomation.Cloud.Schema.TimeSeriesMetricType();
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            // The new array matches the view's array in length and order, each element converted
            // by its own GetSchemaObject; when the view's array is null the schema field keeps its
            // default.
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         return tempVar;
      }
   }
}
