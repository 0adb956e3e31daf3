/*
 * Object model for distributed switches, port groups, ports, private VLAN map entries and VLAN
 * configurations. Switches, port groups and ports keep the config or port data they were built
 * from, so their plain properties reflect that snapshot. References such as Folder,
 * ConnectedEntity and ProxyHost are resolved through the client's MO service on each access. A
 * port points to its port group and a port group to its switch. Settings in effect are found by
 * walking that chain with VDHelper.Effective. VLAN settings come back as one of four configuration
 * types: none, single, trunk or private.
 */
using System;
using System.Linq;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Types.V1;
using EvteTo.VimAutomation.ViCore.Impl.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Util10;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Vds
{
   /// <summary>
   /// A distributed switch read from its view, with the settings of the switch level.
   /// </summary>
   public class VDSwitchImpl : DistributedSwitchImpl, VDSwitchInterop, EvtetoVDSwitch
   {
      private readonly Vim.EvteToDVSConfigInfo _config;
      private readonly Vim.ManagedObjectReference _parent;

      internal VDSwitchImpl(VimClient client, Vim.DistributedVirtualSwitch view, string datacenterId)
         : base(client, InteropHelper.ConvertToStringId(view.MoRef), view.Config.Uuid, view.Name, view.Config.Description,
            (view.Config as Vim.EvteToDVSConfigInfo)?.MaxMtu, view.Config.NumPorts, datacenterId, view)
      {
         // A config that is not of the vendor-specific type is replaced by an empty one. The
         // switch-level getters below then see null members and give null, zero, empty or Unknown
         // instead of throwing, and the MaxMtu passed to the base is null.
         _config = view.Config as Vim.EvteToDVSConfigInfo ?? new Vim.EvteToDVSConfigInfo();
         _parent = view.Parent;
      }

      internal Vim.EvteToDVSConfigInfo Config
      {
         get { return _config; }
      }

      public int NumUplinkPorts
      {
         // Counts the uplink names, so it is 0 when the switch has no uplink port policy.
         get { return UplinkNames.Length; }
      }

      internal string[] UplinkNames
      {
         get { return _config.UplinkPortPolicy?.UplinkPortName ?? new string[0]; }
      }

      public string ContactName
      {
         get { return _config.Contact?.Name; }
      }

      public string ContactDetails
      {
         get { return _config.Contact?.Contact; }
      }

      public string Version
      {
         get { return _config.ProductInfo?.Version; }
      }

      public string Vendor
      {
         get { return _config.ProductInfo?.Vendor; }
      }

      public int MaxPorts
      {
         get { return _config.MaxPorts; }
      }

      public Folder Folder
      {
         // Resolved from the parent reference stored at construction on every call; it is null
         // when the view had no parent.
         get { return _parent == null ? null : VimClient.MoService.GetMoById<FolderInterop>(InteropHelper.ConvertToStringId(_parent)); }
      }

      public LinkDiscoveryProtocol LinkDiscoveryProtocol
      {
         get { return VDHelper.ParseEnum(_config.LinkDiscoveryProtocolConfig?.Protocol, LinkDiscoveryProtocol.Unknown); }
      }

      public LinkDiscoveryOperation LinkDiscoveryProtocolOperation
      {
         get
         {
            string operation = _config.LinkDiscoveryProtocolConfig?.Operation;
            // The server's "none" is mapped to Disabled explicitly. Other strings are parsed
            // ignoring case, and anything unmatched gives Unknown.
            return operation == "none" ? LinkDiscoveryOperation.Disabled : VDHelper.ParseEnum(operation, LinkDiscoveryOperation.Unknown);
         }
      }

      public VlanConfiguration VlanConfiguration
      {
         // Reads the switch's own default port config directly, without an inheritance walk. A
         // missing default config gives the plain no-VLAN configuration.
         get { return VDHelper.Vlan(_config.DefaultPortConfig?.Vlan, this); }
      }

      /// <summary>
      /// The entries of the switch's private VLAN map, for Remove-VDSwitchPrivateVlan.
      /// </summary>
      public VDSwitchPrivateVlan[] PrivateVlan
      {
         get
         {
            // Builds new entry objects on every call, and each one keeps a link back to this
            // switch.
            return (_config.PvlanConfig ?? new Vim.EvteToDVSPvlanMapEntry[0])
               .Select(e => (VDSwitchPrivateVlan)new VDSwitchPrivateVlanImpl(this, e.PrimaryVlanId, e.SecondaryVlanId, VDHelper.ParseEnum(e.PvlanType, PrivateVlanType.Unknown))).ToArray();
         }
      }
   }

   /// <summary>
   /// A distributed port group read from its view, with its switch.
   /// </summary>
   public class VDPortgroupImpl : DistributedPortGroupImpl, VDPortgroupInterop, EvtetoVDPortgroup
   {
      private readonly VDSwitchImpl _vdSwitch;
      private readonly Vim.DVPortgroupConfigInfo _config;

      /// <summary>
      /// The Key falls back to the reference value when the config has no key, and the binding
      /// comes from the config's type string through PortBinding.
      /// </summary>
      internal VDPortgroupImpl(VimClient client, Vim.DistributedVirtualPortgroup view, VDSwitchImpl vdSwitch, string datacenterId)
         : base(InteropHelper.ConvertToStringId(view.MoRef), view.Config.Key ?? view.MoRef.Value, view.Name, view.Config.NumPorts,
            vdSwitch.Id, datacenterId, view.Config.Description,
            VDHelper.PortBinding(view.Config.Type), client, view)
      {
         _vdSwitch = vdSwitch;
         _config = view.Config;
      }

      internal Vim.DVPortgroupConfigInfo Config
      {
         get { return _config; }
      }

      internal VDSwitchImpl VDSwitchImpl
      {
         get { return _vdSwitch; }
      }

      public VDSwitch VDSwitch
      {
         get { return _vdSwitch; }
      }

      public bool IsUplink
      {
         // Compares reference values against the switch's uplink port group list, which counts as
         // empty when the server gives none.
         get { return (_vdSwitch.Config.UplinkPortgroup ?? new Vim.ManagedObjectReference[0]).Any(p => p.Value == MoRef.Value); }
      }

      public VlanConfiguration VlanConfiguration
      {
         // The effective value is taken over [port group, switch], and the inherited flag is
         // dropped.
         get { return VDHelper.Vlan(VDHelper.Effective(VDHelper.Chain(this), s => s.Vlan, out bool inherited), _vdSwitch); }
      }
   }

   /// <summary>
   /// A port of a distributed switch as FetchDVPorts returns it.
   /// </summary>
   public class VDPortImpl : VIObjectImpl, VDPortInterop
   {
      private readonly Vim.DistributedVirtualPort _port;
      private readonly VDPortgroupImpl _portgroup;

      internal VDPortImpl(VimClient client, VDPortgroupImpl portgroup, Vim.DistributedVirtualPort port)
         : base(port.Key, port.Config?.Name, "VDPort", client)
      {
         _port = port;
         _portgroup = portgroup;
      }

      internal Vim.DVPortSetting Setting
      {
         get { return _port.Config?.Setting; }
      }

      internal VDPortgroupImpl PortgroupImpl
      {
         get { return _portgroup; }
      }

      public override object ExtensionData
      {
         get { return _port; }
      }

      public VIObjectCore ConnectedEntity
      {
         get { return _port.Connectee?.ConnectedEntity == null ? null : VimClient.MoService.GetMoById(InteropHelper.ConvertToStringId(_port.Connectee.ConnectedEntity)); }
      }

      public string Key
      {
         get { return _port.Key; }
      }

      public string Description
      {
         get { return _port.Config?.Description; }
      }

      public bool IsBlocked
      {
         // False both when the effective Blocked value is false and when no level sets Blocked at
         // all.
         get { return VDHelper.Effective(VDHelper.Chain(this), s => s.Blocked, out bool inherited)?.Value == true; }
      }

      public bool IsBlockedInherited
      {
         get
         {
            // True when the value comes from the port group or the switch. It is also true when no
            // level sets it, because a port's chain always has 3 entries.
            VDHelper.Effective(VDHelper.Chain(this), s => s.Blocked, out bool inherited);
            return inherited;
         }
      }

      public bool? IsLinkUp
      {
         // Null when the server returned no state for the port.
         get { return _port.State?.LinkUp; }
      }

      public string MacAddress
      {
         get { return _port.State?.MacAddress; }
      }

      public VlanConfiguration VlanConfiguration
      {
         // Uses the switch of the port's group, so a private VLAN id is looked up in that switch's
         // map.
         get { return VDHelper.Vlan(VDHelper.Effective(VDHelper.Chain(this), s => s.Vlan, out bool inherited), _portgroup.VDSwitchImpl); }
      }

      public VMHost ProxyHost
      {
         get { return _port.ProxyHost == null ? null : VimClient.MoService.GetMoById<VMHostInterop>(InteropHelper.ConvertToStringId(_port.ProxyHost)); }
      }

      public VDPortgroup Portgroup
      {
         get { return _portgroup; }
      }

      public VDSwitch Switch
      {
         get { return _portgroup.VDSwitchImpl; }
      }

      public override string ToString()
      {
         return Key;
      }
   }

   /// <summary>
   /// One primary/secondary pair of the private VLAN map of a switch.
   /// </summary>
   public class VDSwitchPrivateVlanImpl : VersionedObjectImpl, VDSwitchPrivateVlanInterop
   {
      private readonly VDSwitchImpl _vdSwitch;

      public VDSwitchPrivateVlanImpl(VDSwitchImpl vdSwitch, int primaryVlanId, int secondaryVlanId, PrivateVlanType type)
      {
         _vdSwitch = vdSwitch;
         PrimaryVlanId = primaryVlanId;
         SecondaryVlanId = secondaryVlanId;
         PrivateVlanType = type;
      }

      public int PrimaryVlanId { get; private set; }

      public int SecondaryVlanId { get; private set; }

      public PrivateVlanType PrivateVlanType { get; private set; }

      public VDSwitch VdSwitch
      {
         get { return _vdSwitch; }
      }

      public string Uid
      {
         // The pair is appended to the switch's uid; for example, primary 10 and secondary 20 give
         // the RDN value "10-20", which is unique per pair within one switch.
         get { return DistinguishedName.AppendRdn(_vdSwitch.Uid, "VDSwitchPrivateVlan", PrimaryVlanId + "-" + SecondaryVlanId); }
      }

      public VIAutomation Client
      {
         get { return _vdSwitch.Client; }
      }
   }

   /// <summary>
   /// Used directly for no VLAN, where VlanType keeps the enum's default value. The subclasses set
   /// their own VlanType.
   /// </summary>
   internal class VDVlanConfigurationImpl : VlanConfiguration
   {
      public VlanType VlanType { get; protected set; }

      public override string ToString()
      {
         return VlanType.ToString();
      }
   }

   internal class VDSingleVlanConfigurationImpl : VDVlanConfigurationImpl, SingleVlanConfiguration
   {
      public VDSingleVlanConfigurationImpl(int vlanId)
      {
         VlanType = VlanType.Vlan;
         VlanId = vlanId;
      }

      public int VlanId { get; private set; }

      public override string ToString()
      {
         return "VLAN " + VlanId;
      }
   }

   internal class VDVlanTrunkConfigurationImpl : VDVlanConfigurationImpl, VlanTrunkConfiguration
   {
      public VDVlanTrunkConfigurationImpl(VlanRangeList ranges)
      {
         VlanType = VlanType.Trunk;
         Ranges = ranges;
      }

      public VlanRangeList Ranges { get; private set; }

      public override string ToString()
      {
         return "VLAN Trunk [" + Ranges + "]";
      }
   }

   internal class VDPrivateVlanConfigurationImpl : VDVlanConfigurationImpl, PrivateVlanConfiguration
   {
      public VDPrivateVlanConfigurationImpl(int primaryVlanId, int secondaryVlanId, PrivateVlanType type)
      {
         VlanType = VlanType.PrivateVlan;
         PrimaryVlanId = primaryVlanId;
         SecondaryVlanId = secondaryVlanId;
         PrivateVlanType = type;
      }

      public int PrimaryVlanId { get; private set; }

      public int SecondaryVlanId { get; private set; }

      public PrivateVlanType PrivateVlanType { get; private set; }

      public override string ToString()
      {
         // For example, primary 10, secondary 20 and an unknown type give "Private VLAN 10/20
         // (Unknown)".
         return "Private VLAN " + PrimaryVlanId + "/" + SecondaryVlanId + " (" + PrivateVlanType + ")";
      }
   }
}
