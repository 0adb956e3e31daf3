/*
 * Holds an envelope with a language, extra attributes, file references, a list of sections, one
 * content element and localized string bundles. Populating maps the schema's Items onto Section
 * and its Item onto Content, and GetSchemaObject maps them back the same way. Each nested element
 * is converted through its own view type.
 */
using System;
using System.Xml;
using System.Web;

using EvteTo.VimAutomation.Cloud;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
	public class Envelope : SchemaConvertable
	{
		#region Constructors

		internal Envelope( EnvelopeType schemaObject, CloudClient client )
			: base( schemaObject, client )
		{
			PopulateFromSchemaObject( schemaObject, client );
		}

		internal override void PopulateFromSchemaObject( Object schemaObjectData, CloudClient client )
		{
			base.PopulateFromSchemaObject( schemaObjectData, client );

			EnvelopeType schemaObject = ( EnvelopeType )schemaObjectData;

			// The schema's lang replaces the en-US default outright, so a null lang there leaves
			// Lang null.
			this._lang = schemaObject.lang;
			this._anyAttr = (XmlAttribute[])( schemaObject.AnyAttr as Object );
			this._references = ( OvfReferences )SchemaConvertable.ConvertFromSchemaObject<OvfReferences>( schemaObject.References, client);
			// A missing array leaves Section or Strings as it was. A present array replaces it
			// with a new one of the same length; for example, three schema sections give a
			// three-element Section.
			if( schemaObject.Items != null )
			{
				this._section = new OvfEnvelopeSection[((schemaObject.Items).Length)];
				for( int i=0; i < (schemaObject.Items).Length; i++ )
					this._section[i] = ( OvfEnvelopeSection )SchemaConvertable.ConvertFromSchemaObject<OvfEnvelopeSection>( (schemaObject.Items)[i], client);
			}
			this._content = ( OvfContent )SchemaConvertable.ConvertFromSchemaObject<OvfContent>( schemaObject.Item, client);
			if( schemaObject.Strings != null )
			{
				this._strings = new OvfStrings[schemaObject.Strings.Length];
				for( int i=0; i < schemaObject.Strings.Length; i++ )
					this._strings[i] = ( OvfStrings )SchemaConvertable.ConvertFromSchemaObject<OvfStrings>( schemaObject.Strings[i], client);
			}

			AfterUpdateFromServer();
		}
		
		#region Creator constructors
		public Envelope()
		{
		}
		
		#endregion

		#endregion

		#region Properties
		/// <summary>
		/// Starts as en-US so an envelope built in code carries a language even when Lang is never
		/// set.
		/// </summary>
		private String _lang = "en-US";
		public String Lang
		{
			get {return this._lang;}
			set {this._lang = value;}
		}

		private XmlAttribute[] _anyAttr;
		public XmlAttribute[] AnyAttr
		{
			get {return this._anyAttr;}
			set {this._anyAttr = value;}
		}

		private OvfReferences _references;
		public OvfReferences References
		{
			get {return this._references;}
			set {this._references = value;}
		}

		private OvfEnvelopeSection[] _section;
		public OvfEnvelopeSection[] Section
		{
			get {return this._section;}
			set {this._section = value;}
		}

		private OvfContent _content;
		public OvfContent Content
		{
			get {return this._content;}
			set {this._content = value;}
		}

		private OvfStrings[] _strings;
		public OvfStrings[] Strings
		{
			get {return this._strings;}
			set {this._strings = value;}
		}

		#endregion

		#region Client methods

		/// <summary>
		/// Every optional member is checked for null before conversion. An envelope with only Lang
		/// set still yields a schema object whose other fields stay at their defaults. Elements
		/// inside Section or Strings are not checked and must be non-null.
		/// </summary>
		internal override Object GetSchemaObject()
		{
			EnvelopeType schemaObject = new EnvelopeType();
			schemaObject.lang = this.Lang;
			schemaObject.AnyAttr = ( System.Xml.XmlAttribute[] )(this.AnyAttr as Object);
			if( this.References != null )
				schemaObject.References = ( EvteTo.VimAutomation.Cloud.Schema.References_Type )this.References.GetSchemaObject();
			if( this.Section != null )
			{
				schemaObject.Items = new EvteTo.VimAutomation.Cloud.Schema.Section_Type[(this.Section.Length)];
				for( int i=0; i < this.Section.Length; i++ )
					schemaObject.Items[i] = ( EvteTo.VimAutomation.Cloud.Schema.Section_Type )this.Section[i].GetSchemaObject();
			}
			if( this.Content != null )
				schemaObject.Item = ( EvteTo.VimAutomation.Cloud.Schema.Content_Type )this.Content.GetSchemaObject();
			if( this.Strings != null )
			{
				schemaObject.Strings = new EvteTo.VimAutomation.Cloud.Schema.Strings_Type[(this.Strings.Length)];
				for( int i=0; i < this.Strings.Length; i++ )
					schemaObject.Strings[i] = ( EvteTo.VimAutomation.Cloud.Schema.Strings_Type )this.Strings[i].GetSchemaObject();
			}
			return schemaObject;
		}

		#endregion
	}
}
