/*
 * Extends an entity reference with a rel value, copying it in from the schema object and writing
 * it back out together with the inherited id, name and type.
 */
using System;
using System.Xml;
using System.Web;

using EvteTo.VimAutomation.Cloud;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
	public class EntityLink : EntityReference
	{
		#region Constructors

		internal EntityLink( EntityLinkType schemaObject, CloudClient client )
			: base( schemaObject, client )
		{
			// The base constructor already calls PopulateFromSchemaObject, which dispatches to
			// this override, so this call repeats the population.
			PopulateFromSchemaObject( schemaObject, client );
		}

		/// <summary>
		/// The inherited populate fills id, type and name and calls AfterUpdateFromServer itself,
		/// so that hook runs twice here: once before rel is set and once after.
		/// </summary>
		internal override void PopulateFromSchemaObject( Object schemaObjectData, CloudClient client )
		{
			base.PopulateFromSchemaObject( schemaObjectData, client );

			EntityLinkType schemaObject = ( EntityLinkType )schemaObjectData;

			this._rel = schemaObject.rel;

			AfterUpdateFromServer();
		}
		
		#region Creator constructors
		public EntityLink()
		{
		}
		
		#endregion

		#endregion

		#region Properties
		private String _rel;
		public String Rel
		{
			get {return this._rel;}
			set {this._rel = value;}
		}

		#endregion

		#region Client methods

		/// <summary>
		/// Rebuilds the whole EntityLinkType without calling the base GetSchemaObject, so a field
		/// added to EntityReference must be copied here too.
		/// </summary>
		internal override Object GetSchemaObject()
		{
			EntityLinkType schemaObject = new EntityLinkType();
			schemaObject.id = this.Id;
			schemaObject.name = this.Name;
			schemaObject.rel = this.Rel;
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
