/*
 * Defines tag categories that can be created either fully populated or from just an identifier and
 * name, with the rest fetched lazily from the tagging service. Defines tag assignments that pair a
 * tag with an entity and derive their own distinguished-name identifier from both. Each lazily
 * filled category property first calls Initialize, which performs at most one lookup per instance.
 * A category that cannot be found keeps default values instead of raising an error. A tag
 * assignment's connection identifier is computed once from its Uid and later used to find its
 * client.
 */
using System;
using EvteTo.VimAutomation.ViCore.Interop.V1.Tagging;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Types.V1.Tagging;
using EvteTo.VimAutomation.Sdk.Types.V1;
using Interop = EvteTo.VimAutomation.ViCore.Interop.V1;
using InventoryService = InventoryService_55;
using EvteTo.VimAutomation.Sdk.Util10Ps;

#region TagCategory

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Tagging
{
   internal class TagCategoryImpl : VIObjectImpl, TagCategoryInterop
   {
      internal const string ApiTypeName = "InventoryServiceCategory";

      private readonly string _qsId;
      private string _description;
      private Cardinality _cardinality;
      private string[] _entityType;
      private InventoryService.QName[] _entityTypeInternal;
      /// <summary>
      /// False only for instances built by the lightweight constructor, until the first property
      /// read triggers Initialize.
      /// </summary>
      private bool _initialized;

      internal TagCategoryImpl(string id, string qsId, string name, string description, Cardinality cardinality,
         string[] entityType, InventoryService.QName[] entityTypeFromServer, Interop.V1.VIAutomation client)
         : base(id, name, "TagCategory", client) {
         _qsId = qsId;
         _description = description;
         _cardinality = cardinality;
         _entityType = entityType;
         _entityTypeInternal = entityTypeFromServer;
         _initialized = true;
      }

      /// <summary>
      /// Leaves description, cardinality and entity types unset; the first read of any of them
      /// performs a service lookup by Id.
      /// </summary>
      internal TagCategoryImpl(string id, string qsId, string name, Interop.V1.VIAutomation client)
         : base(id, name, "TagCategory", client) {
         _qsId = qsId;
         _initialized = false;
      }

      internal string QsId {
         get { return _qsId; }
      }

      public override string ToString() {
         return _name;
      }

      /// <summary>
      /// Casts the tagging service to TaggingServiceImpl, so another implementation there causes an
      /// InvalidCastException.
      /// </summary>
      private void Initialize() {
         if (!_initialized) {
            TagCategoryInterop vmodlTagCat = null;
            try {
               vmodlTagCat = ((Service.Tagging.TaggingServiceImpl)VimClient.InventoryService.TaggingService).RetrieveCategoryById(Id);
            }
            catch (ManagedObjectNotFound) { }

            if (vmodlTagCat != null) {
               _cardinality = vmodlTagCat.Cardinality;
               _description = vmodlTagCat.Description;
               _entityType = vmodlTagCat.EntityType;
               // Requires the retrieved object to be a TagCategoryImpl; the cast through object
               // throws otherwise.
               _entityTypeInternal = ((TagCategoryImpl)(object)vmodlTagCat).EntityTypeInternal;
            }

            // Set even when the lookup found nothing, so a failed lookup is never retried for this
            // instance.
            _initialized = true;
         }
      }

      #region TagCategory

      public string Description {
         get {
            Initialize();
            return _description;
         }
      }

      public Cardinality Cardinality {
         get {
            Initialize();
            return _cardinality;
         }
      }

      public string[] EntityType {
         get {
            Initialize();
            return _entityType;
         }
      }

      internal InventoryService.QName[] EntityTypeInternal {
         get {
            Initialize();
            return _entityTypeInternal;
         }
      }

      #endregion
   }
}

#endregion
#region TagAssignment

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Tagging
{
   public class TagAssignmentImpl : VersionedObjectImpl, TagAssignmentInterop
   {
      private readonly string _uid;
      private readonly string _connectionId;
      private readonly Tag _tag;
      private readonly Interop.V1.VIObjectCoreInterop _entity;

      /// <summary>
      /// Casts the entity to VIObjectCore and the tag to VIObject, so other implementations of the
      /// interfaces throw here.
      /// </summary>
      internal TagAssignmentImpl(TagInterop tag, Interop.V1.VIObjectCoreInterop entity) {
         _tag = tag;
         _entity = entity;
         _uid = CreateUid(((VIObjectCore)_entity).Uid, ((VIObject)_tag).Id);
         _connectionId = DistinguishedName.GetConnectionDn(_uid);
      }

      /// <summary>
      /// Appends an empty-valued "TagAssignment" RDN and then a "Tag" RDN holding the tag id to the
      /// entity's Uid. The result therefore nests under the entity's identifier.
      /// </summary>
      private static string CreateUid(string entityUid, string tagId) {
         string tagAssignmentPath = DistinguishedName.AppendRdn(entityUid, "TagAssignment", String.Empty);
         return DistinguishedName.AppendRdn(tagAssignmentPath, "Tag", tagId);
      }

      #region Uid Obsolete properties

      public string Uid {
         get { return _uid; }
      }

      /// <summary>
      /// Emits an obsolete-property warning on every read, then resolves the client from the
      /// connection identifier computed in the constructor.
      /// </summary>
      Interop.V1.VIAutomation Interop.V1.VIObjectCoreInterop.Client {
         get {
            Sdk.Util10Ps.BaseCmdlet.MessageHelper.WriteObsoleteWarning(
               String.Format(EvteTo.VimAutomation.ViCore.Impl.Resources.Strings.ViCore_ClientPropertyNotSupported), true);
            return Interop.V1.ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(_connectionId);
         }
      }

      #endregion

      #region TagAssignment

      public Tag Tag {
         get { return _tag; }
      }

      public VIObjectCore Entity {
         get { return _entity; }
      }

      #endregion

      /// <summary>
      /// Formats as "[tag] entity" using each object's own ToString, so the tag part follows the
      /// tag's own format.
      /// </summary>
      public override string ToString() {
         return String.Format("[{0}] {1}", Tag, Entity);
      }
   }
}

#endregion
