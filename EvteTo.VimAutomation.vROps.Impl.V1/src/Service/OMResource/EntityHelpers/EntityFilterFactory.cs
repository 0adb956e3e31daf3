/*
 * Picks an EntityFilter for an entity by trying a fixed list of creator methods in order and
 * returning the first non-null result. Each creator casts the entity to one interop type and
 * builds the matching filter, or returns null when the cast fails.
 */
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Service.OMResource.EntityHelpers
{
   internal sealed class EntityFilterFactory
   {
      private delegate EntityFilter CreateFilterDelegate(VIObjectCore entity);

      /// <summary>
      /// Order decides precedence: an entity that matches several casts gets the filter of the
      /// earliest creator, so the server and folder checks run before the general one.
      /// </summary>
      private static readonly List<CreateFilterDelegate> FilterCreators =
         new List<CreateFilterDelegate> {
            CreateVCenterServerEntityFilter,
            CreateVCenterFolderEntityFilter,
            CreateVCenterEntityFilter
         };

      public static EntityFilter Create(VIObjectCore entity)
      {
         // Select is lazy, so creators after the first match are not called; with no match the
         // result is null.
         var newFilter = FilterCreators.Select(create => create(entity))
            .FirstOrDefault(entityFilter => entityFilter != null);

         return newFilter;
      }

      private static EntityFilter CreateVCenterServerEntityFilter(VIObjectCore entity)
      {
         EntityFilter entityFilter = null;
         var vcServer = entity as ViCore.Interop.V1.VIServerInterop;

         if (vcServer != null)
         {
            entityFilter = new VCenterServerEntityFilter(vcServer);
         }

         return entityFilter;
      }

      private static EntityFilter CreateVCenterFolderEntityFilter(VIObjectCore entity)
      {
         EntityFilter entityFilter = null;
         var vcFolder = entity as ViCore.Interop.V1.Inventory.FolderInterop;

         if (vcFolder != null)
         {
            entityFilter = new VCenterFolderEntityFilter(vcFolder);
         }

         return entityFilter;
      }

      private static EntityFilter CreateVCenterEntityFilter(VIObjectCore entity)
      {
         EntityFilter entityFilter = null;
         var vcEntity = entity as ViCore.Interop.V1.VIObjectCoreInterop;

         if (vcEntity != null)
         {
            entityFilter = new VCenterEntityFilter(vcEntity);
         }

         return entityFilter;
      }
   }
}
