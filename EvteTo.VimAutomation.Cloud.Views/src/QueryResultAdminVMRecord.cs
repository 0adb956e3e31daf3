/*
 * Captures one administrator virtual machine row: name, container, Vdc, Org, guest OS, status,
 * catalog name, Moref and Vc as strings, plus optional flags and numeric values. The internal
 * constructor passes the schema object through the base constructor and then
 * PopulateFromSchemaObject. That method refreshes the base part, casts to
 * QueryResultAdminVMRecordType, copies strings directly, and copies flags and numbers only when
 * their Specified markers are true. It calls AfterUpdateFromServer after the last field. The
 * public constructor creates an empty record with all fields null.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// One virtual machine row of an administrator query.
   /// </summary>
   public class QueryResultAdminVMRecord : QueryResultRecord
   {
      private string _name;
      private string _container;
      private string _vdc;
      private string _org;
      private bool? _isDeleted;
      private string _guestOs;
      private int? _numberOfCpus;
      private int? _memoryMB;
      private string _status;
      private bool? _isBusy;
      private bool? _isDeployed;
      private bool? _isPublished;
      private string _catalogName;
      private int? _hardwareVersion;
      private bool? _isInMaintenanceMode;
      private string _moref;
      private string _vc;

      #region Constructor
      /// <summary>
      /// This is the construction path for server rows. Population follows the base constructor,
      /// using the same schema object and client.
      /// </summary>
      internal QueryResultAdminVMRecord(EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminVMRecordType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // Any other schema type fails here with InvalidCastException, after the base call has
         // already updated the shared part.
         EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminVMRecordType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminVMRecordType)schemaObjectData;
         this._name = schemaObject.name;
         this._container = schemaObject.container;
         this._vdc = schemaObject.vdc;
         this._org = schemaObject.org;
         // When isDeletedSpecified is false the field is left untouched. It stays null on a new
         // record and keeps its prior value when an existing record is repopulated.
         if (schemaObject.isDeletedSpecified)
         {
            this._isDeleted = schemaObject.isDeleted;
         }
         this._guestOs = schemaObject.guestOs;
         // The CPU count and memory stay null when unspecified, so a caller can tell an absent
         // value from zero. For example, a row with numberOfCpusSpecified false gives NumberOfCpus
         // null, not 0.
         if (schemaObject.numberOfCpusSpecified)
         {
            this._numberOfCpus = schemaObject.numberOfCpus;
         }
         if (schemaObject.memoryMBSpecified)
         {
            this._memoryMB = schemaObject.memoryMB;
         }
         this._status = schemaObject.status;
         if (schemaObject.isBusySpecified)
         {
            this._isBusy = schemaObject.isBusy;
         }
         if (schemaObject.isDeployedSpecified)
         {
            this._isDeployed = schemaObject.isDeployed;
         }
         if (schemaObject.isPublishedSpecified)
         {
            this._isPublished = schemaObject.isPublished;
         }
         this._catalogName = schemaObject.catalogName;
         // HardwareVersion is handled like the other integers: copied only when specified and
         // passed through without range checks.
         if (schemaObject.hardwareVersionSpecified)
         {
            this._hardwareVersion = schemaObject.hardwareVersion;
         }
         if (schemaObject.isInMaintenanceModeSpecified)
         {
            this._isInMaintenanceMode = schemaObject.isInMaintenanceMode;
         }
         // Moref and Vc are plain strings copied as received, with no Specified flag and no
         // parsing.
         this._moref = schemaObject.moref;
         this._vc = schemaObject.vc;
         // Runs after every assignment, so it sees the full set of values from this row.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public QueryResultAdminVMRecord()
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

      public string Container
      {
         get
         {
            return _container;
         }

         set
         {
            _container = value;
         }
      }

      public string Vdc
      {
         get
         {
            return _vdc;
         }

         set
         {
            _vdc = value;
         }
      }

      public string Org
      {
         get
         {
            return _org;
         }

         set
         {
            _org = value;
         }
      }

      public bool? IsDeleted
      {
         get
         {
            return _isDeleted;
         }

         set
         {
            _isDeleted = value;
         }
      }

      public string GuestOs
      {
         get
         {
            return _guestOs;
         }

         set
         {
            _guestOs = value;
         }
      }

      public int? NumberOfCpus
      {
         get
         {
            return _numberOfCpus;
         }

         set
         {
            _numberOfCpus = value;
         }
      }

      public int? MemoryMB
      {
         get
         {
            return _memoryMB;
         }

         set
         {
            _memoryMB = value;
         }
      }

      public string Status
      {
         get
         {
            return _status;
         }

         set
         {
            _status = value;
         }
      }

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

      public bool? IsDeployed
      {
         get
         {
            return _isDeployed;
         }

         set
         {
            _isDeployed = value;
         }
      }

      public bool? IsPublished
      {
         get
         {
            return _isPublished;
         }

         set
         {
            _isPublished = value;
         }
      }

      public string CatalogName
      {
         get
         {
            return _catalogName;
         }

         set
         {
            _catalogName = value;
         }
      }

      public int? HardwareVersion
      {
         get
         {
            return _hardwareVersion;
         }

         set
         {
            _hardwareVersion = value;
         }
      }

      public bool? IsInMaintenanceMode
      {
         get
         {
            return _isInMaintenanceMode;
         }

         set
         {
            _isInMaintenanceMode = value;
         }
      }

      /// <summary>
      /// The setter stores the string unchanged, including null, and does not notify the server.
      /// </summary>
      public string Moref
      {
         get
         {
            return _moref;
         }

         set
         {
            _moref = value;
         }
      }

      public string Vc
      {
         get
         {
            return _vc;
         }

         set
         {
            _vc = value;
         }
      }

      #endregion
   }
}
