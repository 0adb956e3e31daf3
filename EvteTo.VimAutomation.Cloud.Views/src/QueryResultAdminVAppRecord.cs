/*
 * Holds one administrator vApp row: identity and location strings, owner fields, status, several
 * optional flags, a creation date, and optional numeric totals. The internal constructor hands the
 * schema object to the base constructor and then to PopulateFromSchemaObject. That method
 * refreshes the base part, casts the argument, copies strings as received, and copies each
 * nullable value only when its Specified flag is true. It calls AfterUpdateFromServer once all
 * seventeen fields are assigned. The public constructor leaves everything null for callers that
 * fill the record through the setters.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// One vApp row of an administrator query.
   /// </summary>
   public class QueryResultAdminVAppRecord : QueryResultRecord
   {
      private string _name;
      private string _vdc;
      private string _vdcName;
      private string _org;
      private bool? _isPublic;
      private bool? _isEnabled;
      private bool? _isBusy;
      private DateTime? _creationDate;
      private string _status;
      private string _ownerName;
      private bool? _isDeployed;
      private bool? _isInMaintenanceMode;
      private int? _numberOfVMs;
      private int? _cpuAllocationMhz;
      private int? _memoryAllocationMB;
      private long? _storageKB;
      private string _owner;

      #region Constructor
      /// <summary>
      /// This is the path for rows read from a query response. Population happens here, after the
      /// base constructor has finished with the same schema object and client.
      /// </summary>
      internal QueryResultAdminVAppRecord(EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminVAppRecordType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // Throws InvalidCastException for any schema type other than
         // QueryResultAdminVAppRecordType. The base part has already been updated by then.
         EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminVAppRecordType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminVAppRecordType)schemaObjectData;
         this._name = schemaObject.name;
         this._vdc = schemaObject.vdc;
         this._vdcName = schemaObject.vdcName;
         this._org = schemaObject.org;
         // The Specified flag decides whether the value is present at all. When it is false the
         // assignment is skipped, so a new record keeps IsPublic null and a repopulated record
         // keeps whatever it held before, instead of reading the schema's default value.
         if (schemaObject.isPublicSpecified)
         {
            this._isPublic = schemaObject.isPublic;
         }
         if (schemaObject.isEnabledSpecified)
         {
            this._isEnabled = schemaObject.isEnabled;
         }
         if (schemaObject.isBusySpecified)
         {
            this._isBusy = schemaObject.isBusy;
         }
         if (schemaObject.creationDateSpecified)
         {
            this._creationDate = schemaObject.creationDate;
         }
         // Status and ownerName have no Specified check. A null in the schema replaces any earlier
         // value, unlike the nullable fields around them.
         this._status = schemaObject.status;
         this._ownerName = schemaObject.ownerName;
         if (schemaObject.isDeployedSpecified)
         {
            this._isDeployed = schemaObject.isDeployed;
         }
         if (schemaObject.isInMaintenanceModeSpecified)
         {
            this._isInMaintenanceMode = schemaObject.isInMaintenanceMode;
         }
         // The VM count and the three allocation and storage totals follow the same rule. A row
         // with numberOfVMsSpecified false gives NumberOfVMs null, not zero, on a new record.
         if (schemaObject.numberOfVMsSpecified)
         {
            this._numberOfVMs = schemaObject.numberOfVMs;
         }
         if (schemaObject.cpuAllocationMhzSpecified)
         {
            this._cpuAllocationMhz = schemaObject.cpuAllocationMhz;
         }
         if (schemaObject.memoryAllocationMBSpecified)
         {
            this._memoryAllocationMB = schemaObject.memoryAllocationMB;
         }
         if (schemaObject.storageKBSpecified)
         {
            this._storageKB = schemaObject.storageKB;
         }
         this._owner = schemaObject.owner;
         // Called only after every field has its new value, so anything it reads reflects this
         // row.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public QueryResultAdminVAppRecord()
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

      public string VdcName
      {
         get
         {
            return _vdcName;
         }

         set
         {
            _vdcName = value;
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

      /// <summary>
      /// IsPublic and the other nullable properties return null until a specified value arrives
      /// from the server or a caller sets one.
      /// </summary>
      public bool? IsPublic
      {
         get
         {
            return _isPublic;
         }

         set
         {
            _isPublic = value;
         }
      }

      public bool? IsEnabled
      {
         get
         {
            return _isEnabled;
         }

         set
         {
            _isEnabled = value;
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

      public DateTime? CreationDate
      {
         get
         {
            return _creationDate;
         }

         set
         {
            _creationDate = value;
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

      public string OwnerName
      {
         get
         {
            return _ownerName;
         }

         set
         {
            _ownerName = value;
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

      public int? NumberOfVMs
      {
         get
         {
            return _numberOfVMs;
         }

         set
         {
            _numberOfVMs = value;
         }
      }

      public int? CpuAllocationMhz
      {
         get
         {
            return _cpuAllocationMhz;
         }

         set
         {
            _cpuAllocationMhz = value;
         }
      }

      public int? MemoryAllocationMB
      {
         get
         {
            return _memoryAllocationMB;
         }

         set
         {
            _memoryAllocationMB = value;
         }
      }

      /// <summary>
      /// StorageKB is the only long-typed field here. Values pass through unchanged, with no
      /// conversion or range check in either direction.
      /// </summary>
      public long? StorageKB
      {
         get
         {
            return _storageKB;
         }

         set
         {
            _storageKB = value;
         }
      }

      public string Owner
      {
         get
         {
            return _owner;
         }

         set
         {
            _owner = value;
         }
      }

      #endregion
   }
}
