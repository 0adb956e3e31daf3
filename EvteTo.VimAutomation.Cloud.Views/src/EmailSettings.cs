/*
 * Holds email settings as an editable object that round-trips through the REST client.
 * PopulateFromSchemaObject copies a schema object into private fields, and GetSchemaObject builds
 * a fresh schema object from the current properties. UpdateViewData issues a GET and refreshes
 * this instance in place. UpdateServerData serializes the properties, sends them with PUT and
 * wraps the reply in a new instance, leaving this one unchanged. Both network methods rethrow any
 * exception as the one returned by ExceptionUtil.ConvertException.
 */
using System;
using System.Xml;
using System.Web;

using EvteTo.VimAutomation.Cloud;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
	public class EmailSettings : Resource
	{
		#region Constructors

		internal EmailSettings( EmailSettingsType schemaObject, CloudClient client )
			: base( schemaObject, client )
		{
			PopulateFromSchemaObject( schemaObject, client );
		}

		/// <summary>
		/// Base populate runs first so inherited state is filled before the email fields.
		/// SmtpSettings is converted into its view type with the same client, and
		/// AfterUpdateFromServer runs last, once every field holds the new values.
		/// </summary>
		internal override void PopulateFromSchemaObject( Object schemaObjectData, CloudClient client )
		{
			base.PopulateFromSchemaObject( schemaObjectData, client );

			EmailSettingsType schemaObject = ( EmailSettingsType )schemaObjectData;

			this._senderEmailAddress = schemaObject.SenderEmailAddress;
			this._emailSubjectPrefix = schemaObject.EmailSubjectPrefix;
			this._alertEmailToAllAdmins = schemaObject.AlertEmailToAllAdmins;
			this._alertEmailTo = schemaObject.AlertEmailTo;
			this._smtpSettings = ( SmtpSettings )SchemaConvertable.ConvertFromSchemaObject<SmtpSettings>( schemaObject.SmtpSettings, client);

			AfterUpdateFromServer();
		}
		
		#region Creator constructors
		public EmailSettings( String href, CloudClient client )
			: base( href, client )
		{
		}

		public EmailSettings()
		{
		}
		
		#endregion

		#endregion

		#region Properties
		private String _senderEmailAddress;
		public String SenderEmailAddress
		{
			get {return this._senderEmailAddress;}
			set {this._senderEmailAddress = value;}
		}

		private String _emailSubjectPrefix;
		public String EmailSubjectPrefix
		{
			get {return this._emailSubjectPrefix;}
			set {this._emailSubjectPrefix = value;}
		}

		private bool _alertEmailToAllAdmins;
		public bool AlertEmailToAllAdmins
		{
			get {return this._alertEmailToAllAdmins;}
			set {this._alertEmailToAllAdmins = value;}
		}

		private String _alertEmailTo;
		public String AlertEmailTo
		{
			get {return this._alertEmailTo;}
			set {this._alertEmailTo = value;}
		}

		private SmtpSettings _smtpSettings;
		public SmtpSettings SmtpSettings
		{
			get {return this._smtpSettings;}
			set {this._smtpSettings = value;}
		}

		#endregion

		#region Client methods

		/// <summary>
		/// Each call builds a new schema object from the current properties. A null extension or
		/// link array stays null. AlertEmailToAllAdmins is a bool, so it is always written, as
		/// false when never set.
		/// </summary>
		internal override Object GetSchemaObject()
		{
			EmailSettingsType schemaObject = new EmailSettingsType();
			schemaObject.type = this.Type;
			schemaObject.href = this.Href;
			// The as cast yields null when AnyAttr is not an XmlAttribute array, so those
			// attributes are dropped rather than causing an exception.
			schemaObject.AnyAttr = ( System.Xml.XmlAttribute[] )(this.AnyAttr as System.Xml.XmlAttribute[]);
			if( this.VCloudExtension != null )
			{
				schemaObject.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[(this.VCloudExtension.Length)];
				for( int i=0; i < this.VCloudExtension.Length; i++ )
					schemaObject.VCloudExtension[i] = ( EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType )this.VCloudExtension[i].GetSchemaObject();
			}
			if( this.Link != null )
			{
				schemaObject.Link = new EvteTo.VimAutomation.Cloud.Schema.LinkType[(this.Link.Length)];
				for( int i=0; i < this.Link.Length; i++ )
					schemaObject.Link[i] = ( EvteTo.VimAutomation.Cloud.Schema.LinkType )this.Link[i].GetSchemaObject();
			}
			schemaObject.SenderEmailAddress = this.SenderEmailAddress;
			schemaObject.EmailSubjectPrefix = this.EmailSubjectPrefix;
			schemaObject.AlertEmailToAllAdmins = this.AlertEmailToAllAdmins;
			schemaObject.AlertEmailTo = this.AlertEmailTo;
			if( this.SmtpSettings != null )
				schemaObject.SmtpSettings = ( SmtpSettingsType )this.SmtpSettings.GetSchemaObject();
			return schemaObject;
		}

		public override void UpdateViewData()
		{
			EmailSettingsType schemaObject;
			try
			{
				schemaObject = Client.RestClient.GetForObject<EmailSettingsType>(GetHref());
			}
			catch (Exception e)
			{
				throw ExceptionUtil.ConvertException(e, Client);
			}
			PopulateFromSchemaObject(schemaObject, Client);
		}

		public EmailSettings UpdateServerData()
		{
			// The schema object is built before BeforeUpdateServerData so that hook sees exactly
			// what the request callback will serialize with the client's message converters.
			EmailSettingsType schemaObject = ( EmailSettingsType )this.GetSchemaObject();
			BeforeUpdateServerData(schemaObject);
			Spring.Rest.Client.Support.HttpEntityRequestCallback requestCallback = new Spring.Rest.Client.Support.HttpEntityRequestCallback(schemaObject, typeof(EmailSettingsType), Client.RestClient.MessageConverters);
			Spring.Rest.Client.Support.MessageConverterResponseExtractor<EmailSettingsType> responseExtractor =
				new Spring.Rest.Client.Support.MessageConverterResponseExtractor<EmailSettingsType>(Client.RestClient.MessageConverters);
			EmailSettingsType responseObject;
			try
			{
				responseObject = Client.RestClient.Execute<EmailSettingsType>(Href, Spring.Http.HttpMethod.PUT, requestCallback, responseExtractor);;
			}
			catch (Exception e)
			{
				throw ExceptionUtil.ConvertException(e, Client);
			}
			// This instance is not repopulated; the server's reply lives only in the returned
			// object.
			EmailSettings result = new EmailSettings(responseObject, Client);
			return result;
		}
		#endregion
	}
}
