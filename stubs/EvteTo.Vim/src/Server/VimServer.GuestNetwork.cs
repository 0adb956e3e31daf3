// Stand-in for the VI server (EvteTo.Vim): a guest runs its script files in bash, with the
// guest's network commands (ip, resolvectl, dhclient) answered from and applied to the machine's
// guest network data (guest.net: adapters eth0, eth1... with addresses and DNS servers;
// guest.ipStack: routes).
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Numerics;
using System.Text;

namespace EvteTo.Vim.Server
{
   internal sealed partial class VimServer
   {
      /// <summary>
      /// Put before the script: each network command writes its words to the script's first
      /// output as one line ("\x01" before each word) and prints the answer it reads from the
      /// first input, up to a line of "\x01" and the exit code.
      /// </summary>
      private const string GuestNetworkCommands = "exec 3>&1 4<&0 2>&1\n" +
         "guest() { printf '\\1%s' \"$@\" >&3; echo >&3; local l; while IFS= read -r l <&4 && [ \"${l:0:1}\" != $'\\1' ]; do printf '%s\\n' \"$l\"; done; return \"${l:1}\"; }\n" +
         "ip() { guest ip \"$@\"; }; resolvectl() { guest resolvectl \"$@\"; }; dhclient() { guest dhclient \"$@\"; }\n";

      private int RunBash(GuestState guest, string script, string[] args, StringBuilder output)
      {
         var start = new ProcessStartInfo("bash") { RedirectStandardInput = true, RedirectStandardOutput = true };
         foreach (string argument in new[] { "-c", GuestNetworkCommands + script, "bash" }.Concat(args))
         {
            start.ArgumentList.Add(argument);
         }
         using (Process bash = Process.Start(start))
         {
            string line;
            while ((line = bash.StandardOutput.ReadLine()) != null)
            {
               if (!line.StartsWith("\u0001", StringComparison.Ordinal))
               {
                  output.AppendLine(line);
                  continue;
               }
               var answer = new StringBuilder();
               int exitCode;
               try
               {
                  exitCode = GuestNetworkCommand(guest.Vm.Get<GuestInfo>("guest"), line.Substring(1).Split('\u0001'), answer);
               }
               catch (FormatException)
               {
                  answer.AppendLine("Error: an IPv4 address or prefix is expected in \"" + line.Substring(1).Replace('\u0001', ' ') + "\".");
                  exitCode = 1;
               }
               bash.StandardInput.Write(answer + "\u0001" + exitCode + "\n");
               bash.StandardInput.Flush();
            }
            bash.WaitForExit();
            return bash.ExitCode;
         }
      }

      /// <summary>
      /// Runs "ip [link|addr|route] show", "ip addr flush|add", "ip route add|replace|del",
      /// "resolvectl dns NAME [SERVER...]" and "dhclient NAME" on the guest network data, printing
      /// as those print; a DHCP lease keeps the adapter's addresses. Returns the exit code.
      /// </summary>
      private static int GuestNetworkCommand(GuestInfo info, string[] argv, StringBuilder answer)
      {
         GuestNicInfo[] nics = info.Net ?? new GuestNicInfo[0];
         // Options such as -j or -o are dropped, so the output always keeps one plain form. The
         // real ip prints JSON or one line per entry for those options.
         List<string> words = argv.Where(w => !w.StartsWith("-", StringComparison.Ordinal)).ToList();
         string Word(int i) => i < words.Count ? words[i] : null;
         string Value(string key) => words.IndexOf(key) is int i && i > 2 ? Word(i + 1) : null;
         string dev = words[0] == "dhclient" ? Word(1) : words[0] == "resolvectl" ? Word(2) : Value("dev");
         int index = dev != null && dev.StartsWith("eth", StringComparison.Ordinal) && int.TryParse(dev.Substring(3), out int n) && n < nics.Length ? n : -1;
         if (dev != null && index < 0)
         {
            answer.AppendLine("Cannot find device \"" + dev + "\"");
            return 1;
         }
         IEnumerable<int> shown = index < 0 ? Enumerable.Range(0, nics.Length) : new[] { index };
         GuestStackInfo stack = (info.IpStack = info.IpStack ?? new[] { new GuestStackInfo() })[0];
         NetIpRouteConfigInfo table = stack.IpRouteConfig = stack.IpRouteConfig ?? new NetIpRouteConfigInfo();
         List<NetIpRouteConfigInfoIpRoute> routes = (table.IpRoute ?? new NetIpRouteConfigInfoIpRoute[0]).ToList();
         string via = Value("via"), prefix = Word(3) == "dev" || Word(3) == "via" ? null : Word(3);
         int length = prefix == null ? -1 : PrefixLength(prefix, out prefix);

         switch (string.Join(" ", words.Take(words[0] == "ip" ? 3 : words[0] == "resolvectl" ? 2 : 1)))
         {
            case "ip link show":
               foreach (int i in shown)
               {
                  answer.AppendLine((i + 2) + ": eth" + i + ": <BROADCAST,MULTICAST,UP,LOWER_UP> mtu 1500 state UP\\    link/ether " + nics[i].MacAddress + " brd ff:ff:ff:ff:ff:ff");
               }
               return 0;
            case "ip addr show":
               foreach (int i in shown)
               {
                  foreach (NetIpConfigInfoIpAddress a in Addresses(nics[i].IpConfig))
                  {
                     answer.AppendLine((i + 2) + ": eth" + i + "    inet " + a.IpAddress + "/" + a.PrefixLength + " scope global " + (a.Origin == "dhcp" ? "dynamic " : "") + "eth" + i + "\\       valid_lft forever preferred_lft forever");
                  }
               }
               return 0;
            case "ip route show":
               foreach (NetIpRouteConfigInfoIpRoute r in routes.Where(r => shown.Contains(int.Parse(r.Gateway.Device)) && (length < 0 || r.PrefixLength == length && r.Network == prefix)))
               {
                  answer.AppendLine((r.PrefixLength == 0 ? "default" : r.PrefixLength == 32 ? r.Network : r.Network + "/" + r.PrefixLength)
                     + (r.Gateway.IpAddress != null ? " via " + r.Gateway.IpAddress : "") + " dev eth" + r.Gateway.Device);
               }
               return 0;
            case "ip addr flush":
               // The adapter without addresses loses its routes, as the kernel drops them.
               nics[index].IpConfig = new NetIpConfigInfo { IpAddress = new NetIpConfigInfoIpAddress[0] };
               routes.RemoveAll(r => r.Gateway.Device == index.ToString());
               break;
            case "ip addr add":
               NetIpConfigInfo config = nics[index].IpConfig = nics[index].IpConfig ?? new NetIpConfigInfo();
               if (Addresses(config).Any(a => a.IpAddress == prefix))
               {
                  answer.AppendLine("RTNETLINK answers: File exists");
                  return 2;
               }
               config.IpAddress = Addresses(config).Append(new NetIpConfigInfoIpAddress { IpAddress = prefix, PrefixLength = length, Origin = "manual" }).ToArray();
               routes.Add(new NetIpRouteConfigInfoIpRoute { Network = Network(prefix, length), PrefixLength = length, Gateway = new NetIpRouteConfigInfoGateway { Device = index.ToString() } });
               break;
            case "ip route add":
            case "ip route replace":
               string network = Network(prefix, length);
               int device = index >= 0 || via == null ? index : Array.FindIndex(nics, c => Addresses(c.IpConfig).Any(a => Network(a.IpAddress, a.PrefixLength) == Network(via, a.PrefixLength)));
               if (device < 0 || routes.Any(r => r.Network == network && r.PrefixLength == length) && Word(2) == "add")
               {
                  answer.AppendLine(device < 0 ? "Error: Nexthop has invalid gateway." : "RTNETLINK answers: File exists");
                  return 2;
               }
               routes.RemoveAll(r => r.Network == network && r.PrefixLength == length);
               routes.Add(new NetIpRouteConfigInfoIpRoute { Network = network, PrefixLength = length, Gateway = new NetIpRouteConfigInfoGateway { IpAddress = via, Device = device.ToString() } });
               break;
            case "ip route del":
               int found = routes.FindIndex(r => r.Network == Network(prefix, length) && r.PrefixLength == length
                  && (via == null || r.Gateway.IpAddress == via) && (index < 0 || r.Gateway.Device == index.ToString()));
               if (found < 0)
               {
                  answer.AppendLine("RTNETLINK answers: No such process");
                  return 2;
               }
               routes.RemoveAt(found);
               break;
            case "resolvectl dns":
               if (Word(3) == null)
               {
                  answer.AppendLine("Link " + (index + 2) + " (" + dev + "): " + string.Join(" ", nics[index].DnsConfig?.IpAddress ?? new string[0]));
                  return 0;
               }
               nics[index].DnsConfig = new NetDnsConfigInfo { IpAddress = words.Skip(3).ToArray() };
               return 0;
            case "dhclient":
               foreach (NetIpConfigInfoIpAddress a in Addresses(nics[index].IpConfig))
               {
                  a.Origin = "dhcp";
               }
               return 0;
            default:
               answer.AppendLine(string.Join(" ", argv) + ": not supported by this guest");
               return 1;
         }
         table.IpRoute = routes.ToArray();
         info.IpAddress = nics.SelectMany(c => Addresses(c.IpConfig)).Select(a => a.IpAddress).FirstOrDefault();
         return 0;
      }

      private static NetIpConfigInfoIpAddress[] Addresses(NetIpConfigInfo config)
      {
         return config?.IpAddress ?? new NetIpConfigInfoIpAddress[0];
      }

      /// <summary>The length of "ADDRESS/LENGTH", "ADDRESS/MASK", "ADDRESS" (32) or "default" (0).</summary>
      private static int PrefixLength(string prefix, out string address)
      {
         string[] parts = (prefix == "default" ? "0.0.0.0/0" : prefix).Split('/');
         address = parts[0];
         return parts.Length < 2 ? 32 : parts[1].Contains('.') ? BitOperations.PopCount(Ip4(parts[1])) : int.Parse(parts[1]);
      }

      private static string Network(string address, int length)
      {
         var bytes = new byte[4];
         BinaryPrimitives.WriteUInt32BigEndian(bytes, length == 0 ? 0 : Ip4(address) & uint.MaxValue << (32 - length));
         return new IPAddress(bytes).ToString();
      }

      private static uint Ip4(string address)
      {
         return BinaryPrimitives.ReadUInt32BigEndian(IPAddress.Parse(address).GetAddressBytes());
      }
   }
}
