/*
 * Lists, finds and creates files and folders on the datastores of the client's server. Item
 * lookups get a datastore browser, either from a datastore's "browser" property or from a browser
 * id, and pass it to Search. Search runs one server search task per folder and turns each file it
 * returns into a folder, disk or file item, going into sub folders when asked. The client's error
 * service turns server faults into ViCore errors, except the not-found and already-exists faults,
 * which count as normal outcomes here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Impl.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using DatastoreItemType = EvteTo.VimAutomation.ViCore.Types.V1.DatastoreManagement.DatastoreItemType;
using VIObjectInterop = EvteTo.VimAutomation.ViCore.Interop.V1.VIObjectInterop;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// The files and folders of datastores, read with their datastore browsers and made with the
   /// file manager of the server.
   /// </summary>
   public class DatastoreServiceImpl : DatastoreService
   {
      private readonly VimClient _client;

      public DatastoreServiceImpl(VimClient client)
      {
         _client = client;
      }

      private EvteTo.Vim.VimClient ViNetClient
      {
         get { return _client.ConnectivityService.ViNetClient; }
      }

      public void CreateParentFolder(string datacenterId, string datastoreId, string datastorePath)
      {
         // Only the part before the last slash is created. A path with no slash, such as "[ds1]
         // vm.vmx", names a file at the datastore root, so nothing is made.
         int slash = datastorePath.LastIndexOf('/');
         if (slash < 0)
         {
            return;
         }
         try
         {
            // The last argument makes the file manager also create missing parent folders. A
            // folder that already exists is swallowed as a fault, not raised.
            new EvteTo.Vim.FileManager(ViNetClient, ViNetClient.ServiceContent.FileManager)
               .MakeDirectory(datastorePath.Substring(0, slash), InteropHelper.ConvertToMoRef(datacenterId), true);
         }
         catch (EvteTo.Vim.VimException e) when (e.MethodFault is FileAlreadyExists)
         {
         }
         catch (EvteTo.Vim.VimException e)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_DatastoreServiceImpl_CreateParentFolder_ViError", e);
         }
      }

      public DatacenterInterop GetDatacenter(string datastoreId)
      {
         return (DatacenterInterop)InteropHelper.GetAncestorBySpecificParentType(_client, datastoreId, VimType.DataCenter);
      }

      /// <summary>
      /// The datacenter of each datastore, by the datastore's id.
      /// </summary>
      public Dictionary<string, VIObjectInterop> GetDatacenterDatastoreList()
      {
         var result = new Dictionary<string, VIObjectInterop>();
         // Each datacenter's "datastore" property is read in one call, and datacenters without
         // datastores are skipped. A datastore listed under several datacenters keeps the last one
         // met.
         foreach (var content in _client.MoService.RetrieveProperty(VimType.DataCenter, new[] { "datastore" }, null).SelectMany(c => c))
         {
            var datastores = content.PropSet == null ? null : content.PropSet.Select(p => p.Val).OfType<ManagedObjectReference[]>().FirstOrDefault();
            if (datastores == null || datastores.Length == 0)
            {
               continue;
            }
            var datacenter = _client.MoService.GetMoById(InteropHelper.ConvertToStringId(content.Obj));
            foreach (var datastore in datastores)
            {
               result[InteropHelper.ConvertToStringId(datastore)] = datacenter;
            }
         }
         return result;
      }

      public DatastoreItemInterop GetDatastoreItem(string datastoreId, string datastorePath)
      {
         var datastore = new Datastore(ViNetClient, InteropHelper.ConvertToMoRef(datastoreId));
         datastore.UpdateViewData("browser");
         // Splits the path at its last slash, or at the bracket when there is none. "[ds1]
         // vms/a.vmdk" has slash 9 and bracket 4, giving folder "[ds1] vms" and name "a.vmdk".
         // "[ds1] a.vmdk" gives "[ds1]" and "a.vmdk". A trailing slash is ignored, and * or ? in
         // the name act as wildcards.
         int slash = datastorePath.TrimEnd('/').LastIndexOf('/');
         int bracket = datastorePath.IndexOf(']');
         string folder = slash < 0 ? datastorePath.Substring(0, bracket + 1) : datastorePath.Substring(0, slash);
         string name = datastorePath.TrimEnd('/').Substring(Math.Max(slash, bracket) + 1).Trim();
         return Search(datastore.Browser, datastoreId, folder, new[] { name }, false).FirstOrDefault();
      }

      public IEnumerable<DatastoreItemInterop> GetDatastoreItemList(string datastoreBrowserId, string datastorePath, bool recurse, string[] matchPattern)
      {
         // The datastore is found by comparing the browser value with every datastore's "browser"
         // property. datastoreId stays null when none matches.
         var browser = new ManagedObjectReference(DistinguishedName.GetRdnValue(datastoreBrowserId, "DatastoreBrowser"));
         string datastoreId = _client.MoService.RetrieveProperty(EvteTo.VimAutomation.ViCore.Interop.V1.VimType.Datastore, new[] { "browser" }, null)
            .SelectMany(c => c)
            .Where(c => c.PropSet != null && c.PropSet.Any(p => p.Val is ManagedObjectReference b && b.Value == browser.Value))
            .Select(c => InteropHelper.ConvertToStringId(c.Obj)).FirstOrDefault();
         return Search(browser, datastoreId, datastorePath, matchPattern, recurse);
      }

      /// <summary>
      /// The items in the folder whose names match a pattern (all when none is given), and with
      /// recurse those of its sub folders; none when the folder does not exist.
      /// </summary>
      private List<DatastoreItemInterop> Search(ManagedObjectReference browser, string datastoreId, string folder, string[] matchPattern, bool recurse)
      {
         HostDatastoreBrowserSearchResults results;
         try
         {
            // The three queries make the results distinguishable below as folders, virtual disks
            // or other files.
            var spec = new HostDatastoreBrowserSearchSpec { Query = new FileQuery[] { new FolderFileQuery(), new VmDiskFileQuery(), new FileQuery() } };
            results = (HostDatastoreBrowserSearchResults)ViNetClient.WaitForTask(new HostDatastoreBrowser(ViNetClient, browser).SearchDatastore_Task(folder, spec));
         }
         catch (EvteTo.Vim.VimException e) when (e.MethodFault is FileNotFound)
         {
            // A missing folder gives no items instead of an error, so GetDatastoreItem then
            // returns null.
            return new List<DatastoreItemInterop>();
         }
         catch (EvteTo.Vim.VimException e)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_DatastoreServiceImpl_SearchDatastore_ViError", e);
         }
         // Each glob becomes an anchored, case-insensitive regex, so "*.vmdk" becomes
         // "^.*\.vmdk$". A null list means "*", while an empty one matches nothing.
         var patterns = (matchPattern ?? new[] { "*" }).Select(p => new Regex("^" + Regex.Escape(p).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase)).ToList();
         string folderPath = results.FolderPath.TrimEnd('/', ' ');
         var items = new List<DatastoreItemInterop>();
         foreach (var file in results.File ?? new EvteTo.Vim.FileInfo[0])
         {
            // After trimming, the datastore root ends in "]", so its children are joined with a
            // space ("[ds1] vms") and deeper items with a slash.
            string fullPath = folderPath + (folderPath.EndsWith("]") ? " " : "/") + file.Path;
            if (patterns.Any(p => p.IsMatch(file.Path)))
            {
               items.Add(file is FolderFileInfo
                  ? new DatastoreFolderImpl(_client, file.Path, folderPath, fullPath, file.Modification, datastoreId)
                  : new DatastoreItemImpl(_client, file.Path, folderPath, fullPath, file is VmDiskFileInfo ? DatastoreItemType.Disk : DatastoreItemType.File, file.Modification, datastoreId));
            }
            // Sub folders are searched whether or not their own names match, each with its own
            // server task.
            if (recurse && file is FolderFileInfo)
            {
               items.AddRange(Search(browser, datastoreId, fullPath, matchPattern, true));
            }
         }
         return items;
      }
   }
}
