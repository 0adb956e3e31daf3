/*
 * Forms the base object model for operations-manager objects. A connection id and a uid identify
 * each object, equality and hash code go by uid, and Client resolves the client through the client
 * manager on each access. OMObjectImpl adds an id and a deferred name function. Its uid is either
 * built from the connection id plus a distinguished-name key and id, or passed in directly, in
 * which case it also serves as the id. OMResourceImpl exposes resource attributes as properties
 * backed by functions, and the explicit interface Client and Uid members write an obsolete warning
 * before returning the same values as the internal members.
 */
using System;
using System.Device.Location;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Interop.V1.Service;
using EvteTo.VimAutomation.vROps.Types.V1;
using EvteTo.VimAutomation.ViCore.Util10;
using VimObjectCoreInterop = EvteTo.VimAutomation.Sdk.Interop.V1.VIObjectCoreInterop;
using VimVersionedObjectInterop = EvteTo.VimAutomation.Sdk.Interop.VersionedObjectInterop;
using Strings = EvteTo.VimAutomation.vROps.Impl.Resources.Strings;

namespace EvteTo.VimAutomation.vROps.Impl.V1
{
   #region Abstract Classes

   internal abstract class OMObjectCoreImpl : VersionedObjectImpl, OMObjectCoreInterop
   {
      protected readonly string _connectionId;
      /// <summary>
      /// Not readonly, because the OMObjectImpl constructors assign it after the base constructor
      /// has run.
      /// </summary>
      protected string _uid;

      protected OMObjectCoreImpl(string connectionId)
         : this(null, connectionId)
      {
      }

      protected OMObjectCoreImpl(string uid, string connectionId)
      {
         _uid = uid;
         _connectionId = connectionId;
      }

      /// <summary>
      /// Looks the client up by connection id on every access and casts it to OMClientImpl; the
      /// cast throws if the manager returns some other client type.
      /// </summary>
      protected OMClientImpl Client
      {
         get
         {
            return
               (OMClientImpl)OMServiceFactory.OmCoreComponentService.ClientManager.GetClientByConnectionId(_connectionId);
         }
      }

      OMClient OMObjectCoreInterop.Client
      {
         get
         {
            MessageHelper.WriteObsoleteWarning(
               string.Format(Strings.OM_OMObjectCoreImpl_ClientPropertyNotSupported), true);

            return OMServiceFactory.OmCoreComponentService.ClientManager.GetClientByConnectionId(_connectionId);
         }
      }

      internal virtual string Uid
      {
         get { return _uid; }
      }

      string VIObjectCore.Uid
      {
         get
         {
            MessageHelper.WriteObsoleteWarning(
               string.Format(Strings.OM_OMObjectCoreImpl_UidPropertyNotSupported), true);

            return Uid;
         }
      }

      /// <summary>
      /// Any VIObjectCore with an equal Uid counts as equal, whatever its concrete type. Since both
      /// Equals and GetHashCode use Uid, GetHashCode needs a non-null Uid, and Uid must stay fixed
      /// while the object is used as a hash key.
      /// </summary>
      public override bool Equals(object obj) =>
         obj is VIObjectCore && Uid == ((VIObjectCore)obj).Uid;

      public override int GetHashCode() =>
         Uid.GetHashCode();
   }

   internal abstract class OMObjectImpl : OMObjectCoreImpl, OMObjectInterop
   {
      internal string _id;
      protected Func<string> _name;

      /// <summary>
      /// For objects built from server data alone: no id and no connection; the caller sets
      /// _name.
      /// </summary>
      protected OMObjectImpl()
         : base(null)
      {
      }

      /// <summary>
      /// The base constructor has already set _connectionId from the parameter spelled
      /// connecitonId, so the uid below is built as AppendRdn(connectionId, distinguishedNameKey,
      /// id).
      /// </summary>
      protected OMObjectImpl(Func<string> name, string distinguishedNameKey, string id, string connecitonId)
         : base(connecitonId)
      {
         _name = name;
         _id = id;

         // Construct uid.
         _uid = DistinguishedName.AppendRdn(_connectionId, distinguishedNameKey, id);
      }

      /// <summary>
      /// The given uid is stored as both id and uid, so Id and Uid return the same string.
      /// </summary>
      protected OMObjectImpl(Func<string> name, string connectionId, string uid)
         : base(connectionId)
      {
         _name = name;
         _id = uid;
         _uid = uid;
      }

      public virtual string Id
      {
         get { return _id; }
      }

      /// <summary>
      /// Any exception from the name function is swallowed, including the one raised when _name is
      /// null, and a null name becomes an empty string. ToString therefore returns "" where Name
      /// would throw.
      /// </summary>
      public override string ToString()
      {
         string name = null;
         try
         {
            name = _name();
         }
         catch (Exception)
         {
         }

         return name ?? string.Empty;
      }

      public virtual string Name
      {
         get { return _name(); }
      }
   }

   #endregion

   #region OMResource
   internal partial class OMResourceImpl : OMObjectImpl, OMResourceInterop
   {
      /// <summary>
      /// Each backing function is invoked on every property read, and nothing in these getters
      /// caches the value.
      /// </summary>
      private readonly Func<object> _extensionData;
      private readonly Func<OMResourceHealth> _health;
      private readonly Func<double> _healthValue;
      private readonly Func<string> _solutionObjectId;
      private readonly Func<bool> _dynamicTresholdEnabled;
      private readonly Func<string> _adapterInstanceId;
      private readonly Func<OMResourceDataCollectionStatus?> _status;
      private readonly Func<OMResourceState?> _state;
      private readonly Func<string> _statusMessage;
      private readonly Func<GeoCoordinate> _location;
      private readonly Func<string> _adapterKind;
      private readonly Func<string> _resourceKind;
      private readonly Func<DateTime> _created;
      private readonly Func<string> _description;

      #region Properties
      public object ExtensionData
      {
         get { return _extensionData(); }
      }

      public OMResourceHealth Health
      {
         get { return _health(); }
      }

      public double HealthValue
      {
         get { return _healthValue(); }
      }

      public string SolutionObjectId
      {
         get { return _solutionObjectId(); }
      }

      public bool DynamicTresholdEnabled
      {
         get { return _dynamicTresholdEnabled(); }
      }

      public string AdapterInstanceId
      {
         get { return _adapterInstanceId(); }
      }

      public OMResourceDataCollectionStatus? Status
      {
         get { return _status(); }
      }

      public OMResourceState? State
      {
         get { return _state(); }
      }

      public string StatusMessage
      {
         get { return _statusMessage(); }
      }

      public GeoCoordinate Location
      {
         get { return _location(); }
      }

      public string AdapterKind
      {
         get { return _adapterKind(); }
      }

      public string ResourceKind
      {
         get { return _resourceKind(); }
      }

      public DateTime Created
      {
         get { return _created(); }
      }

      public string Description
      {
         get { return _description(); }
      }

      /// <summary>
      /// A resource counts as orphaned exactly when the state function returns null; each read
      /// calls _state again.
      /// </summary>
      public bool IsOrphaned
      {
         get { return !State.HasValue; }
      }
      #endregion //Properties
   }
   #endregion
}
