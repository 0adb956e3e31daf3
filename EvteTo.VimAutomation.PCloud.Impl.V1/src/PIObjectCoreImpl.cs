using System;
using EvteTo.VimAutomation.PCloud.Types.V1;
using EvteTo.VimAutomation.PCloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Shared;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.PCloud.Impl.Resources;

#nullable enable
namespace EvteTo.VimAutomation.PCloud.Impl.V1
{
   /// <summary>
   /// PowerCLI PIObject base
   /// </summary>
   internal abstract class PIObjectCoreImpl : VersionedObjectImpl,
                                              PIObjectCoreInterop
   {
      #region Properties
      /// <summary>
      /// The connection the object belongs to
      /// </summary>
      protected readonly string _connectionId;

      /// <summary>
      /// Gets the connection the object belongs to
      /// </summary>
      protected PIClientImpl Client
      {
         get
         {
            // The client is looked up by connection id on every access rather than held, so the
            // object follows whatever client is currently registered for that connection.
            return (PIClientImpl)PIServiceFactory.PICoreService.ClientManager.GetClientByConnectionId(_connectionId);
         }
      }

      /// <summary>
      /// Null when built through the connection-only constructor; derived types are expected to set
      /// it before Uid is read.
      /// </summary>
      protected string? _uid;
      #endregion

      #region Constructors
      /// <summary>
      /// Create a new object with the specified connection id.
      /// </summary>
      /// <param name="connectionId">Object connection id</param>
      protected PIObjectCoreImpl(string connectionId)
         : this(null, connectionId)
      {

      }

      /// <summary>
      /// Create a new object with the specified uid and connection id.
      /// </summary>
      /// <param name="uid">Object uid</param>
      /// <param name="connectionId">Object connection id</param>
      protected PIObjectCoreImpl(string? uid, string connectionId)
      {
         _uid = uid;
         _connectionId = connectionId;
      }
      #endregion

      #region PowerCLI internal methods
      /// <summary>
      /// Returns true if the objects have the same uid
      /// </summary>
      /// <param name="obj">Another object to compare with this.</param>
      public override bool Equals(object obj)
      {
         // Equality rests on Uid alone, so two objects from different lookups of the same item
         // compare equal.
         return obj is VIObjectCore && Uid == ((VIObjectCore)obj).Uid;
      }

      /// <summary>
      /// Returns the object Uid hash code
      /// </summary>
      /// <returns>hashcode</returns>
      /// <remarks>
      /// Required when overriding Equals.
      /// </remarks>
      public override int GetHashCode()
      {
         // Throws if Uid was never set, since the null-forgiving accessor does not guard it.
         return Uid.GetHashCode();
      }
      #endregion

      #region MessageHelper redirect properties
      /// <summary>
      /// Explicit interface access warns before returning the client; code inside the type should
      /// use the protected Client property instead.
      /// </summary>
      PIClient PIObjectCoreInterop.Client
      {
         get
         {
            Sdk.Util10Ps.BaseCmdlet.MessageHelper.WriteObsoleteWarning(string.Format(
                   Strings.PIObjectCoreImpl_ClientPropertyNotSupported), true);
            return PIServiceFactory.PICoreService.ClientManager.GetClientByConnectionId(_connectionId);
         }
      }

      /// <summary>
      /// The interface path warns, while internal callers read the virtual Uid below without a
      /// warning.
      /// </summary>
      string VIObjectCore.Uid
      {
         get
         {
            Sdk.Util10Ps.BaseCmdlet.MessageHelper.WriteObsoleteWarning(string.Format(
                   Strings.PIObjectCoreImpl_UidPropertyNotSupported), true);
            return Uid;
         }
      }

      internal virtual string Uid => _uid!;
      #endregion
   }
}
