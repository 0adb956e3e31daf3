/*
 * Maps between the schema LicensingReportSampleType and a view derived from SchemaConvertable that
 * declares no fields of its own.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// One sample of a licensing report.
   /// </summary>
   public class LicensingReportSample : SchemaConvertable
   {
      #region Constructor
      internal LicensingReportSample(EvteTo.VimAutomation.Cloud.Schema.LicensingReportSampleType schemaObject, CloudClient client)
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
      public LicensingReportSample()
      {
      }
      #endregion

      /// <summary>
      /// Only a new, empty LicensingReportSampleType is returned. No state of this view, inherited
      /// or its own, is copied into it, so a round trip through this method carries no data.
      /// </summary>
      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.LicensingReportSampleType tempVar = new EvteTo.VimAutomation.Cloud.Schema.LicensingReportSampleType();
         return tempVar;
      }
   }
}
