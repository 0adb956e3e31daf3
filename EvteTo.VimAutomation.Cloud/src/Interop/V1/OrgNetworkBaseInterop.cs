namespace EvteTo.VimAutomation.Cloud.Interop.V1
{
   /// <summary>
   /// A network an organization's vApps can connect to: an organization network or an organization vDC network.
   /// </summary>
   public interface OrgNetworkBaseInterop : CIObjectInterop
   {
   }
}
