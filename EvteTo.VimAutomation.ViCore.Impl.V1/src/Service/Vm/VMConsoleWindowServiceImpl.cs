using System;
using System.Linq;
using System.Web;
using EvteTo.VimAutomation.ViCore.Interop.V1.VM;
using EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Util10;
using ResourceHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ResourceHelper;
using Util10Ps = EvteTo.VimAutomation.Sdk.Util10Ps;
using VimException = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service.Vm
{
    /// <summary>
    /// Opens a virtual machine console as a local HTML page, passing the connection details in the
    /// query string.
    /// </summary>
    public class VMConsoleWindowServiceImpl
    {
        private string _defaultBrowser;

        public void OpenRemoteConsole(RemoteConsoleVMInterop remoteConsoleVm, bool fullScreen)
        {
            var consoleWindowBrowser = GetVMConsoleWindowBrowser();
            var url = OpenRemoteConsoleUrlOnly(remoteConsoleVm, fullScreen);
            // Double quotes are percent-encoded so the URL stays a single argument on the
            // browser's command line.
            System.Diagnostics.Process.Start(consoleWindowBrowser, url.Replace("\"", "%22"));
        }

        /// <summary>
        /// Builds the file URL without launching anything. Host, VM id, name and ticket are
        /// percent-encoded as query values, and tunnelling is passed as 1 or 0.
        /// </summary>
        public string OpenRemoteConsoleUrlOnly(RemoteConsoleVMInterop remoteConsoleVm, bool fullScreen)
        {
            var consoleWindowFilePath = GetVMConsoleWindowFilePath();
            var remoteConsoleParams = remoteConsoleVm.GetConnectionParameters();
            var queryParams = string.Format("host={0}&vmid={1}&vmName={2}&ticket={3}&tunnelConnection={4}",
                                            Uri.EscapeDataString(remoteConsoleParams.Host ?? string.Empty),
                                            Uri.EscapeDataString(remoteConsoleParams.VMId ?? string.Empty),
                                            Uri.EscapeDataString(remoteConsoleVm.Name ?? string.Empty),
                                            Uri.EscapeDataString(remoteConsoleParams.Ticket ?? string.Empty),
                                            remoteConsoleParams.ConnectionNeedsTunneling ? "1" : "0");
            if (fullScreen)
            {
                // The fullscreen flag is appended only when requested, so it is absent rather than
                // 0 otherwise.
                queryParams += "&fullscreen=1";
            }
            var url = string.Format("file:///{0}?{1}",
                                    HttpUtility.UrlPathEncode(consoleWindowFilePath),
                                    queryParams);

            return url;
        }

        /// <summary>
        /// The configured browser setting takes precedence. The default browser is looked up only
        /// when that setting is null or empty. Either way the path must name an existing file, or a
        /// terminating error is thrown.
        /// </summary>
        private string GetVMConsoleWindowBrowser()
        {
            var consoleWindowBrowser = Util10.SettingsManager.VMConsoleWindowBrowser;

            if (String.IsNullOrEmpty(consoleWindowBrowser))
            {
                try
                {
                    consoleWindowBrowser = GetDefaultBrowser();
                }
                catch (VimException.VimException vimException)
                {
                    // Lookup failures are rethrown as terminating, because without a browser there
                    // is no way to continue.
                    throw EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper.MakeDistributedTerminatingError(vimException);
                }
            }

            // Validate Configured/Detected consoleWindowBrowser file or raise an exception.
            if (!System.IO.File.Exists(consoleWindowBrowser))
            {
                // This error names the VMConsoleWindowBrowser setting as the invalid argument,
                // even when the path was detected rather than configured.
                var invalidArgException = Util10.ExceptionHelper.NewInvalidArgument(
                    "ViCore_ViCoreServiceImpl_GetVMConsoleWindowBrowser_FileNotFound",
                    "VMConsoleWindowBrowser",
                    null,
                    consoleWindowBrowser);
                throw EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper.MakeDistributedTerminatingError(invalidArgException);
            }

            return consoleWindowBrowser;
        }

        /// <summary>
        /// The result is cached in the instance after the first successful read of the http open
        /// command from HKEY_CLASSES_ROOT.
        /// </summary>
        private string GetDefaultBrowser()
        {
            // Use previously retrieved value for efficiency; 
            // Benefit includes not having to search the Registry or ask IE.
            if (_defaultBrowser != null)
            {
                return _defaultBrowser;
            }
            Microsoft.Win32.RegistryKey key = null;
            try
            {
                // The key is opened read-only. If it is absent, the cache stays null and null is
                // returned.
                key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"http\shell\open\command", false);

                //trim off quotes
                if (key != null)
                {
                    // get the application path and trim the quotes
                    var path = key.GetValue(null)
                               .ToString()
                               .Trim(new char[] { '\"' });

                    // Examples of the 2 formats Windows uses for iexplore.exe
                    // C:\Program Files\Internet Explorer\iexplore.exe -nohome 
                    // "C:\Program Files\Internet Explorer\iexplore.exe" %1 
                    // The path may point to a file containing the application name 
                    // where the file does not have extension .exe ; 
                    // These cases are not addressed and 
                    // cause an exception from the calling function 
                    if (!path.EndsWith(".exe"))
                    {
                        // Cuts everything after the last ".exe". For example, 'C:\b\iexplore.exe"
                        // %1' becomes 'C:\b\iexplore.exe'.
                        path = path.Substring(0, path.LastIndexOf(".exe") + 4);
                    }

                    _defaultBrowser = path;
                }
            }
            catch (Exception e)
            {
                // Any failure while reading, including a missing default value, is wrapped as a
                // client-side ObjectNotFound error.
                throw EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper.CreateClientSideException(
                    "ViCore_GetDefaultBrowser_UnableToFindDefaultBrowser",
                    VimException.ErrorCategory.ObjectNotFound,
                    _defaultBrowser,
                    e,
                    typeof(VimException.VimException),
                    ResourceHelper.ResourceService,
                    null,
                    null);
            }
            finally
            {
                if (key != null)
                {
                    // The key is closed on both the success and failure paths.
                    key.Close();
                }
            }

            return _defaultBrowser;
        }

        private string GetVMConsoleWindowFilePath()
        {
            // We expect VMConsoleWindow.html in a VMConsoleWindow folder beside the impl assembly
            var assemblyExecutionPath = System.IO.Path.GetDirectoryName(GetType().Assembly.Location);
            // The path is built from the folder of the assembly's own location, not from the
            // current directory.
            return string.Format(@"{0}\VMConsoleWindow\VMConsoleWindow.html", assemblyExecutionPath);
        }
    }
}
