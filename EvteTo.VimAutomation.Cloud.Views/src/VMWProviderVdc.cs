/*
 * Provider view of a provider vDC that adds datastore references and the highest supported
 * hardware version to ProviderVdc, and that can reload itself from the server and save itself to
 * it. UpdateViewData sends a GET to GetHref, reads the answer as a VMWProviderVdcType, and passes
 * it to PopulateFromSchemaObject, which lets the base fill its fields before the two extra ones.
 * UpdateServerData goes the other way: GetSchemaObject, then BeforeUpdateServerData, then a PUT,
 * then the answer populated back in. Both calls reach RestClient through Client, and both rethrow
 * failures as ExceptionUtil converts them.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// A provider vDC as the provider sees it.
   /// </summary>
   public class VMWProviderVdc : ProviderVdc
   {
      /// <summary>
      /// Nested view of the datastore references, converted from its schema object on each
      /// population.
      /// </summary>
      private VimObjectRefs _dataStoreRefs;
      private string _highestSupportedHardwareVersion;

      #region Constructor
      internal VMWProviderVdc(EvteTo.VimAutomation.Cloud.Schema.VMWProviderVdcType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.VMWProviderVdcType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.VMWProviderVdcType)schemaObjectData;
         // Unlike the count in VMWNetworkPool, both extra fields are overwritten on every
         // population, with no presence check.
         this._dataStoreRefs = SchemaConvertable.ConvertFromSchemaObject<VimObjectRefs>(schemaObject.DataStoreRefs, client);
         this._highestSupportedHardwareVersion = schemaObject.HighestSupportedHardwareVersion;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public VMWProviderVdc(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public VMWProviderVdc()
      {
      }
      #endregion

      #region Properties
      public VimObjectRefs DataStoreRefs
      {
         get
         {
            return _dataStoreRefs;
         }

         set
         {
            _dataStoreRefs = value;
         }
      }

      public string HighestSupportedHardwareVersion
      {
         get
         {
            return _highestSupportedHardwareVersion;
         }

         set
         {
            _highestSupportedHardwareVersion = value;
         }
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.VMWProviderVdcType tempVar = new EvteTo.VimAutomation.Cloud.Schema.VMWProviderVdcType();
         // The base's schema object is copied in first and the two extra fields are set after it,
         // so the copy cannot overwrite them.
         CommonUtils.CopyProperties(base.GetSchemaObject(), tempVar);
         // DataStoreRefs is converted only when present; otherwise the schema field stays null.
         if (this.DataStoreRefs != null)
         {
            tempVar.DataStoreRefs = (EvteTo.VimAutomation.Cloud.Schema.VimObjectRefsType)this.DataStoreRefs.GetSchemaObject();
         }
         tempVar.HighestSupportedHardwareVersion = this.HighestSupportedHardwareVersion;
         return tempVar;
      }

      /// <summary>
      /// Reads the latest server state from the href of this view, as the provider sees it, and
      /// replaces the fields with it.
      /// </summary>
      public override void UpdateViewData()
      {
         EvteTo.VimAutomation.Cloud.Schema.VMWProviderVdcType schemaObject;
         try
         {
            // The answer is read as the provider type, so the two extra fields arrive with the
            // inherited ones.
            schemaObject = Client.RestClient.GetForObject<EvteTo.VimAutomation.Cloud.Schema.VMWProviderVdcType>(GetHref());
         }
         catch (Exception e)
         {
            // Any exception from the request or from reading the answer is replaced by the one
            // ExceptionUtil builds. The view is unchanged, since population runs only after
            // success.
            throw ExceptionUtil.ConvertException(e, Client);
         }
         // Population overwrites the inherited fields and both extra fields with the server's
         // values.
         PopulateFromSchemaObject(schemaObject, Client);
      }

      /// <summary>
      /// Sends the current state of this view to its href with PUT. The server answers with the
      /// updated provider vDC, which replaces the fields of this view.
      /// </summary>
      public void UpdateServerData()
      {
         // The body comes from the current view, so unsaved edits to any field are part of the
         // PUT.
         EvteTo.VimAutomation.Cloud.Schema.VMWProviderVdcType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.VMWProviderVdcType)GetSchemaObject();
         // Runs after GetSchemaObject and before the request is built, so whatever it changes on
         // the schema object is what gets sent.
         BeforeUpdateServerData(schemaObject);
         // The callback writes the schema object into the request body with the client's message
         // converters. The extractor reads the response body back as a VMWProviderVdcType with the
         // same converters.
         var requestCallback = new Spring.Rest.Client.Support.HttpEntityRequestCallback(schemaObject, typeof(EvteTo.VimAutomation.Cloud.Schema.VMWProviderVdcType), Client.RestClient.MessageConverters);
         var responseExtractor = new Spring.Rest.Client.Support.MessageConverterResponseExtractor<EvteTo.VimAutomation.Cloud.Schema.VMWProviderVdcType>(Client.RestClient.MessageConverters);
         EvteTo.VimAutomation.Cloud.Schema.VMWProviderVdcType result;
         try
         {
            result = Client.RestClient.Execute<EvteTo.VimAutomation.Cloud.Schema.VMWProviderVdcType>(GetHref(), Spring.Http.HttpMethod.PUT, requestCallback, responseExtractor);
         }
         catch (Exception e)
         {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         // An empty answer leaves the view as it was before the call.
         if (result != null)
         {
            PopulateFromSchemaObject(result, Client);
         }
      }
   }
}
