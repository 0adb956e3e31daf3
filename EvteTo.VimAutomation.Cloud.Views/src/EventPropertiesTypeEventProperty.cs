/*
 * Holds one name/value property of an event, copying both strings from the schema entry of the
 * same name and building a new schema entry from them.
 */
using System;
using System.Web;

using EvteTo.VimAutomation.Cloud;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
	public class EventPropertiesTypeEventProperty : SchemaConvertable
	{
		#region Constructors

		/// <summary>
		/// The view class shares its name with the schema class, so the schema type is written
		/// fully qualified throughout to avoid resolving to this class.
		/// </summary>
		internal EventPropertiesTypeEventProperty( EvteTo.VimAutomation.Cloud.Schema.EventPropertiesTypeEventProperty schemaObject, CloudClient client )
			: base( schemaObject, client )
		{
			PopulateFromSchemaObject( schemaObject, client );
		}

		internal override void PopulateFromSchemaObject( Object schemaObjectData, CloudClient client )
		{
			base.PopulateFromSchemaObject( schemaObjectData, client );

			EvteTo.VimAutomation.Cloud.Schema.EventPropertiesTypeEventProperty schemaObject = ( EvteTo.VimAutomation.Cloud.Schema.EventPropertiesTypeEventProperty )schemaObjectData;

			this._name = schemaObject.name;
			this._value = schemaObject.value;

			AfterUpdateFromServer();
		}
		
		#region Creator constructors
		public EventPropertiesTypeEventProperty()
		{
		}
		
		#endregion

		#endregion

		#region Properties
		private String _name;
		public String Name
		{
			get {return this._name;}
			set {this._name = value;}
		}

		private String _value;
		public String Value
		{
			get {return this._value;}
			set {this._value = value;}
		}

		#endregion

		#region Client methods

		/// <summary>
		/// An object initializer builds the schema entry in one step, copying Name and Value as
		/// they are, nulls included.
		/// </summary>
		internal override Object GetSchemaObject()
		{
			return new EvteTo.VimAutomation.Cloud.Schema.EventPropertiesTypeEventProperty{name=this.Name, value=this.Value};
		}

		#endregion
	}
}
