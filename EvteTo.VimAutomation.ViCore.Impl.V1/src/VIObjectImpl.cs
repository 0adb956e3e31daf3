using System;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Util10;

namespace EvteTo.VimAutomation.ViCore.Impl.V1
{
   /// <summary>
   /// Base of the objects of a VI server connection: the id ("type-value" of the managed object),
   /// the name, the distinguished-name key of the object kind and the client of the connection.
   /// The Uid is the connection id with the key and the id appended.
   /// </summary>
   public abstract class VIObjectImpl : VersionedObjectImpl, VIObjectCoreInterop
   {
      protected string _id;
      protected string _name;
      protected string _connectionId;
      protected readonly string _distinguishedNameKey;
      private readonly VIAutomation _client;

      protected VIObjectImpl(string id, string name, string distinguishedNameKey, VIAutomation client)
      {
         _id = id;
         _name = name;
         _distinguishedNameKey = distinguishedNameKey;
         _client = client;
         _connectionId = client != null ? client.ConnectionId : null;
      }

      protected VIObjectImpl(EvteTo.Vim.ManagedObjectReference moRef, string name, string distinguishedNameKey, VIAutomation client)
         : this(InteropHelper.ConvertToStringId(moRef), name, distinguishedNameKey, client)
      {
      }

      public virtual string Id
      {
         get { return _id; }
      }

      public virtual string Name
      {
         get { return _name; }
      }

      /// <summary>
      /// Objects that are not managed objects of the server have no extension data.
      /// </summary>
      public virtual object ExtensionData
      {
         get { return null; }
      }

      public string Uid
      {
         get { return DistinguishedName.AppendRdn(_connectionId, _distinguishedNameKey, _id); }
      }

      public VIAutomation Client
      {
         get { return _client; }
      }

      /// <summary>
      /// The client hub of the connection.
      /// </summary>
      internal VimClient VimClient
      {
         get { return (VimClient)_client; }
      }

      /// <summary>
      /// The managed object reference that the id names.
      /// </summary>
      public EvteTo.Vim.ManagedObjectReference MoRef
      {
         get { return InteropHelper.ConvertToMoRef(_id); }
      }

      /// <summary>
      /// Loads the details of an object made from its id only; the base has nothing to load.
      /// </summary>
      protected virtual void Initialize()
      {
      }

      public override string ToString()
      {
         return Name;
      }
   }
}
