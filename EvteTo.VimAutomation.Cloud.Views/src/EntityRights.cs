/*
 * Pairs a reference to an entity with the rights attached to it, each held as its own view object
 * and converted in both directions.
 */
using System;
using System.Web;

using EvteTo.VimAutomation.Cloud;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
	public class EntityRights : SchemaConvertable
	{
		#region Constructors

		internal EntityRights( EntityRightsType schemaObject, CloudClient client )
			: base( schemaObject, client )
		{
			PopulateFromSchemaObject( schemaObject, client );
		}

		internal override void PopulateFromSchemaObject( Object schemaObjectData, CloudClient client )
		{
			base.PopulateFromSchemaObject( schemaObjectData, client );

			EntityRightsType schemaObject = ( EntityRightsType )schemaObjectData;

			// Both members go through ConvertFromSchemaObject with the same client that this view
			// was given.
			this._reference = ( Reference )SchemaConvertable.ConvertFromSchemaObject<Reference>( schemaObject.Reference, client);
			this._rights = ( RightRefs )SchemaConvertable.ConvertFromSchemaObject<RightRefs>( schemaObject.Rights, client);

			AfterUpdateFromServer();
		}
		
		#region Creator constructors
		public EntityRights()
		{
		}
		
		#endregion

		#endregion

		#region Properties
		private Reference _reference;
		public Reference Reference
		{
			get {return this._reference;}
			set {this._reference = value;}
		}

		private RightRefs _rights;
		public RightRefs Rights
		{
			get {return this._rights;}
			set {this._rights = value;}
		}

		#endregion

		#region Client methods

		/// <summary>
		/// Each member is converted only when set. A missing Reference or Rights leaves the
		/// matching schema field at its default, so a partly built object can still be converted
		/// back.
		/// </summary>
		internal override Object GetSchemaObject()
		{
			EntityRightsType schemaObject = new EntityRightsType();
			if( this.Reference != null )
				schemaObject.Reference = ( EvteTo.VimAutomation.Cloud.Schema.ReferenceType )this.Reference.GetSchemaObject();
			if( this.Rights != null )
				schemaObject.Rights = ( EvteTo.VimAutomation.Cloud.Schema.RightRefsType )this.Rights.GetSchemaObject();
			return schemaObject;
		}

		#endregion
	}
}
