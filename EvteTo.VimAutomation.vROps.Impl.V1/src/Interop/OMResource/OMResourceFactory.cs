/*
 * Maps vCenter- and VDS-related resource kinds to resource wrapper classes and builds the matching
 * wrapper for each resource returned by the server. The static constructor scans the running
 * assembly once, before any call to Create. It reads each matching class's
 * ResourceKindValueAttribute values into a lookup table keyed by resource kind. Create looks up
 * the resource's kind and, on a hit, hands the new wrapper a deferred call to the client's
 * resource service. Otherwise it calls that service directly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using EvteTo.VimAutomation.vROps.Impl.V1.Interop.OMResource.RelatedObject.VCenter;
using EvteTo.VimAutomation.vROps.Impl.V1.Interop.OMResource.RelatedObject.VDS;
using EvteTo.VimAutomation.vROps.Impl.V1.Service;
using EvteTo.VimAutomation.vROps.Interop.V1.Service;
using EvteTo.VimAutomation.vROps.Types.V1;
using EvteTo.VimAutomation.VROps.Views;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Interop.OMResource
{
   internal sealed class OMResourceFactory
   {
      /// <summary>
      /// Resource kind key to wrapper class; written only in the static constructor and only read
      /// afterwards.
      /// </summary>
      private static readonly Dictionary<string, Type> resourceKindToOMResourceType;

      static OMResourceFactory()
      {
         resourceKindToOMResourceType = new Dictionary<string, Type>();

         // Get both VCenterRelatedOMResouceImpl and VDSRelatedOMResourceImpl inherited types
         IEnumerable<Type> typesDescendingFromRelatedResource =
            Assembly.GetExecutingAssembly().GetTypes().Where(
               t => t.IsClass && (
                  t.BaseType == typeof (VCenterRelatedOMResourceImpl) ||
                  t.BaseType == typeof (VDSRelatedOMResourceImpl)));

         // Only classes whose immediate base is one of the two types match; a class deriving from
         // such a subclass is not registered.
         foreach (Type typeDescendingFromRelatedResource in typesDescendingFromRelatedResource)
         {
            // The type may be decorated with multiple ResourceKindValueAttributes
            IEnumerable<ResourceKindValueAttribute> applicableResourceKinds =
               typeDescendingFromRelatedResource
                  .GetCustomAttributes(typeof(ResourceKindValueAttribute), true)
                  .Cast<ResourceKindValueAttribute>();            
            foreach (ResourceKindValueAttribute applicableResourceKind in applicableResourceKinds)
            {
               // The indexer overwrites rather than throws, so a kind claimed by two classes maps
               // to whichever is enumerated last.
               resourceKindToOMResourceType[applicableResourceKind.ResourceKind] = typeDescendingFromRelatedResource;
            }
         }
      }

      public static OMResourceImpl Create(string connectionId, ResourceDto resourceView)
      {
         OMResourceImpl result = null;

         OMClientImpl client = (OMClientImpl) OMServiceFactory.OmCoreComponentService.ClientManager.GetClientByConnectionId(connectionId);
         Type type;

         // The lookup uses the dictionary's default ordinal, case-sensitive string comparison on
         // the resource kind key.
         if (resourceKindToOMResourceType.TryGetValue(resourceView.ResourceKey.ResourceKindKey, out type))
         {
            Func<EvteTo.VimAutomation.vROps.Types.V1.OMResource> factory = () =>
            {
               return client.OmResourceService.CreateOMResourceImpl(connectionId, resourceView);
            };

            // Lazy runs the service call only when the wrapper first reads its value, and at most
            // once with the default thread-safety mode.
            Lazy<EvteTo.VimAutomation.vROps.Types.V1.OMResource> insertIntoCacheIfNotInIt = new Lazy<EvteTo.VimAutomation.vROps.Types.V1.OMResource>(factory);

            // The wrapper class needs a constructor taking connection id, identifier and the lazy
            // value; the "as" cast yields null if the created object is not an OMResourceImpl.
            result = Activator.CreateInstance(type, new object[] { connectionId, resourceView.Identifier, insertIntoCacheIfNotInIt }) as OMResourceImpl;
         }

         // Unknown kinds and a null cast result both fall back to the plain resource built by the
         // service.
         return result ?? client.OmResourceService.CreateOMResourceImpl(connectionId, resourceView);
      }
   }
}
