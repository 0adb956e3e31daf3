namespace EvteTo.VimAutomation.ViCore.Impl.V1.DatastoreManagement
{
   using Interop = EvteTo.VimAutomation.ViCore.Interop.V1;
   using Types = EvteTo.VimAutomation.ViCore.Types.V1;

   /// <summary>
   /// Represents the storage capacity, free space and name information for a
   /// Datastore or a Datastore Cluster.   
   /// </summary>
   public class StorageResourceImpl :
      VIObjectImpl,
      Interop.DatastoreManagement.StorageResourceInterop
   {
      #region Protected members

      /// <summary>
      /// Protected so subclasses can overwrite these values when they load details lazily in
      /// Initialize.
      /// </summary>
      protected decimal _capacityGb;
      protected decimal _freeSpaceGb;
      protected bool _isNameInitialized;
      #endregion

      #region Constructor
      internal StorageResourceImpl(string id, string name, decimal capacityGb, decimal freeSpaceGb, string distinguishedNameKey, Interop.VIAutomation client)
         : base(id, name, distinguishedNameKey, client)
      {
         _capacityGb = capacityGb;
         _freeSpaceGb = freeSpaceGb;
      }
      #endregion

      #region Public members

      public decimal CapacityGB
      {
         get
         {
            // Each read calls Initialize; subclasses must make it cheap after the first load,
            // because it runs on every property access.
            Initialize();
            return _capacityGb;
         }
      }

      public decimal FreeSpaceGB
      {
         get
         {
            Initialize();
            return _freeSpaceGb;
         }
      }

      public override string Name
      {
         get
         {
            // The name is loaded only when it was not supplied to the constructor; subclasses set
            // the flag once a name is known.
            if (!_isNameInitialized)
               Initialize();
            return base.Name;
         }
      }
      #endregion

      /// <summary>
      /// A base instance carries no extension data, so there is nothing for a lock to suspend;
      /// subclasses that fetch extension data implement the lock themselves.
      /// </summary>
      void Types.ExtensionData.LockUpdates()
      {
      }

      void Types.ExtensionData.UnlockUpdates()
      {
      }

      #region Protected methods

      /// <summary>
      /// No-op by default: a base instance returns the values it was constructed with.
      /// </summary>
      protected virtual void Initialize()
      {
      }
      #endregion
   }
}
