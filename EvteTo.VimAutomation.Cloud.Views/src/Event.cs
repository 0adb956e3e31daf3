/*
 * Holds a logged event with its type, namespace, outcome, full type name, owner and user
 * references, and a list of name/value properties. Loading converts the nested references and
 * property entries into view objects through ConvertFromSchemaObject. GetSchemaObject converts
 * each one back only when it is present. The outcome has three states: the view keeps it as a
 * nullable bool, while the schema pairs a plain bool with a flag saying whether it was given.
 */
using System;
using System.Xml;
using System.Web;

using EvteTo.VimAutomation.Cloud;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
	public class Event : VCloudExtensible
	{
		#region Constructors

		internal Event( EventType schemaObject, CloudClient client )
			: base( schemaObject, client )
		{
			PopulateFromSchemaObject( schemaObject, client );
		}

		internal override void PopulateFromSchemaObject( Object schemaObjectData, CloudClient client )
		{
			base.PopulateFromSchemaObject( schemaObjectData, client );

			EventType schemaObject = ( EventType )schemaObjectData;

			this._type = schemaObject.type;
			this._serviceNamespace = schemaObject.serviceNamespace;
			// The value is read only when the schema flags it as present. Otherwise _success keeps
			// what it held, null on a new instance, so an absent outcome is not mistaken for
			// false.
			if( schemaObject.successSpecified )
				this._success = schemaObject.success;
			this._typeFull = schemaObject.typeFull;
			this._owner = ( Reference )SchemaConvertable.ConvertFromSchemaObject<Reference>( schemaObject.Owner, client);
			this._user = ( Reference )SchemaConvertable.ConvertFromSchemaObject<Reference>( schemaObject.User, client);
			// A null property array leaves the current one in place; otherwise a new array of the
			// same length is filled entry by entry.
			if( schemaObject.EventProperties != null )
			{
				this._eventProperties = new EventPropertiesTypeEventProperty[schemaObject.EventProperties.Length];
				for( int i=0; i < schemaObject.EventProperties.Length; i++ )
					this._eventProperties[i] = ( EventPropertiesTypeEventProperty )SchemaConvertable.ConvertFromSchemaObject<EventPropertiesTypeEventProperty>( schemaObject.EventProperties[i], client);
			}

			AfterUpdateFromServer();
		}
		
		#region Creator constructors
		public Event()
		{
		}
		
		#endregion

		#endregion

		#region Properties
		private String _type;
		public String Type
		{
			get {return this._type;}
			set {this._type = value;}
		}

		private String _serviceNamespace;
		public String ServiceNamespace
		{
			get {return this._serviceNamespace;}
			set {this._serviceNamespace = value;}
		}

		/// <summary>
		/// Null means no success value was flagged in the schema or set in code.
		/// </summary>
		private Nullable<bool> _success;
		public Nullable<bool> Success
		{
			get {return this._success;}
			set {this._success = value;}
		}

		private String _typeFull;
		public String TypeFull
		{
			get {return this._typeFull;}
			set {this._typeFull = value;}
		}

		private Reference _owner;
		public Reference Owner
		{
			get {return this._owner;}
			set {this._owner = value;}
		}

		private Reference _user;
		public Reference User
		{
			get {return this._user;}
			set {this._user = value;}
		}

		private EventPropertiesTypeEventProperty[] _eventProperties;
		public EventPropertiesTypeEventProperty[] EventProperties
		{
			get {return this._eventProperties;}
			set {this._eventProperties = value;}
		}

		#endregion

		#region Client methods

		internal override Object GetSchemaObject()
		{
			EventType schemaObject = new EventType();
			schemaObject.typeFull = this.TypeFull;
			schemaObject.serviceNamespace = this.ServiceNamespace;
			schemaObject.type = this.Type;
			// Worked cases: Success true gives success true with the flag set. Success null clears
			// the flag and leaves success at its default, so the value counts as absent.
			if( this.Success != null )
			{
				schemaObject.success = (bool)(this.Success);
				schemaObject.successSpecified = true;
			}
			else
				schemaObject.successSpecified = false;
			schemaObject.AnyAttr = ( System.Xml.XmlAttribute[] )(this.AnyAttr as System.Xml.XmlAttribute[]);
			if( this.VCloudExtension != null )
			{
				schemaObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[(this.VCloudExtension.Length)];
				for( int i=0; i < this.VCloudExtension.Length; i++ )
					schemaObject.VCloudExtension[i] = ( EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType )this.VCloudExtension[i].GetSchemaObject();
			}
			// Owner, User and EventProperties are converted only when non-null. Elements inside
			// EventProperties must be non-null, since each element's GetSchemaObject is called
			// directly.
			if( this.Owner != null )
				schemaObject.Owner = ( EvteTo.VimAutomation.Cloud.Schema.ReferenceType )this.Owner.GetSchemaObject();
			if( this.User != null )
				schemaObject.User = ( EvteTo.VimAutomation.Cloud.Schema.ReferenceType )this.User.GetSchemaObject();
			if( this.EventProperties != null )
			{
				schemaObject.EventProperties = new EvteTo.VimAutomation.Cloud.Schema.EventPropertiesTypeEventProperty[(this.EventProperties.Length)];
				for( int i=0; i < this.EventProperties.Length; i++ )
					schemaObject.EventProperties[i] = ( EvteTo.VimAutomation.Cloud.Schema.EventPropertiesTypeEventProperty )this.EventProperties[i].GetSchemaObject();
			}
			return schemaObject;
		}

		#endregion
	}
}
