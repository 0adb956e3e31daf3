/*
 * Constructs the guest service and converts between the server's CustomizationAdapterMapping
 * objects and NIC mapping objects. A guest view is built from a VM's Uid. The mappings of a
 * session spec are read from the session registry and numbered from 1. CreateApiNicMapping merges
 * the given settings into a server mapping and leaves the fields of null settings as they were.
 */
using EvteTo.VimAutomation.Sdk.Types.V1;
using System.Linq;
using EvteTo.VimAutomation.ViCore.Impl.V1.OSCustomization;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.OSCustomization;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1.VM.Guest;
using EvteTo.VimAutomation.ViCore.Types.V1.OSCustomization;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class VmGuestServiceImpl
   {
      /// <summary>
      /// Shared with the other parts of this partial class, which use it for error conversion and
      /// the spec manager.
      /// </summary>
      private readonly EvteTo.VimAutomation.ViCore.Impl.V1.VimClient _client;

      public VmGuestServiceImpl(EvteTo.VimAutomation.ViCore.Impl.V1.VimClient client)
      {
         _client = client;
      }

      /// <summary>
      /// The guest of the virtual machine with the Uid vmUid, as its tools report it now.
      /// </summary>
      public VMGuestInterop GetVmGuest(string vmUid)
      {
         // The VM id is the RDN value of the Uid; the guest view receives both the Uid and the id.
         string vmId = DistinguishedName.GetRdnValue(vmUid);
         return new VMGuestImpl(vmUid, vmId, GetVMGuestInfo(vmId), _client);
      }

      /// <summary>
      /// The adapter mappings of a specification kept in the session, by its name.
      /// </summary>
      internal static OSCustomizationNicMapping[] GetOSCustomizationNicMappingFromClientSideSpec(OSCustomizationSpecInterop spec)
      {
         // The cast assumes that every spec in the session registry is an OSCustomizationSpecImpl.
         var clientSpec = (OSCustomizationSpecImpl) ClientSideOSCustomizationSpecRegistry.OSCustomizationSpecList[spec.Name];
         // A null NicMapping gives an empty array. Positions are i + 1, so the first mapping is 1.
         // Session mappings get a null client, while server mappings get _client.
         return (clientSpec.NicMapping ?? new EvteTo.Vim.CustomizationAdapterMapping[0])
            .Select((mapping, i) => (OSCustomizationNicMapping) CreateNicMapping(spec.Id, spec.Name, spec.Type, i + 1, mapping, null))
            .ToArray();
      }

      private static OSCustomizationNicMappingImpl CreateNicMapping(string specId, string specName, OSCustomizationSpecType specType,
         int position, EvteTo.Vim.CustomizationAdapterMapping mapping, VIAutomation client)
      {
         // The new mapping is stamped with the current object version before it is returned.
         return (OSCustomizationNicMappingImpl) ObjectVersionService.SetCurrentVersion(
            new OSCustomizationNicMappingImpl(specId, specName, specType, position, mapping, client));
      }

      /// <summary>
      /// Fills (or makes) the server's adapter mapping from the given settings: the IP mode picks
      /// how the address is made; null settings keep those of the mapping.
      /// </summary>
      private static EvteTo.Vim.CustomizationAdapterMapping CreateApiNicMapping(OSCustomizationIPMode? ipMode,
         string vcApplicationArgument, string ipAddress, string subnetMask, string defaultGateway, string alternateGateway,
         string[] dnsServer, string[] wins, string mac, EvteTo.Vim.CustomizationAdapterMapping mapping)
      {
         // A missing mapping is created with empty IP settings, so every setting below has an
         // adapter to land on.
         mapping = mapping ?? new EvteTo.Vim.CustomizationAdapterMapping { Adapter = new EvteTo.Vim.CustomizationIPSettings() };
         // The assignment inside ?? attaches a new adapter to a mapping that has none, so the
         // returned mapping keeps it.
         var adapter = mapping.Adapter ?? (mapping.Adapter = new EvteTo.Vim.CustomizationIPSettings());
         // Only one IP generator is chosen. When ipMode is null or another mode and a
         // vcApplicationArgument is given, a custom generator is used; otherwise Ip stays as it
         // was.
         if (ipMode == OSCustomizationIPMode.UseDhcp)
         {
            adapter.Ip = new EvteTo.Vim.CustomizationDhcpIpGenerator();
         }
         else if (ipMode == OSCustomizationIPMode.PromptUser)
         {
            adapter.Ip = new EvteTo.Vim.CustomizationUnknownIpGenerator();
         }
         else if (ipMode == OSCustomizationIPMode.UseStaticIP)
         {
            adapter.Ip = new EvteTo.Vim.CustomizationFixedIp { IpAddress = ipAddress };
         }
         else if (vcApplicationArgument != null)
         {
            adapter.Ip = new EvteTo.Vim.CustomizationCustomIpGenerator { Argument = vcApplicationArgument };
         }
         adapter.SubnetMask = subnetMask ?? adapter.SubnetMask;
         if (defaultGateway != null || alternateGateway != null)
         {
            // Giving either gateway replaces the whole list with the non-null ones in order. For
            // example, a null default with an alternate G gives the one-element list [G].
            adapter.Gateway = new[] { defaultGateway, alternateGateway }.Where(g => g != null).ToArray();
         }
         adapter.DnsServerList = dnsServer ?? adapter.DnsServerList;
         if (wins != null)
         {
            // Only the first two entries are used; an empty array clears both WINS servers, and
            // extra entries are ignored.
            adapter.PrimaryWINS = wins.Length > 0 ? wins[0] : null;
            adapter.SecondaryWINS = wins.Length > 1 ? wins[1] : null;
         }
         mapping.MacAddress = mac ?? mapping.MacAddress;
         return mapping;
      }
   }
}
