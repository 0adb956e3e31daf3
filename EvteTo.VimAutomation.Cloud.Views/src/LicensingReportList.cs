/*
 * Holds a list of links to licensing reports and converts it to and from LicensingReportListType.
 * It derives from SchemaConvertable directly rather than from a resource view, so GetSchemaObject
 * writes only the Report array.
 */
namespace EvteTo.VimAutomation.Cloud.Views
{
   using System.Xml.Serialization;
   using EvteTo.VimAutomation.Cloud.Schema;
   
   public class LicensingReportList:SchemaConvertable{
      
      private LinkCollection _report;
      
      internal LicensingReportList(LicensingReportListType schemaObject, CloudClient client) : 
            base(schemaObject, client) {
         this.PopulateFromSchemaObject(schemaObject, client);
      }
      
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         LicensingReportListType source = ((LicensingReportListType)(schemaObjectData));
         if ((source.Report != null)) {
            // The Link array becomes a LinkCollection through an explicit conversion and is then
            // filled slot by slot, so LinkCollection must support that conversion, an indexer and
            // Length. A source without Report leaves _report unchanged.
            this._report = ((LinkCollection)(new Link[source.Report.Length]));
            for (int i = 0; (i < source.Report.Length); i++) {
               this._report[i] = SchemaConvertable.ConvertFromSchemaObject<Link>(source.Report[i], client);
            }
         }
         this.AfterUpdateFromServer();
      }
      
      public LicensingReportList() : 
            base() {
      }
      
      public LinkCollection Report {
         get {
            return this._report;
         }
         set {
            this._report = value;
         }
      }
      
      internal override object GetSchemaObject() {
         LicensingReportListType result = new LicensingReportListType();
         if ((this.Report != null)) {
            result.Report = new Schema.LinkType[Report.Length];
            for (int i = 0; (i < Report.Length); i = (i + 1)) {
               result.Report[i] = ((Schema.LinkType)(this.Report[i].GetSchemaObject()));
            }
         }
         return result;
      }
   }
}
