namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   using System;
   using System.Collections.Generic;

   using EvteTo.Vim;
   using EvteTo.VimAutomation.ViCore.Interop.V1;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Host;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
   using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Profile;
   using EvteTo.VimAutomation.Sdk.Interop.V1;
   using EvteTo.VimAutomation.Sdk.Util10;
   using EvteTo.VimAutomation.Sdk.Types.V1;
   using VIObjectInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop;


   public partial class SystemManagementServiceImpl : SystemManagementService
   {
      /// <summary>
      /// Get all profiles on the selected server.
      /// </summary>
      /// <param name="name">A list of profile names used to filter the result.</param>
      /// <param name="id">A list of profile ids used to filter the result.</param>
      /// <param name="description">A list of profile descriptions used to filter the result.</param>
      /// <param name="entityList">A list of VIObjects used to filter the result.</param>
      /// <param name="referenceHostList">A list of host references.</param>
      /// <returns>A list of <see cref="VMHostProfileInterop"/> objects.</returns>
      public IEnumerable<VMHostProfileInterop> GetVMHostProfile(IList<string> name, ICollection<string> id, IList<string> description, IList<VIObjectInterop> entityList, IList<VMHostInterop> referenceHostList)
      {
         
         // Fails early when the server API is older than 4.0, before any profile lookup is
         // attempted.
         _client.ConnectivityService.TryValidateApiVersionSupported(4, 0);

         List<ManagedObjectReference> profileMoRefList = new List<ManagedObjectReference>();
         // The direct id path is taken only when every id can be resolved on its own and no entity
         // filter is given; otherwise the ids are matched later, one profile at a time.
         var allProfilsLoaded = MoServiceImpl.CanRetriveByFullIds(id) && CommonUtil.IsEmpty(entityList);
         // If all we have to do is to load all profiles with this ids do it simply with one call
         if(allProfilsLoaded)
            profileMoRefList.AddRange(InteropHelper.ConvertToMoRef(new List<string>(id).ToArray()));
         else if (entityList != null)
         {
            //Use the entity list to find the profiles
            profileMoRefList.AddRange(GetProfileListByEntityList(entityList));
         }
         else
         {
            // if search criteria has not been specified, then display all profiles
            profileMoRefList.AddRange(GetProfileListByProfileManager(TryGetHostProfileManager()));
         }

         // The method is an iterator, so nothing runs, including the API version check, until the
         // caller enumerates the result.
         foreach (ManagedObjectReference moRef in profileMoRefList)
         {
            VMHostProfileInterop customizedProfile = CreateProfileByMoRef(moRef);
            // References that cannot be turned into a profile are skipped, not reported.
            if(customizedProfile == null)
               continue;

            // All filters, including ids on the entity and all-profiles paths, are applied here,
            // so each path must return a superset of the wanted profiles.
            if (!MatchProfileList(customizedProfile, name, id, description, referenceHostList))
               continue;

            yield return customizedProfile;
         }
      }

      /// <summary>
      /// Collects all profiles associated to entities.
      /// </summary>
      /// <param name="entityList">List of entities for which to collect the profiles</param>
      /// <returns>Returns list of ManagedObjectReferences to all profiles associated with the input entities.</returns>
      private IEnumerable<ManagedObjectReference> GetProfileListByEntityList(IEnumerable<VIObjectInterop> entityList)
      {
         // Tracks references already returned so a profile shared by several entities is yielded
         // only once.
         var profileList = new List<ManagedObjectReference>();

         // Get ProfileByEntityList
         foreach (VIObjectInterop entity in entityList)
         {
            // The manager is fetched again for each entity; an empty entity list never fetches it.
            var hostProfileManager = TryGetHostProfileManager();
            ManagedObjectReference entityMoRef = InteropHelper.ConvertToMoRef(entity.Id);
            ManagedObjectReference[] associatedProfileList;

            try
            {
               associatedProfileList = hostProfileManager.FindAssociatedProfile(entityMoRef);
            }
            catch (Exception e)
            {
               // Server faults are rethrown as client errors, so one failing entity stops the
               // whole enumeration.
               throw _client.ErrorService.ConvertRawServerException("Client20_SystemManagementServiceImpl_GetProfileListByEntityList_ViError", e);
            }

            // An entity with no associated profiles is skipped.
            if (associatedProfileList == null)
               continue;

            foreach (var associatedProfileMoRef in associatedProfileList)
            {
               // Two references count as the same profile only when both type and value match.
               bool alreadyAssociated = profileList.Exists(moRef => associatedProfileMoRef.Value == moRef.Value && associatedProfileMoRef.Type == moRef.Type);
               if (!alreadyAssociated)
               {
                  profileList.Add(associatedProfileMoRef);
                  yield return associatedProfileMoRef;
               }
            }
         }
      }

      /// <summary>
      /// Collects the references of all profiles associated to an entity.
      /// </summary>
      /// <param name="entity">The entity for which to collect the profiles</param>
      /// <returns>Returns ManagedObjectReferences to the profiles associated with the entity.</returns>
      private IEnumerable<ManagedObjectReference> GetProfileMoRefListByEntity(VIObjectInterop entity)
      {
         // Reuses the public lookup with only the entity filter, so every associated profile is
         // returned with no name, id or description filtering.
         IEnumerable<VMHostProfileInterop> profileList = GetVMHostProfile(null, null, null, new VIObjectInterop[] { entity }, null);
         foreach (VMHostProfileInterop profile in profileList)
         {
            yield return InteropHelper.ConvertToMoRef(profile.Id);
         }
      }
   }
}
