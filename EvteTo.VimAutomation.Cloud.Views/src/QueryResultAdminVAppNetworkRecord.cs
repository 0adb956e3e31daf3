/*
 * Maps one administrator vApp network row from its schema type onto a view record with Name, VApp,
 * VappName, Gateway, Netmask, Dns1, Dns2, DnsSuffix and two optional flags. Records built from
 * server data run the base constructor and then PopulateFromSchemaObject. That method refreshes
 * the base part, copies the eight strings unconditionally, copies each flag only when its
 * Specified marker is set, and calls AfterUpdateFromServer after everything is assigned. Records
 * built with the public constructor start with every field null and are filled only through the
 * setters.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// One vApp network row of an administrator query.
   /// </summary>
   public class QueryResultAdminVAppNetworkRecord : QueryResultRecord
   {
      private string _name;
      private string _vApp;
      private string _vAppName;
      private string _gateway;
      private string _netmask;
      private string _dns1;
      private string _dns2;
      private string _dnsSuffix;
      private bool? _isBusy;
      private bool? _isIpScopeInherited;

      #region Constructor
      internal QueryResultAdminVAppNetworkRecord(EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminVAppNetworkRecordType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// Expects a QueryResultAdminVAppNetworkRecordType. The base call receives the same object
      /// first, and any other type fails at the cast only after that call has run.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminVAppNetworkRecordType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminVAppNetworkRecordType)schemaObjectData;
         this._name = schemaObject.name;
         this._vApp = schemaObject.vApp;
         this._vAppName = schemaObject.vAppName;
         this._gateway = schemaObject.gateway;
         this._netmask = schemaObject.netmask;
         this._dns1 = schemaObject.dns1;
         this._dns2 = schemaObject.dns2;
         this._dnsSuffix = schemaObject.dnsSuffix;
         // The strings above are overwritten even with null, but the two flags change only when
         // specified. Repopulating with isBusySpecified false therefore leaves IsBusy at its
         // previous value, which is null on a fresh record.
         if (schemaObject.isBusySpecified)
         {
            this._isBusy = schemaObject.isBusy;
         }
         if (schemaObject.isIpScopeInheritedSpecified)
         {
            this._isIpScopeInherited = schemaObject.isIpScopeInherited;
         }
         // Runs after the last field assignment, so it sees the complete new state of the record.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public QueryResultAdminVAppNetworkRecord()
      {
      }
      #endregion

      #region Properties
      public string Name
      {
         get
         {
            return _name;
         }

         set
         {
            _name = value;
         }
      }

      public string VApp
      {
         get
         {
            return _vApp;
         }

         set
         {
            _vApp = value;
         }
      }

      public string VappName
      {
         get
         {
            return _vAppName;
         }

         set
         {
            _vAppName = value;
         }
      }

      public string Gateway
      {
         get
         {
            return _gateway;
         }

         set
         {
            _gateway = value;
         }
      }

      public string Netmask
      {
         get
         {
            return _netmask;
         }

         set
         {
            _netmask = value;
         }
      }

      public string Dns1
      {
         get
         {
            return _dns1;
         }

         set
         {
            _dns1 = value;
         }
      }

      public string Dns2
      {
         get
         {
            return _dns2;
         }

         set
         {
            _dns2 = value;
         }
      }

      public string DnsSuffix
      {
         get
         {
            return _dnsSuffix;
         }

         set
         {
            _dnsSuffix = value;
         }
      }

      /// <summary>
      /// Null means the row did not specify the flag or nothing has set it yet. The setter stores
      /// the value directly and does not call AfterUpdateFromServer.
      /// </summary>
      public bool? IsBusy
      {
         get
         {
            return _isBusy;
         }

         set
         {
            _isBusy = value;
         }
      }

      public bool? IsIpScopeInherited
      {
         get
         {
            return _isIpScopeInherited;
         }

         set
         {
            _isIpScopeInherited = value;
         }
      }

      #endregion
   }
}
