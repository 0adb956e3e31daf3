namespace EvteTo.VimAutomation.ViCore.Impl.V1.AnnotationManagement
{
   using Interop = EvteTo.VimAutomation.ViCore.Interop.V1;
   using Types = EvteTo.VimAutomation.ViCore.Types.V1;
  
   /// <summary>
   /// Represents a custom attribute that can be assigned to inventory objects.
   /// </summary>
   public class CustomAttributeImpl :
      Util10.VersionedObjectImpl,
      Interop.AnnotationManagement.CustomAttributeInterop
      
   {
      #region Private members

      /// <summary>
      /// Fields are fixed at construction; the object holds no live link to the attribute on the
      /// server, so a rename or delete there is not reflected here.
      /// </summary>
      private readonly string _name;
      private readonly Types.AnnotationManagement.CustomAttributeTargetType? _targetType;
      private readonly string _connectionId;
      private readonly int _key;
      private Types.VIServer _server;

      #endregion

      #region Public properties and methods

      public string ServerId
      {
         [System.Diagnostics.DebuggerStepThrough]
         get
         {
            return _connectionId; 
         }
      }

      public Types.VIServer Server 
      {
         get 
         {
            return _server;
         }
      }

      /// <summary>
      /// The attribute's key. This identifier is not stable 
      /// because a user could add a same-named attribute 
      /// on the client disconnect/connect.
      /// </summary>
      public int Key
      {
         [System.Diagnostics.DebuggerStepThrough]
         get
         {
            return _key;
         }
      }


      /// <summary>
      /// The attribute's name.
      /// </summary>
      public string Name
      {
         [System.Diagnostics.DebuggerStepThrough]
         get
         {
            return _name; 
         }
      }

      /// <summary>
      /// Inventory object type this attribute may be associated with or
      /// null if it may be associated with any type.
      /// </summary>
      public Types.AnnotationManagement.CustomAttributeTargetType? TargetType
      {
         [System.Diagnostics.DebuggerStepThrough]
         get
         {
            return _targetType; 
         }
      }

      #endregion

      #region Internal methods

      internal CustomAttributeImpl(int key, string name, Types.AnnotationManagement.CustomAttributeTargetType? targetType, Interop.VIAutomation client) 
      {
         _key = key;
         _name = name;
         _targetType = targetType;
         _connectionId = client.ConnectionId;
         // The server is resolved once here, while Client below is looked up by connection id on
         // every call, so the two can diverge after a reconnect.
         _server = Interop.ViCoreServiceFactory.ViCoreService.ClientManager.GetServerByConnectionId(client.ConnectionId);
      }

      #endregion

      #region VIObjectInterop implementation

      /// <summary>
      /// Resolved per call from the stored connection id rather than cached, so the object follows
      /// whatever client currently owns that connection.
      /// </summary>
      Interop.VIAutomation EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectCoreInterop.Client
      {
         get
         {
            return Interop.ViCoreServiceFactory.ViCoreService.ClientManager.GetClientByConnectionId(_connectionId); 
         }
      }

      public string Uid
      {
         get
         {
            // Uid is built from the connection id plus the key; since the key is not stable across
            // reconnects, the same Uid may name a different attribute later.
            return Sdk.Types.V1.DistinguishedName.AppendRdn(_connectionId, "Annotation", _key.ToString()); 
         }
      }

      #endregion

      #region Object method overrides

      /// <summary>
      /// Returns null when the attribute was created with a null name.
      /// </summary>
      public override string ToString()
      {
         return Name;
      }

      #endregion
   }
}
