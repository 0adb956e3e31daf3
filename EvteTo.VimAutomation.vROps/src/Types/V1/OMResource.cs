using System;
using System.Device.Location;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.vROps.Types.V1
{
   public interface OMResource : OMObjectCore, NamedObject, ExtensionData, CacheableObject
   {
      OMResourceHealth Health { get; }

      double HealthValue { get; }

      /// <summary>
      /// Id of the object the resource stands for in its own solution (for example a virtual
      /// machine of a VI server); null when the resource has none.
      /// </summary>
      string SolutionObjectId { get; }

      bool DynamicTresholdEnabled { get; }

      string AdapterInstanceId { get; }

      OMResourceDataCollectionStatus? Status { get; }

      /// <summary>
      /// Null for an orphaned resource.
      /// </summary>
      OMResourceState? State { get; }

      string StatusMessage { get; }

      GeoCoordinate Location { get; }

      string AdapterKind { get; }

      string ResourceKind { get; }

      DateTime Created { get; }

      string Description { get; }

      bool IsOrphaned { get; }
   }

   public interface OMUser : OMObjectCore, NamedObject, ExtensionData, CacheableObject
   {
      string FirstName { get; }

      string LastName { get; }

      string Email { get; }

      bool? Enabled { get; }
   }
}
