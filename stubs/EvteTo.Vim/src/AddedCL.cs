// Stand-in for the VI server and its client binding (EvteTo.Vim): data objects of cluster scheduling rules.

namespace EvteTo.Vim
{
   /// <summary>Data object <c>ClusterAntiAffinityRuleSpec</c>: virtual machines kept on different hosts.</summary>
   public class ClusterAntiAffinityRuleSpec : ClusterRuleInfo
   {
      public ManagedObjectReference[] Vm { get; set; }
   }
}
