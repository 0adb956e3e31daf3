using System;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.Vds.Commands.Resources;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.Vds.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using IOPath = System.IO.Path;
using EvteTo.VimAutomation.Sdk.Interop.V1;
namespace EvteTo.VimAutomation.Vds.Commands
{
  /// <summary>
  /// Abstract parent class for cmdlets with 
  /// '-Destination', '-Force' and 'Description' parameters
  /// </summary>
  public abstract class ExportCmdletBase : VDCmdletBase
  {
    #region Parameters

    /// <summary>
    /// <para type="description">Description of the export.</para>
    /// </summary>
    [ValidateNotNullOrEmpty]
    [Parameter]
    public string Description { get; set; }

    /// <summary>
    /// <para type="description">Destination path for the export file. Directories must exist.</para>
    /// </summary>
    [ValidateNotNullOrEmpty]
    [Parameter]
    public string Destination { get; set; }

    /// <summary>
    /// <para type="description">Overwrite destination file if it exists.</para>
    /// </summary>
    [Parameter]
    public SwitchParameter Force { get; set; }

    /// <summary>
    /// <para type="description">vCenter Server systems on which the cmdlet runs</para>
    /// </summary>
    [Parameter]
    [ObnArgumentTransformation(typeof(VIServer), Critical = true)]
    public VIServer[] Server { get; set; }
    #endregion

    /// <summary>
    /// Calculates the export destination. Used when it is not 
    /// explicitly configured.
    /// </summary>
    protected string GetDestination(string exportName) {
      // An explicit Destination wins; a generated name is used only when none is given.
      var destination = Destination;

      if (string.IsNullOrEmpty(destination)) {
        // Default name is the export name plus the local time, e.g. "PG1 - 2000-01-31 14h
        // 05m.backup.zip". Minutes only, so two exports of one name in the same minute get the
        // same path.
        destination = string.Format("{0} - {1:yyyy-MM-dd HH\\h mm\\m}.backup.zip", 
          GetSafeFileName(exportName),
          DateTime.Now);
      }

      // A path ending in a directory separator has no file name and is rejected.
      if (string.IsNullOrEmpty(IOPath.GetFileName(destination))) {
        throw ExceptionHelper.CreateClientSideException("Vds_Commands_ExportCmdletBase_InvalidDestination", 
          Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.InvalidArgument, null, null, typeof (ViError), Commands.ResourceHelper.ResourceService);
      }
      // Relative paths resolve against the PowerShell location, not the process directory, which
      // can differ. This only works when the current location is on the file system.
      if (!IOPath.IsPathRooted(destination)) {
        if (SessionState.Path.CurrentLocation.Provider.Name == "FileSystem") {
          destination = IOPath.Combine(SessionState.Path.CurrentFileSystemLocation.Path, 
            destination);
        }
        else {
          throw ExceptionHelper.CreateClientSideException("Vds_Commands_ExportCmdletBase_InvalidDestination",
            Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory.InvalidArgument, null, null, typeof(ViError), Commands.ResourceHelper.ResourceService);
        }
      }
      return destination;
    }

    /// <summary>
    /// Replaces characters in the name which are bad to use as filename
    /// with '_'.
    /// </summary>
    /// <param name="name">name of the file to be corrected</param>
    /// <returns>The argument with bad filename chars replaced with '_'</returns>
    protected static string GetSafeFileName(string name) {
      // Only invalid file name characters are replaced; path separators count as invalid, so a
      // name cannot make subfolders.
      var safeName = name;
      foreach (char invalidChar in IOPath.GetInvalidFileNameChars())
        safeName = safeName.Replace(invalidChar, '_');
      return safeName;
    }
  }
}
