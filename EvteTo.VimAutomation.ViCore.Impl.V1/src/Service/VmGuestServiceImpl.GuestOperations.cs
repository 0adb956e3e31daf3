/*
 * Carries out guest operations on a virtual machine through the server's guest managers. Guest
 * info read from the server picks the OS and, from it, the default script type.
 * GetGuestAuthentication builds a credential that every guest file and process call here takes; a
 * ticketed one is ended by ReleaseGuestAuthentication. A script run redirects its output to a
 * temporary guest file, polls the process until it has an exit code, reads that file back as text
 * and deletes it. Files move through transfer URLs from the file manager, and copy sources become
 * queued folder entries. Most server failures are turned into client errors under a key named for
 * the operation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1;
using ErrorCategory = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory;
using OSType = EvteTo.VimAutomation.ViCore.Types.V1.OSCustomization.OSType;
using ViError = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ViError;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class VmGuestServiceImpl
   {
      #region Guest operations

      /// <summary>
      /// The guest information of the virtual machine as the server reports it now.
      /// </summary>
      private GuestInfo GetVMGuestInfo(VirtualMachineInterop vm)
      {
         return GetVMGuestInfo(vm.Id);
      }

      /// <summary>
      /// Builds a new view from the id and loads only its guest property, so each call asks the
      /// server again.
      /// </summary>
      private GuestInfo GetVMGuestInfo(string vmId)
      {
         var view = new EvteTo.Vim.VirtualMachine(_client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(vmId));
         try
         {
            view.UpdateViewData("guest");
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VmGuestServiceImpl_GetVmGuest_ViError", ex);
         }
         // A missing guest object becomes an empty GuestInfo, so callers can read its properties
         // without first checking it for null; GetVmOsType then returns null for it.
         return view.Guest ?? new GuestInfo();
      }

      /// <summary>
      /// The OS of the guest by its family (or a "win" guest id); null when neither tells.
      /// </summary>
      private static OSType? GetVmOsType(GuestInfo guestInfo)
      {
         // Lower-casing makes the family compare case-insensitive, and a null family becomes empty
         // and matches neither OS.
         string family = (guestInfo.GuestFamily ?? string.Empty).ToLowerInvariant();
         // The Windows test runs first, so a guest id starting with "Win" or "win" gives Windows
         // even when the family is "linuxGuest".
         if (family == "windowsguest" || (guestInfo.GuestId ?? string.Empty).StartsWith("win", StringComparison.OrdinalIgnoreCase))
         {
            return OSType.Windows;
         }
         // Any other family with no "win" id, for example "otherGuest", gives null, which
         // TryGetScriptType turns into an error.
         return family == "linuxguest" ? OSType.Linux : (OSType?)null;
      }

      /// <summary>
      /// The script type the caller gave, else PowerShell for Windows and Bash for Linux guests.
      /// </summary>
      private ScriptType TryGetScriptType(ScriptType? scriptType, GuestInfo guestInfo, string vmName)
      {
         // A script type from the caller is returned as is, and the guest info is not consulted.
         if (scriptType != null)
         {
            return scriptType.Value;
         }
         OSType? osType = GetVmOsType(guestInfo);
         if (osType == null)
         {
            throw ExceptionHelper.CreateClientSideException("ViCore_RunScriptInGuestHelper_UnknownOS", ErrorCategory.InvalidArgument,
               vmName, null, typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId, vmName);
         }
         return osType == OSType.Windows ? ScriptType.PowerShell : ScriptType.Bash;
      }

      /// <summary>
      /// Waits up to toolsWaitSeconds for the tools of the guest to run; fails when they do not.
      /// </summary>
      private void WaitToolsInGuest(ManagedObjectReference vmMoRef, int toolsWaitSeconds)
      {
         var view = new EvteTo.Vim.VirtualMachine(_client.ConnectivityService.ViNetClient, vmMoRef);
         // Negative waits clamp to zero, so the status is still read once. For example, with -5
         // the deadline is now, and a first status that is not running fails at once.
         DateTime deadline = DateTime.UtcNow.AddSeconds(Math.Max(0, toolsWaitSeconds));
         while (true)
         {
            try
            {
               // The guest property is loaded again on each pass, so the status checked is the
               // server's current one.
               view.UpdateViewData("guest");
            }
            catch (Exception ex)
            {
               throw _client.ErrorService.ConvertRawServerException("Client20_VmGuestServiceImpl_WaitToolsInGuest_ViError", ex);
            }
            var status = view.Guest?.ToolsStatus;
            // toolsOld also counts as running. Any other status, or a missing guest, keeps the
            // loop polling.
            if (status == VirtualMachineToolsStatus.toolsOk || status == VirtualMachineToolsStatus.toolsOld)
            {
               return;
            }
            // The deadline is checked only after the status, so the last read can still succeed.
            if (DateTime.UtcNow >= deadline)
            {
               throw ExceptionHelper.CreateClientSideException("Client20_VmGuestServiceImpl_WaitToolsInGuest_ToolsNotRunning",
                  ErrorCategory.ResourceUnavailable, vmMoRef, null, typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId, vmMoRef.Value);
            }
            // With 500 ms between reads, a 10 second wait reads the status about twenty times,
            // plus the time each request takes.
            Thread.Sleep(500);
         }
      }

      /// <summary>
      /// The credentials for the guest: the user name and password checked by the guest, or an
      /// SSPI login when neither is given.
      /// </summary>
      private GuestAuthentication GetGuestAuthentication(string guestUserName, SecureString guestPassword, GuestAuthManager authManager, ManagedObjectReference vmMoRef)
      {
         // SSPI is chosen only when both values are absent. A name alone or a password alone takes
         // the name and password path.
         if (string.IsNullOrEmpty(guestUserName) && guestPassword == null)
         {
            return GetSSPIGuestAuthentication(vmMoRef, authManager);
         }
         TryValidateGuestCredentials(guestUserName);
         var auth = new NamePasswordAuthentication
         {
            Username = guestUserName,
            Password = guestPassword != null ? guestPassword.ConvertSecureStringToString() : string.Empty
         };
         try
         {
            // Credentials are checked in the guest here, so bad ones fail before any guest file or
            // process is touched.
            authManager.ValidateCredentialsInGuest(vmMoRef, auth);
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VmGuestServiceImpl_GetGuestAuthentication_ViError", ex);
         }
         return auth;
      }

      /// <summary>
      /// Ends a ticketed guest session; user name and password logins hold no session.
      /// </summary>
      private void ReleaseGuestAuthentication(GuestAuthManager authManager, ManagedObjectReference vmMoRef, GuestAuthentication auth)
      {
         // Only a ticketed session is released; any other credential needs no call.
         if (auth is TicketedSessionAuthentication)
         {
            try
            {
               authManager.ReleaseCredentialsInGuest(vmMoRef, auth);
            }
            catch (Exception ex)
            {
               throw _client.ErrorService.ConvertRawServerException("Client20_VmGuestServiceImpl_GetGuestAuthentication_ViError", ex);
            }
         }
      }

      /// <summary>
      /// Runs the script text with the shell of its type, its output sent to a temporary guest
      /// file; waits for the process to end and returns the output.
      /// </summary>
      private string RunScriptInGuestCore(VirtualMachineInterop vm, GuestProcessManager processManager, GuestFileManager fileManager,
         GuestAuthentication auth, string scriptText, ScriptType scriptType, out GuestProcessInfo processInfo)
      {
         ManagedObjectReference vmMoRef = InteropHelper.ConvertToMoRef(vm.Id);
         // The temporary file is made first because its path goes into the program spec as the
         // output target. The finally block below removes it.
         string outputPath = CreateTempFileInGuest(vmMoRef, fileManager, auth, ".txt");
         try
         {
            try
            {
               long pid = processManager.StartProgramInGuest(vmMoRef, auth, RunScriptInGuestHelper.GetProgramSpec(scriptText, scriptType, outputPath));
               // Starting from null forces at least one listing of the process.
               processInfo = null;
               while (processInfo?.ExitCode == null)
               {
                  GuestProcessInfo[] found = processManager.ListProcessesInGuest(vmMoRef, auth, new[] { pid });
                  // An empty listing is taken to mean the process has ended: a new info with this
                  // pid and exit code 0 stops the loop.
                  processInfo = found != null && found.Length > 0 ? found[0] : new GuestProcessInfo { Pid = pid, ExitCode = 0 };
                  if (processInfo.ExitCode == null)
                  {
                     // The process is listed again every 200 ms until it reports an exit code.
                     Thread.Sleep(200);
                  }
               }
            }
            catch (Exception ex)
            {
               // Only failures in starting and listing the process are converted here. Read
               // failures are converted inside ReadFileFromGuest.
               throw _client.ErrorService.ConvertRawServerException("Client20_VmGuestServiceImpl_RunScriptInGuest_ViError", ex);
            }
            // The guest output is decoded as UTF-8.
            return Encoding.UTF8.GetString(ReadFileFromGuest(vmMoRef, fileManager, auth, outputPath));
         }
         finally
         {
            // This cleanup runs whether the script succeeded or failed. DeleteFileInGuest reports
            // its failure instead of throwing, so a failed delete does not replace the result or
            // an exception already thrown.
            using (new ErrorCallbackScope(new StandardErrorCallback().SetCollectedType(typeof(Exception))))
            {
               DeleteFileInGuest(vmMoRef, fileManager, auth, outputPath);
            }
         }
      }

      /// <summary>
      /// Creates a guest file named with the prefix "script" and the given suffix. The null
      /// directory leaves its location to the guest, and the returned path is the file's full guest
      /// path.
      /// </summary>
      private string CreateTempFileInGuest(ManagedObjectReference vmMoRef, GuestFileManager fileManager, GuestAuthentication auth, string suffix)
      {
         try
         {
            return fileManager.CreateTemporaryFileInGuest(vmMoRef, auth, "script", suffix, null);
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VmGuestServiceImpl_CreateTempFileInGuest_ViError", ex);
         }
      }

      /// <summary>
      /// Deletes a guest file; a failure is reported to the error service, not thrown.
      /// </summary>
      private void DeleteFileInGuest(ManagedObjectReference vmMoRef, GuestFileManager fileManager, GuestAuthentication auth, string path)
      {
         try
         {
            fileManager.DeleteFileInGuest(vmMoRef, auth, path);
         }
         catch (Exception ex)
         {
            // A failed delete goes to the core error service's ProcessError instead of stopping
            // the caller.
            CoreServiceFactory.CoreService.ErrorService.ProcessError(
               _client.ErrorService.ConvertRawServerException("Client20_VmGuestServiceImpl_DeleteFileInGuest_ViError", ex));
         }
      }

      /// <summary>
      /// Execute permission for the owner on Linux; Windows decides by the file extension.
      /// </summary>
      private static GuestFileAttributes GetGuestScriptAttributesForExecution(OSType osType)
      {
         // Octal 700, which is 448, gives the owner read, write and execute, and gives group and
         // others nothing. Windows gets plain attributes.
         return osType == OSType.Linux ? new GuestPosixFileAttributes { Permissions = Convert.ToInt64("700", 8) } : new GuestFileAttributes();
      }

      /// <summary>
      /// Asks the server for an upload URL for a file of the local file's length, then sends the
      /// local file to that URL. A missing local file throws while its length is read inside the
      /// try, so that failure is converted too. Failures in the upload itself propagate
      /// unconverted.
      /// </summary>
      private void UploadFileToGuest(VirtualMachineInterop vm, GuestFileManager fileManager, GuestAuthentication auth,
         string localPath, string guestPath, GuestFileAttributes attributes, bool overwrite)
      {
         string url;
         try
         {
            url = fileManager.InitiateFileTransferToGuest(InteropHelper.ConvertToMoRef(vm.Id), auth, guestPath, attributes,
               new System.IO.FileInfo(localPath).Length, overwrite);
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VmGuestServiceImpl_UploadFileToGuest_ViError", ex);
         }
         new HttpUploadHelper().UploadFile(new Uri(url), localPath, (string)null);
      }

      /// <summary>
      /// Gets a transfer URL for the guest file and downloads the whole file into memory. Both
      /// script output and DownloadFileFromGuest read through this method.
      /// </summary>
      private byte[] ReadFileFromGuest(ManagedObjectReference vmMoRef, GuestFileManager fileManager, GuestAuthentication auth, string guestPath)
      {
         FileTransferInformation transfer;
         try
         {
            transfer = fileManager.InitiateFileTransferFromGuest(vmMoRef, auth, guestPath);
         }
         catch (Exception ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VmGuestServiceImpl_DownloadFileFromGuest_ViError", ex);
         }
         return GuestFileSystem.Download(new Uri(transfer.Url));
      }

      /// <summary>
      /// The whole file is held in memory and then written to localPath, replacing any existing
      /// file there.
      /// </summary>
      private void DownloadFileFromGuest(VirtualMachineInterop vm, GuestFileManager fileManager, GuestAuthentication auth,
         string guestPath, string localPath)
      {
         File.WriteAllBytes(localPath, ReadFileFromGuest(InteropHelper.ConvertToMoRef(vm.Id), fileManager, auth, guestPath));
      }

      /// <summary>
      /// Queues the entries of the source's folder that the source names (all of its entries when
      /// it ends with a separator) and returns that folder, which the queued paths are relative to.
      /// </summary>
      private string ProcessRootFileItem(string source, GuestFileManager fileManager, VirtualMachineInterop vm, GuestAuthentication auth,
         Queue<Pair<GuestFileInfo, string>> filesToProcess, OSType? osType)
      {
         string folder = GuestFileSystem.GuestDirectoryName(source, osType);
         // The folder prefix is cut off and leading separators are trimmed. For example, source
         // "/tmp/logs/a.txt" with folder "/tmp/logs" leaves "a.txt", and a source ending in a
         // separator leaves an empty name.
         string name = source.Substring(folder.Length).TrimStart('/', '\\');
         if (name.Length == 0)
         {
            // Root entries get an empty relative path, and a null pattern lists everything in the
            // folder.
            EnqueueFilesInGuestFolder(folder, string.Empty, null, vm, auth, fileManager, filesToProcess);
         }
         else
         {
            // Escaping and anchoring make the name an exact literal. "a.txt" matches only "a.txt",
            // not "abtxt" or "ba.txt".
            EnqueueFilesInGuestFolder(folder, string.Empty, "^" + Regex.Escape(name) + "$", vm, auth, fileManager, filesToProcess);
            // This not-found test works only if the caller passes an empty queue.
            if (filesToProcess.Count == 0)
            {
               throw ExceptionHelper.CreateClientSideException("Client20_VmGuestServiceImpl_CopyGuestFile_SourceNotFound", ErrorCategory.ObjectNotFound,
                  source, null, typeof(ViError), ResourceHelper.ResourceService, _client.ConnectionId, source);
            }
         }
         return folder;
      }

      /// <summary>
      /// Pairs each matching entry in the folder with relativePath, in listing order. Only
      /// VimException is converted here; other exceptions propagate unchanged.
      /// </summary>
      private void EnqueueFilesInGuestFolder(string guestFolder, string relativePath, string matchPattern, VirtualMachineInterop vm,
         GuestAuthentication auth, GuestFileManager fileManager, Queue<Pair<GuestFileInfo, string>> filesToProcess)
      {
         try
         {
            foreach (GuestFileInfo file in GuestFileSystem.ListFiles(fileManager, InteropHelper.ConvertToMoRef(vm.Id), auth, guestFolder, matchPattern))
            {
               filesToProcess.Enqueue(new Pair<GuestFileInfo, string>(file, relativePath));
            }
         }
         catch (EvteTo.Vim.VimException ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VmGuestServiceImpl_ListFilesInGuest_ViError", ex);
         }
      }

      #endregion
   }
}
