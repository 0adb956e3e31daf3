/*
 * Mirrors a schema statContent as a view. Timestamps, data points, values, the stat key and the
 * XML extras are copied by plain assignment in both directions. Nothing is converted, so the view
 * and the schema object share the same arrays.
 */
using EvteTo.VimAutomation.VROps.Schema;
using System;
using System.Xml;

namespace EvteTo.VimAutomation.VROps.Views
{
   [SchemaType(typeof(statContent))]
   public class StatContent : ViewBase
   {
      public StatContent(Spring.Rest.Client.IRestOperations client, statContent schemaObject)
         : base(client)
      {
         PopulateFromSchemaObject(schemaObject);
      }

      public StatContent()
      {

      }


      protected void PopulateFromSchemaObject(statContent schemaObject)
      {
         // Base fields are copied before the ones statContent adds.
         base.PopulateFromSchemaObject(schemaObject);
         this.Timestamps = schemaObject.timestamps;
         this.Data = schemaObject.data;
         this.Values = schemaObject.values;
         this.Any = schemaObject.Any;
         // StatKey is a plain string here, unlike Stat, where it becomes a nested StatKey view.
         this.StatKey = schemaObject.statKey;
         this.AnyAttr = schemaObject.AnyAttr;



      }


      protected void PopulateSchemaObject(statContent schemaObject)
      {
         base.PopulateSchemaObject(schemaObject);
         schemaObject.timestamps = this.Timestamps;
         schemaObject.data = this.Data;
         schemaObject.values = this.Values;
         schemaObject.Any = this.Any;
         schemaObject.statKey = this.StatKey;
         schemaObject.AnyAttr = this.AnyAttr;



      }

      /// <summary>
      /// Returns a new statContent filled from the current property values on each call.
      /// </summary>
      protected override Object ToSchemaObject()
      {
         var schemaObject = new statContent();
         PopulateSchemaObject(schemaObject);
         return schemaObject;
      }

      public long[] Timestamps { get; set; }
      public double[] Data { get; set; }
      public string[] Values { get; set; }
      public XmlElement[] Any { get; set; }
      public string StatKey { get; set; }
      public XmlAttribute[] AnyAttr { get; set; }
   }
}
