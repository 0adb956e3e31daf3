// Stand-in for the VI server (EvteTo.Vim): the customization spec manager and the guest
// operations (credentials, files, programs) on an in-memory file system of each guest.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace EvteTo.Vim.Server
{
   internal sealed partial class VimServer
   {
      private readonly Dictionary<string, CustomizationSpecItem> _customizationSpecs = new Dictionary<string, CustomizationSpecItem>(StringComparer.Ordinal);
      private readonly HashSet<string> _guestTickets = new HashSet<string>(StringComparer.Ordinal);
      private readonly Dictionary<string, GuestState> _guests = new Dictionary<string, GuestState>(StringComparer.Ordinal);
      private readonly Dictionary<string, Tuple<GuestState, string, bool>> _guestTransfers = new Dictionary<string, Tuple<GuestState, string, bool>>(StringComparer.Ordinal);

      /// <summary>
      /// The file system (path to content, null for a folder) and the ended programs of a guest.
      /// </summary>
      private sealed class GuestState
      {
         public GuestState(bool windows)
         {
            Windows = windows;
            Files = new Dictionary<string, byte[]>(windows ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);
            TempFolder = windows ? @"C:\Windows\Temp" : "/tmp";
            Files[windows ? @"C:\" : "/"] = null;
            Files[windows ? @"C:\Windows" : "/tmp"] = null;
            Files[TempFolder] = null;
         }

         public bool Windows { get; }
         public MoObject Vm { get; set; }
         public string TempFolder { get; }
         public Dictionary<string, byte[]> Files { get; }
         public List<GuestProcessInfo> Processes { get; } = new List<GuestProcessInfo>();

         public string Parent(string path)
         {
            int last = path.TrimEnd('/', '\\').LastIndexOfAny(new[] { '/', '\\' });
            return last < 0 ? null : path.Substring(0, last == 0 || (Windows && last == 2) ? last + 1 : last);
         }

         public string Normalize(string path)
         {
            path = Windows ? path.Replace('/', '\\') : path;
            return path.Length > (Windows ? 3 : 1) ? path.TrimEnd('/', '\\') : path;
         }
      }

      #region Customization specifications

      private object CustomizationSpecManager_GetCustomizationSpec(MoObject self, string name)
      {
         return Spec(name);
      }

      private void CustomizationSpecManager_CreateCustomizationSpec(MoObject self, CustomizationSpecItem item)
      {
         if (_customizationSpecs.ContainsKey(item.Info.Name))
         {
            throw Fault(new AlreadyExists { Name = item.Info.Name }, "The customization specification " + item.Info.Name + " already exists.");
         }
         StoreSpec(self, item);
      }

      private void CustomizationSpecManager_OverwriteCustomizationSpec(MoObject self, CustomizationSpecItem item)
      {
         Spec(item.Info.Name);
         StoreSpec(self, item);
      }

      private void CustomizationSpecManager_DeleteCustomizationSpec(MoObject self, string name)
      {
         Spec(name);
         _customizationSpecs.Remove(name);
         self.Props["info"] = _customizationSpecs.Values.Select(s => s.Info).ToArray();
      }

      private CustomizationSpecItem Spec(string name)
      {
         if (name == null || !_customizationSpecs.TryGetValue(name, out CustomizationSpecItem item))
         {
            throw Fault(new NotFound(), "The customization specification " + name + " was not found.");
         }
         return item;
      }

      private void StoreSpec(MoObject manager, CustomizationSpecItem item)
      {
         _customizationSpecs[item.Info.Name] = item;
         manager.Props["info"] = _customizationSpecs.Values.Select(s => s.Info).ToArray();
         LogEvent("Customization specification " + item.Info.Name + " saved");
      }

      /// <summary>
      /// Customizes a powered-off machine: the adapters must match the specification's mappings;
      /// the guest then reports the host name the specification fixes.
      /// </summary>
      private ManagedObjectReference VirtualMachine_CustomizeVM_Task(MoObject self, CustomizationSpec spec)
      {
         // Only the host name the guest reports changes here, and it changes at once. A vSphere
         // customization is applied inside the guest at its next power-on.
         return RunTask(self, "VirtualMachine.customize", () =>
         {
            if (self.Get<VirtualMachineRuntimeInfo>("runtime")?.PowerState == VirtualMachinePowerState.poweredOn)
            {
               throw Fault(new InvalidState(), "The virtual machine must be powered off to be customized.");
            }
            int adapters = self.Get<VirtualMachineConfigInfo>("config")?.Hardware?.Device?.OfType<VirtualEthernetCard>().Count() ?? 0;
            if ((spec.NicSettingMap?.Length ?? 0) != adapters)
            {
               throw Fault(new InvalidArgument { InvalidProperty = "spec.nicSettingMap" }, "The specification has a mapping count that differs from the adapter count.");
            }
            var name = (spec.Identity as CustomizationLinuxPrep)?.HostName ?? (spec.Identity as CustomizationSysprep)?.UserData?.ComputerName;
            var guest = self.Get<GuestInfo>("guest") ?? new GuestInfo();
            guest.HostName = name is CustomizationFixedName fixedName ? fixedName.Name
               : name is CustomizationPrefixName prefix ? prefix.Base + "-" + _nextId++ : self.Name;
            self.Props["guest"] = guest;
            return null;
         });
      }

      #endregion

      #region Guest operations

      /// <summary>
      /// The guest of a running virtual machine whose tools run, once the credentials pass: a
      /// guest account of the machine ("user:password" in its guestAccounts) or a ticket.
      /// </summary>
      private GuestState Guest(ManagedObjectReference vm, GuestAuthentication auth)
      {
         MoObject target = Find(vm);
         var tools = target.Get<GuestInfo>("guest")?.ToolsStatus;
         if (target.Get<VirtualMachineRuntimeInfo>("runtime")?.PowerState != VirtualMachinePowerState.poweredOn
            || (tools != VirtualMachineToolsStatus.toolsOk && tools != VirtualMachineToolsStatus.toolsOld))
         {
            throw Fault(new InvalidState(), "The guest operations agent of " + target.Name + " is not running.");
         }
         bool valid = auth is TicketedSessionAuthentication ticket ? _guestTickets.Contains(ticket.Ticket ?? string.Empty)
            : auth is NamePasswordAuthentication login && (target.Get<string[]>("guestAccounts") ?? new string[0]).Contains(login.Username + ":" + login.Password);
         if (!valid)
         {
            throw Fault(new InvalidGuestLogin(), "The guest user name or password is not correct.");
         }
         if (!_guests.TryGetValue(target.Value, out GuestState state))
         {
            string guestId = target.Get<GuestInfo>("guest")?.GuestId ?? string.Empty;
            _guests[target.Value] = state = new GuestState(guestId.StartsWith("win", StringComparison.OrdinalIgnoreCase)) { Vm = target };
         }
         return state;
      }

      private void GuestAuthManager_ValidateCredentialsInGuest(MoObject self, ManagedObjectReference vm, GuestAuthentication auth)
      {
         Guest(vm, auth);
      }

      private void GuestAuthManager_ReleaseCredentialsInGuest(MoObject self, ManagedObjectReference vm, GuestAuthentication auth)
      {
         Guest(vm, auth);
         _guestTickets.Remove(((TicketedSessionAuthentication)auth).Ticket);
      }

      private object GuestFileManager_CreateTemporaryFileInGuest(MoObject self, ManagedObjectReference vm, GuestAuthentication auth, string prefix, string suffix, string directoryPath)
      {
         GuestState guest = Guest(vm, auth);
         string folder = FolderOf(guest, directoryPath ?? guest.TempFolder);
         string path = folder.TrimEnd('/', '\\') + (guest.Windows ? @"\" : "/") + prefix + _nextId++ + suffix;
         guest.Files[path] = new byte[0];
         return path;
      }

      private void GuestFileManager_DeleteFileInGuest(MoObject self, ManagedObjectReference vm, GuestAuthentication auth, string filePath)
      {
         GuestState guest = Guest(vm, auth);
         FileOf(guest, filePath);
         guest.Files.Remove(guest.Normalize(filePath));
      }

      private void GuestFileManager_MakeDirectoryInGuest(MoObject self, ManagedObjectReference vm, GuestAuthentication auth, string directoryPath, bool createParentDirectories)
      {
         GuestState guest = Guest(vm, auth);
         string path = guest.Normalize(directoryPath);
         if (guest.Files.ContainsKey(path))
         {
            throw Fault(new FileAlreadyExists { File = directoryPath }, "The guest file " + directoryPath + " already exists.");
         }
         string parent = guest.Parent(path);
         if (parent != null && !guest.Files.ContainsKey(parent))
         {
            if (!createParentDirectories)
            {
               FolderOf(guest, parent);
            }
            GuestFileManager_MakeDirectoryInGuest(self, vm, auth, parent, true);
         }
         guest.Files[path] = null;
      }

      private object GuestFileManager_ListFilesInGuest(MoObject self, ManagedObjectReference vm, GuestAuthentication auth, string filePath, int? index, int? maxResults, string matchPattern)
      {
         GuestState guest = Guest(vm, auth);
         string path = guest.Normalize(filePath);
         IEnumerable<KeyValuePair<string, byte[]>> entries;
         if (guest.Files.TryGetValue(path, out byte[] content) && content != null)
         {
            entries = new[] { new KeyValuePair<string, byte[]>(path, content) };
         }
         else
         {
            FolderOf(guest, path);
            entries = guest.Files.Where(f => f.Key != path && string.Equals(guest.Parent(f.Key), path, guest.Windows ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));
         }
         var files = entries
            .Select(f => new GuestFileInfo { Path = f.Key.Substring(f.Key.LastIndexOfAny(new[] { '/', '\\' }) + 1), Type = f.Value == null ? "directory" : "file", Size = f.Value?.Length ?? 0 })
            .Where(f => matchPattern == null || Regex.IsMatch(f.Path, matchPattern))
            .OrderBy(f => f.Path, StringComparer.Ordinal)
            .Skip(index ?? 0)
            .ToList();
         int count = Math.Min(files.Count, maxResults ?? 50);
         return new GuestListFileInfo { Files = files.Take(count).ToArray(), Remaining = files.Count - count };
      }

      private object GuestFileManager_InitiateFileTransferToGuest(MoObject self, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath, GuestFileAttributes fileAttributes, long fileSize, bool overwrite)
      {
         GuestState guest = Guest(vm, auth);
         string path = guest.Normalize(guestFilePath);
         FolderOf(guest, guest.Parent(path) ?? path);
         if (guest.Files.TryGetValue(path, out byte[] existing) && (existing == null || !overwrite))
         {
            throw Fault(new FileAlreadyExists { File = guestFilePath }, "The guest file " + guestFilePath + " already exists.");
         }
         return Transfer(guest, path, true);
      }

      private object GuestFileManager_InitiateFileTransferFromGuest(MoObject self, ManagedObjectReference vm, GuestAuthentication auth, string guestFilePath)
      {
         GuestState guest = Guest(vm, auth);
         byte[] content = FileOf(guest, guestFilePath);
         // The attributes are left empty, not those of the file, which the vSphere call reports.
         return new FileTransferInformation { Attributes = new GuestFileAttributes(), Size = content.Length, Url = Transfer(guest, guest.Normalize(guestFilePath), false) };
      }

      private string Transfer(GuestState guest, string path, bool upload)
      {
         string token = Guid.NewGuid().ToString("N");
         _guestTransfers[token] = Tuple.Create(guest, path, upload);
         return LoopbackBase + "/guestFile?id=" + token;
      }

      /// <summary>Answers a PUT (upload) or GET (download) of a guest file transfer URL, once.</summary>
      private void AnswerGuestFile(HttpListenerContext context)
      {
         Tuple<GuestState, string, bool> transfer;
         lock (_lock)
         {
            string token = context.Request.QueryString["id"] ?? string.Empty;
            if (_guestTransfers.TryGetValue(token, out transfer))
            {
               _guestTransfers.Remove(token);
            }
         }
         if (transfer == null || transfer.Item3 != (context.Request.HttpMethod == "PUT"))
         {
            WriteText(context, 404, "No such guest file transfer.");
            return;
         }
         if (transfer.Item3)
         {
            var body = new MemoryStream();
            context.Request.InputStream.CopyTo(body);
            lock (_lock)
            {
               transfer.Item1.Files[transfer.Item2] = body.ToArray();
            }
            WriteText(context, 200, string.Empty);
            return;
         }
         byte[] content;
         lock (_lock)
         {
            transfer.Item1.Files.TryGetValue(transfer.Item2, out content);
         }
         context.Response.ContentType = "application/octet-stream";
         context.Response.Close(content ?? new byte[0], false);
      }

      private static byte[] FileOf(GuestState guest, string path)
      {
         if (!guest.Files.TryGetValue(guest.Normalize(path), out byte[] content) || content == null)
         {
            throw Fault(new FileNotFound { File = path }, "The guest file " + path + " was not found.");
         }
         return content;
      }

      private static string FolderOf(GuestState guest, string path)
      {
         path = guest.Normalize(path);
         if (!guest.Files.TryGetValue(path, out byte[] content) || content != null)
         {
            throw Fault(new FileNotFound { File = path }, "The guest folder " + path + " was not found.");
         }
         return path;
      }

      /// <summary>
      /// Runs a program at once: a shell (bash, cmd or powershell) with a command, or a script
      /// file of the guest, its output written to the file named by a trailing redirection.
      /// </summary>
      private object GuestProcessManager_StartProgramInGuest(MoObject self, ManagedObjectReference vm, GuestAuthentication auth, GuestProgramSpec spec)
      {
         GuestState guest = Guest(vm, auth);
         string arguments = spec.Arguments ?? string.Empty;
         Match redirect = Regex.Match(arguments, "^(.*?)\\s*>\\s*\"([^\"]+)\"\\s*2>&1\\s*$", RegexOptions.Singleline);
         if (redirect.Success)
         {
            arguments = redirect.Groups[1].Value;
         }
         var output = new StringBuilder();
         string program = Path.GetFileNameWithoutExtension(spec.ProgramPath.Replace('\\', '/')).ToLowerInvariant();
         Match command = Regex.Match(arguments, "^\\s*(?:-c|/C|-NonInteractive -Command)\\s+\"(.*)\"\\s*$", RegexOptions.Singleline);
         int exitCode = (program == "bash" || program == "sh" || program == "cmd" || program == "powershell") && command.Success
            ? RunGuestScript(guest, command.Groups[1].Value.Replace("\\\"", "\""), new string[0], output)
            : RunGuestScript(guest, Encoding.UTF8.GetString(FileOf(guest, spec.ProgramPath)), Tokens(arguments).ToArray(), output);
         if (redirect.Success)
         {
            guest.Files[guest.Normalize(redirect.Groups[2].Value)] = Encoding.UTF8.GetBytes(output.ToString());
         }
         // The program has already ended when this returns, so its exit code is known at once. The
         // vSphere call returns while the program still runs and gives the guest's own pid, not a
         // count from 1 per guest.
         long pid = guest.Processes.Count + 1;
         guest.Processes.Add(new GuestProcessInfo { Pid = pid, Name = spec.ProgramPath, ExitCode = exitCode });
         return pid;
      }

      private object GuestProcessManager_ListProcessesInGuest(MoObject self, ManagedObjectReference vm, GuestAuthentication auth, long[] pids)
      {
         // This lists only programs started through StartProgramInGuest. The vSphere call also
         // reports the guest's other processes.
         return Guest(vm, auth).Processes.Where(p => pids == null || pids.Contains(p.Pid)).ToArray();
      }

      /// <summary>
      /// Runs script lines: echo (and Write-Output), cat (type, Get-Content), exit, bash with a
      /// guest script file (run in bash itself, see RunBash) or a guest script file, with
      /// arguments; $n and %n stand for the arguments. Other commands are not found (exit code 127).
      /// </summary>
      private int RunGuestScript(GuestState guest, string script, string[] args, StringBuilder output)
      {
         int exitCode = 0;
         foreach (string line in script.Split(new[] { '\n', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()))
         {
            List<string> tokens = Tokens(Regex.Replace(line, "[$%]([1-9])", m => int.Parse(m.Groups[1].Value) <= args.Length ? args[int.Parse(m.Groups[1].Value) - 1] : string.Empty))
               .SkipWhile(t => t == "&").ToList();
            if (tokens.Count == 0 || tokens[0].StartsWith("#") || tokens[0].StartsWith("@") || tokens[0].Equals("rem", StringComparison.OrdinalIgnoreCase))
            {
               continue;
            }
            string name = tokens[0].ToLowerInvariant();
            string[] rest = tokens.Skip(1).ToArray();
            if (name == "echo" || name == "write-output")
            {
               output.AppendLine(string.Join(" ", rest));
               exitCode = 0;
            }
            else if ((name == "cat" || name == "type" || name == "get-content") && rest.Length > 0 && guest.Files.TryGetValue(guest.Normalize(rest[0]), out byte[] content) && content != null)
            {
               output.Append(Encoding.UTF8.GetString(content));
               exitCode = 0;
            }
            else if (name == "exit")
            {
               return rest.Length > 0 ? int.Parse(rest[0]) : exitCode;
            }
            else if ((name == "bash" || name == "sh") && rest.Length > 0 && guest.Files.TryGetValue(guest.Normalize(rest[0]), out byte[] file) && file != null)
            {
               exitCode = RunBash(guest, Encoding.UTF8.GetString(file), rest.Skip(1).ToArray(), output);
            }
            else if (guest.Files.TryGetValue(guest.Normalize(tokens[0]), out byte[] scriptFile) && scriptFile != null)
            {
               exitCode = RunGuestScript(guest, Encoding.UTF8.GetString(scriptFile), rest, output);
            }
            else
            {
               output.AppendLine(tokens[0] + ": command not found");
               exitCode = 127;
            }
         }
         return exitCode;
      }

      /// <summary>The words of a command line; double quotes group words and are removed.</summary>
      private static List<string> Tokens(string line)
      {
         return Regex.Matches(line, "\"([^\"]*)\"|'([^']*)'|(\\S+)").Cast<Match>()
            .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value).ToList();
      }

      #endregion
   }
}
