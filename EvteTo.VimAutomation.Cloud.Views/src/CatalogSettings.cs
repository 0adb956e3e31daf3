/*
 * Represents catalog sync settings as an editable resource view that is read with a GET and
 * written back with a PUT to its address. PopulateFromSchemaObject copies the sync flag and the
 * optional dates and interval from a CatalogSettingsType. GetSchemaObject turns the current values
 * into a new one. UpdateServerData sends that object and returns a new view built from the reply,
 * while UpdateViewData refreshes this instance in place. REST failures are rethrown through
 * ExceptionUtil.ConvertException.
 */
using System;

namespace EvteTo.VimAutomation.Cloud.Views
{
   using schema = EvteTo.VimAutomation.Cloud.Schema;

   public class CatalogSettings : Resource
   {
      #region Constructors

      internal CatalogSettings(schema.CatalogSettingsType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      #endregion

      #region Accessible fields

      /// <summary>
      /// IsSyncEnabled is a plain bool and is always copied. The two dates and the refresh interval
      /// are copied only when their Specified flags are set, and AfterUpdateFromServer runs after
      /// all four are handled.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);

         schema.CatalogSettingsType  schemaObject = (schema.CatalogSettingsType) schemaObjectData;

         _isSyncEnabled = schemaObject.isSyncEnabled;
         if (schemaObject.SyncStartDateSpecified) {
            _syncStartDate = schemaObject.SyncStartDate;
         }
         if (schemaObject.SyncStopDateSpecified) {
            _syncStopDate = schemaObject.SyncStopDate;
         }
         if (schemaObject.RefreshIntervalSpecified) {
            _refreshInterval = schemaObject.RefreshInterval;
         }

         AfterUpdateFromServer();
      }

      /// <summary>
      /// Creates a view that has only its address. Its settings stay at false and null until
      /// UpdateViewData fetches them.
      /// </summary>
      public CatalogSettings(string href, CloudClient client)
         : base(href, client) {
      }

      public CatalogSettings()
      {
      }
   
      public bool IsSyncEnabled
      {
         get { return _isSyncEnabled; }
         set { _isSyncEnabled = value; }
      }

      public Nullable<System.DateTime> SyncStartDate
      {
         get { return _syncStartDate; }
         set { _syncStartDate = value; }
      }

      public Nullable<System.DateTime> SyncStopDate
      {
         get { return _syncStopDate; }
         set { _syncStopDate = value; }
      }

      public Nullable<long> RefreshInterval
      {
         get { return _refreshInterval; }
         set { _refreshInterval = value; }
      }

      /// <summary>
      /// Starts from type, href, extra attributes and the sync flag, then adds extensions, links
      /// and the optional values. Each nullable becomes a value plus a Specified flag: a
      /// RefreshInterval of 60 gives RefreshInterval 60 and RefreshIntervalSpecified true. A null
      /// interval only sets the flag to false and leaves the field at its default.
      /// </summary>
      internal override object GetSchemaObject()
      {
         schema.CatalogSettingsType schemaObject = new schema.CatalogSettingsType
                                               {
                                                  type = Type,     
                                                  href = Href,     
                                                  AnyAttr = this.AnyAttr,     
                                                  isSyncEnabled = IsSyncEnabled,    
                                               };
            
         if (VCloudExtension != null) {
            schemaObject.VCloudExtension = new schema.VCloudExtensionType[VCloudExtension.Length];
            for (int i = 0; i < VCloudExtension.Length; i++)
            {
               schemaObject.VCloudExtension[i] = (schema.VCloudExtensionType)VCloudExtension[i].GetSchemaObject();
            }
         }
         if (Link != null) {
            schemaObject.Link = new schema.LinkType[Link.Length];
            for (int i = 0; i < Link.Length; i++)
            {
               schemaObject.Link[i] = (schema.LinkType)Link[i].GetSchemaObject();
            }
         }
         if (SyncStartDate != null) {
            schemaObject.SyncStartDate = SyncStartDate.Value;
            schemaObject.SyncStartDateSpecified = true;
         }
         else {
            schemaObject.SyncStartDateSpecified = false;
         }
         if (SyncStopDate != null) {
            schemaObject.SyncStopDate = SyncStopDate.Value;
            schemaObject.SyncStopDateSpecified = true;
         }
         else {
            schemaObject.SyncStopDateSpecified = false;
         }
         if (RefreshInterval != null) {
            schemaObject.RefreshInterval = RefreshInterval.Value;
            schemaObject.RefreshIntervalSpecified = true;
         }
         else {
            schemaObject.RefreshIntervalSpecified = false;
         }

         return schemaObject;
      }

      /// <summary>
      /// GETs the address from GetHref and repopulates this instance from the reply.
      /// </summary>
      public override void UpdateViewData()
      {
         schema.CatalogSettingsType updatedObject;
         try {
            updatedObject = Client.RestClient.GetForObject<schema.CatalogSettingsType>(GetHref());
         } catch (Exception ex) {
            throw ExceptionUtil.ConvertException(ex, Client);
         }

         PopulateFromSchemaObject(updatedObject, Client);
      }

      /// <summary>
      /// Serializes the current values, passes them through BeforeUpdateServerData and PUTs them to
      /// Href, using the client's message converters for both request and response. The returned
      /// CatalogSettings is a new object built from the server reply, and this one keeps its local
      /// values.
      /// </summary>
      public CatalogSettings UpdateServerData()
      {
         schema.CatalogSettingsType   theData = (schema.CatalogSettingsType) GetSchemaObject();
         BeforeUpdateServerData(theData);

         Spring.Rest.Client.Support.HttpEntityRequestCallback   request
            = new Spring.Rest.Client.Support.HttpEntityRequestCallback(theData, typeof(schema.CatalogSettingsType), Client.RestClient.MessageConverters);
         Spring.Rest.Client.Support.MessageConverterResponseExtractor<schema.CatalogSettingsType>   extractor
            = new Spring.Rest.Client.Support.MessageConverterResponseExtractor<schema.CatalogSettingsType>(Client.RestClient.MessageConverters);

         schema.CatalogSettingsType updatedObject;
         try {
            updatedObject
               = Client.RestClient.Execute<schema.CatalogSettingsType>(Href, Spring.Http.HttpMethod.PUT, request, extractor);
         } catch (Exception ex) {
            throw ExceptionUtil.ConvertException(ex, Client);
         }

         CatalogSettings result = new CatalogSettings(updatedObject, Client);
         return result;
      }
      #endregion

      #region Private fields
      /// <summary>
      /// Backing fields: _isSyncEnabled defaults to false and the nullable ones to null.
      /// </summary>
      private bool _isSyncEnabled;
      private Nullable<System.DateTime> _syncStartDate;
      private Nullable<System.DateTime> _syncStopDate;
      private Nullable<long> _refreshInterval;
      #endregion
   }
}
