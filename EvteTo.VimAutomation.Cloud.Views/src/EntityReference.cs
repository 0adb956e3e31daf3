/*
 * Holds the id, type and name of a referenced entity, filled from an EntityReferenceType and
 * turned back into a new one on demand.
 */
using System;
using System.Xml;
using System.Web;

using EvteTo.VimAutomation.Cloud;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
	public class EntityReference : VCloudExtensible
	{
		#region Constructors

		internal EntityReference( EntityReferenceType schemaObject, CloudClient client )
			: base( schemaObject, client )
		{
			// PopulateFromSchemaObject is virtual, so in a subclass such as EntityLink this call
			// reaches the subclass override before the subclass constructor body runs.
			PopulateFromSchemaObject( schemaObject, client );
		}

		/// <summary>
		/// Overwrites all three fields from the schema object, nulls included, after the base has
		/// filled its inherited state, then calls AfterUpdateFromServer.
		/// </summary>
		internal override void PopulateFromSchemaObject( Object schemaObjectData, CloudClient client )
		{
			base.PopulateFromSchemaObject( schemaObjectData, client );

			EntityReferenceType schemaObject = ( EntityReferenceType )schemaObjectData;

			this._id = schemaObject.id;
			this._type = schemaObject.type;
			this._name = schemaObject.name;

			AfterUpdateFromServer();
		}
		
		#region Creator constructors
		public EntityReference()
		{
		}
		
		#endregion

		#endregion

		#region Properties
		private String _id;
		public String Id
		{
			get {return this._id;}
			set {this._id = value;}
		}

		private String _type;
		public String Type
		{
			get {return this._type;}
			set {this._type = value;}
		}

		private String _name;
		public String Name
		{
			get {return this._name;}
			set {this._name = value;}
		}

		#endregion

		#region Client methods

		/// <summary>
		/// Returns a fresh schema object. The extension array is copied element by element, and a
		/// null array stays null rather than becoming empty.
		/// </summary>
		internal override Object GetSchemaObject()
		{
			EntityReferenceType schemaObject = new EntityReferenceType();
			schemaObject.id = this.Id;
			schemaObject.name = this.Name;
			schemaObject.type = this.Type;
			schemaObject.AnyAttr = ( System.Xml.XmlAttribute[] )(this.AnyAttr as System.Xml.XmlAttribute[]);
			if( this.VCloudExtension != null )
			{
				schemaObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[(this.VCloudExtension.Length)];
				for( int i=0; i < this.VCloudExtension.Length; i++ )
					schemaObject.VCloudExtension[i] = ( EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType )this.VCloudExtension[i].GetSchemaObject();
			}

			return schemaObject;
		}

		#endregion
	}
}
