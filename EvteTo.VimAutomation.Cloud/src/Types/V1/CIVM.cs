namespace EvteTo.VimAutomation.Cloud.Types.V1
{
   /// <summary>
   /// A VM of a vApp.
   /// </summary>
   public interface CIVM : CIObject
   {
      /// <summary>
      /// The server's view of the object.
      /// </summary>
      object ExtensionData { get; }

      /// <summary>
      /// The organization the object belongs to.
      /// </summary>
      Org Org { get; }

      /// <summary>
      /// The organization vDC the VM runs in.
      /// </summary>
      OrgVdc OrgVdc { get; }

      /// <summary>
      /// The vApp the VM belongs to.
      /// </summary>
      CIVApp VApp { get; }

      CIVAppStatus Status { get; }
   }
}
