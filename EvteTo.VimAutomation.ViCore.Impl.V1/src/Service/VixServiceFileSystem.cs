using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using EvteTo.Vim;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using OSType = EvteTo.VimAutomation.ViCore.Types.V1.OSCustomization.OSType;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   /// <summary>
   /// Paths and listings of a guest file system, reached through the guest file manager.
   /// </summary>
   public abstract class GuestFileSystem
   {
      /// <summary>
      /// Joins two guest paths with the separator of the guest OS ('\' for Windows, '/' else);
      /// an empty part gives the other one.
      /// </summary>
      public static string GuestPathCombine(string path1, string path2, OSType? osType)
      {
         char separator = osType == OSType.Windows ? '\\' : '/';
         if (string.IsNullOrEmpty(path1))
         {
            return path2 ?? string.Empty;
         }
         if (string.IsNullOrEmpty(path2))
         {
            return path1;
         }
         return path1.TrimEnd('/', '\\') + separator + path2.TrimStart('/', '\\');
      }

      /// <summary>The folder part of a guest path (the root folder for a file in it).</summary>
      public static string GuestDirectoryName(string path, OSType? osType)
      {
         int last = path.LastIndexOfAny(new[] { '/', '\\' });
         return last > 0 ? path.Substring(0, last) : last == 0 ? path.Substring(0, 1) : string.Empty;
      }

      /// <summary>
      /// Every entry of a guest folder (the pages the server returns joined) whose name matches
      /// the regular expression (all when null), without "." and "..".
      /// </summary>
      public static List<GuestFileInfo> ListFiles(GuestFileManager fileManager, ManagedObjectReference vmMoRef, GuestAuthentication auth,
         string folder, string matchPattern)
      {
         var files = new List<GuestFileInfo>();
         GuestListFileInfo page;
         do
         {
            page = fileManager.ListFilesInGuest(vmMoRef, auth, folder, files.Count, null, matchPattern);
            files.AddRange(page.Files ?? new GuestFileInfo[0]);
         }
         while (page.Remaining > 0);
         files.RemoveAll(f => f.Path == "." || f.Path == "..");
         return files;
      }

      /// <summary>The content at a file transfer URL of the server.</summary>
      public static byte[] Download(Uri url)
      {
         using (var client = new HttpClient())
         {
            return client.GetByteArrayAsync(url).GetAwaiter().GetResult();
         }
      }
   }

   /// <summary>
   /// Copies local files and folders into the guest of a virtual machine with the guest file
   /// manager's transfer URLs.
   /// </summary>
   public class VixServiceFileSystem : GuestFileSystem
   {
      private readonly EvteTo.VimAutomation.ViCore.Impl.V1.VimClient _client;
      private readonly ManagedObjectReference _vmMoRef;
      private readonly GuestFileManager _fileManager;
      private readonly GuestAuthentication _auth;
      private readonly OSType? _osType;

      public VixServiceFileSystem(EvteTo.VimAutomation.ViCore.Impl.V1.VimClient client, VirtualMachineInterop vm, GuestFileManager fileManager, GuestAuthentication auth, OSType? osType)
      {
         _client = client;
         _vmMoRef = InteropHelper.ConvertToMoRef(vm.Id);
         _fileManager = fileManager;
         _auth = auth;
         _osType = osType;
      }

      /// <summary>
      /// Copies a local file, or a folder with all it holds, to the guest path. An existing guest
      /// folder (or a path ending with a separator) receives the source under its own name.
      /// Existing guest files are replaced, and missing parent folders made, only with force.
      /// </summary>
      public void CopyFromLocalToGuest(string source, string destination, bool force)
      {
         try
         {
            if (destination.EndsWith("/") || destination.EndsWith("\\") || IsGuestFolder(destination))
            {
               destination = GuestPathCombine(destination, Path.GetFileName(source.TrimEnd(Path.DirectorySeparatorChar)), _osType);
            }
            if (Directory.Exists(source))
            {
               CopyFolder(source, destination, force);
            }
            else
            {
               CopyFile(source, destination, force);
            }
         }
         catch (EvteTo.Vim.VimException ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VmGuestServiceImpl_CopyGuestFile_ViError", ex);
         }
      }

      private void CopyFolder(string source, string destination, bool force)
      {
         if (!IsGuestFolder(destination))
         {
            _fileManager.MakeDirectoryInGuest(_vmMoRef, _auth, destination, force);
         }
         foreach (string file in Directory.GetFiles(source))
         {
            CopyFile(file, GuestPathCombine(destination, Path.GetFileName(file), _osType), force);
         }
         foreach (string folder in Directory.GetDirectories(source))
         {
            CopyFolder(folder, GuestPathCombine(destination, Path.GetFileName(folder), _osType), true);
         }
      }

      private void CopyFile(string source, string destination, bool force)
      {
         string folder = GuestDirectoryName(destination, _osType);
         if (force && folder.Length > 0 && !IsGuestFolder(folder))
         {
            _fileManager.MakeDirectoryInGuest(_vmMoRef, _auth, folder, true);
         }
         string url = _fileManager.InitiateFileTransferToGuest(_vmMoRef, _auth, destination, new GuestFileAttributes(),
            new System.IO.FileInfo(source).Length, force);
         new HttpUploadHelper().UploadFile(new Uri(url), source, (string)null);
      }

      private bool IsGuestFolder(string path)
      {
         string folder = GuestDirectoryName(path, _osType);
         string name = path.Substring(folder.Length).TrimStart('/', '\\');
         if (name.Length == 0)
         {
            return true;
         }
         try
         {
            return ListFiles(_fileManager, _vmMoRef, _auth, folder, "^" + Regex.Escape(name) + "$")
               .Exists(f => f.Type == GuestFileType.directory.ToString());
         }
         catch (EvteTo.Vim.VimException ex) when (ex.MethodFault is FileNotFound)
         {
            return false;
         }
      }
   }
}
