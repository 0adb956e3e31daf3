// Stand-in for the VI server and its client binding (EvteTo.Vim): data objects (Cluster).

using System;
using System.Xml.Serialization;

namespace EvteTo.Vim
{
   /// <summary>Data object <c>ClusterComputeResourceSummary</c>.</summary>
   public class ClusterComputeResourceSummary : ComputeResourceSummary
   {
      public string CurrentEVCModeKey { get; set; }
   }

   /// <summary>Data object <c>ComputeResourceSummary</c>.</summary>
   public class ComputeResourceSummary
   {
      public int TotalCpu { get; set; }
      public long TotalMemory { get; set; }
      public int NumHosts { get; set; }
      public int NumEffectiveHosts { get; set; }
   }

   /// <summary>Data object <c>ComputeResourceConfigInfo</c>.</summary>
   public class ComputeResourceConfigInfo
   {
      public string DefaultHardwareVersionKey { get; set; }
      public bool? SpbmEnabled { get; set; }
      public string VmSwapPlacement { get; set; }
   }

   /// <summary>Data object <c>ClusterConfigInfoEx</c>.</summary>
   public class ClusterConfigInfoEx : ComputeResourceConfigInfo
   {
      public ClusterDasConfigInfo DasConfig { get; set; }
      public ClusterDpmConfigInfo DpmConfigInfo { get; set; }
      public ClusterDrsConfigInfo DrsConfig { get; set; }
      public VsanClusterConfigInfo VsanConfigInfo { get; set; }
      public ClusterRuleInfo[] Rule { get; set; }
      public ClusterDasVmConfigInfo[] DasVmConfig { get; set; }
      public ClusterDrsVmConfigInfo[] DrsVmConfig { get; set; }
   }

   /// <summary>Data object <c>ComputeResourceConfigSpec</c>.</summary>
   public class ComputeResourceConfigSpec
   {
      public string DefaultHardwareVersionKey { get; set; }
      public bool? SpbmEnabled { get; set; }
      public string VmSwapPlacement { get; set; }
   }

   /// <summary>Data object <c>ClusterConfigSpecEx</c>.</summary>
   public class ClusterConfigSpecEx : ComputeResourceConfigSpec
   {
      public ClusterDasConfigInfo DasConfig { get; set; }
      public ClusterDpmConfigInfo DpmConfig { get; set; }
      public ClusterDrsConfigInfo DrsConfig { get; set; }
      public ClusterDasVmConfigSpec[] DasVmConfigSpec { get; set; }
      public ClusterDrsVmConfigSpec[] DrsVmConfigSpec { get; set; }
      public VsanClusterConfigInfo VsanConfig { get; set; }
   }

   /// <summary>Data object <c>ClusterDasVmConfigInfo</c>: the HA settings of one virtual machine.</summary>
   public class ClusterDasVmConfigInfo
   {
      public ManagedObjectReference Key { get; set; }
      public ClusterDasVmSettings DasSettings { get; set; }
   }

   /// <summary>Data object <c>ClusterDrsVmConfigInfo</c>: the DRS settings of one virtual machine.</summary>
   public class ClusterDrsVmConfigInfo
   {
      public ManagedObjectReference Key { get; set; }
      public bool? Enabled { get; set; }
      public DrsBehavior? Behavior { get; set; }
   }

   /// <summary>Data object <c>ArrayUpdateSpec</c>: how an entry of a settings array changes.</summary>
   public class ArrayUpdateSpec
   {
      public ArrayUpdateOperation Operation { get; set; }
      public object RemoveKey { get; set; }
   }

   /// <summary>Data object <c>ClusterDasVmConfigSpec</c>.</summary>
   public class ClusterDasVmConfigSpec : ArrayUpdateSpec
   {
      public ClusterDasVmConfigInfo Info { get; set; }
   }

   /// <summary>Data object <c>ClusterDrsVmConfigSpec</c>.</summary>
   public class ClusterDrsVmConfigSpec : ArrayUpdateSpec
   {
      public ClusterDrsVmConfigInfo Info { get; set; }
   }

   /// <summary>Data object <c>ClusterDpmConfigInfo</c>.</summary>
   public class ClusterDpmConfigInfo
   {
      public bool? Enabled { get; set; }
      public DpmBehavior? DefaultDpmBehavior { get; set; }
   }

   /// <summary>Data object <c>ClusterDasHostInfo</c>.</summary>
   public class ClusterDasHostInfo
   {
   }

   /// <summary>Data object <c>ClusterDasAamHostInfo</c>.</summary>
   public class ClusterDasAamHostInfo : ClusterDasHostInfo
   {
      public string[] PrimaryHosts { get; set; }
   }

   /// <summary>Data object <c>ClusterDasAdvancedRuntimeInfo</c>.</summary>
   public class ClusterDasAdvancedRuntimeInfo
   {
      public ClusterDasHostInfo DasHostInfo { get; set; }
   }

   /// <summary>Data object <c>ClusterDasConfigInfo</c>.</summary>
   public class ClusterDasConfigInfo
   {
      public bool? AdmissionControlEnabled { get; set; }
      public ClusterDasAdmissionControlPolicy AdmissionControlPolicy { get; set; }
      public ClusterDasVmSettings DefaultVmSettings { get; set; }
      public bool? Enabled { get; set; }
      public int? FailoverLevel { get; set; }
   }

   /// <summary>Data object <c>ClusterDasAdmissionControlPolicy</c>.</summary>
   public class ClusterDasAdmissionControlPolicy
   {
   }

   /// <summary>Data object <c>ClusterFailoverLevelAdmissionControlPolicy</c>.</summary>
   public class ClusterFailoverLevelAdmissionControlPolicy : ClusterDasAdmissionControlPolicy
   {
      public int FailoverLevel { get; set; }
   }

   /// <summary>Data object <c>ClusterDasFailoverLevelAdvancedRuntimeInfo</c>.</summary>
   public class ClusterDasFailoverLevelAdvancedRuntimeInfo : ClusterDasAdvancedRuntimeInfo
   {
      public ClusterDasFailoverLevelAdvancedRuntimeInfoSlotInfo SlotInfo { get; set; }
      public int TotalSlots { get; set; }
      public int UnreservedSlots { get; set; }
      public int UsedSlots { get; set; }
   }

   /// <summary>Data object <c>ClusterDasFailoverLevelAdvancedRuntimeInfoSlotInfo</c>.</summary>
   public class ClusterDasFailoverLevelAdvancedRuntimeInfoSlotInfo
   {
      public int CpuMHz { get; set; }
      public int MemoryMB { get; set; }
      public int NumVcpus { get; set; }
   }

   /// <summary>Data object <c>ClusterDasVmSettings</c>.</summary>
   public class ClusterDasVmSettings
   {
      public string IsolationResponse { get; set; }
      public string RestartPriority { get; set; }
   }

   /// <summary>Data object <c>ClusterDrsConfigInfo</c>.</summary>
   public class ClusterDrsConfigInfo
   {
      public DrsBehavior? DefaultVmBehavior { get; set; }
      public bool? Enabled { get; set; }
   }

   /// <summary>Data object <c>ClusterRuleInfo</c>.</summary>
   public class ClusterRuleInfo
   {
      public int? Key { get; set; }
      public string Name { get; set; }
      public bool? Enabled { get; set; }
   }

   /// <summary>Data object <c>ClusterDasFdmHostState</c>.</summary>
   public class ClusterDasFdmHostState
   {
      public string State { get; set; }
   }

   /// <summary>Data object <c>ClusterRecommendation</c>.</summary>
   public class ClusterRecommendation
   {
      public ClusterAction[] Action { get; set; }
      public string Key { get; set; }
      public string ReasonText { get; set; }
      public string Reason { get; set; }
      public string Type { get; set; }
      public ManagedObjectReference Target { get; set; }
   }

   /// <summary>Data object <c>ClusterAction</c>.</summary>
   public class ClusterAction
   {
      public ManagedObjectReference Target { get; set; }
      public string Type { get; set; }
   }

   /// <summary>Data object <c>StorageMigrationAction</c>.</summary>
   public class StorageMigrationAction : ClusterAction
   {
      public ManagedObjectReference Destination { get; set; }
      public ManagedObjectReference Vm { get; set; }
   }

   /// <summary>Data object <c>ClusterDrsFaults</c>.</summary>
   public class ClusterDrsFaults
   {
      public ClusterDrsFaultsFaultsByVm[] FaultsByVm { get; set; }
      public string Reason { get; set; }
   }

   /// <summary>Data object <c>ClusterDrsFaultsFaultsByVm</c>.</summary>
   public class ClusterDrsFaultsFaultsByVm
   {
      public LocalizedMethodFault[] Fault { get; set; }
      public ManagedObjectReference Vm { get; set; }
   }

   /// <summary>Data object <c>VsanClusterConfigInfo</c>.</summary>
   public class VsanClusterConfigInfo
   {
      public VsanClusterConfigInfoHostDefaultInfo DefaultConfig { get; set; }
      public bool? Enabled { get; set; }
   }

   /// <summary>Data object <c>VsanClusterConfigInfoHostDefaultInfo</c>.</summary>
   public class VsanClusterConfigInfoHostDefaultInfo
   {
      public bool? AutoClaimStorage { get; set; }
   }
}
