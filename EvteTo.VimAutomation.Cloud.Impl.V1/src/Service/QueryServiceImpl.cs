using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using EvteTo.VimAutomation.Cloud.Impl.V1.Exceptions;
using EvteTo.VimAutomation.Cloud.Impl.V1.Service.Retrieval;
using EvteTo.VimAutomation.Cloud.Views;
using EvteTo.VimAutomation.Cloud.Views.Exceptions;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
   /// <summary>
   /// The query service of the server ("query?type=…&amp;format=…&amp;filter=…", paged through the
   /// "nextPage" links) and the lookup of entities by id ("entity/{id}").
   /// Href records carry the hrefs of the entity and its relations; id records carry the ids
   /// (the href attribute then holds the entity's id).
   /// </summary>
   internal class QueryServiceImpl : BaseServiceImpl
   {
      private const string RecordClassPrefix = "QueryResult";
      private const string RecordClassSuffix = "Record";
      private const int PageSize = 128;

      public QueryServiceImpl(CIClientImpl client) : base(client)
      {
      }

      #region Records
      /// <summary>
      /// The href records of type TRecord matching the server-side filter (all when null) and
      /// the client-side recordFilter (all when null).
      /// </summary>
      public IEnumerable<TRecord> GetHrefRecords<TRecord>(string filter = null, Predicate<TRecord> recordFilter = null)
         where TRecord : QueryResultRecord
      {
         return GetRecords(filter, "records", recordFilter);
      }

      /// <summary>
      /// The id records of type TRecord matching the server-side filter (all when null).
      /// </summary>
      public IEnumerable<TRecord> GetIdRecords<TRecord>(string filter = null)
         where TRecord : QueryResultRecord
      {
         return GetRecords<TRecord>(filter, "idrecords", null);
      }

      /// <summary>
      /// The href records whose name matches one of the wildcards (all records when none given), and, when given, the filter.
      /// </summary>
      public IEnumerable<TRecord> GetHrefRecordsByWildcardNames<TRecord>(IEnumerable<string> names, string filter = null)
         where TRecord : QueryResultRecord
      {
         return GetHrefRecords<TRecord>(CombineFilters(CreateNameFilter(names), filter));
      }

      /// <summary>
      /// The id records whose name matches one of the wildcards (all records when none given), and, when given, the filter.
      /// </summary>
      public IEnumerable<TRecord> GetIdRecordsByWildcardNames<TRecord>(IEnumerable<string> names, string filter = null)
         where TRecord : QueryResultRecord
      {
         return GetIdRecords<TRecord>(CombineFilters(CreateNameFilter(names), filter));
      }

      /// <summary>
      /// The href record of the entity with the given id and name, or null.
      /// </summary>
      public TRecord GetHrefRecordByView<TRecord>(string id, string name, string idTypeName)
         where TRecord : QueryResultRecord
      {
         foreach (TRecord record in GetHrefRecords<TRecord>("name==" + FilterUtil.ExpandQueryServiceChars(name)))
         {
            if (string.Equals(IdUtil.GetIdFromUrl(record.Href, idTypeName), id, StringComparison.OrdinalIgnoreCase))
            {
               return record;
            }
         }
         return null;
      }

      /// <summary>
      /// The id record of the entity with the given id and name, or null.
      /// </summary>
      public TRecord GetIdRecordByView<TRecord>(string id, string name)
         where TRecord : QueryResultRecord
      {
         foreach (TRecord record in GetIdRecords<TRecord>("name==" + FilterUtil.ExpandQueryServiceChars(name)))
         {
            if (string.Equals(record.Id, id, StringComparison.OrdinalIgnoreCase))
            {
               return record;
            }
         }
         return null;
      }
      #endregion

      #region Strategies
      /// <summary>
      /// Retrieves all records of the type that pass recordFilter (all when null).
      /// </summary>
      public RetrievalStrategy<TRecord, TView> CreateAllRecordsRetrievalStrategy<TRecord, TView>(Predicate<TRecord> recordFilter)
         where TRecord : QueryResultRecord
         where TView : Entity
      {
         return new QueryServiceRetrievalStrategy<TRecord, TView>(new string[] { null }, recordFilter, Client);
      }

      /// <summary>
      /// Retrieves the records whose name (read by nameRetriever) matches one of the wildcards
      /// and that pass recordFilter; the server is asked once per name.
      /// </summary>
      public RetrievalStrategy<TRecord, TView> CreateRetrievalByNameStrategy<TRecord, TView>(
         string[] nameFilter, Predicate<TRecord> recordFilter, Converter<TRecord, string> nameRetriever)
         where TRecord : QueryResultRecord
         where TView : Entity
      {
         var serverSideFilters = new List<string>();
         if (nameFilter == null || nameFilter.Length == 0)
         {
            serverSideFilters.Add(null);
         }
         else
         {
            foreach (string name in nameFilter)
            {
               serverSideFilters.Add(CreateNameFilter(new[] { name }));
            }
         }
         Predicate<TRecord> filter = record =>
            FilterUtil.CheckNameFilter(nameRetriever(record), nameFilter) &&
            (recordFilter == null || recordFilter(record));
         return new QueryServiceRetrievalStrategy<TRecord, TView>(serverSideFilters, filter, Client);
      }
      #endregion

      #region Entities
      /// <summary>
      /// Reads the entity with the given id; its "alternate" links lead to the views of the object.
      /// </summary>
      public Entity GetEntityById(string id)
      {
         Entity entity;
         try
         {
            CloudClient viewClient = Client.ConnectivityService.ViewClient;
            entity = new CloudServer(viewClient.RestClient.BaseAddress.AbsoluteUri, viewClient).GetEntity(id);
         }
         catch (Exception e)
         {
            // An id the server does not know (404) is a missing entity; other errors, e.g. an
            // access violation (403), keep the server's error.
            var cloudException = e as CloudException;
            if (e is EntityNotFoundException ||
                (cloudException != null && cloudException.Error != null && cloudException.Error.MajorErrorCode == 404))
            {
               throw new CIEntityNotFoundException(id, e);
            }
            throw ExceptionUtil.ConvertException(e, "CloudImpl_QueryServiceImpl_GetEntityById", Client.ConnectionId);
         }
         if (entity == null)
         {
            throw new CIEntityNotFoundException(id);
         }
         return entity;
      }

      /// <summary>
      /// Reads the entities with the given ids; an id that fails is reported and skipped.
      /// </summary>
      public IEnumerable<Entity> GetEntitiesByIds(IEnumerable<string> ids)
      {
         foreach (string id in ids)
         {
            Entity entity;
            try
            {
               entity = GetEntityById(id);
            }
            catch (Exception e)
            {
               ExceptionUtil.ProcessCloudError(e, "CloudImpl_QueryServiceImpl_GetEntitiesByIds", Client.ConnectionId);
               continue;
            }
            yield return entity;
         }
      }

      /// <summary>
      /// The href of the view of the given media type of the entity with the given id.
      /// </summary>
      public string GetHrefById(string id, string mediaType)
      {
         Link link = GetEntityById(id).Link.Get(mediaType, RelationType.Alternate);
         if (link == null)
         {
            throw new CIEntityNotFoundException(id);
         }
         return link.Href;
      }

      /// <summary>
      /// The link to the view of the entity with the given id: its first "alternate" link that is
      /// not an admin view, else its first "alternate" link.
      /// </summary>
      public Link ResolveLinkById(string id)
      {
         Link[] alternates = GetEntityById(id).Link.GetByRel(RelationType.Alternate);
         foreach (Link link in alternates)
         {
            if (link.Type == null || link.Type.IndexOf(".admin.", StringComparison.OrdinalIgnoreCase) < 0)
            {
               return link;
            }
         }
         if (alternates.Length == 0)
         {
            throw new CIEntityNotFoundException(id);
         }
         return alternates[0];
      }
      #endregion

      #region Static helpers
      /// <summary>
      /// The value of an attribute of the record that its view class has no property for, or null.
      /// </summary>
      public static string GetRecordAttribute(QueryResultRecord record, string attributeName)
      {
         if (record.AnyAttr != null)
         {
            foreach (XmlAttribute attribute in record.AnyAttr)
            {
               if (attribute.LocalName == attributeName)
               {
                  return attribute.Value;
               }
            }
         }
         return null;
      }

      /// <summary>
      /// The name by which the record of the entity is looked up.
      /// </summary>
      public static string GetRecordNameByView(Entity view)
      {
         return view.Name;
      }

      /// <summary>
      /// The query type of a record class: QueryResultAdminVMRecord is "adminVM",
      /// QueryResultVAppRecord "vApp", QueryResultVMRecord "vm".
      /// </summary>
      internal static string GetQueryType(Type recordType)
      {
         string name = recordType.Name;
         name = name.Substring(RecordClassPrefix.Length, name.Length - RecordClassPrefix.Length - RecordClassSuffix.Length);
         int upper = 0;
         while (upper < name.Length && char.IsUpper(name[upper]))
         {
            upper++;
         }
         // In "VApp" the last capital starts the next word and stays; in "VM" all are lowered.
         if (upper > 1 && upper < name.Length)
         {
            upper--;
         }
         return name.Substring(0, upper).ToLowerInvariant() + name.Substring(upper);
      }
      #endregion

      private static string CreateNameFilter(IEnumerable<string> names)
      {
         if (names == null)
         {
            return null;
         }
         var filters = new List<string>();
         foreach (string name in names)
         {
            filters.Add("name==" + FilterUtil.ExpandQueryServiceChars(FilterUtil.ExpandToCloudWildcard(name)));
         }
         return filters.Count == 0 ? null : string.Join(",", filters);
      }

      /// <summary>
      /// Both filters ("and"); either may be null.
      /// </summary>
      private static string CombineFilters(string first, string second)
      {
         if (string.IsNullOrEmpty(first))
         {
            return second;
         }
         return string.IsNullOrEmpty(second) ? first : string.Format("({0});({1})", first, second);
      }

      private IEnumerable<TRecord> GetRecords<TRecord>(string filter, string format, Predicate<TRecord> recordFilter)
         where TRecord : QueryResultRecord
      {
         CloudClient viewClient = Client.ConnectivityService.ViewClient;
         var query = new StringBuilder();
         query.AppendFormat("query?type={0}&format={1}&page=1&pageSize={2}", GetQueryType(typeof(TRecord)), format, PageSize);
         if (!string.IsNullOrEmpty(filter))
         {
            query.Append("&filter=").Append(Uri.EscapeDataString(filter));
         }
         string href = new Uri(viewClient.RestClient.BaseAddress, query.ToString()).AbsoluteUri;
         while (href != null)
         {
            QueryResultRecords page = viewClient.GetView<QueryResultRecords>(href);
            if (page.Record != null)
            {
               foreach (QueryResultRecord record in page.Record)
               {
                  var typedRecord = record as TRecord;
                  if (typedRecord == null)
                  {
                     continue;
                  }
                  if (format == "idrecords" && typedRecord.Id == null)
                  {
                     typedRecord.Id = typedRecord.Href;
                  }
                  if (recordFilter == null || recordFilter(typedRecord))
                  {
                     yield return typedRecord;
                  }
               }
            }
            Link nextPage = page.Link == null ? null : page.Link.Get(null, CIRelationList.NextPage);
            href = nextPage == null ? null : nextPage.Href;
         }
      }
   }
}
