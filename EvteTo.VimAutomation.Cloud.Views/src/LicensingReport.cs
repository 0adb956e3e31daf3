/*
 * Wraps a licensing report resource and copies its data between this view object and its
 * serialized schema form in both directions. Data from the server comes in through the internal
 * constructor or UpdateViewData, and both pass it to PopulateFromSchemaObject. GetSchemaObject
 * goes the other way: it builds a LicensingReportType from the current properties and converts
 * each nested sample, link and extension with that item's own GetSchemaObject. The href
 * constructor only records where the resource lives, so this class leaves its own fields at their
 * defaults until UpdateViewData fetches them.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
   using System.Xml.Serialization;
   using EvteTo.VimAutomation.Cloud.Schema;
   



   

   public class LicensingReport:Resource{
      
      private string _productSerialNumber;
      
      private System.DateTime _reportDate;
      
      private string _signature;
      
      private LicensingReportSample[] _sample;
      
      internal LicensingReport(LicensingReportType schemaObject, CloudClient client) : 
            base(schemaObject, client) {
         this.PopulateFromSchemaObject(schemaObject, client);
      }
      
      /// <summary>
      /// The base call runs first so inherited data is in place before the cast, and a
      /// schemaObjectData that is not a LicensingReportType throws InvalidCastException. When the
      /// source has no Sample array, _sample is not cleared and keeps whatever it held before.
      /// AfterUpdateFromServer runs last, after every field has been set.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         LicensingReportType source = ((LicensingReportType)(schemaObjectData));
         this._productSerialNumber = source.productSerialNumber;
         this._reportDate = source.reportDate;
         this._signature = source.signature;
         if ((source.Sample != null)) {
            this._sample = new LicensingReportSample[source.Sample.Length];
            for (int i = 0; (i < source.Sample.Length); i++) {
               this._sample[i] = SchemaConvertable.ConvertFromSchemaObject<LicensingReportSample>(source.Sample[i], client);
            }
         }
         this.AfterUpdateFromServer();
      }
      
      public LicensingReport(string href, CloudClient client) : 
            base(href, client) {
      }
      
      public LicensingReport() : 
            base() {
      }
      
      public string ProductSerialNumber {
         get {
            return this._productSerialNumber;
         }
         set {
            this._productSerialNumber = value;
         }
      }
      
      public System.DateTime ReportDate {
         get {
            return this._reportDate;
         }
         set {
            this._reportDate = value;
         }
      }
      
      public string Signature {
         get {
            return this._signature;
         }
         set {
            this._signature = value;
         }
      }
      
      public LicensingReportSample[] Sample {
         get {
            return this._sample;
         }
         set {
            this._sample = value;
         }
      }
      
      /// <summary>
      /// The Sample loop maps one element to one element, so a view holding three samples gives a
      /// schema array of length three in the same order. A null Sample leaves result.Sample unset.
      /// </summary>
      internal override object GetSchemaObject() {
         LicensingReportType result = new LicensingReportType();
         result.reportDate =  ReportDate;
         result.productSerialNumber =  ProductSerialNumber;
         result.type =  Type;
         result.href =  Href;
         result.signature =  Signature;
         result.AnyAttr =  AnyAttr;
         if ((this.VCloudExtension != null)) {
            result.VCloudExtension = new VCloudExtensionType[VCloudExtension.Length];
            for (int i = 0; (i < VCloudExtension.Length); i = (i + 1)) {
               result.VCloudExtension[i] = ((VCloudExtensionType)(this.VCloudExtension[i].GetSchemaObject()));
            }
         }
         if ((this.Link != null)) {
            result.Link = new Schema.LinkType[Link.Length];
            for (int i = 0; (i < Link.Length); i = (i + 1)) {
               result.Link[i] = ((Schema.LinkType)(this.Link[i].GetSchemaObject()));
            }
         }
         if ((this.Sample != null)) {
            result.Sample = new LicensingReportSampleType[Sample.Length];
            for (int i = 0; (i < Sample.Length); i = (i + 1)) {
               result.Sample[i] = ((LicensingReportSampleType)(this.Sample[i].GetSchemaObject()));
            }
         }
         return result;
      }
      
      /// <summary>
      /// Fetches a fresh copy from this object's href and converts any failure through
      /// ExceptionUtil before rethrowing it. The fields are overwritten only after the request
      /// succeeds, so a failed request leaves the current values as they were.
      /// </summary>
      public override void UpdateViewData() {
         LicensingReportType schemaObject = default(Schema.LicensingReportType);
         try {
            schemaObject = Client.RestClient.GetForObject<Schema.LicensingReportType>(GetHref());
         }
         catch (System.Exception e) {
            throw ExceptionUtil.ConvertException(e, Client);
         }
         this.PopulateFromSchemaObject(schemaObject, Client);
      }
   }
}
