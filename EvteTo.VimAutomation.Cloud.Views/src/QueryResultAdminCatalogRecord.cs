/*
 * Holds one catalog row from an administrator query as values copied from the schema record.
 * String columns are copied directly. Flags, the creation date and the three counts are read only
 * when the record marks them as specified, which is why they are nullable. Population runs the
 * base record first, and every setter only assigns its field.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// One catalog row of an administrator query.
   /// </summary>
   public class QueryResultAdminCatalogRecord : QueryResultRecord
   {
      private string _name;
      private string _description;
      /// <summary>
      /// This flag and _isShared stay null when the row did not report them.
      /// </summary>
      private bool? _isPublished;
      private bool? _isShared;
      /// <summary>
      /// Null when the row did not carry a creation date.
      /// </summary>
      private DateTime? _creationDate;
      private string _orgName;
      private string _ownerName;
      private string _owner;
      /// <summary>
      /// The three counts are nullable so that an unreported count reads null rather than zero.
      /// </summary>
      private int? _numberOfVAppTemplates;
      private int? _numberOfTemplates;
      private int? _numberOfMedia;
      private string _org;

      #region Constructor
      internal QueryResultAdminCatalogRecord(EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminCatalogRecordType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// Strings are overwritten on every call. A nullable field is assigned only when its
      /// Specified flag is true and otherwise keeps its previous value, which is null on a new
      /// record.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminCatalogRecordType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.QueryResultAdminCatalogRecordType)schemaObjectData;
         this._name = schemaObject.name;
         this._description = schemaObject.description;
         // The flag is copied only when isPublishedSpecified is set, so a false that the row never
         // reported does not reach IsPublished.
         if (schemaObject.isPublishedSpecified)
         {
            this._isPublished = schemaObject.isPublished;
         }
         // Same rule for isShared: the value is taken only when isSharedSpecified is true.
         if (schemaObject.isSharedSpecified)
         {
            this._isShared = schemaObject.isShared;
         }
         if (schemaObject.creationDateSpecified)
         {
            this._creationDate = schemaObject.creationDate;
         }
         this._orgName = schemaObject.orgName;
         this._ownerName = schemaObject.ownerName;
         this._owner = schemaObject.owner;
         // Example: with numberOfVAppTemplatesSpecified true and a count of 4, the property reads
         // 4. With the flag false it reads null on a fresh record, whatever the count field holds.
         if (schemaObject.numberOfVAppTemplatesSpecified)
         {
            this._numberOfVAppTemplates = schemaObject.numberOfVAppTemplates;
         }
         if (schemaObject.numberOfTemplatesSpecified)
         {
            this._numberOfTemplates = schemaObject.numberOfTemplates;
         }
         if (schemaObject.numberOfMediaSpecified)
         {
            this._numberOfMedia = schemaObject.numberOfMedia;
         }
         this._org = schemaObject.org;
         // Called after every column has been assigned.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public QueryResultAdminCatalogRecord()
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

      public string Description
      {
         get
         {
            return _description;
         }

         set
         {
            _description = value;
         }
      }

      /// <summary>
      /// Null means the flag was not in the row.
      /// </summary>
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

      public bool? IsShared
      {
         get
         {
            return _isShared;
         }

         set
         {
            _isShared = value;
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

      public string OrgName
      {
         get
         {
            return _orgName;
         }

         set
         {
            _orgName = value;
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

      /// <summary>
      /// Null means the count was not reported, which is not the same as zero.
      /// </summary>
      public int? NumberOfVAppTemplates
      {
         get
         {
            return _numberOfVAppTemplates;
         }

         set
         {
            _numberOfVAppTemplates = value;
         }
      }

      public int? NumberOfTemplates
      {
         get
         {
            return _numberOfTemplates;
         }

         set
         {
            _numberOfTemplates = value;
         }
      }

      public int? NumberOfMedia
      {
         get
         {
            return _numberOfMedia;
         }

         set
         {
            _numberOfMedia = value;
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

      #endregion
   }
}
