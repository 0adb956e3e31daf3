using System;
using System.Device.Location;
using EvteTo.VimAutomation.vROps.Types.V1;
using EvteTo.VimAutomation.VROps.Views;

namespace EvteTo.VimAutomation.vROps.Impl.V1
{
   /// <summary>
   /// The constructors of OMResourceImpl; the properties are in OMObjectCoreImpl.cs.
   /// </summary>
   internal partial class OMResourceImpl
   {
      #region Constructor(s)

      /// <summary>
      /// Every property reads the lazy resource, so the resource is built on the first property
      /// read; the id alone gives the uid, as for the resource built from the server object.
      /// </summary>
      public OMResourceImpl(string connectionId, string id, Lazy<Types.V1.OMResource> lazyObject)
         : base(() => lazyObject.Value.Name, "OMResource", id, connectionId)
      {
         _extensionData = () => lazyObject.Value.ExtensionData;
         _health = () => lazyObject.Value.Health;
         _healthValue = () => lazyObject.Value.HealthValue;
         _solutionObjectId = () => lazyObject.Value.SolutionObjectId;
         _dynamicTresholdEnabled = () => lazyObject.Value.DynamicTresholdEnabled;
         _adapterInstanceId = () => lazyObject.Value.AdapterInstanceId;
         _status = () => lazyObject.Value.Status;
         _state = () => lazyObject.Value.State;
         _statusMessage = () => lazyObject.Value.StatusMessage;
         _location = () => lazyObject.Value.Location;
         _adapterKind = () => lazyObject.Value.AdapterKind;
         _resourceKind = () => lazyObject.Value.ResourceKind;
         _created = () => lazyObject.Value.Created;
         _description = () => lazyObject.Value.Description;
      }

      /// <summary>
      /// The values are captured as given. uid is the server's resource identifier and becomes
      /// the Id; origin is the connection id.
      /// </summary>
      public OMResourceImpl(
         string name,
         string uid,
         string origin,
         ResourceDto nativeView,
         OMResourceHealth resourceHealth,
         double resourceHealthValue,
         string vmEntityObjectId,
         bool dataCollectionEnabled,
         string dataCollectionAdapterInstanceId,
         OMResourceDataCollectionStatus? resourceDataCollectionStatus,
         OMResourceState? resourceState,
         string resourceStatusMessage,
         GeoCoordinate resourceGeoLocation,
         string adapterKindKey,
         string resourceKindKey,
         DateTime creationTime,
         string description)
         : base(() => name, "OMResource", uid, origin)
      {
         _extensionData = () => nativeView;
         _health = () => resourceHealth;
         _healthValue = () => resourceHealthValue;
         _solutionObjectId = () => vmEntityObjectId;
         _dynamicTresholdEnabled = () => dataCollectionEnabled;
         _adapterInstanceId = () => dataCollectionAdapterInstanceId;
         _status = () => resourceDataCollectionStatus;
         _state = () => resourceState;
         _statusMessage = () => resourceStatusMessage;
         _location = () => resourceGeoLocation;
         _adapterKind = () => adapterKindKey;
         _resourceKind = () => resourceKindKey;
         _created = () => creationTime;
         _description = () => description;
      }

      #endregion
   }
}
