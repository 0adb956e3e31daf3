/*
 * Holds one statistic series as a view over the schema stat type. The client constructor copies a
 * schema stat into the properties, and ToSchemaObject builds a new schema stat from them again.
 * Strings and XML extras are copied by plain assignment. The stat key, the interval unit and each
 * link are turned into view types on the way in and back into schema types on the way out.
 */
using System;
using System.Xml;
using EvteTo.VimAutomation.VROps.Schema;

namespace EvteTo.VimAutomation.VROps.Views
{
   [SchemaType(typeof(stat))]
   public class Stat : ViewBase
   {
      public Stat(Spring.Rest.Client.IRestOperations client, stat schemaObject)
         : base(client)
      {
         PopulateFromSchemaObject(schemaObject);
      }

      /// <summary>
      /// Runs no population, so every property keeps its default until set by the caller.
      /// </summary>
      public Stat()
      {

      }


      protected void PopulateFromSchemaObject(stat schemaObject)
      {
         // Inherited fields are filled first by the base overload, then the fields that stat adds.
         base.PopulateFromSchemaObject(schemaObject);
         this.Timestamps = schemaObject.timestamps;
         // Nested schema objects become their own view types and share this view's Client.
         this.StatKey = FromSchemaObject<StatKey>(Client, schemaObject.statKey);
         this.RollUpType = schemaObject.rollUpType;
         this.IntervalUnit = FromSchemaObject<IntervalUnit>(Client, schemaObject.intervalUnit);
         this.Data = schemaObject.data;
         this.Values = schemaObject.values;
         this.MinThresholdData = schemaObject.minThresholdData;
         this.MaxThresholdData = schemaObject.maxThresholdData;
         this.SmoothValues = schemaObject.smoothValues;
         // ConvertArray runs the lambda on each link element, giving one LinkTag per schema
         // linkTag.
         this.Links = ConvertArray(schemaObject.links,
                x => FromSchemaObject<LinkTag>(Client, x));
         this.Any = schemaObject.Any;
         this.AnyAttr = schemaObject.AnyAttr;



      }


      protected void PopulateSchemaObject(stat schemaObject)
      {
         // Mirrors PopulateFromSchemaObject in reverse: base fields first, then each property
         // written back, with nested views turned into schema types again.
         base.PopulateSchemaObject(schemaObject);
         schemaObject.timestamps = this.Timestamps;
         schemaObject.statKey = ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.statKey>(this.StatKey);
         schemaObject.rollUpType = this.RollUpType;
         schemaObject.intervalUnit = ToSchemaObject<EvteTo.VimAutomation.VROps.Schema.intervalUnit>(this.IntervalUnit);
         schemaObject.data = this.Data;
         schemaObject.values = this.Values;
         schemaObject.minThresholdData = this.MinThresholdData;
         schemaObject.maxThresholdData = this.MaxThresholdData;
         schemaObject.smoothValues = this.SmoothValues;
         schemaObject.links = ConvertArray(this.Links, ToSchemaObject<linkTag>);
         schemaObject.Any = this.Any;
         schemaObject.AnyAttr = this.AnyAttr;



      }

      /// <summary>
      /// Each call makes a new stat from the current property values. Arrays and XML nodes are
      /// assigned, not cloned, so they are shared with this view.
      /// </summary>
      protected override Object ToSchemaObject()
      {
         var schemaObject = new stat();
         PopulateSchemaObject(schemaObject);
         return schemaObject;
      }

      /// <summary>
      /// Timestamps is a single string here, while StatContent holds timestamps as a long array.
      /// </summary>
      public string Timestamps { get; set; }
      public StatKey StatKey { get; set; }
      public string RollUpType { get; set; }
      public IntervalUnit IntervalUnit { get; set; }
      public string Data { get; set; }
      public string Values { get; set; }
      public string MinThresholdData { get; set; }
      public string MaxThresholdData { get; set; }
      public string SmoothValues { get; set; }
      public LinkTag[] Links { get; set; }
      public XmlElement[] Any { get; set; }
      public XmlAttribute[] AnyAttr { get; set; }
   }
}
