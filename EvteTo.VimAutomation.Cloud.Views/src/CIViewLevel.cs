namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The API level a view of an entity is read at: the user view ("vcloud" media types), the
   /// administrator view ("admin") or the provider extension view ("admin.vmw").
   /// </summary>
   public enum CIViewLevel
   {
      User,
      Admin,
      Extension
   }
}
