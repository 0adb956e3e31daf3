/*
 * Lets a bare string stand where a parameter expects an OM object: each of eight subclasses of
 * StringWrapperImpl implements one OM interface (server, alert, alert definition, alert type,
 * alert subtype, resource, user, stat key), so the string passes type checks unchanged. The text
 * is kept once in a readonly field and read back only through String. Version questions are
 * answered from the wrapper's own runtime type, and IsConvertableTo and ConvertToVersion agree:
 * any type for which the first returns true casts without error in the second. Anything that reads
 * an interface member before the string is resolved fails.
 */
using System;
using EvteTo.VimAutomation.Sdk.Interop;

namespace EvteTo.VimAutomation.vROps.Types.V1.StringWrappers
{
   /// <summary>
   /// Carries a name typed on the command line in place of an OM object; the Obn argument
   /// transformation replaces it with the objects of that name. Only String is meaningful: the
   /// members of the wrapped interface throw NotImplementedException.
   /// </summary>
   public class StringWrapperImpl : Sdk.Interop.V1.StringWrapper, VersionedObjectInterop
   {
      /// <summary>
      /// Set only in the constructor; null or empty text is stored as given, since nothing checks
      /// it.
      /// </summary>
      private readonly string _str;

      /// <summary>
      /// Takes any string without checks; the subclasses pass it straight through.
      /// </summary>
      public StringWrapperImpl(string str)
      {
         this._str = str;
      }

      /// <summary>
      /// The only member that yields data; code that wants the typed name must read this, because
      /// Name throws on every wrapper.
      /// </summary>
      public string String
      {
         get { return this._str; }
      }

      /// <summary>
      /// No real conversion happens: this object is cast to T.
      /// </summary>
      public T ConvertToVersion<T>()
      {
         // Going through object lets an unconstrained T compile. When this wrapper does not
         // implement T, the cast throws InvalidCastException: ConvertToVersion<OMAlert>() on a
         // StringWrapperOMServer throws, while on a StringWrapperOMAlert it returns the same
         // instance.
         return (T) (object) this;
      }

      public bool IsConvertableTo(Type toType)
      {
         // True when toType is the wrapper's class, a base class or an interface it implements: a
         // StringWrapperOMUser answers true for OMUser and StringWrapperImpl, false for
         // OMResource. A null toType throws NullReferenceException.
         return toType.IsInstanceOfType(this);
      }
   }

   /// <summary>
   /// Stands in for a connection by name; even IsConnected throws, so it cannot be asked whether it
   /// is connected and must be replaced by a real connection first.
   /// </summary>
   public class StringWrapperOMServer : StringWrapperImpl, OMServer
   {
      public StringWrapperOMServer(string str) : base(str)
      {
      }

      public string Uid
      {
         // Uid throws here and on every wrapper, so code that keys or compares objects by Uid has
         // to resolve wrappers before doing so.
         get { throw new System.NotImplementedException(); }
      }

      public string Id
      {
         get { throw new System.NotImplementedException(); }
      }

      public string Name
      {
         // Throws even though the wrapped text is a name; read String instead.
         get { throw new System.NotImplementedException(); }
      }

      public bool IsConnected
      {
         get { throw new System.NotImplementedException(); }
      }

      public System.Uri ServiceUri
      {
         get { throw new System.NotImplementedException(); }
      }

      public string SessionSecret
      {
         get { throw new System.NotImplementedException(); }
      }

      public string User
      {
         get { throw new System.NotImplementedException(); }
      }

      public int? Port
      {
         get { throw new System.NotImplementedException(); }
      }

      public int RefCount
      {
         // RefCount throws too, so a wrapper cannot take part in the count of connects that share
         // a connection.
         get { throw new System.NotImplementedException(); }
      }

      public string AuthSource
      {
         get { throw new System.NotImplementedException(); }
      }

      /// <summary>
      /// ExtensionData throws on every wrapper, so no server view is available until the object is
      /// read from the server.
      /// </summary>
      public object ExtensionData
      {
         get { throw new System.NotImplementedException(); }
      }

      public void LockUpdates()
      {
         // LockUpdates and UnlockUpdates both throw, so a wrapper must not reach code that
         // brackets changes with this pair.
         throw new System.NotImplementedException();
      }

      public void UnlockUpdates()
      {
         throw new System.NotImplementedException();
      }
   }

   /// <summary>
   /// Stands in for an alert given by name; nullable members such as Status throw rather than
   /// return null, so a missing-value check does not help.
   /// </summary>
   public class StringWrapperOMAlert : StringWrapperImpl, OMAlert
   {
      public StringWrapperOMAlert(string str) : base(str)
      {
      }

      public string Uid
      {
         get { throw new System.NotImplementedException(); }
      }

      public string Id
      {
         get { throw new System.NotImplementedException(); }
      }

      public string Name
      {
         get { throw new System.NotImplementedException(); }
      }

      public object ExtensionData
      {
         get { throw new System.NotImplementedException(); }
      }

      public OMResource Resource
      {
         get { throw new System.NotImplementedException(); }
      }

      public OMAlertSubtype Subtype
      {
         get { throw new System.NotImplementedException(); }
      }

      public OMUser AssignedUser
      {
         get { throw new System.NotImplementedException(); }
      }

      public OMAlertControlState? ControlState
      {
         get { throw new System.NotImplementedException(); }
      }

      public OMAlertType Type
      {
         get { throw new System.NotImplementedException(); }
      }

      public OMAlertStatus? Status
      {
         get { throw new System.NotImplementedException(); }
      }

      public OMImpact? Impact
      {
         get { throw new System.NotImplementedException(); }
      }

      public OMCriticality? Criticality
      {
         get { throw new System.NotImplementedException(); }
      }

      public System.DateTime? StartTime
      {
         get { throw new System.NotImplementedException(); }
      }

      public System.DateTime? UpdateTime
      {
         get { throw new System.NotImplementedException(); }
      }

      public System.DateTime? CancelTime
      {
         get { throw new System.NotImplementedException(); }
      }

      public System.DateTime? SuspendedUntil
      {
         get { throw new System.NotImplementedException(); }
      }

      public OMAlertDefinition AlertDefinition
      {
         get { throw new System.NotImplementedException(); }
      }
   }

   /// <summary>
   /// Stands in for an alert definition; WaitCycle and CancelCycle are plain ints and also throw,
   /// so no default cycle count can be read from it.
   /// </summary>
   public class StringWrapperOMAlertDefinition : StringWrapperImpl, OMAlertDefinition
   {
      public StringWrapperOMAlertDefinition(string str) : base(str)
      {
      }

      public string Uid
      {
         get { throw new System.NotImplementedException(); }
      }

      public string Id
      {
         get { throw new System.NotImplementedException(); }
      }

      public string Name
      {
         get { throw new System.NotImplementedException(); }
      }

      public object ExtensionData
      {
         get { throw new System.NotImplementedException(); }
      }

      public string Description
      {
         get { throw new System.NotImplementedException(); }
      }

      public string AdapterKind
      {
         get { throw new System.NotImplementedException(); }
      }

      public string ResourceKind
      {
         get { throw new System.NotImplementedException(); }
      }

      public OMAlertType Type
      {
         get { throw new System.NotImplementedException(); }
      }

      public OMAlertSubtype SubType
      {
         get { throw new System.NotImplementedException(); }
      }

      public OMCriticality? Criticality
      {
         get { throw new System.NotImplementedException(); }
      }

      public OMImpact? Impact
      {
         get { throw new System.NotImplementedException(); }
      }

      public int WaitCycle
      {
         get { throw new System.NotImplementedException(); }
      }

      public int CancelCycle
      {
         get { throw new System.NotImplementedException(); }
      }
   }

   public class StringWrapperOMAlertType : StringWrapperImpl, OMAlertType
   {
      public StringWrapperOMAlertType(string str) : base(str)
      {
      }

      public string Uid
      {
         get { throw new System.NotImplementedException(); }
      }

      public string Id
      {
         get { throw new System.NotImplementedException(); }
      }

      public string Name
      {
         get { throw new System.NotImplementedException(); }
      }

      public object ExtensionData
      {
         get { throw new System.NotImplementedException(); }
      }

      public string Description
      {
         get { throw new System.NotImplementedException(); }
      }
   }

   /// <summary>
   /// The AlertType member throws as well, so a subtype wrapper cannot lead to its type; both must
   /// be resolved separately.
   /// </summary>
   public class StringWrapperOMAlertSubtype : StringWrapperImpl, OMAlertSubtype
   {
      public StringWrapperOMAlertSubtype(string str) : base(str)
      {
      }

      public string Uid
      {
         get { throw new System.NotImplementedException(); }
      }

      public string Id
      {
         get { throw new System.NotImplementedException(); }
      }

      public string Name
      {
         get { throw new System.NotImplementedException(); }
      }

      public object ExtensionData
      {
         get { throw new System.NotImplementedException(); }
      }

      public string Description
      {
         get { throw new System.NotImplementedException(); }
      }

      public OMAlertType AlertType
      {
         get { throw new System.NotImplementedException(); }
      }
   }

   /// <summary>
   /// Stands in for a resource; its members include value-type properties such as Health,
   /// HealthValue and Created, which throw instead of returning a default.
   /// </summary>
   public class StringWrapperOMResource : StringWrapperImpl, OMResource
   {
      public StringWrapperOMResource(string str) : base(str)
      {
      }

      public string Uid
      {
         get { throw new System.NotImplementedException(); }
      }

      public string Id
      {
         get { throw new System.NotImplementedException(); }
      }

      public string Name
      {
         get { throw new System.NotImplementedException(); }
      }

      public object ExtensionData
      {
         get { throw new System.NotImplementedException(); }
      }

      public OMResourceHealth Health
      {
         get { throw new System.NotImplementedException(); }
      }

      public double HealthValue
      {
         get { throw new System.NotImplementedException(); }
      }

      public string SolutionObjectId
      {
         get { throw new System.NotImplementedException(); }
      }

      public bool DynamicTresholdEnabled
      {
         get { throw new System.NotImplementedException(); }
      }

      public string AdapterInstanceId
      {
         get { throw new System.NotImplementedException(); }
      }

      public OMResourceDataCollectionStatus? Status
      {
         get { throw new System.NotImplementedException(); }
      }

      public OMResourceState? State
      {
         get { throw new System.NotImplementedException(); }
      }

      public string StatusMessage
      {
         get { throw new System.NotImplementedException(); }
      }

      /// <summary>
      /// Typed as System.Device.Location.GeoCoordinate, so this assembly needs a reference to
      /// System.Device even though the getter only throws.
      /// </summary>
      public System.Device.Location.GeoCoordinate Location
      {
         get { throw new System.NotImplementedException(); }
      }

      public string AdapterKind
      {
         get { throw new System.NotImplementedException(); }
      }

      public string ResourceKind
      {
         get { throw new System.NotImplementedException(); }
      }

      public System.DateTime Created
      {
         get { throw new System.NotImplementedException(); }
      }

      public string Description
      {
         get { throw new System.NotImplementedException(); }
      }

      public bool IsOrphaned
      {
         get { throw new System.NotImplementedException(); }
      }
   }

   /// <summary>
   /// Stands in for a user; Enabled is a nullable bool that throws rather than returning null.
   /// </summary>
   public class StringWrapperOMUser : StringWrapperImpl, OMUser
   {
      public StringWrapperOMUser(string str) : base(str)
      {
      }

      public string Uid
      {
         get { throw new System.NotImplementedException(); }
      }

      public string Id
      {
         get { throw new System.NotImplementedException(); }
      }

      public string Name
      {
         get { throw new System.NotImplementedException(); }
      }

      public object ExtensionData
      {
         get { throw new System.NotImplementedException(); }
      }

      public string FirstName
      {
         get { throw new System.NotImplementedException(); }
      }

      public string LastName
      {
         get { throw new System.NotImplementedException(); }
      }

      public string Email
      {
         get { throw new System.NotImplementedException(); }
      }

      public bool? Enabled
      {
         get { throw new System.NotImplementedException(); }
      }
   }

   /// <summary>
   /// OMStatKey declares no Id, so unlike the other wrappers this one has none. Name, which the
   /// stat key uses as its key, throws, so the key text must come from String.
   /// </summary>
   public class StringWrapperOMStatKey : StringWrapperImpl, OMStatKey
   {
      public StringWrapperOMStatKey(string str) : base(str)
      {
      }

      public string Uid
      {
         get { throw new System.NotImplementedException(); }
      }

      public string Name
      {
         get { throw new System.NotImplementedException(); }
      }

      public object ExtensionData
      {
         get { throw new System.NotImplementedException(); }
      }

      public string Unit
      {
         get { throw new System.NotImplementedException(); }
      }

      public string Description
      {
         get { throw new System.NotImplementedException(); }
      }

      public string ResourceKind
      {
         get { throw new System.NotImplementedException(); }
      }

      public string AdapterKind
      {
         get { throw new System.NotImplementedException(); }
      }
   }
}
