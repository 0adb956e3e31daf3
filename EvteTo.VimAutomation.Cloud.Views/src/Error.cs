/*
 * Carries an error reply: a message, a numeric major code, string minor and vendor codes and a
 * stack trace, along with the inherited attributes and extensions, copied between the schema type
 * and this view in both directions.
 */
using System;
using System.Xml;
using System.Web;

using EvteTo.VimAutomation.Cloud;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
	public class Error : VCloudExtensible
	{
		#region Constructors

		internal Error( ErrorType schemaObject, CloudClient client )
			: base( schemaObject, client )
		{
			PopulateFromSchemaObject( schemaObject, client );
		}

		/// <summary>
		/// Every field is overwritten from the schema object with no null checks, after the base
		/// populate has run. AfterUpdateFromServer then runs once all five values are in place.
		/// </summary>
		internal override void PopulateFromSchemaObject( Object schemaObjectData, CloudClient client )
		{
			base.PopulateFromSchemaObject( schemaObjectData, client );

			ErrorType schemaObject = ( ErrorType )schemaObjectData;

			this._message = schemaObject.message;
			this._majorErrorCode = schemaObject.majorErrorCode;
			this._minorErrorCode = schemaObject.minorErrorCode;
			this._vendorSpecificErrorCode = schemaObject.vendorSpecificErrorCode;
			this._stackTrace = schemaObject.stackTrace;

			AfterUpdateFromServer();
		}
		
		#region Creator constructors
		public Error()
		{
		}
		
		#endregion

		#endregion

		#region Properties
		private String _message;
		public String Message
		{
			get {return this._message;}
			set {this._message = value;}
		}

		/// <summary>
		/// As an int, this reads as 0 on an Error built in code. GetSchemaObject always writes it,
		/// so 0 is sent when no code was set.
		/// </summary>
		private int _majorErrorCode;
		public int MajorErrorCode
		{
			get {return this._majorErrorCode;}
			set {this._majorErrorCode = value;}
		}

		private String _minorErrorCode;
		public String MinorErrorCode
		{
			get {return this._minorErrorCode;}
			set {this._minorErrorCode = value;}
		}

		private String _vendorSpecificErrorCode;
		public String VendorSpecificErrorCode
		{
			get {return this._vendorSpecificErrorCode;}
			set {this._vendorSpecificErrorCode = value;}
		}

		private String _stackTrace;
		public String StackTrace
		{
			get {return this._stackTrace;}
			set {this._stackTrace = value;}
		}

		#endregion

		#region Client methods

		/// <summary>
		/// Fields are assigned in a different order than they are read, which has no effect because
		/// each is a plain assignment onto a fresh object. The extension array is converted element
		/// by element.
		/// </summary>
		internal override Object GetSchemaObject()
		{
			ErrorType schemaObject = new ErrorType();
			schemaObject.message = this.Message;
			schemaObject.majorErrorCode = this.MajorErrorCode;
			schemaObject.vendorSpecificErrorCode = this.VendorSpecificErrorCode;
			schemaObject.minorErrorCode = this.MinorErrorCode;
			schemaObject.AnyAttr = ( System.Xml.XmlAttribute[] )(this.AnyAttr as System.Xml.XmlAttribute[]);
			schemaObject.stackTrace = this.StackTrace;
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
