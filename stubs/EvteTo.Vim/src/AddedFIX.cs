// Plain stand-in for the VI server binding (EvteTo.Vim): the datastore system of a host, which
// reports the VMFS layout of the datastores the host mounts; and the lookup service of the
// server with its client (namespace EvteTo.Binding.Ls2, types in .Contract): GET {lookup
// path}?vcHostName=… or ?inventoryNodeId=… on the server's loopback port answers the
// registrations found as XML; the file manager that makes datastore
// folders, and the folders in datastore browser results.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using EvteTo.Vim.Server;

namespace EvteTo.Vim
{
   /// <summary>View of a managed object of type <c>HostDatastoreSystem</c>.</summary>
   public class HostDatastoreSystem : ViewBase
   {
      public HostDatastoreSystem(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public VmfsDatastoreOption[] QueryVmfsDatastoreExpandOptions(ManagedObjectReference datastore)
      {
         return (VmfsDatastoreOption[])InvokeMethod("QueryVmfsDatastoreExpandOptions", datastore);
      }
   }

   /// <summary>View of a managed object of type <c>FileManager</c>.</summary>
   public class FileManager : ViewBase
   {
      public FileManager(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public void MakeDirectory(string name, ManagedObjectReference datacenter, bool? createParentDirectories)
      {
         InvokeMethod("MakeDirectory", name, datacenter, createParentDirectories);
      }
   }

   /// <summary>Data object <c>FolderFileQuery</c>.</summary>
   public class FolderFileQuery : FileQuery
   {
   }

   /// <summary>Data object <c>FolderFileInfo</c>.</summary>
   public class FolderFileInfo : FileInfo
   {
   }
}

namespace EvteTo.Binding.Ls2
{
   using EvteTo.Binding.Ls2.Contract;

   /// <summary>
   /// Client of the lookup service of a server: the URL names the server (as the service URL of
   /// a client does); the calls go to the server's loopback port.
   /// </summary>
   public class LookupServiceClient
   {
      private readonly HttpClient _http;
      private readonly string _url;

      private LookupServiceClient(string url, int maxMessageSize)
      {
         _url = url;
         _http = new HttpClient { MaxResponseContentBufferSize = maxMessageSize };
      }

      public static LookupServiceClient Create(Uri uri, int maxMessageSize)
      {
         return new LookupServiceClient(VimServer.ForLookupUrl(uri).LoopbackUrl(uri), maxMessageSize);
      }

      /// <summary>The registration of the VI server of that host name; null when none.</summary>
      public LookupServiceRegistrationInfo FindVcServiceByHostName(string hostName)
      {
         return Find("vcHostName", hostName);
      }

      /// <summary>The registration of the inventory service of that node; null when none.</summary>
      public LookupServiceRegistrationInfo FindInventoryServiceByNodeId(string nodeId)
      {
         return Find("inventoryNodeId", nodeId);
      }

      private LookupServiceRegistrationInfo Find(string query, string value)
      {
         string body = _http.GetStringAsync(_url + "?" + query + "=" + WebUtility.UrlEncode(value ?? string.Empty)).GetAwaiter().GetResult();
         XElement found = XDocument.Parse(body).Root.Element("Registration");
         return found == null ? null : new LookupServiceRegistrationInfo
         {
            nodeId = (string)found.Attribute("NodeId"),
            serviceEndpoints = found.Elements("Endpoint").Select(e => new LookupServiceRegistrationEndpoint { url = (string)e.Attribute("Url") }).ToArray()
         };
      }
   }
}

namespace EvteTo.Binding.Ls2.Contract
{
   /// <summary>A service registration of the lookup service.</summary>
   public class LookupServiceRegistrationInfo
   {
      public string nodeId;
      public LookupServiceRegistrationEndpoint[] serviceEndpoints;
   }

   /// <summary>An endpoint of a service registration.</summary>
   public class LookupServiceRegistrationEndpoint
   {
      public string url;
   }
}

namespace EvteTo.Vim.Server
{
   internal sealed partial class VimServer
   {
      // Datastore folders made with the file manager ("[datastore] a/b"); the folders of the disk
      // files exist as well.
      private readonly HashSet<string> _madeFolders = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

      /// <summary>Every datastore folder: those made, and those that hold disk files.</summary>
      private HashSet<string> DatastoreFolders()
      {
         var result = new HashSet<string>(_madeFolders, StringComparer.OrdinalIgnoreCase);
         foreach (string file in _diskFiles.Keys)
         {
            for (int i = file.IndexOf('/'); i > 0; i = file.IndexOf('/', i + 1))
            {
               result.Add(file.Substring(0, i));
            }
         }
         return result;
      }

      /// <summary>
      /// The disk files of a search result, and the folders directly in the searched folder whose
      /// names match, as the queries of the spec ask (all kinds when it has none).
      /// </summary>
      private FileInfo[] WithFolders(FileInfo[] disks, string prefix, List<Regex> patterns, HostDatastoreBrowserSearchSpec spec)
      {
         bool folders = spec?.Query == null || spec.Query.Any(q => q is FolderFileQuery);
         bool files = spec?.Query == null || spec.Query.Any(q => !(q is FolderFileQuery));
         var found = DatastoreFolders().Where(f => f.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && f.IndexOf('/', prefix.Length) < 0)
            .Select(f => f.Substring(prefix.Length)).Where(n => folders && patterns.Any(p => p.IsMatch(n)))
            .Select(n => (FileInfo)new FolderFileInfo { Path = n });
         return (files ? disks : new FileInfo[0]).Concat(found).ToArray();
      }

      /// <summary>
      /// Makes the datastore folder name ("[datastore] a/b"), and with createParentDirectories
      /// the folders above it that are missing.
      /// </summary>
      private object FileManager_MakeDirectory(MoObject self, string name, ManagedObjectReference datacenter, bool? createParentDirectories)
      {
         MoObject dc = datacenter == null ? null : Find(datacenter);
         if (DatastoreOfPath(name, dc) == null)
         {
            throw Fault(new InvalidArgument { InvalidProperty = "name" }, "The datastore of " + name + " was not found.");
         }
         string folder = name.TrimEnd('/', ' ');
         HashSet<string> existing = DatastoreFolders();
         if (existing.Contains(folder))
         {
            throw Fault(new FileAlreadyExists { File = folder }, "The folder " + folder + " already exists.");
         }
         int slash = folder.LastIndexOf('/');
         if (slash > 0 && !existing.Contains(folder.Substring(0, slash)) && createParentDirectories != true)
         {
            throw Fault(new FileNotFound { File = folder.Substring(0, slash) }, "The folder " + folder.Substring(0, slash) + " does not exist.");
         }
         for (int i = folder.IndexOf('/'); i > 0; i = folder.IndexOf('/', i + 1))
         {
            _madeFolders.Add(folder.Substring(0, i));
         }
         _madeFolders.Add(folder);
         LogEvent("Created the folder " + folder);
         return null;
      }

      /// <summary>The path of the lookup service on the loopback port.</summary>
      public const string LookupServicePath = "/lookupservice/sdk";

      // The server that last handed out a token service address on a host: the lookup service on
      // that host is its own (the servers on the ports of a loopback address share its host).
      private static readonly Dictionary<string, VimServer> _lookupServers = new Dictionary<string, VimServer>(StringComparer.OrdinalIgnoreCase);

      /// <summary>The server whose lookup service the URL names: the one that handed out its host, else the server of the URL.</summary>
      public static VimServer ForLookupUrl(Uri url)
      {
         lock (_servers)
         {
            return _lookupServers.TryGetValue(url.Host, out VimServer server) ? server : ForUrl(url);
         }
      }

      /// <summary>
      /// Adds the settings that name the server by its address (its host name, and the token
      /// service beside which the lookup service runs) when the inventory file leaves them out.
      /// </summary>
      private void AddAddressSettings()
      {
         MoObject options = TryFind(_content.Setting);
         if (options == null)
         {
            return;
         }
         string host = Address.Substring(0, Address.LastIndexOf(':'));
         var settings = (options.Get<OptionValue[]>("setting") ?? new OptionValue[0]).ToList();
         foreach (var added in new[] { new OptionValue { Key = "VirtualCenter.FQDN", Value = host }, new OptionValue { Key = "config.vpxd.sso.sts.uri", Value = "https://" + host + "/sts/STSService" } })
         {
            if (!settings.Any(o => o.Key == added.Key))
            {
               settings.Add(added);
            }
         }
         options.Props["setting"] = settings.ToArray();
      }

      /// <summary>
      /// Answers a lookup: the registration of the server when the host name is its FQDN
      /// setting, or of its inventory services when the node id is the server's instance id.
      /// </summary>
      private void AnswerLookupService(HttpListenerContext context)
      {
         var result = new XElement("Registrations");
         lock (_lock)
         {
            string node = _content.About?.InstanceUuid;
            string vcHostName = context.Request.QueryString["vcHostName"];
            string nodeId = context.Request.QueryString["inventoryNodeId"];
            OptionValue fqdn = (TryFind(_content.Setting)?.Get<OptionValue[]>("setting") ?? new OptionValue[0]).FirstOrDefault(o => o.Key == "VirtualCenter.FQDN");
            if (vcHostName != null && fqdn != null && string.Equals(vcHostName, fqdn.Value as string, StringComparison.OrdinalIgnoreCase))
            {
               result.Add(new XElement("Registration", new XAttribute("NodeId", node)));
            }
            else if (nodeId != null && nodeId == node)
            {
               result.Add(new XElement("Registration", new XAttribute("NodeId", node),
                  _serviceEndpoints.Where(e => e.Protocol == "inventoryService").Select(e => new XElement("Endpoint", new XAttribute("Url", LoopbackBase + e.Url)))));
            }
         }
         context.Response.ContentType = "text/xml; charset=utf-8";
         context.Response.Close(System.Text.Encoding.UTF8.GetBytes(result.ToString()), false);
      }

      /// <summary>
      /// The layout of a VMFS datastore the owning host mounts: its capacity in 512-byte blocks.
      /// </summary>
      private object HostDatastoreSystem_QueryVmfsDatastoreExpandOptions(MoObject self, ManagedObjectReference datastore)
      {
         MoObject target = Find(datastore);
         MoObject host = OwnerHost(self, "datastoreSystem");
         if (host == null || !host.Refers("datastore", target.Ref))
         {
            throw Fault(new NotFound(), "The datastore " + target.Name + " is not mounted on the host.");
         }
         var summary = target.Get<DatastoreSummary>("summary");
         if (summary == null || summary.Type != "VMFS")
         {
            throw Fault(new InvalidArgument { InvalidProperty = "datastore" }, "The datastore " + target.Name + " is not a VMFS datastore.");
         }
         var total = new HostDiskDimensionsLba { BlockSize = 512, Block = summary.Capacity / 512 };
         return new[] { new VmfsDatastoreOption { Info = new VmfsDatastoreBaseOption { Layout = new HostDiskPartitionLayout { Total = total } } } };
      }
   }
}
