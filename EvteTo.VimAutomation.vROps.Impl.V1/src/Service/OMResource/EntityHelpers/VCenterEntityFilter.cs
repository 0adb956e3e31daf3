using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Util10;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Service.OMResource.EntityHelpers
{
   /// <summary>
   /// Matches an object of a vCenter Server connection with its resource: the resource kind is the
   /// managed object type, the entity id is the managed object value (the resource's
   /// VMEntityObjectID) and the solution instance is the instance UUID of the object's server.
   /// </summary>
   internal class VCenterEntityFilter : EntityFilter
   {
      private readonly VIObjectCoreInterop _entity;

      public VCenterEntityFilter(VIObjectCoreInterop entity)
         : this(entity, null, null)
      {
         // Type and value are both read from the object id "Type-Value".
         var vcObject = entity as VIObject;
         if (vcObject != null && !string.IsNullOrEmpty(vcObject.Id) && vcObject.Id.Contains("-"))
         {
            string type;
            string value;
            MoHelper.GetTypeAndValueById(vcObject.Id, out type, out value);
            ResourceKind = type;
            EntityId = value;
         }
      }

      protected VCenterEntityFilter(VIObjectCoreInterop entity, string resourceKind, string entityId)
      {
         _entity = entity;
         ResourceKind = resourceKind;
         EntityId = entityId;
      }

      public string ResourceKind { get; protected set; }

      public string AdapterInstanceId { get; set; }

      public VIObjectCore Entity
      {
         get { return _entity; }
      }

      public string EntityId { get; protected set; }

      /// <summary>
      /// Null when the object's server is no longer connected.
      /// </summary>
      public string SolutionInstanceUuid
      {
         get
         {
            var server = _entity as VIServerInterop;
            if (server == null && _entity.Client != null)
            {
               server = ViCoreServiceFactory.ViCoreService.ClientManager.GetServerByConnectionId(_entity.Client.ConnectionId);
            }

            return server != null ? server.InstanceUuid : null;
         }
      }
   }
}
