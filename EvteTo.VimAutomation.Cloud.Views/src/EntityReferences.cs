/*
 * Wraps a list of references, converting each schema reference into a Reference view on load and
 * each view back into a ReferenceType when the schema object is rebuilt.
 */
using System;
using System.Web;

using EvteTo.VimAutomation.Cloud;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
	public class EntityReferences : SchemaConvertable
	{
		#region Constructors

		internal EntityReferences( EntityReferencesType schemaObject, CloudClient client )
			: base( schemaObject, client )
		{
			PopulateFromSchemaObject( schemaObject, client );
		}

		internal override void PopulateFromSchemaObject( Object schemaObjectData, CloudClient client )
		{
			base.PopulateFromSchemaObject( schemaObjectData, client );

			EntityReferencesType schemaObject = ( EntityReferencesType )schemaObjectData;

			// When the schema carries no reference array, the current array is kept, not cleared,
			// so a repopulated instance can still hold earlier references.
			if( schemaObject.Reference != null )
			{
				this._reference = new Reference[schemaObject.Reference.Length];
				for( int i=0; i < schemaObject.Reference.Length; i++ )
					this._reference[i] = ( Reference )SchemaConvertable.ConvertFromSchemaObject<Reference>( schemaObject.Reference[i], client);
			}

			AfterUpdateFromServer();
		}
		
		#region Creator constructors
		public EntityReferences()
		{
		}
		
		#endregion

		#endregion

		#region Properties
		private Reference[] _reference;
		public Reference[] Reference
		{
			get {return this._reference;}
			set {this._reference = value;}
		}

		#endregion

		#region Client methods

		/// <summary>
		/// The output array has the same length as Reference. Every element must be non-null, since
		/// each element's GetSchemaObject is called without a check.
		/// </summary>
		internal override Object GetSchemaObject()
		{
			EntityReferencesType schemaObject = new EntityReferencesType();
			if( this.Reference != null )
			{
				schemaObject.Reference = new EvteTo.VimAutomation.Cloud.Schema.ReferenceType[(this.Reference.Length)];
				for( int i=0; i < this.Reference.Length; i++ )
					schemaObject.Reference[i] = ( EvteTo.VimAutomation.Cloud.Schema.ReferenceType )this.Reference[i].GetSchemaObject();
			}
			return schemaObject;
		}

		#endregion
	}
}
