/*
 * Wraps a single string Value as a SchemaConvertable. Value is copied from a HybridTicketType on
 * load and put into a new one by GetSchemaObject.
 */
using EvteTo.VimAutomation.Cloud.Views.Util;
using SchemaObject = EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
   public partial class HybridTicket : SchemaConvertable
   {
      #region Fields

      private string _value;

      #endregion Fields

      #region Properties

      public string Value {
       get { return _value; }
         set { _value = value; }
      }

      #endregion Properties

      #region Methods

      internal HybridTicket(SchemaObject.HybridTicketType schemaObject, CloudClient client) : base(schemaObject, client) {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// Base population runs first, then Value is set, then AfterUpdateFromServer runs, so it sees
      /// the new Value.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         var convertedSchemaObject = (SchemaObject.HybridTicketType) schemaObjectData;
         Value = convertedSchemaObject.Value;
         AfterUpdateFromServer();
      }

      public HybridTicket() {}
      
      /// <summary>
      /// Only Value is written; the result carries nothing from the base class.
      /// </summary>
      internal override object GetSchemaObject() {
         var returnValue = new SchemaObject.HybridTicketType();
         returnValue.Value = Value;
         return returnValue;
      }

      #endregion Methods
   }
}
