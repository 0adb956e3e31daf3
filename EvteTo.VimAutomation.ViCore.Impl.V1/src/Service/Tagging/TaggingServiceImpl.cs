/*
 * Implements tag and tag-category management and tag-assignment lookup. It builds XQuery text,
 * runs it through a lazily created InventoryServiceProxy, and turns the deserialized XML into tag,
 * category, assignment and entity objects. Identifiers move between two forms: the client-side
 * string id and the colon-separated qs id "urn:vmomi:Type:Value:guid". The last part of a qs id is
 * the server GUID, or the inventory service instance id for categories and tags, and most queries
 * use that suffix to keep only objects of this connection. Create and update calls go to the proxy
 * first, then re-read the object by id so callers get the server's values, and server errors are
 * mapped to client exceptions by the converter methods. Assignment and tag-filter queries take one
 * of two shapes depending on whether API version 6.0 is supported, and id lookups that miss report
 * per-id errors through the error service while still returning what was found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Impl.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Impl.V1.Service.Tagging.Exceptions;
using EvteTo.VimAutomation.ViCore.Impl.V1.Tagging;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1.Tagging;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.Tagging;
using EvteTo.VimAutomation.ViCore.Util10;
using ResourceHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ResourceHelper;
using VIObjectCoreInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectCoreInterop;
using VIObjectInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service.Tagging
{
   /// <summary>
   /// The proxy and the two GUIDs are caches filled on first use and tied to the VimClient given at
   /// construction, so one instance serves one connection; none of the public methods takes a
   /// connection argument.
   /// </summary>
   public class TaggingServiceImpl : TaggingService
   {
      /// <summary>
      /// Prefix of every qs id built by ConvertToQSId; after splitting on the separator it gives
      /// the parts "urn" and "vmomi", which is why readers of TokenizeQSId take the type at index
      /// 2, the value at index 3 and the GUID at index 4.
      /// </summary>
      private const string QS_ID_PREFIX = "urn:vmomi";
      /// <summary>
      /// Used both to join qs id parts and to split them again; a type, value or GUID that itself
      /// contained this character would shift the indexes that ConvertToMoRef and
      /// IsObjectFromThisServer read.
      /// </summary>
      private const char QS_ID_SEPARATOR = ':';

      /// <summary>
      /// Supplies the server name and connection id for error messages, the connectivity service
      /// for API version checks and the instance UUID, and the managed-object service used to build
      /// entity uids.
      /// </summary>
      private readonly VimClient _client;
      /// <summary>
      /// Filled on first use by the Proxy property; like the two GUID fields it is never reset, so
      /// it keeps the first value for the lifetime of this instance.
      /// </summary>
      private InventoryServiceProxy _proxy;
      private string _serverGuid;
      private string _inventoryServiceGuid;

      public TaggingServiceImpl(VimClient vimClient)
      {
         _client = vimClient;
      }


      #region Internal properties

      /// <summary>
      /// Creates the proxy on first access and reuses it afterwards. Every query and every create,
      /// set, delete, attach and detach call in this class goes through this property, so the first
      /// such call also pays for creating the proxy. The second argument to CreateInstance is
      /// passed as shown.
      /// </summary>
      internal InventoryServiceProxy Proxy
      {
         get
         {
            if (_proxy == null)
            {
               _proxy = InventoryServiceProxy.CreateInstance(_client, true);
            }

            return _proxy;
         }
      }

      /// <summary>
      /// The server's instance UUID, read once from the connectivity service. It is the last qs id
      /// part for inventory objects and the ends-with suffix in assignment queries, so objects
      /// whose qs id ends with a different GUID are left out.
      /// </summary>
      internal string ServerGuid
      {
         get { return _serverGuid ?? (_serverGuid = _client.ConnectivityService.InstanceUuid); }
      }

      /// <summary>
      /// The inventory service instance id, read once from the proxy's service info. Categories and
      /// tags carry this GUID instead of ServerGuid, and GetCategory and GetAllTags match on it.
      /// </summary>
      internal string InventoryServiceGuid
      {
         get { return _inventoryServiceGuid ?? (_inventoryServiceGuid = Proxy.InventoryServiceInfo.instanceId); }
      }

      #endregion

      #region Public methods

      #region Category/Tag retrieval

      /// <summary>
      /// With no categories given, every tag of this inventory service is fetched in one query.
      /// Otherwise one query runs per category and the results are concatenated, so a category
      /// listed twice yields its tags twice. The name list then narrows the result through
      /// FilterStream, and an empty name list returns the tags unfiltered.
      /// </summary>
      public IEnumerable<TagInterop> GetTag(String[] name, TagCategoryInterop[] categoryList)
      {
         // The per-category branch is an iterator, so its queries run only when the caller
         // enumerates the result; GetAllTags runs its query before this method returns.
         var tagResult = CommonUtil.IsEmpty(categoryList)
                            ? GetAllTags()
                            : GetTagsByCategory(categoryList);
         if (CommonUtil.IsEmpty(name))
         {
            return tagResult;
         }
         return ViCore.Util10Ps.CommonUtil.FilterStream(tagResult, null, name);
      }

      /// <summary>
      /// Fetches all categories of this inventory service in a single query, even when names are
      /// given, and then narrows by name in memory with FilterStream. Entity types are copied as
      /// the child elements of each associableEntityType so that ConvertToCategoryInterop can turn
      /// them back into QNames.
      /// </summary>
      public IEnumerable<TagCategoryInterop> GetCategory(String[] name = null)
      {
         // Doubled braces are string.Format escapes that leave single XQuery braces in the final
         // text. Only {0} is replaced, here by InventoryServiceGuid, so the ends-with test keeps
         // categories whose qs id ends with this inventory service's GUID.
         var tagCategoryName = string.Format(@"
declare namespace qs = 'urn:evteto:queryservice';
declare namespace is = 'urn:inventoryservice';

import module namespace tagging = 'urn:evteto:queryservice:tagging' at '/builtin-functions/tagging';

let $categories := /is:InventoryServiceCategory[fn:ends-with(@qs:id, '{0}')]
for $category in $categories
   return
    <category id='{{$category/@qs:id}}'>         
      <name>{{$category/is:info/is:name/text()}}</name>
      <description>{{$category/is:info/is:description/text()}}</description>
      <cardinality>{{$category/is:info/is:cardinality/text()}}</cardinality>
      <entityTypes>
      {{
         for $entityType in $category/is:info/is:associableEntityType
           return <entityType>{{$entityType/*}}</entityType>
      }}
      </entityTypes>
    </category>
", InventoryServiceGuid);
         var queryResult = Proxy.ExecuteXQuery(tagCategoryName);
         // Deserialize returns the parsed result elements; ConvertToCategoryInterop casts each one
         // to a category element and returns an empty list for a null collection.
         var visXml = XQuerySerilizationHelper.Deserialize(queryResult);
         var allCategories = ConvertToCategoryInterop(visXml);
         if (CommonUtil.IsEmpty(name))
         {
            return allCategories;
         }
         return ViCore.Util10Ps.CommonUtil.FilterStream(allCategories, null, name);
      }

      #endregion

      #region Category/Tag ById

      /// <summary>
      /// Returns the tags that exist among the requested ids. Each id that matched nothing is
      /// reported to the error service instead of ending the call, so a request for ids A and B
      /// where only A exists returns A and reports B.
      /// </summary>
      public IEnumerable<TagInterop> GetTagById(params string[] id)
      {
         var matchedTags = RetrieveTagsById(id);
         ReportErrorIfNotFound(matchedTags, id);
         return matchedTags;
      }

      /// <summary>
      /// Single-id variant used after create and update calls. Unlike GetTagById it throws
      /// ManagedObjectNotFound when the id has no match, and NewTag catches that to raise its own
      /// error.
      /// </summary>
      internal TagInterop RetrieveTagById(string id)
      {
         var tag = RetrieveTagsById(id).FirstOrDefault();
         if (tag == null)
         {
            throw ExceptionHelper.NewManagedObjectNotFound("ViCore_TaggingServiceImpl_TagNotFound", id,
                                                           _client.Config.Server, "Tag");
         }

         return tag;
      }

      /// <summary>
      /// Turns each string id into a qs id, quotes them into one XQuery sequence, and selects the
      /// tags whose qs id equals any member; each tag is joined to its category through the
      /// category's xlink href. The result follows the query's order, not the order of the ids. An
      /// empty id array gives the empty sequence "()", so no tag matches.
      /// </summary>
      internal List<TagInterop> RetrieveTagsById(params string[] id)
      {
         // Each id must parse into a managed object reference through InteropHelper; the type of
         // that reference decides which GUID ConvertToQSId appends.
         var converter = new Converter<string, string>(item => ConvertToQSId(item));
         var qsIdList = Array.ConvertAll(id, converter);
         // Each value is wrapped in single quotes with any embedded single quote doubled, so the
         // quote stays part of the XQuery string literal.
         var strTagIdList = ToXQueryStringList(qsIdList);
         // The local functx function is true when the value equals any item of the sequence,
         // because XQuery's general = compares against each member. The query uses it to test
         // whether each tag's qs id is in the given list.
         var getTagById = string.Format(@"
declare namespace qs = 'urn:evteto:queryservice';
declare namespace is = 'urn:inventoryservice';
declare namespace xlink = 'http://www.w3.org/1999/xlink';
declare namespace functx = 'http://www.functx.com'; 

declare function functx:is-value-in-sequence 
  ( $value as xs:anyAtomicType? ,
    $seq as xs:anyAtomicType* )  as xs:boolean {{
       
   $value = $seq
}} ;

let $tagsIdList := ({0})
let $tags := /is:InventoryServiceTag[functx:is-value-in-sequence(@qs:id, $tagsIdList)]

for $tag in $tags
   let $category := /is:InventoryServiceCategory[@qs:id = $tag/is:category/@xlink:href]
   return
      <tag id='{{$tag/@qs:id}}'>
         <category id='{{$category/@qs:id}}'>
            <name>{{$category/is:info/is:name/text()}}</name>
         </category>
         <name>{{$tag/is:info/is:name/text()}}</name>
         <description>{{$tag/is:info/is:description/text()}}</description>
      </tag>
", strTagIdList);
         var queryResult = Proxy.ExecuteXQuery(getTagById);
         var visXml = XQuerySerilizationHelper.Deserialize(queryResult);
         // Copied into a List so that RetrieveTagById can use FirstOrDefault and
         // ReportErrorIfNotFound can use Exists on it.
         return new List<TagInterop>(ConvertToTagInterop(visXml));
      }

      /// <summary>
      /// Follows the same pattern as GetTagById: found categories are returned, and each requested
      /// id with no match is reported to the error service.
      /// </summary>
      public IEnumerable<TagCategoryInterop> GetCategoryById(params string[] id)
      {
         var matchedTags = RetrieveCategoriesById(id);
         ReportErrorIfNotFound(matchedTags, id);
         return matchedTags;
      }

      /// <summary>
      /// Throws ManagedObjectNotFound for an unmatched id. NewCategory catches it to raise its own
      /// error, and in SetCategory it propagates when the category is missing before or after the
      /// update.
      /// </summary>
      internal TagCategoryInterop RetrieveCategoryById(string id)
      {
         var category = RetrieveCategoriesById(id).FirstOrDefault();
         if (category == null)
         {
            throw ExceptionHelper.NewManagedObjectNotFound("ViCore_TaggingServiceImpl_TagCategoryNotFound", id,
                                                           _client.Config.Server, "Tag Category");
         }

         return category;
      }

      /// <summary>
      /// Mirrors RetrieveTagsById for categories. It returns the name, description, cardinality and
      /// entity types of each category whose qs id is in the quoted list; unmatched ids produce no
      /// element.
      /// </summary>
      internal List<TagCategoryInterop> RetrieveCategoriesById(params string[] id)
      {
         var converter = new Converter<string, string>(item => ConvertToQSId(item));
         var qsIdList = Array.ConvertAll(id, converter);
         var strTagCategoryIdList = ToXQueryStringList(qsIdList);
         var getTagCategoryById = string.Format(@"
declare namespace qs = 'urn:evteto:queryservice';
declare namespace is = 'urn:inventoryservice';
declare namespace xlink = 'http://www.w3.org/1999/xlink';
declare namespace functx = 'http://www.functx.com'; 

declare function functx:is-value-in-sequence 
  ( $value as xs:anyAtomicType? ,
    $seq as xs:anyAtomicType* )  as xs:boolean {{
       
   $value = $seq
}} ;

let $categoryIdList := ({0})
let $categories := /is:InventoryServiceCategory[functx:is-value-in-sequence(@qs:id, $categoryIdList)]

for $category in $categories
   return
      <category id='{{$category/@qs:id}}'>
         <name>{{$category/is:info/is:name/text()}}</name>
         <description>{{$category/is:info/is:description/text()}}</description>
         <cardinality>{{$category/is:info/is:cardinality/text()}}</cardinality>      
            <entityTypes>
            {{
               for $entityType in $category/is:info/is:associableEntityType
                  return <entityType>{{$entityType/*}}</entityType>
            }}
         </entityTypes>   
      </category>
", strTagCategoryIdList);
         var queryResult = Proxy.ExecuteXQuery(getTagCategoryById);
         var visXml = XQuerySerilizationHelper.Deserialize(queryResult);

         return new List<TagCategoryInterop>(ConvertToCategoryInterop(visXml));
      }

      #endregion

      #region GetTagAssignment

      /// <summary>
      /// Picks one of three strategies. With entities, one query runs per entity and the result is
      /// optionally narrowed by category in memory; with only categories, one query covers all
      /// assignments in those categories; with neither, one query covers every assignment on this
      /// server. Categories are never a query input when entities are given.
      /// </summary>
      public IEnumerable<TagAssignmentInterop> GetTagAssignment(VIObjectCoreInterop[] entityList, TagCategoryInterop[] tagCategory)
      {
         IEnumerable<TagAssignmentInterop> tagAssignmentResult;
         if (!CommonUtil.IsEmpty(entityList))
         {
            // The entity branch is an iterator, so its queries and any not-found reports from
            // TryValidateEntityExists happen only as the result is enumerated. The other two
            // branches run their single query before returning.
            var tagAssignmentByEntity = GetTagAssignmentByEntity(entityList);
            tagAssignmentResult = CommonUtil.IsEmpty(tagCategory)
                                     ? tagAssignmentByEntity
                                     : FilterTagAssignmentByCategory(tagAssignmentByEntity, tagCategory);
         }
         else if (!CommonUtil.IsEmpty(tagCategory))
         {
            tagAssignmentResult = GetTagAssignmentByCategory(tagCategory);
         }
         else
         {
            tagAssignmentResult = GetAllTagAssignments();
         }

         return tagAssignmentResult;
      }

      #endregion

      #region Category/Tag Impl

      /// <summary>
      /// Validates the name, converts entity type names to QNames, creates the category on the
      /// server, and then reads it back by the returned id so the caller gets the server's stored
      /// values. A server failure during creation is mapped by ConvertCategoryServerError with no
      /// category id, since none exists yet.
      /// </summary>
      public TagCategoryInterop NewCategory(string name, string description, Cardinality cardinality = 0, string[] entityType = null)
      {
         TryValidateCategoryName(name);
         var entityTypeList = EntityTypeConversionHelper.ToQNameApiType(entityType);
         var newTagCategory = new InventoryService_55.InventoryServiceCategoryInfo
            {
               name = name,
               description = description,
               cardinality = ConvertCardinalityToApiType(cardinality),
               associableEntityType = entityTypeList
            };


         string newCategoryStringId;
         try
         {
            var newCategoryId = Proxy.CreateTagCategory(newTagCategory);
            newCategoryStringId = ConvertToStringId(newCategoryId);
         }
         catch (ViError viError)
         {
            throw ConvertCategoryServerError(viError, name, null);
         }

         // Reading back can fail with ManagedObjectNotFound if the new category is not found by
         // the query. That case becomes a client-side ObjectNotFound error naming both the
         // category name and the new id; the category created above is not removed.
         try
         {
            var newCategory = RetrieveCategoryById(newCategoryStringId);
            return newCategory;
         }
         catch (ManagedObjectNotFound exc)
         {
            throw Sdk.Util10.ErrorHandling.ExceptionHelper.CreateClientSideException("ViCore_TaggingServiceImpl_NewCategory_UnableToRetrieveNewlyCreatedCategory", ErrorCategory.ObjectNotFound, null, exc, typeof (VimException),
                                                              ResourceHelper.ResourceService, _client.ConnectionId, name, newCategoryStringId);
         }
      }

      /// <summary>
      /// Updates only the supplied fields: each null argument keeps the value currently stored on
      /// the server, which is why the category is re-read by id before the new info is built. New
      /// entity types are merged into the stored list rather than replacing it. The update is sent
      /// against the qs id of the re-read category, and the category is read once more to return
      /// the result.
      /// </summary>
      public TagCategoryInterop SetCategory(TagCategoryInterop category, string name = null, string description = null,
                                            Cardinality? cardinality = null, string[] addEntityType = null)
      {
         // At least one change is required; a call with every optional argument null is rejected
         // before any server call.
         if (name == null && description == null && !cardinality.HasValue && addEntityType == null)
         {
            throw ExceptionHelper.NewInvalidArgument("ViCore_TaggingServiceImpl_SpecifyAtLeastOneParameter", string.Empty,
                                                     "name, description, cardinality, addEntityType");
         }
         
         if (name != null)
         {
            TryValidateCategoryName(name);
         }

         if (cardinality.HasValue)
         {
            TryValidateNewCardinality(cardinality.Value);
         }

         // Stays null when no types are to be added, which leaves the stored entity type list
         // untouched below.
         InventoryService_55.QName[] addEntityTypeList = null;
         if (addEntityType != null)
         {
            addEntityTypeList = EntityTypeConversionHelper.ToQNameApiType(addEntityType);
         }

         var currCategoryId = category.Id;
         category = RetrieveCategoryById(currCategoryId); //To get the actual values from VC. The "category" parameter might be outdated.
         // The cast relies on the re-read category being a TagCategoryImpl, which is what
         // CreateCategory builds. EntityTypeInternal is the stored QName list, and it is sent
         // unchanged when nothing is added.
         var entityTypeList = ((TagCategoryImpl)category).EntityTypeInternal;
         if (addEntityType != null)
         {
            //new entity types must be added to the current entity types in category.
            entityTypeList = GetResultEntityTypeList(entityTypeList, addEntityTypeList);
         }
         // Example: a category named "Env" with description "d" and cardinality Single, updated
         // with only description "x", is sent with name "Env", description "x", cardinality Single
         // and its current entity types.
         var newTagCategoryInfo = new InventoryService_55.InventoryServiceCategoryInfo
         {
            name = name ?? category.Name,
            description = description ?? category.Description,
            cardinality = ConvertCardinalityToApiType(cardinality.HasValue ? cardinality.Value : category.Cardinality),
            associableEntityType = entityTypeList,
         };

         var categoryQsId = ((TagCategoryImpl)category).QsId;
         var categoryMoRef = ConvertToQsMoRef(categoryQsId);
         try
         {
            Proxy.SetTagCategory(categoryMoRef, newTagCategoryInfo);
         }
         catch (ViError viError)
         {
            // Uses the name being sent, which is the new name when one was given, so an
            // AlreadyExists error names the conflicting new name.
            throw ConvertCategoryServerError(viError, newTagCategoryInfo.name, category.Id);
         }


         return RetrieveCategoryById(category.Id);
      }

      /// <summary>
      /// Deletes by the qs id held on the category object without reading the category first; the
      /// argument must be a TagCategoryImpl or the cast throws. Server errors are converted through
      /// ConvertCategoryServerError using the argument's name and id.
      /// </summary>
      public void RemoveTagCategory(TagCategoryInterop category)
      {
         var categoryQsId = ((TagCategoryImpl)category).QsId;
         var categoryMoRef = ConvertToQsMoRef(categoryQsId);
         try
         {
            Proxy.DeleteTagCategory(categoryMoRef);
         }
         catch (ViError viError)
         {
            throw ConvertCategoryServerError(viError, category.Name, category.Id);
         }
      }

      /// <summary>
      /// Creates the tag under the category identified by its qs id, then reads the new tag back by
      /// id to return the server's values; the category argument must be a TagCategoryImpl. Server
      /// errors are mapped with both the tag name and the category name, so an AlreadyExists error
      /// can name both.
      /// </summary>
      public TagInterop NewTag(TagCategoryInterop category, string name, string description = null)
      {
         TryValidateTagName(name);
         var newTag = new InventoryService_55.InventoryServiceTagInfo
         {
            name = name,
            description = description
         };
         var categoryMoRef = ConvertToQsMoRef(((TagCategoryImpl)category).QsId);
         InventoryService_55.ManagedObjectReference newTagId = null;
         try
         {
            newTagId = Proxy.CreateTag(categoryMoRef, newTag);
         }
         catch (ViError viError)
         {
            throw ConvertTagServerError(viError, name, category.Name, null);
         }

         // Reached only when CreateTag returned without error, so newTagId is set here. A
         // read-back miss becomes a client-side ObjectNotFound error naming the tag name and the
         // new id.
         var newTagStringId = ConvertToStringId(newTagId);
         try
         {
            var updatedTag = RetrieveTagById(newTagStringId);
            return updatedTag;
         }
         catch (ManagedObjectNotFound exc)
         {
            throw Sdk.Util10.ErrorHandling.ExceptionHelper.CreateClientSideException("ViCore_TaggingServiceImpl_NewTag_UnableToRetrieveNewlyCreatedTag", ErrorCategory.ObjectNotFound, null, exc, typeof(VimException),
                                                              ResourceHelper.ResourceService, _client.ConnectionId, name, newTagStringId);
         }
      }

      /// <summary>
      /// Follows the same read, merge, write and read sequence as SetCategory, limited to name and
      /// description, and at least one of them must be given. The tag is re-read so that omitted
      /// fields keep their server values and error messages use the stored category name.
      /// </summary>
      public TagInterop SetTag(TagInterop tag, string name = null, string description = null)
      {
         if (name == null && description == null)
         {
            throw ExceptionHelper.NewInvalidArgument("ViCore_TaggingServiceImpl_SpecifyAtLeastOneParameter", string.Empty,
                                                     "name, description");
         }

         if (name != null)
         {
            TryValidateTagName(name);
         }

         var currTagId = tag.Id;
         tag = RetrieveTagById(currTagId); //To get the actual values from VC. The "tag" parameter might be outdated.
         var newTagInfo = new InventoryService_55.InventoryServiceTagInfo
         {
            name = name ?? tag.Name,
            description = description ?? tag.Description,
         };

         var tagQsId = ((TagImpl)tag).QsId;
         var tagMoRef = ConvertToQsMoRef(tagQsId);
         try
         {
            Proxy.SetTag(tagMoRef, newTagInfo);
         }
         catch (ViError viError)
         {
            throw ConvertTagServerError(viError, newTagInfo.name, tag.Category.Name, tag.Id);
         }
         return RetrieveTagById(tag.Id);
      }

      /// <summary>
      /// Deletes by the qs id on the tag object without re-reading it; the tag name and category
      /// name in the mapped error come from the argument.
      /// </summary>
      public void RemoveTag(TagInterop tag)
      {
         var tagQsId = ((TagImpl)tag).QsId;
         var tagQsIdMoRef = ConvertToQsMoRef(tagQsId);
         try
         {
            Proxy.DeleteTag(tagQsIdMoRef);
         }
         catch (ViError viError)
         {
            throw ConvertTagServerError(viError, tag.Name, tag.Category.Name, tag.Id);
         }  
      }
      #endregion

      #region Tag Assignment Impl

      /// <summary>
      /// Attaches the tag to the entity, then confirms the attachment by reading the entity's
      /// assignments and picking the one whose tag id equals the attached tag. Standard port groups
      /// are not tagged directly: the tag goes on the Network object that GetNetworkIdByPortGroup
      /// finds for the port group's key and host. Every other entity is identified by the RDN value
      /// of its Uid.
      /// </summary>
      public TagAssignmentInterop NewTagAssignment(VIObjectCoreInterop entity, TagInterop tag)
      {
         var tagQsId = ((TagImpl)tag).QsId;

         var entityIdForVMService = entity is VirtualPortGroupInterop
                                       ? GetNetworkIdByPortGroup((VirtualPortGroupInterop)entity)
                                       : DistinguishedName.GetRdnValue(entity.Uid);

         try
         {
            // Both ids become qs references: the entity's qs id ends with ServerGuid because its
            // type is neither a category nor a tag type, and the tag's qs id is split into a type
            // and value reference.
            Proxy.AttachTag(ConvertToQSId(entityIdForVMService), ConvertToQsMoRef(tagQsId));
         }
         catch (ViError viError)
         {
            throw ConvertTagAssignmentServerError(viError, tag.Id, entityIdForVMService);
         }

         // Reuses the entity query path of GetTagAssignment; CollectStreamToArray forces that lazy
         // enumeration, so any not-found report for the entity happens here.
         var tagAssignment = CommonUtil.CollectStreamToArray(GetTagAssignment(new[] { entity }, null));
         var result = Array.Find(tagAssignment, tagAssignmentResult => tagAssignmentResult.Tag.Id == tag.Id);
         // A null result means the attach returned without error but the assignment was not seen
         // on read-back. One case is an entity that is neither a port group nor a VIObjectInterop,
         // because GetTagAssignmentByEntity skips such entities.
         if (result == null)
         {
            throw Sdk.Util10.ErrorHandling.ExceptionHelper.CreateClientSideException("ViCore_TaggingServiceImpl_NewTagAssignment_UnableToRetrieveNewlyCreatedTagAssignment", ErrorCategory.ObjectNotFound, null, null, typeof(VimException),
                                                                          ResourceHelper.ResourceService, _client.ConnectionId, tag.ToString(), entity.ToString());
         }

         return result;
      }

      /// <summary>
      /// Detaches using the same id rules as NewTagAssignment, with port groups going through their
      /// Network id. No read-back follows, and mapped errors name the tag id and the entity id that
      /// was used.
      /// </summary>
      public void RemoveTagAssignment(TagAssignmentInterop tagAssignment)
      {
         var tagQsId = ((TagImpl)tagAssignment.Tag).QsId;
         var entityIdForVMService = tagAssignment.Entity is VirtualPortGroupInterop
                                       ? GetNetworkIdByPortGroup((VirtualPortGroupInterop)tagAssignment.Entity)
                                       : DistinguishedName.GetRdnValue(tagAssignment.Entity.Uid);
         try
         {
            Proxy.DetachTag(ConvertToQSId(entityIdForVMService), ConvertToQsMoRef(tagQsId));
         }
         catch (ViError viError)
         {
            throw ConvertTagAssignmentServerError(viError, tagAssignment.Tag.Id, entityIdForVMService);
         }
      }

      #endregion

      #region Private Category/Tag retrieval implementation

      /// <summary>
      /// Fetches every tag whose qs id ends with this inventory service's GUID, together with its
      /// category id and name, in one query that runs as soon as the method is called.
      /// </summary>
      IEnumerable<TagInterop> GetAllTags()
      {
         var queryResult = Proxy.ExecuteXQuery(string.Format(@"
declare namespace qs = 'urn:evteto:queryservice';
declare namespace is = 'urn:inventoryservice';
declare namespace xlink = 'http://www.w3.org/1999/xlink';

import module namespace tagging = 'urn:evteto:queryservice:tagging' at '/builtin-functions/tagging';

let $tags := /is:InventoryServiceTag[fn:ends-with(@qs:id, '{0}')]
for $tag in $tags
let $category := /is:InventoryServiceCategory[@qs:id = $tag/is:category/@xlink:href]
   return
      <tag id='{{$tag/@qs:id}}'>
         <category id='{{$category/@qs:id}}'>
            <name>{{$category/is:info/is:name/text()}}</name>
         </category>
         <name>{{$tag/is:info/is:name/text()}}</name>
         <description>{{$tag/is:info/is:description/text()}}</description>
      </tag>
", InventoryServiceGuid));
         var visXml = XQuerySerilizationHelper.Deserialize(queryResult);
         return ConvertToTagInterop(visXml);
      }

      /// <summary>
      /// Iterator that runs one query per category only when enumerated; results are concatenated
      /// in category order with no de-duplication.
      /// </summary>
      IEnumerable<TagInterop> GetTagsByCategory(IEnumerable<TagCategoryInterop> categoryList)
      {
         foreach (var category in categoryList)
         {
            var tagInCategories = GetTagsByCategory(category);
            foreach (var oneTag in tagInCategories)
            {
               yield return oneTag;
            }
         }
      }

      /// <summary>
      /// Selects the tags whose category xlink href equals the category's qs id, which is inserted
      /// as-is between single quotes. Only the category's id and name are carried into the result,
      /// so the categories attached to the returned tags hold just those values.
      /// </summary>
      IEnumerable<TagInterop> GetTagsByCategory(TagCategoryInterop category)
      {
         var queryResult = Proxy.ExecuteXQuery(string.Format(@"
declare namespace qs = 'urn:evteto:queryservice';
declare namespace is = 'urn:inventoryservice';
declare namespace xlink = 'http://www.w3.org/1999/xlink';

import module namespace tagging = 'urn:evteto:queryservice:tagging' at '/builtin-functions/tagging';

let $category := /is:InventoryServiceCategory[@qs:id = '{0}']
let $tags := /is:InventoryServiceTag[is:category/@xlink:href = $category/@qs:id]
for $tag in $tags
   return
      <tag id='{{$tag/@qs:id}}'>
         <category id='{{$category/@qs:id}}'>
            <name>{{$category/is:info/is:name/text()}}</name>
         </category>
         <name>{{$tag/is:info/is:name/text()}}</name>
         <description>{{$tag/is:info/is:description/text()}}</description>
      </tag>
", ((TagCategoryImpl)category).QsId));
         var visXml = XQuerySerilizationHelper.Deserialize(queryResult);
         return ConvertToTagInterop(visXml);
      }
      #endregion

      #region Private Tag Assignment retrieval implementation

      /// <summary>
      /// Returns the assignments whose tag belongs to one of the given categories, on objects of
      /// this server. The categories become a quoted qs id list, the tags in those categories are
      /// found, and each object carrying one of those tags is emitted as an entity element listing
      /// only its tags from those categories.
      /// </summary>
      IEnumerable<TagAssignmentInterop> GetTagAssignmentByCategory(IEnumerable<TagCategoryInterop> tagCategory)
      {
         var categoryId = GetIdListForXQuery<TagCategoryInterop>(new List<TagCategoryInterop>(tagCategory));
         string queryCommand;
         // From API version 6.0, assignments are read from TagAssociation documents under
         // '/tagging' that have no 'deleted' metadata, each pointing at its object by qs id or
         // resource. Earlier versions read the 'tags' metadata stored on each inventory document
         // instead.
         if (_client.ConnectivityService.IsApiVersionSupported(6, 0))
         {
            // {0} is ServerGuid and {1} the category list. A Network document produces one entity
            // element per host it lists, each with that host's port group key, host id and vSwitch
            // key, so a network on three hosts yields three entities. A VirtualMachine carries its
            // template flag in additionalInfo.
            queryCommand = string.Format(@"
declare namespace qs = 'urn:evteto:queryservice';
declare namespace is = 'urn:inventoryservice';
declare namespace vim25='urn:vim25';
declare default element namespace 'urn:vim25';
declare namespace xlink='http://www.w3.org/1999/xlink';
import module namespace tagging = 'urn:evteto:queryservice:tagging' at '/builtin-functions/tagging';

declare namespace functx = 'http://www.functx.com'; 
declare function functx:is-value-in-sequence 
  ( $value as xs:anyAtomicType? ,
    $seq as xs:anyAtomicType* )  as xs:boolean {{
       
   $value = $seq
}} ;

declare function functx:value-intersect 
  ( $arg1 as xs:anyAtomicType* ,
    $arg2 as xs:anyAtomicType* )  as xs:anyAtomicType* {{
       
  distinct-values($arg1[.=$arg2])
}} ;

declare function local:GetTagByObject($objId, $tagsInCategory) {{
   let $tags := /is:InventoryServiceTag[@qs:id = tagging:tagsOnDoc($objId) and functx:is-value-in-sequence(@qs:id, $tagsInCategory)]
   for $tag in $tags
      let $category := /is:InventoryServiceCategory[@qs:id = $tag/is:category/@xlink:href]
      return
         <tag id='{{$tag/@qs:id}}' xmlns=''>
            <category id='{{$category/@qs:id}}'>                      
               <name>{{$category/is:info/is:name/text()}}</name>
            </category>
            <name>{{$tag/is:info/is:name/text()}}</name>
            <description>{{$tag/is:info/is:description/text()}}</description>
         </tag>
}};

declare function local:GetPortGroupInfoByNetwork($networkName, $hostLink) {{
   let $host := //HostSystem[@qs:id = $hostLink]
   let $portgroup := $host/config/network/portgroup[spec/name = $networkName]
   let $vswitch := $host/config/network/vswitch[fn:ends-with($portgroup/vswitch/@xlink:href, @qs:id)]
   return
      <additionalInfo xmlns=''>
         <portgroup>
            <key>{{$portgroup/vim25:key/text()}}</key>
            <hostId>{{data($host/@qs:id)}}</hostId>
            <vSwitchKey>{{$vswitch/vim25:key/text()}}</vSwitchKey>
         </portgroup>
      </additionalInfo>
}};

let $categoryList := ({1})
let $tagsInCategory := /is:InventoryServiceTag[functx:is-value-in-sequence(is:category/@xlink:href, $categoryList)]/@qs:id

for $tagAssociation in doc('/tagging')//is:TagAssociation[fn:empty(xhive:metadata(., 'deleted')) and functx:is-value-in-sequence(is:tag/@xlink:href, $tagsInCategory)]
let $objectUriId := $tagAssociation/is:object/@xlink:href
let $doc := doc('/')[(*/@qs:id=$objectUriId or */@qs:resource=$objectUriId) and fn:ends-with(*/@qs:id, '{0}')]
   return

   if ($doc/fn:local-name(/*) = 'Network') then
      let $networkName := data($doc/*/name)
      for $host in $doc/*/host
         return
            <entity id='{{$doc/*/@qs:id}}' name='{{$doc/*/vim25:name/text()}}' xmlns=''>
               {{local:GetPortGroupInfoByNetwork($networkName, $host/@xlink:href)}}
               {{local:GetTagByObject($doc/*/@qs:id, $tagsInCategory)}}
            </entity>
   else if ($doc/fn:local-name(/*) = 'VirtualMachine') then
      <entity id='{{$doc/*/@qs:id}}' name='{{$doc/*/vim25:name/text()}}' xmlns=''>
         <additionalInfo xmlns=''>
            <isTemplate>{{$doc/*/vim25:config/vim25:template/text()}}</isTemplate>
         </additionalInfo>
         {{local:GetTagByObject($doc/*/@qs:id, $tagsInCategory)}}
      </entity>
   else
      <entity id='{{$doc/*/@qs:id}}' name='{{$doc/*/vim25:name/text()}}' xmlns=''>
         {{local:GetTagByObject($doc/*/@qs:id, $tagsInCategory)}}
      </entity>
", ServerGuid, categoryId);
         }
         else
         {
            // Pre-6.0 form: splits each document's 'tags' metadata on whitespace and keeps the
            // documents that share at least one id with the tags in the categories. The entity
            // output is built the same way as in the 6.0 form.
            queryCommand = string.Format(@"
declare namespace qs = 'urn:evteto:queryservice';
declare namespace is = 'urn:inventoryservice';
declare namespace vim25='urn:vim25';
declare default element namespace 'urn:vim25';
declare namespace xlink='http://www.w3.org/1999/xlink';
import module namespace tagging = 'urn:evteto:queryservice:tagging' at '/builtin-functions/tagging';

declare namespace functx = 'http://www.functx.com'; 
declare function functx:is-value-in-sequence 
  ( $value as xs:anyAtomicType? ,
    $seq as xs:anyAtomicType* )  as xs:boolean {{
       
   $value = $seq
}} ;

declare function functx:value-intersect 
  ( $arg1 as xs:anyAtomicType* ,
    $arg2 as xs:anyAtomicType* )  as xs:anyAtomicType* {{
       
  distinct-values($arg1[.=$arg2])
}} ;

declare function local:GetTagByObject($objId, $tagsInCategory) {{
   let $tags := /is:InventoryServiceTag[@qs:id = tagging:tagsOnDoc($objId) and functx:is-value-in-sequence(@qs:id, $tagsInCategory)]
   for $tag in $tags
      let $category := /is:InventoryServiceCategory[@qs:id = $tag/is:category/@xlink:href]
      return
         <tag id='{{$tag/@qs:id}}' xmlns=''>
            <category id='{{$category/@qs:id}}'>                      
               <name>{{$category/is:info/is:name/text()}}</name>
            </category>
            <name>{{$tag/is:info/is:name/text()}}</name>
            <description>{{$tag/is:info/is:description/text()}}</description>
         </tag>
}};

declare function local:GetPortGroupInfoByNetwork($networkName, $hostLink) {{
   let $host := //HostSystem[@qs:id = $hostLink]
   let $portgroup := $host/config/network/portgroup[spec/name = $networkName]
   let $vswitch := $host/config/network/vswitch[fn:ends-with($portgroup/vswitch/@xlink:href, @qs:id)]
   return
      <additionalInfo xmlns=''>
         <portgroup>
            <key>{{$portgroup/vim25:key/text()}}</key>
            <hostId>{{data($host/@qs:id)}}</hostId>
            <vSwitchKey>{{$vswitch/vim25:key/text()}}</vSwitchKey>
         </portgroup>
      </additionalInfo>
}};

let $categoryList := ({1})
let $tagsInCategory := /is:InventoryServiceTag[functx:is-value-in-sequence(is:category/@xlink:href, $categoryList)]/@qs:id

let $docs := doc('.')[fn:count(functx:value-intersect(fn:tokenize(xhive:metadata(., 'tags'), '\s'), $tagsInCategory)) > 0 and fn:ends-with(*/@qs:id, '{0}')]
for $doc in $docs
   return

   if ($doc/fn:local-name(/*) = 'Network') then
      let $networkName := data($doc/*/name)
      for $host in $doc/*/host
         return
            <entity id='{{$doc/*/@qs:id}}' name='{{$doc/*/vim25:name/text()}}' xmlns=''>
               {{local:GetPortGroupInfoByNetwork($networkName, $host/@xlink:href)}}
               {{local:GetTagByObject($doc/*/@qs:id, $tagsInCategory)}}
            </entity>
   else if ($doc/fn:local-name(/*) = 'VirtualMachine') then
      <entity id='{{$doc/*/@qs:id}}' name='{{$doc/*/vim25:name/text()}}' xmlns=''>
         <additionalInfo xmlns=''>
            <isTemplate>{{$doc/*/vim25:config/vim25:template/text()}}</isTemplate>
         </additionalInfo>
         {{local:GetTagByObject($doc/*/@qs:id, $tagsInCategory)}}
      </entity>
   else
      <entity id='{{$doc/*/@qs:id}}' name='{{$doc/*/vim25:name/text()}}' xmlns=''>
         {{local:GetTagByObject($doc/*/@qs:id, $tagsInCategory)}}
      </entity>
", ServerGuid, categoryId);
         }
         // Deserialize returns the entity elements, and ConvertToTagAssignment flattens them into
         // one assignment per listed tag.
         var queryResult = Proxy.ExecuteXQuery(queryCommand);
         var visXml = XQuerySerilizationHelper.Deserialize(queryResult);
         return ConvertToTagAssignment(visXml);
      }

      /// <summary>
      /// Iterator that issues one query per entity when enumerated. Standard port groups are looked
      /// up by key on their host and reported through their Network object, and other
      /// VIObjectInterop entities are looked up by qs id. An entity that is neither is skipped with
      /// no query and no error.
      /// </summary>
      IEnumerable<TagAssignmentInterop> GetTagAssignmentByEntity(
         IEnumerable<VIObjectCoreInterop> entityList)
      {
         foreach (var entity in entityList)
         {
            string queryCommand;
            if (entity is VirtualPortGroupInterop)
            {
               // {0} is the port group key with quotes doubled and a null key treated as empty,
               // and {1} is the host's qs id. The port group is found on the host by key, its
               // Network by matching name among the host's networks, and the tags are read from
               // that Network.
               queryCommand = string.Format(@"
declare namespace qs = 'urn:evteto:queryservice';
declare namespace is = 'urn:inventoryservice';
declare namespace vim25='urn:vim25';
declare default element namespace 'urn:vim25';
declare namespace xlink = 'http://www.w3.org/1999/xlink';

import module namespace tagging = 'urn:evteto:queryservice:tagging' at '/builtin-functions/tagging';

declare function local:GetTagByObject($objId) {{
   let $tags := /is:InventoryServiceTag[@qs:id = tagging:tagsOnDoc($objId)]
   for $tag in $tags
      let $category := /is:InventoryServiceCategory[@qs:id = $tag/is:category/@xlink:href]
      return
         <tag id='{{$tag/@qs:id}}' xmlns=''>
            <category id='{{$category/@qs:id}}'>                      
               <name>{{$category/is:info/is:name/text()}}</name>
            </category>
            <name>{{$tag/is:info/is:name/text()}}</name>
            <description>{{$tag/is:info/is:description/text()}}</description>
         </tag>
}};

declare function local:GetNetworkByPortGroup($portgroup, $host) {{
   let $networkIds := $host/network/@xlink:href
   let $network := //Network[@qs:id = $networkIds and name = $portgroup/spec/name]
   return $network
}};

let $portgroupKey := '{0}'
let $host := //HostSystem[@qs:id = '{1}']
let $portgroup := $host/config/network/portgroup[key = $portgroupKey]
let $vswitch := $host/config/network/vswitch[fn:ends-with($portgroup/vswitch/@xlink:href, @qs:id)]
let $doc := local:GetNetworkByPortGroup($portgroup, $host)
return
   <entity id='{{$doc/@qs:id}}' name='{{$doc/*/vim25:name/text()}}' xmlns=''>
      <additionalInfo>
         <portgroup>
            <key>{{$portgroup/vim25:key/text()}}</key>
            <hostId>{{data($host/@qs:id)}}</hostId>
            <vSwitchKey>{{$vswitch/vim25:key/text()}}</vSwitchKey>
         </portgroup>
      </additionalInfo>
      {{local:GetTagByObject($doc/@qs:id)}}
   </entity>
", (((VirtualPortGroup)entity).Key ?? string.Empty).Replace("'", "''"),
                                                  ConvertToQSId(((VirtualPortGroup)entity).VMHostId));
            }
            else if (entity is VIObjectInterop)
            {
               var entityQsId = ConvertToQSId(((VIObjectInterop)entity).Id);
               // Looks the object up by its qs id. A VirtualMachine gets an isTemplate value in
               // additionalInfo, which CreateSmartLazyEntity reads as the first additional node.
               queryCommand = string.Format(@"
declare namespace qs = 'urn:evteto:queryservice';
declare namespace is = 'urn:inventoryservice';
declare namespace vim25='urn:vim25';
declare default element namespace 'urn:vim25';
declare namespace xlink = 'http://www.w3.org/1999/xlink';

import module namespace tagging = 'urn:evteto:queryservice:tagging' at '/builtin-functions/tagging';

declare function local:GetTagByObject($objId) {{
   let $tags := /is:InventoryServiceTag[@qs:id = tagging:tagsOnDoc($objId)]
   for $tag in $tags
      let $category := /is:InventoryServiceCategory[@qs:id = $tag/is:category/@xlink:href]
      return
         <tag id='{{$tag/@qs:id}}' xmlns=''>
            <category id='{{$category/@qs:id}}'>                      
               <name>{{$category/is:info/is:name/text()}}</name>
            </category>
            <name>{{$tag/is:info/is:name/text()}}</name>
            <description>{{$tag/is:info/is:description/text()}}</description>
         </tag>
}};

let $doc := /*[@qs:id = '{0}']
return
   if ($doc/fn:local-name(/*) = 'VirtualMachine') then
      <entity id='{{$doc/@qs:id}}' name='{{$doc/*/vim25:name/text()}}' xmlns=''>
         <additionalInfo>
            <isTemplate>{{$doc/*/vim25:config/vim25:template/text()}}</isTemplate>
         </additionalInfo>
         {{local:GetTagByObject($doc/@qs:id)}}
      </entity>
   else
      <entity id='{{$doc/@qs:id}}' name='{{$doc/vim25:name/text()}}' xmlns=''>
         {{local:GetTagByObject($doc/@qs:id)}}
      </entity>
", entityQsId);
            }
            else
            {
               continue;
            }
            var queryResult = Proxy.ExecuteXQuery(queryCommand);
            var visXml = XQuerySerilizationHelper.Deserialize(queryResult);
            // The entity's RDN value must match the id derived from one of the returned elements.
            // When none does, a not-found error is reported, but the method still converts and
            // yields whatever came back.
            TryValidateEntityExists(visXml, DistinguishedName.GetRdnValue(entity.Uid));

            var tagAssignment = ConvertToTagAssignment(visXml);
            foreach (var ta in tagAssignment)
            {
               yield return ta;
            }
         }
      }

      /// <summary>
      /// Compares entityId with ConvertToStringId of each entity element, which is the port group
      /// key for port group results and the converted qs id otherwise. It returns at the first
      /// match; with no match or a null result it reports ManagedObjectNotFound to the error
      /// service rather than throwing.
      /// </summary>
      private void TryValidateEntityExists(ICollection<object> queryResult, string entityId)
      {
         if (queryResult != null)
         {
            foreach (entity entity in queryResult)
            {
               if (entityId == ConvertToStringId(entity))
               {
                  return;
               }
            }
         }

         var notFoundErr = Sdk.Util10.ErrorHandling.ExceptionHelper.CreateClientSideException("ViCore_TaggingServiceImpl_TryValidateEntityExists_ObjectNotFound", ErrorCategory.ObjectNotFound, 
                                                             entityId, null, (typeof(ManagedObjectNotFound)), ResourceHelper.ResourceService,
                                                             _client.ConnectionId, entityId);
         CoreServiceFactory.CoreService.ErrorService.ProcessError(notFoundErr);
      }

      /// <summary>
      /// Lists every tag assignment on objects of this server, using TagAssociation documents from
      /// API version 6.0 and per-document 'tags' metadata before it. The entity output, including
      /// one entity per host for networks, matches GetTagAssignmentByCategory without the category
      /// restriction.
      /// </summary>
      IEnumerable<TagAssignmentInterop> GetAllTagAssignments()
      {
         string xQuery;
         if (_client.ConnectivityService.IsApiVersionSupported(6, 0))
         {
            xQuery = string.Format(@"
declare namespace qs = 'urn:evteto:queryservice';
declare namespace is = 'urn:inventoryservice';
declare namespace vim25='urn:vim25';
declare default element namespace 'urn:vim25';
declare namespace xlink='http://www.w3.org/1999/xlink';

import module namespace tagging = 'urn:evteto:queryservice:tagging' at '/builtin-functions/tagging';

declare function local:GetTagByObject($objId) {{
   let $tags := /is:InventoryServiceTag[@qs:id = tagging:tagsOnDoc($objId)]
   for $tag in $tags
      let $category := /is:InventoryServiceCategory[@qs:id = $tag/is:category/@xlink:href]
      return
         <tag id='{{$tag/@qs:id}}' xmlns=''>
            <category id='{{$category/@qs:id}}'>                      
               <name>{{$category/is:info/is:name/text()}}</name>
            </category>
            <name>{{$tag/is:info/is:name/text()}}</name>
            <description>{{$tag/is:info/is:description/text()}}</description>
         </tag>
}};

declare function local:GetPortGroupInfoByNetwork($networkName, $hostLink) {{
   let $host := //HostSystem[@qs:id = $hostLink]
   let $portgroup := $host/config/network/portgroup[spec/name = $networkName]
   let $vswitch := $host/config/network/vswitch[fn:ends-with($portgroup/vswitch/@xlink:href, @qs:id)]
   return
      <additionalInfo xmlns=''>
         <portgroup>
            <key>{{$portgroup/vim25:key/text()}}</key>
            <hostId>{{data($host/@qs:id)}}</hostId>
            <vSwitchKey>{{$vswitch/vim25:key/text()}}</vSwitchKey>
         </portgroup>
      </additionalInfo>
}};


for $tagAssociation in doc('/tagging')//is:TagAssociation[fn:empty(xhive:metadata(., 'deleted'))]
let $objectUriId := $tagAssociation/is:object/@xlink:href
let $doc := doc('/')[(*/@qs:id=$objectUriId or */@qs:resource=$objectUriId) and fn:ends-with(*/@qs:id, '{0}')]
   return

   if ($doc/fn:local-name(/*) = 'Network') then
      let $networkName := data($doc/*/name)
      for $host in $doc/*/host
         return
            <entity id='{{$doc/*/@qs:id}}' name='{{$doc/*/vim25:name/text()}}' xmlns=''>
               {{local:GetPortGroupInfoByNetwork($networkName, $host/@xlink:href)}}
               {{local:GetTagByObject($doc/*/@qs:id)}}
            </entity>
   else if ($doc/fn:local-name(/*) = 'VirtualMachine') then
      <entity id='{{$doc/*/@qs:id}}' name='{{$doc/*/vim25:name/text()}}' xmlns=''>
         <additionalInfo xmlns=''>
            <isTemplate>{{$doc/*/vim25:config/vim25:template/text()}}</isTemplate>
         </additionalInfo>
         {{local:GetTagByObject($doc/*/@qs:id)}}
      </entity>
   else
      <entity id='{{$doc/*/@qs:id}}' name='{{$doc/*/vim25:name/text()}}' xmlns=''>
         {{local:GetTagByObject($doc/*/@qs:id)}}
      </entity>
", ServerGuid);
         }
         else
         {
            // Pre-6.0 form keeps documents that have any 'tags' metadata and whose qs id ends with
            // ServerGuid.
            xQuery = string.Format(@"
declare namespace qs = 'urn:evteto:queryservice';
declare namespace is = 'urn:inventoryservice';
declare namespace vim25='urn:vim25';
declare default element namespace 'urn:vim25';
declare namespace xlink='http://www.w3.org/1999/xlink';

import module namespace tagging = 'urn:evteto:queryservice:tagging' at '/builtin-functions/tagging';

declare function local:GetTagByObject($objId) {{
   let $tags := /is:InventoryServiceTag[@qs:id = tagging:tagsOnDoc($objId)]
   for $tag in $tags
      let $category := /is:InventoryServiceCategory[@qs:id = $tag/is:category/@xlink:href]
      return
         <tag id='{{$tag/@qs:id}}' xmlns=''>
            <category id='{{$category/@qs:id}}'>                      
               <name>{{$category/is:info/is:name/text()}}</name>
            </category>
            <name>{{$tag/is:info/is:name/text()}}</name>
            <description>{{$tag/is:info/is:description/text()}}</description>
         </tag>
}};

declare function local:GetPortGroupInfoByNetwork($networkName, $hostLink) {{
   let $host := //HostSystem[@qs:id = $hostLink]
   let $portgroup := $host/config/network/portgroup[spec/name = $networkName]
   let $vswitch := $host/config/network/vswitch[fn:ends-with($portgroup/vswitch/@xlink:href, @qs:id)]
   return
      <additionalInfo xmlns=''>
         <portgroup>
            <key>{{$portgroup/vim25:key/text()}}</key>
            <hostId>{{data($host/@qs:id)}}</hostId>
            <vSwitchKey>{{$vswitch/vim25:key/text()}}</vSwitchKey>
         </portgroup>
      </additionalInfo>
}};


let $docs := doc('.')[xhive:metadata(., 'tags') and fn:ends-with(*/@qs:id, '{0}')]
for $doc in $docs
   return

   if ($doc/fn:local-name(/*) = 'Network') then
      let $networkName := data($doc/*/name)
      for $host in $doc/*/host
         return
            <entity id='{{$doc/*/@qs:id}}' name='{{$doc/*/vim25:name/text()}}' xmlns=''>
               {{local:GetPortGroupInfoByNetwork($networkName, $host/@xlink:href)}}
               {{local:GetTagByObject($doc/*/@qs:id)}}
            </entity>
   else if ($doc/fn:local-name(/*) = 'VirtualMachine') then
      <entity id='{{$doc/*/@qs:id}}' name='{{$doc/*/vim25:name/text()}}' xmlns=''>
         <additionalInfo xmlns=''>
            <isTemplate>{{$doc/*/vim25:config/vim25:template/text()}}</isTemplate>
         </additionalInfo>
         {{local:GetTagByObject($doc/*/@qs:id)}}
      </entity>
   else
      <entity id='{{$doc/*/@qs:id}}' name='{{$doc/*/vim25:name/text()}}' xmlns=''>
         {{local:GetTagByObject($doc/*/@qs:id)}}
      </entity>
", ServerGuid);
         }
         var queryResult = Proxy.ExecuteXQuery(xQuery);
         var visXml = XQuerySerilizationHelper.Deserialize(queryResult);
         return ConvertToTagAssignment(visXml);
      }

      /// <summary>
      /// Iterator that keeps the assignments whose tag's category name equals the name of any given
      /// category. Matching is by name, not id, so categories sharing a name all match.
      /// </summary>
      IEnumerable<TagAssignmentInterop> FilterTagAssignmentByCategory(IEnumerable<TagAssignmentInterop> tagAssignments, TagCategoryInterop[] tagCategory)
      {
         foreach (var tagAssignment in tagAssignments)
         {
            if (Array.Exists(tagCategory, category => category.Name == tagAssignment.Tag.Category.Name))
            {
               yield return tagAssignment;
            }
         }
      }
      #endregion

      #region Exception Converter 

      /// <summary>
      /// Maps a server error to a client exception by exact runtime type, so subclasses of the
      /// listed types fall through. Not-found becomes ManagedObjectNotFound for the category id,
      /// AlreadyExists names the new name and the server, and InvalidConfiguration names the name.
      /// Anything else is returned unchanged, and callers throw the result.
      /// </summary>
      VimException ConvertCategoryServerError(ViError viError, string newCategoryName, string categoryId)
      {
         VimException vimException;
         if (viError.GetType() == typeof(ManagedObjectNotFoundException))
         {
            vimException = ExceptionHelper.NewManagedObjectNotFound("ViCore_TaggingServiceImpl_ConvertCategoryServerError_ObjectNotFound",
                                                                    categoryId, _client.Config.Server, "Tag Category", 
                                                                    viError);
         }
         else if (viError.GetType() == typeof(AlreadyExistsException))
         {
            vimException = Sdk.Util10.ErrorHandling.ExceptionHelper.CreateServerWrapperException("ViCore_TaggingServiceImpl_Category_AlreadyExists",
                                                                         viError.ErrorCategory, "Category", viError,
                                                                         typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId, 
                                                                         newCategoryName, _client.Config.Server);
         }
         else if (viError.GetType() == typeof(InvalidConfigurationException))
         {
            vimException = Sdk.Util10.ErrorHandling.ExceptionHelper.CreateServerWrapperException("ViCore_TaggingServiceImpl_UpdateCategory_InvalidConfiguration",
                                                            viError.ErrorCategory, "Category", viError, typeof(ViError),
                                                            ResourceHelper.ResourceService, _client.ConnectionId, newCategoryName);
         }
         else
         {
            vimException = viError;
         }

         return vimException;
      }

      /// <summary>
      /// Uses the same exact-type mapping for tag errors. AlreadyExists names the tag and its
      /// category, and errors other than not-found and AlreadyExists are returned as they are.
      /// </summary>
      VimException ConvertTagServerError(ViError viError, string newTagName, string tagCategoryName, string tagId)
      {
         VimException vimException;

         if (viError.GetType() == typeof(ManagedObjectNotFoundException))
         {
            vimException = ExceptionHelper.NewManagedObjectNotFound("ViCore_TaggingServiceImpl_ConvertTagServerError_ObjectNotFound",
                                                                    tagId, _client.Config.Server, "Tag", viError);
         }
         else if (viError.GetType() == typeof(AlreadyExistsException))
         {
            vimException = Sdk.Util10.ErrorHandling.ExceptionHelper.CreateServerWrapperException("ViCore_TaggingServiceImpl_Tag_AlreadyExists", 
                                                                         viError.ErrorCategory, "Tag", viError, 
                                                                         typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId,
                                                                         newTagName, tagCategoryName);
         }
         else
         {
            vimException = viError;
         }

         return vimException;
      }

      /// <summary>
      /// Maps attach and detach failures by exact type. An invalid association names the tag and
      /// entity ids, a missing URI names the entity, a missing managed object names the tag, and
      /// other errors pass through unchanged.
      /// </summary>
      VimException ConvertTagAssignmentServerError(ViError viError, string tagId, string entityId)
      {
         VimException vimException;

         if (viError.GetType() == typeof(InvalidTagAssociationException))
         {
            vimException = Sdk.Util10.ErrorHandling.ExceptionHelper.CreateServerWrapperException("ViCore_TaggingServiceImpl_TagAssignment_InvalidTagAssociation",
                                                                         viError.ErrorCategory, "Tag", viError,
                                                                         typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId,
                                                                         tagId, entityId);
         }
         else if (viError.GetType() == typeof(UriNotFoundException))
         {
            vimException = Sdk.Util10.ErrorHandling.ExceptionHelper.CreateServerWrapperException("ViCore_TaggingServiceImpl_TagAssignment_TargetEntityNotFound",
                                                                         viError.ErrorCategory, "Entity", viError,
                                                                         typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId,
                                                                         entityId);

         }
         else if (viError.GetType() == typeof(ManagedObjectNotFoundException))
         {
            vimException = Sdk.Util10.ErrorHandling.ExceptionHelper.CreateServerWrapperException("ViCore_TaggingServiceImpl_TagAssignment_TagNotFound",
                                                                         viError.ErrorCategory, "Tag", viError,
                                                                         typeof (ViError), ResourceHelper.ResourceService, _client.ConnectionId,
                                                                         tagId); 
         
         }
         else
         {
            vimException = viError;
         }

         return vimException;
      }

      #endregion

      #region Private Validation Helper

      /// <summary>
      /// Rejects null or empty names before any server call; whitespace-only names pass this check.
      /// </summary>
      private void TryValidateCategoryName(string categoryName)
      {
         if (string.IsNullOrEmpty(categoryName))
         {
            throw ExceptionHelper.NewInvalidArgument("ViCore_TaggingServiceImpl_TryValidateCategoryName_InvalidName", "Name");
         }
      }

      private void TryValidateNewCardinality(Cardinality newCardinality)
      {
         if (newCardinality == Cardinality.Single)
         {
            ExceptionHelper.NewInvalidArgument("ViCore_TaggingServiceImpl_TryValidateCategoryCardinality_InvalidCardinality", "Cardinality");
         }
      }

      /// <summary>
      /// Applies the same rule as TryValidateCategoryName, to tag names.
      /// </summary>
      private void TryValidateTagName(string tagName)
      {
         if (string.IsNullOrEmpty(tagName))
         {
            throw ExceptionHelper.NewInvalidArgument("ViCore_TaggingServiceImpl_TryValidateTagName_InvalidName", "Name");
         }
      }

      /// <summary>
      /// Replaces the caller's list, through ref, with a new list holding only the tags whose id is
      /// among all tags on the server; each missing tag is reported to the error service and
      /// dropped. A single GetAllTags query serves the whole list, and a null or empty list is left
      /// as is without a query.
      /// </summary>
      private void ValidateTagList(ref IList<TagInterop> tagList)
      {
         if (CommonUtil.IsEmpty(tagList))
         {
            return;
         }

         var validTags = new List<TagInterop>();
         var allTagIds = GetTagIdList();
         foreach (var tag in tagList)
         {
            try
            {
               TryValidateTagExists(tag, allTagIds);
               validTags.Add(tag);
            }
            catch (ManagedObjectNotFound exception)
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(exception);
            }
         }

         // The original list object is not modified; only the reference is replaced, so a list of
         // three tags with one missing becomes a new two-tag list.
         tagList = validTags;
      }

      /// <summary>
      /// Reports, without throwing, each requested id that does not appear among the result ids,
      /// naming an object kind chosen from T; the result list is not changed. A missing id that is
      /// requested twice is reported twice.
      /// </summary>
      private void ReportErrorIfNotFound<T>(List<T> resultList, string[] ids) where T : VIObject
      {
         string objectTypeName;
         if (typeof(Tag).IsAssignableFrom(typeof(T)))
         {
            objectTypeName = "Tag";
         }
         else if (typeof(TagCategory).IsAssignableFrom(typeof(T)))
         {
            objectTypeName = "Tag Category";
         }
         else
         {
            objectTypeName = "Object";
         }

         foreach (var id in ids)
         {
            var currentId = id;
            if (!resultList.Exists(viObject => viObject.Id == currentId))
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(
                  ExceptionHelper.NewManagedObjectNotFound("ViCore_TaggingServiceImpl_TryValidateResultList_IdNotFound", currentId,
                                                           _client.Config.Server, objectTypeName));
            }
         }
      }

      /// <summary>
      /// Builds the merged entity type list for SetCategory. It starts from the assigned types and
      /// appends each new type not already present, comparing namespace URI and local part. For
      /// example, assigned {VirtualMachine} plus new {VirtualMachine, HostSystem} gives
      /// {VirtualMachine, HostSystem}.
      /// </summary>
      private InventoryService_55.QName[] GetResultEntityTypeList(InventoryService_55.QName[] assignedTypes, InventoryService_55.QName[] newEntityTypes)
      {
         List<InventoryService_55.QName> result;
         if (CommonUtil.IsEmpty(assignedTypes) || CommonUtil.IsEmpty(newEntityTypes))
         {
            result = new List<InventoryService_55.QName>();
         }
         else
         {
            result = new List<InventoryService_55.QName>(assignedTypes);
            foreach (var type in newEntityTypes)
            {
               var newType = type;
               if (!result.Exists(t => t.namespaceURI == newType.namespaceURI && t.localPart == newType.localPart))
               {
                  result.Add(newType);
               }
            }
         }

         return result.ToArray();
      }

      /// <summary>
      /// Builds a lookup of all tag ids on the server; the values are unused, and a repeated id
      /// overwrites the same key.
      /// </summary>
      private Dictionary<string, object> GetTagIdList()
      {
         var result = new Dictionary<string, object>();
         var allTags = GetAllTags();
         foreach (var tag in allTags)
         {
            result[tag.Id] = null;
         }

         return result;
      }

      /// <summary>
      /// Throws ManagedObjectNotFound when the tag's id is not a key; ValidateTagList catches that
      /// type to report the tag and skip it.
      /// </summary>
      private void TryValidateTagExists(TagInterop tag, Dictionary<string, object> allTags)
      {
         if (!allTags.ContainsKey(tag.Id))
         {
            throw Sdk.Util10.ErrorHandling.ExceptionHelper.CreateClientSideException("ViCore_TaggingServiceImpl_TryValidateTagExists_TagNotFound", ErrorCategory.ObjectNotFound,
                                                                                     tag, null, typeof(ManagedObjectNotFound), ResourceHelper.ResourceService,
                                                                                     _client.ConnectionId, tag.ToString());
         }
      }

      #endregion

      #region Public Validation Helper

      /// <summary>
      /// Validates the tags, dropping and reporting unknown ones, then returns the ids of objects
      /// of type T that carry any remaining tag. It returns null when no valid tag remains, because
      /// GetObjectIdListByTagAndFilter returns null for an empty list.
      /// </summary>
      public string[] GetObjectIdListByTag<T>(IList<TagInterop> tag) where T : VIObjectCoreInterop
      {
         ValidateTagList(ref tag);
         return GetObjectIdListByTagAndFilter<T>(tag, null);
      }

      /// <summary>
      /// Filters the input entity stream to contain only those entities of the stream that are tagged with 
      /// any of the parameter tags.
      /// 
      /// If no tags were specified, the input stream is returned unchanged.
      /// </summary>
      public IEnumerable<T> FilterStreamByTag<T>(IEnumerable<T> entityStream, IList<TagInterop> tagList)
         where T : VIObjectCoreInterop
      {
         if (CommonUtil.IsEmpty(tagList))
         {
            return entityStream;
         }

         // Validation can shrink the list to empty, which the next line turns into an empty id
         // list.
         ValidateTagList(ref tagList);

         var tagIdList = !CommonUtil.IsEmpty(tagList) ? GetObjectIdListByTag<T>(tagList) : new string[] {};
         // Keeps the entities whose Id is in tagIdList. The final false argument is passed through
         // as shown and is not interpreted here.
         // No ids (no valid tag, or no object carries one) means no object passes.
         return tagIdList.Length == 0 ? Enumerable.Empty<T>() : ViCore.Util10Ps.CommonUtil.FilterStream(entityStream, "Id", tagIdList, false);
      }

      /// <summary>
      /// True when the entity carries any of the tags, or when no tags are given.
      /// </summary>
      public bool IsObjectTaggedBy(VIObjectCoreInterop entity, IList<TagInterop> tagList)
      {
         if (CommonUtil.IsEmpty(tagList))
         {
            return true;
         }

         // Compares tags by id through a set. The lookup runs the entity query path of
         // GetTagAssignment, so an entity that is not found on the server is reported there.
         var tagIds = new HashSet<string>(tagList.Select(t => t.Id));
         return GetTagAssignment(new[] { entity }, null).Any(a => a.Tag != null && tagIds.Contains(a.Tag.Id));
      }

      /// <summary>
      /// Yields one id array per parent: the ids of non-template VMs that carry any given tag and
      /// whose host is the parent or whose host's parent is the parent.
      /// </summary>
      public IEnumerable<string[]> GetVMIdListByParentAndTag(IList<VIObjectInterop> parentList, IList<TagInterop> tagList)
      {
         // Every {0} receives the parent's qs id. $entity is the VM bound by the surrounding
         // query, and the where clause filters it.
         var xQueryFilterTemplate =
            @"
let $vm := $entity
let $host := //HostSystem[@qs:id = $vm/runtime/host/@xlink:href]
where ($vm/runtime/host/@xlink:href = '{0}' or $host/parent/@xlink:href = '{0}')
";
         foreach (var item in GetObjectIdListByTagAndRelatedObject<VirtualMachineInterop>(tagList, parentList,
                                                                                xQueryFilterTemplate))
         {
            yield return item;
         }
      }

      /// <summary>
      /// Yields, per datastore, the ids of non-template VMs that carry any given tag and whose
      /// datastore references include that datastore.
      /// </summary>
      public IEnumerable<string[]> GetVMIdListByDatastoreAndTag(IList<VIObjectInterop> datastoreList, IList<TagInterop> tagList)
      {
         var xQueryFilterTemplate =
            @"
let $vm := $entity
where $vm/datastore/@xlink:href = '{0}'
";
         foreach (var item in GetObjectIdListByTagAndRelatedObject<VirtualMachineInterop>(tagList, datastoreList,
                                                                                xQueryFilterTemplate))
         {
            yield return item;
         }
      }

      /// <summary>
      /// Yields, per parent, the ids of hosts that carry any given tag and whose parent reference
      /// equals that parent.
      /// </summary>
      public IEnumerable<string[]> GetVMHostIdListByParentAndTag(IList<VIObjectInterop> parentList, IList<TagInterop> tagList)
      {
         var xQueryFilterTemplate =
            @"
let $host := $entity
where $host/parent/@xlink:href = '{0}'
";
         foreach (var item in GetObjectIdListByTagAndRelatedObject<VMHostInterop>(tagList, parentList,
                                                                                xQueryFilterTemplate))
         {
            yield return item;
         }
      }

      /// <summary>
      /// Iterator, so tag validation and the queries happen only as the caller enumerates. An empty
      /// tag list yields nothing at all rather than one empty array per object. A ViError for one
      /// related object is reported and that object is skipped, so the sequence can hold fewer
      /// arrays than there are related objects.
      /// </summary>
      private IEnumerable<string[]> GetObjectIdListByTagAndRelatedObject<T>(IList<TagInterop> tagList, IList<VIObjectInterop> relatedObject, string xQueryFilterTemplate)
         where T : VIObjectCoreInterop
      {
         if (CommonUtil.IsEmpty(tagList))
         {
            yield break;
         }

         ValidateTagList(ref tagList);

         foreach (var obj in relatedObject)
         {
            string[] result;
            try
            {
               // Fills the template's placeholders with the related object's qs id; the filled
               // text is spliced into the entity query in place of {3}.
               var xQueryFilter = string.Format(xQueryFilterTemplate, ConvertToQSId(obj.Id));
               result = GetObjectIdListByTagAndFilter<T>(tagList, xQueryFilter);
            }
            catch (ViError viError)
            {
               CoreServiceFactory.CoreService.ErrorService.ProcessError(viError);
               continue;
            }

            yield return result;
         }
      }

      /// <summary>
      /// Returns the string ids of objects of type T that carry any tag in the list, optionally
      /// filtered by an XQuery fragment inserted after the entity binding, and returns null when
      /// the list is empty. An id comes back once per matching tag, so an object carrying two
      /// listed tags appears twice.
      /// </summary>
      string[] GetObjectIdListByTagAndFilter<T>(IList<TagInterop> tag, string advancedFilter) where T : VIObjectCoreInterop
      {
         if (CommonUtil.IsEmpty(tag))
         {
            return null;
         }

         string queryCommand;
         // Tag qs ids are quoted into one XQuery sequence such as 'a', 'b', which the query wraps
         // in parentheses.
         var tagIdList = GetIdListForXQuery(tag);
         // The default parser pulls qs:id attributes out of the raw response; the port group
         // branch replaces it with one that builds port group uids.
         var parser = new QueryResultIdParser(ParseQsIdList);
         var entityTypeName = EntityTypeConversionHelper.ToApiTypeName<T>();
         // Virtual machines are limited to non-templates by the config/template predicate; other
         // types use the bare element name.
         var entityListXQueryExpression = (typeof (VirtualMachine).IsAssignableFrom(typeof (T)))
                                               ? entityTypeName + "[config/template = 'false']"
                                               : entityTypeName;
         if (typeof (VirtualPortGroup).IsAssignableFrom(typeof (T)))
         {
            if (_client.ConnectivityService.IsApiVersionSupported(6, 0))
            {
               // Port groups are found by following each tagged Network to every host listed on it
               // and emitting that host's port group key, host id and vSwitch key, so one tagged
               // network yields one port group per host.
               queryCommand = string.Format(@"
declare namespace qs = 'urn:evteto:queryservice';
declare namespace is = 'urn:inventoryservice';
declare namespace vim25='urn:vim25';
declare default element namespace 'urn:vim25';
declare namespace xlink='http://www.w3.org/1999/xlink';

import module namespace tagging = 'urn:evteto:queryservice:tagging' at '/builtin-functions/tagging';

let $tags := ({0})
for $tagId in $tags
for $tagAssociation in doc('/tagging')//is:TagAssociation[fn:empty(xhive:metadata(., 'deleted')) and is:tag/@xlink:href=$tagId]

let $objectUriId := $tagAssociation/is:object/@xlink:href
for $network in doc('/')/Network[(@qs:id=$objectUriId or @qs:resource=$objectUriId) and fn:ends-with(@qs:id, '{1}')]
   let $networkName := data($network/name)
   for $hostLink in $network/host
      let $host := //HostSystem[@qs:id = $hostLink/@xlink:href]
      let $portgroup := $host/config/network/portgroup[spec/name = $networkName]
      let $vswitch := $host/config/network/vswitch[fn:ends-with($portgroup/vswitch/@xlink:href, @qs:id)]
      return
         <portgroup xmlns=''>
            <key>{{$portgroup/vim25:key/text()}}</key>
            <hostId>{{data($host/@qs:id)}}</hostId>
            <vSwitchKey>{{$vswitch/vim25:key/text()}}</vSwitchKey>
         </portgroup>
", tagIdList, ServerGuid);
            }
            else
            {
               // Pre-6.0 form: tests each document's 'tags' metadata by substring containment of
               // the tag id rather than by token equality.
               queryCommand = string.Format(@"
declare namespace qs = 'urn:evteto:queryservice';
declare namespace is = 'urn:inventoryservice';
declare namespace vim25='urn:vim25';
declare default element namespace 'urn:vim25';
declare namespace xlink='http://www.w3.org/1999/xlink';

import module namespace tagging = 'urn:evteto:queryservice:tagging' at '/builtin-functions/tagging';

let $tags := ({0})
let $docs := doc('.')[xhive:metadata(., 'tags') and fn:ends-with(*/@qs:id, '{1}')]

for $tag in $tags
for $network in $docs[fn:contains(./xhive:metadata(., 'tags'),$tag)]/Network
   let $networkName := data($network/name)
   for $hostLink in $network/host
      let $host := //HostSystem[@qs:id = $hostLink/@xlink:href]
      let $portgroup := $host/config/network/portgroup[spec/name = $networkName]
      let $vswitch := $host/config/network/vswitch[fn:ends-with($portgroup/vswitch/@xlink:href, @qs:id)]
      return
         <portgroup xmlns=''>
            <key>{{$portgroup/vim25:key/text()}}</key>
            <hostId>{{data($host/@qs:id)}}</hostId>
            <vSwitchKey>{{$vswitch/vim25:key/text()}}</vSwitchKey>
         </portgroup>
", tagIdList, ServerGuid);
            }
            parser = ParsePortGroupUidList;
         }
         else
         {
            if (_client.ConnectivityService.IsApiVersionSupported(6, 0))
            {
               // {2} is the element name, possibly with the template predicate, and {3} is the
               // optional filter, which string.Format leaves empty when advancedFilter is null.
               queryCommand = string.Format(@"
declare namespace qs = 'urn:evteto:queryservice';
declare namespace is = 'urn:inventoryservice';
declare namespace vim25='urn:vim25';
declare default element namespace 'urn:vim25';
declare namespace xlink='http://www.w3.org/1999/xlink';

import module namespace tagging = 'urn:evteto:queryservice:tagging' at '/builtin-functions/tagging';

let $tags := ({0})
for $tagId in $tags
for $tagAssociation in doc('/tagging')//is:TagAssociation[fn:empty(xhive:metadata(., 'deleted')) and is:tag/@xlink:href=$tagId]

let $objectUriId := $tagAssociation/is:object/@xlink:href
let $entity := doc('/')/{2}[(@qs:id=$objectUriId or @qs:resource=$objectUriId) and fn:ends-with(@qs:id, '{1}')]
{3}

  return $entity/@qs:id
", tagIdList, 
                  ServerGuid, entityListXQueryExpression, advancedFilter);
            }
            else
            {
               queryCommand = string.Format(@"
declare namespace qs = 'urn:evteto:queryservice';
declare namespace is = 'urn:inventoryservice';
declare namespace vim25='urn:vim25';
declare default element namespace 'urn:vim25';
declare namespace xlink='http://www.w3.org/1999/xlink';

import module namespace tagging = 'urn:evteto:queryservice:tagging' at '/builtin-functions/tagging';

let $tags := ({0})
let $docs := doc('.')[xhive:metadata(., 'tags') and fn:ends-with(*/@qs:id, '{1}')]

for $tag in $tags
for $entity in $docs[fn:contains(./xhive:metadata(., 'tags'),$tag)]/{2}
{3}
   return $entity/@qs:id
", tagIdList, ServerGuid, 
                  entityListXQueryExpression, advancedFilter);
            }
         }

         var queryResult = Proxy.ExecuteXQuery(queryCommand);
         // The raw query text goes to the parser rather than to Deserialize; for non-port-group
         // types the ids are pulled out by the qs:id regex.
         return parser.Invoke(queryResult).ToArray();
      }
      #endregion

      #region Private Data Conversion Helper

      /// <summary>
      /// Casts each result element to a tag and builds its category from only the id and name the
      /// query returned; a null collection gives an empty list.
      /// </summary>
      IEnumerable<TagInterop> ConvertToTagInterop(IEnumerable<object> items)
      {
         var result = new List<TagInterop>();
         if (items != null)
         {
            foreach (tag item in items)
            {
               var category = CreateSmartLazyCategory(item.category.id, item.category.name);
               result.Add(CreateTag(item.id, item.name, item.description, category));
            }
         }

         return result;
      }

      IEnumerable<TagCategoryInterop> ConvertToCategoryInterop(IEnumerable<object> items)
      {
         var result = new List<TagCategoryInterop>();
         if (items != null)
         {
            foreach (category item in items)
            {
               result.Add(CreateCategory(item));
            }
         }

         return result;
      }

      /// <summary>
      /// Produces one assignment per tag listed on each entity element and builds a fresh entity
      /// object for each one. Entities of unsupported types raise InvalidArgument inside
      /// CreateSmartLazyEntity; that error is reported here and the assignment dropped, so the
      /// other tags and entities still convert.
      /// </summary>
      IEnumerable<TagAssignmentInterop> ConvertToTagAssignment(IEnumerable<object> items)
      {
         var result = new List<TagAssignmentInterop>();
         if (items != null)
         {
            foreach (entity item in items)
            {
               if (item.tag != null)
               {
                  foreach (tag oneTag in item.tag)
                  {
                     try
                     {
                        var category = CreateSmartLazyCategory(oneTag.category.id, oneTag.category.name);
                        var tag = CreateTag(oneTag.id, oneTag.name, oneTag.description, category);
                        var entity = CreateSmartLazyEntity(item);
                        result.Add(new TagAssignmentImpl(tag, entity));
                     }
                     catch (InvalidArgument exception)
                     {
                        //Entity of a type that this API does not support. Continue without it.
                        CoreServiceFactory.CoreService.ErrorService.ProcessError(exception);
                     }
                  }
               }
            }
         }

         return result;
      }

      /// <summary>
      /// Builds a category from its qs id, deriving the string id; only the name is filled in, and
      /// the other fields are left to TagCategoryImpl.
      /// </summary>
      TagCategoryImpl CreateSmartLazyCategory(string qsId, string categoryName)
      {
         var id = ConvertToStringId(qsId);
         return new TagCategoryImpl(id, qsId, categoryName, _client);
      }

      /// <summary>
      /// Maps the entity's managed object type to the matching implementation and uid. A
      /// VirtualMachine becomes a template or a VM depending on the isTemplate value, and a Network
      /// becomes a standard port group described by the portgroup additional node. Distributed
      /// switch and port group types are matched by suffix and built through their own client when
      /// one exists, and any other type throws InvalidArgument, which ConvertToTagAssignment
      /// catches.
      /// </summary>
      VIObjectCoreInterop CreateSmartLazyEntity(entity entity)
      {
         VIObjectCoreInterop result;
         var moRef = ConvertToMoRef(entity.id);
         var entityName = MoServiceImpl.DecodeViName(entity.name);
         if (moRef.Type == VirtualMachineImpl.ClassInfo.TypeName)
         {
            var vmUid = _client.MoService.MoRefToUid(moRef, "VirtualMachine");
            // Reads the first additionalInfo node, where the VM query branches place the
            // isTemplate element; only the exact text "true" makes a template.
            var isTemplate = ((System.Xml.XmlNode[])entity.additionalInfo)[0].InnerText == "true";
            if (isTemplate)
            {
               result = new TemplateImpl(vmUid, entityName);
            }
            else
            {
               result = new VirtualMachineImpl(vmUid, entityName);
            }
         }
         else if (moRef.Type == VMHostImpl.ClassInfo.TypeName)
         {
            var hostUid = _client.MoService.MoRefToUid(moRef, "VMHost");
            result = new VMHostImpl(hostUid, entityName);
         }
         else if (moRef.Type == VAppImpl.ClassInfo.TypeName)
         {
            var vappUid = _client.MoService.MoRefToUid(moRef, "VApp");
            result = new VAppImpl(vappUid, entityName);
         }
         else if (moRef.Type == DatacenterImpl.ClassInfo.TypeName)
         {
            var datacenterUid = _client.MoService.MoRefToUid(moRef, "Datacenter");
            result = new DatacenterImpl(datacenterUid, entityName);
         }
         else if (moRef.Type == FolderImpl.ClassInfo.TypeName)
         {
            var folderUid = _client.MoService.MoRefToUid(moRef, "Folder");
            result = new FolderImpl(folderUid, entityName);
         }
         else if (moRef.Type == ResourcePoolImpl.ClassInfo.TypeName)
         {
            var resourcePoolUid = _client.MoService.MoRefToUid(moRef, "ResourcePool");
            result = new ResourcePoolImpl(resourcePoolUid, entityName);
         }
         else if (moRef.Type == ClusterImpl.ClassInfo.TypeName)
         {
            var clusterUid = _client.MoService.MoRefToUid(moRef, "Cluster");
            result = new ClusterImpl(clusterUid, entityName);
         }
         else if (moRef.Type == DatastoreImpl.ClassInfo.TypeName)
         {
            var datastoreUid = _client.MoService.MoRefToUid(moRef, "Datastore");
            result = new DatastoreImpl(datastoreUid, entityName);
         }
         else if (moRef.Type == DatastoreClusterImpl.ClassInfo.TypeName)
         {
            var datastoreClusterUid = _client.MoService.MoRefToUid(moRef, "DatastoreCluster");
            result = new DatastoreClusterImpl(datastoreClusterUid, entityName);
         }
         else if (moRef.Type == "Network")
         {
            // The Network query branches put a portgroup element in additionalInfo holding the
            // port group key, host id and vSwitch key, from which the port group uid is generated.
            var portgroupXmlNode = Array.Find((System.Xml.XmlNode[])entity.additionalInfo, xmlNode => xmlNode.Name.Equals("portgroup"));
            var portgroupXmlNodeStr = XQuerySerilizationHelper.Deserialize<portgroup>(portgroupXmlNode);
            var portGroupUid = GeneratePortGroupUid(portgroupXmlNodeStr);
            result = new VirtualPortGroupImpl(portGroupUid, entityName);
         }
         else if (moRef.Type.EndsWith(DistributedSwitchImpl.ClassInfo.TypeName))
         {
            // Reached through EndsWith, so any type name ending with the DistributedSwitch type
            // name maps here, including prefixed forms.
            var switchUid = _client.MoService.MoRefToUid(moRef, "DistributedSwitch");
            result = CreateSmartLazyDistributedSwitch(switchUid, entityName);
         }
         else if (moRef.Type.EndsWith(DistributedPortGroupImpl.ClassInfo.TypeName))
         {
            var portgroupUid = _client.MoService.MoRefToUid(moRef, "DistributedPortgroup");
            result = CreateSmartLazyDistributedPortgroup(portgroupUid, entityName);
         }
         else
         {
            // This API do not support primitive entities. Throw an exception and catch it at the caller in order to filter this entity out.
            throw ExceptionHelper.NewInvalidArgument("ViCore_TaggingServiceImpl_CreateSmartLazyEntity_UnexpectedEntityType", "entity", moRef.Type);
         }
         return result;
      }

      /// <summary>
      /// Builds a tag from its qs id, deriving the string id from the type and value parts of that
      /// id.
      /// </summary>
      TagInterop CreateTag(string qsId, string name, string description, TagCategoryImpl category)
      {
         var id = ConvertToStringId(qsId);
         return new TagImpl(id, qsId, name, description, category, _client);
      }

      TagCategoryInterop CreateCategory(category category)
      {
         var id = ConvertToStringId(category.id);
         var entityTypeList = EntityTypeConversionHelper.FromQNameApiType(category.entityTypes);
         return new TagCategoryImpl(id, category.id, category.name, category.description,
                                    category.cardinality, entityTypeList, category.entityTypes, _client);
      }

      /// <summary>
      /// Parses the string id into a managed object reference, then formats that reference as a qs
      /// id.
      /// </summary>
      internal string ConvertToQSId(string id)
      {
         return ConvertToQSId(InteropHelper.ConvertToMoRef(id));
      }

      internal string ConvertToStringId(string qsId)
      {
         return InteropHelper.ConvertToStringId(ConvertToMoRef(qsId));
      }

      /// <summary>
      /// Copies type and value into the other managed object reference class so that InteropHelper
      /// can build the string id.
      /// </summary>
      internal string ConvertToStringId(InventoryService_55.ManagedObjectReference moRef)
      {
         var vimMoRef = new EvteTo.Vim.ManagedObjectReference()
            {
               Type = moRef.type,
               Value = moRef.Value
            };

         return InteropHelper.ConvertToStringId(vimMoRef);
      }

      /// <summary>
      /// Example: type HostSystem and value host-10 with server GUID G give
      /// "urn:vmomi:HostSystem:host-10:G". For InventoryServiceCategory or InventoryServiceTag, the
      /// last part is the inventory service instance id read from the proxy instead.
      /// </summary>
      internal string ConvertToQSId(EvteTo.Vim.ManagedObjectReference moRef)
      {
         var serverGuid = IsNativeQsType(moRef) ? Proxy.InventoryServiceInfo.instanceId : ServerGuid;
         return string.Format("{0}{4}{1}{4}{2}{4}{3}", QS_ID_PREFIX, moRef.Type, moRef.Value, serverGuid, QS_ID_SEPARATOR);
      }

      /// <summary>
      /// Splitting "urn:vmomi:HostSystem:host-10:G" on ':' gives urn, vmomi, HostSystem, host-10
      /// and G, so index 2 is the type and index 3 the value; the GUID part is dropped.
      /// </summary>
      internal EvteTo.Vim.ManagedObjectReference ConvertToMoRef(string qsId)
      {
         var parts = TokenizeQSId(qsId);
         return new EvteTo.Vim.ManagedObjectReference { Type = parts[2], Value = parts[3] };
      }

      /// <summary>
      /// Parses the same way but returns the inventory service reference type that the proxy's
      /// create, set, delete, attach and detach calls take.
      /// </summary>
      internal InventoryService_55.ManagedObjectReference ConvertToQsMoRef(string qsId)
      {
         var vimMoRef = ConvertToMoRef(qsId);
         return new InventoryService_55.ManagedObjectReference {type = vimMoRef.Type, Value = vimMoRef.Value};
      }

      /// <summary>
      /// Only these two types get the inventory service instance id in their qs id; every other
      /// type gets ServerGuid.
      /// </summary>
      bool IsNativeQsType(EvteTo.Vim.ManagedObjectReference moRef)
      {
         return moRef.Type == "InventoryServiceCategory" ||
                moRef.Type == "InventoryServiceTag";
      }

      /// <summary>
      /// Derives the id that TryValidateEntityExists compares. For a port group result it is the
      /// port group key, otherwise the string id converted from the qs id, and an element with no
      /// id yields an empty string.
      /// </summary>
      string ConvertToStringId(entity entity)
      {
         var portGroupXmlNode = entity.additionalInfo != null
                                   ? Array.Find((System.Xml.XmlNode[])entity.additionalInfo, xmlNode => xmlNode.Name.Equals("portgroup"))
                                   : null;

         string entityStringId;
         if (portGroupXmlNode != null)
         {
            var portgroup = XQuerySerilizationHelper.Deserialize<portgroup>(portGroupXmlNode);
            entityStringId = portgroup.key;
         }
         else
         {
            entityStringId = !CommonUtil.IsEmpty(entity.id) ? ConvertToStringId(entity.id) : "";
         }

         return entityStringId;
      }

      /// <summary>
      /// Single maps to single cardinality, and every other value maps to many.
      /// </summary>
      private static InventoryService_55.InventoryServiceCategoryInfoCardinality ConvertCardinalityToApiType(Cardinality cardinality)
      {
         if (cardinality != Cardinality.Single)
         {
            return InventoryService_55.InventoryServiceCategoryInfoCardinality.CardinalityMany;
         }

         return InventoryService_55.InventoryServiceCategoryInfoCardinality.CardinalitySingle;
      }

      /// <summary>
      /// True when the fifth part of the qs id equals ServerGuid; an id with fewer than five parts
      /// throws IndexOutOfRangeException.
      /// </summary>
      internal bool IsObjectFromThisServer(string qsId)
      {
         var parts = TokenizeQSId(qsId);
         return parts[4] == ServerGuid;
      }

      /// <summary>
      /// A plain split with no limit, so empty parts are kept and extra separators produce extra
      /// parts.
      /// </summary>
      internal static string[] TokenizeQSId(string qsId)
      {
         return qsId.Split(new[] {QS_ID_SEPARATOR});
      }

      /// <summary>
      /// Parser shape used by GetObjectIdListByTagAndFilter to turn the raw query response into
      /// string ids.
      /// </summary>
      delegate List<string> QueryResultIdParser(string queryResult);

      /// <summary>
      /// Scans the raw response for qs:id="..." attributes with a non-greedy match that stops at
      /// the first closing quote. Each value is converted to a string id in order of appearance,
      /// and duplicates are kept.
      /// </summary>
      List<string> ParseQsIdList(string response)
      {
         var regex = new Regex("qs:id=\"(?<id>.*?)\"");
         var result = new List<string>();
         var matches = regex.Matches(response);

         foreach (Match match in matches)
         {
            if (match.Success && match.Groups["id"] != null && match.Groups["id"].Success)
               result.Add(ConvertToStringId(match.Groups["id"].Value));
         }

         return result;
      }

      /// <summary>
      /// Example: the values a, b'c and null give 'a', 'b''c', '' joined by a comma and a space.
      /// </summary>
      string ToXQueryStringList(IEnumerable<string> values)
      {
         var temp = new List<string>();
         foreach (var value in values)
         {
            temp.Add(string.Format("'{0}'", (value ?? string.Empty).Replace("'", "''")));
         }

         return string.Join(", ", temp.ToArray());
      }

      /// <summary>
      /// Formats items as a quoted, comma-separated qs id list. Tags and categories use the qs id
      /// they hold, and other objects convert their Id. A null or empty list returns null, which
      /// string.Format inserts as an empty string.
      /// </summary>
      string GetIdListForXQuery<T>(IList<T> itemList) where T : VIObject
      {
         if (CommonUtil.IsEmpty(itemList))
         {
            return null;
         }

         Converter<T, string> converter;
         if (typeof(TagInterop).IsAssignableFrom(typeof(T)))
         {
            converter = input => string.Format("'{0}'", ((TagImpl)(object)input).QsId);
         }
         else if (typeof(TagCategoryInterop).IsAssignableFrom(typeof(T)))
         {
            converter = input => string.Format("'{0}'", ((TagCategoryImpl)(object)input).QsId);
         }
         else
         {
            converter = input => string.Format("'{0}'", ConvertToQSId(input.Id));
         }

         var converted = new List<T>(itemList).ConvertAll(converter);
         return string.Join(", ", converted.ToArray());
      }

      /// <summary>
      /// Combines the connection id, the host's string id, the vSwitch key and the port group key
      /// into a uid through VirtualPortGroupImpl.GenerateUid.
      /// </summary>
      string GeneratePortGroupUid(portgroup portgroup)
      {
         return VirtualPortGroupImpl.GenerateUid(_client.ConnectionId, ConvertToStringId(portgroup.hostId),
                                                 portgroup.vSwitchKey, portgroup.key);
      }

      /// <summary>
      /// Casts each deserialized element to a portgroup element, as produced by the port group
      /// query branches, and returns one uid per element.
      /// </summary>
      List<string> ParsePortGroupUidList(string xQueryResult)
      {
         var queryResult = XQuerySerilizationHelper.Deserialize(xQueryResult);
         var result = new List<string>();
         foreach (portgroup portgroup in queryResult)
         {
            result.Add(GeneratePortGroupUid(portgroup));
         }

         return result;
      }

      /// <summary>
      /// Tries the distributed switch client registered for the uid's connection. With no such
      /// client, or on any exception, a plain DistributedSwitchImpl with the uid and name is
      /// returned instead.
      /// </summary>
      static VIObjectCoreInterop CreateSmartLazyDistributedSwitch(string uid, string name)
      {
         VIObjectCoreInterop result;
         try
         {
            var vdClient = VDServiceFactory.VDCoreService.ClientManager.GetClientByConnectionId(DistinguishedName.GetConnectionDn(uid));
            if (vdClient != null)
            {
               result = vdClient.VDSwitchService.GetSmartLazyVDSwitch(uid, name);
            }
            else
            {
               result = new DistributedSwitchImpl(uid, name);
            }
         }
         catch
         {
            result = new DistributedSwitchImpl(uid, name);
         }
         return result;
      }

      /// <summary>
      /// Applies the same fallback rule as CreateSmartLazyDistributedSwitch, for distributed port
      /// groups.
      /// </summary>
      static VIObjectCoreInterop CreateSmartLazyDistributedPortgroup(string uid, string name)
      {
         VIObjectCoreInterop result;
         try
         {
            var vdClient = VDServiceFactory.VDCoreService.ClientManager.GetClientByConnectionId(DistinguishedName.GetConnectionDn(uid));
            if (vdClient != null)
            {
               result = vdClient.VDPortgroupService.GetSmartLazyVDPortGroup(uid, name);
            }
            else
            {
               result = new DistributedPortGroupImpl(uid, name);
            }
         }
         catch
         {
            result = new DistributedPortGroupImpl(uid, name);
         }
         return result;
      }

      /// <summary>
      /// Finds the Network id behind a standard port group. It locates the port group by key on its
      /// host, then the Network among that host's networks whose name equals the port group's name.
      /// The first id found is used, and finding none throws InvalidArgument naming the port group.
      /// </summary>
      string GetNetworkIdByPortGroup(VirtualPortGroupInterop portGroup)
      {
         var xQuery =
            string.Format(@"
declare namespace qs = 'urn:evteto:queryservice';
declare namespace is = 'urn:inventoryservice';
declare namespace vim25='urn:vim25';
declare default element namespace 'urn:vim25';
declare namespace xlink='http://www.w3.org/1999/xlink';

declare function local:GetNetworkByPortGroup($portgroup, $host) {{
   let $networkIds := $host/network/@xlink:href
   let $network := //Network[@qs:id = $networkIds and name = $portgroup/spec/name]
   return $network
}};

let $portgroupKey := '{0}'
let $host := //HostSystem[@qs:id = '{1}']
let $portgroup := $host/config/network/portgroup[key = $portgroupKey]
let $network := local:GetNetworkByPortGroup($portgroup, $host)
return $network/@qs:id
", (portGroup.Key ?? string.Empty).Replace("'", "''"), ConvertToQSId(portGroup.VMHostId));

         var queryResult = Proxy.ExecuteXQuery(xQuery);
         // ParseQsIdList returns string ids, which the attach and detach callers turn back into qs
         // ids.
         var result = ParseQsIdList(queryResult);
         string networkId;
         if (result != null && result.Count > 0)
         {
            networkId = result[0];
         }
         else
         {
            throw ExceptionHelper.NewInvalidArgument("ViCore_TaggingServiceImpl_GetNetworkIdByPortGroup_UnableToFindNetwork", "portgroup", portGroup.Name);
         }

         return networkId;
      }
      #endregion

      #endregion
   }
}
