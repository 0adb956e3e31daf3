namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
    #region R E F E R E N C E S

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Management.Automation;
    using System.Security;
    using System.Text.RegularExpressions;
    using System.Xml;
    using EvteTo.Security.CredentialStore;
    using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
    using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
    using EvteTo.VimAutomation.ViCore.Impl.V1.Host;
    using EvteTo.VimAutomation.ViCore.Impl.V1.Inventory;
    using EvteTo.VimAutomation.ViCore.Interop.V1;
    using EvteTo.VimAutomation.ViCore.Interop.V1.Host;
    using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
    using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
    using EvteTo.VimAutomation.ViCore.Interop.V1.Task;
    using EvteTo.VimAutomation.ViCore.Util10;
    using EvteTo.VimAutomation.ViCore.Util10.Task;
    using EvteTo.VimAutomation.ViCore.Util10Ps;

    using New = EvteTo.Vim;
    using ClientSideTask = EvteTo.VimAutomation.Sdk.Interop.V1.Task.ClientSideTask;
    using ErrorCategory = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory;
    using ExceptionHelper = EvteTo.VimAutomation.Sdk.Util10.ErrorHandling.ExceptionHelper;

    #endregion

    public partial class SystemManagementServiceImpl : SystemManagementService
    {
        private TaskInterop InstallVMHostPatchFromUserSystem40(VMHostInterop host,
                IEnumerable<string> patchLocationList, string username, SecureString password)
        {
            var result = ClientSideTaskImpl.Run(null, null, (task, taskResult) =>
            {
                //first make sure there are no invalid update locations specified
                //  call the validation function which will throw exceptions for invalid patch locations
                //  the exceptions are logged as non-terminating errors in the task
                var patchFileList = new List<HostPatchFileInfoImpl>();
                // Each bad location is recorded on the task and skipped, so one invalid entry does
                // not stop the rest.
                foreach (var localPath in patchLocationList)
                {
                    try
                    {
                        //for remote locations we cannot validate the content (to validate remote archives we need to download them first)
                        TryValidateUpdateLocation40(localPath, isLocalLocation: true);

                        var hostPatchInfo = new HostPatchFileInfoImpl(localPath);
                        // Only archives carry metadata naming extra files. A plain ".vib" is
                        // uploaded on its own.
                        if (IsPatchLocationPointingToArchive(localPath))
                        {
                            //also upload all other files that the update archive depends on (separate binary files can be pointed by the metadata)
                            foreach (var file in GetFilesToUpload40(localPath))
                            {
                                hostPatchInfo.AddFile(file);
                            }
                        }

                        patchFileList.Add(hostPatchInfo);
                    }
                    catch (VimException ex)
                    {
                        task.NonTerminatingErrorList.Add(ex);
                    }
                }

                //upload all update files to the host and then get a list of update locations on the host
                List<string> uploadsLocationList, cleanupLocationList;
                UploadFilesAndGetUpdateLocationList(patchFileList, host, username, password, (ClientSideTaskInterop)task, out uploadsLocationList, out cleanupLocationList);

                List<VMHostPatchResultInterop> executionResult = null;
                // When every upload failed, no install task is started and the task result stays
                // null.
                if (uploadsLocationList.Count > 0)
                {
                    //install all update files to the host
                    //  10% progress will be left for the InstallVMHostPatch40 function

                    ((ClientSideTaskImpl)task).SetPercentComplete(90);
                    var installTaskInterop = InstallVMHostPatch40(host, uploadsLocationList);
                    
                    _client.TaskService.WaitForTask(installTaskInterop, (patchTask, patchTaskResult, writeResultToScreen) =>
                    {
                        // The install task's result is captured here so it becomes this task's
                        // result.
                        executionResult = (List<VMHostPatchResultInterop>)patchTaskResult;
                    });

                    ((ClientSideTaskImpl)task).SetPercentComplete(100);
                }

                return executionResult;
            });

            return result;
        }
        private TaskInterop InstallVMHostPatch25(VMHostInterop host, IEnumerable<string> patchLocation)
        {
            var result = ClientSideTaskImpl.Run(null, null, (ClientSideTask task, object taskResult) => 
            {
                //prepare the patch locations by host
                var patchLocationListByHost = new Dictionary<string, List<string>>();
                // Validation or parse failures are recorded per location. A location that
                // validates but does not parse is skipped without an error.
                foreach (string repositoryUrl in patchLocation)
                {
                    string validRepositoryLocation = null;
                    string updateId = null;
                    
                    try
                    {
                        TryValidateUpdateLocation25(repositoryUrl, isLocalLocation: false);

                        if (ParseRemotePatchLocation(repositoryUrl, out validRepositoryLocation, out updateId))
                        {
                            if (!patchLocationListByHost.ContainsKey(validRepositoryLocation))
                            {
                                patchLocationListByHost[validRepositoryLocation] = new List<string>();
                            }
                            patchLocationListByHost[validRepositoryLocation].Add(updateId);
                        }
                    }
                    catch (VimException ex)
                    {
                        task.NonTerminatingErrorList.Add(ex);
                    }
                }
                
                //run the tasks
                var hostPatchManager = GetHostPatchManagerByHostId(host.Id);
                var execStatusList = new List<New.HostPatchManagerStatus>();
                var locator = new New.HostPatchManagerLocator();
                // Grouping by repository only orders the calls. Each update id is still installed
                // on its own.
                foreach (var repositoryLocation in patchLocationListByHost.Keys)
                {
                    foreach (var updateId in patchLocationListByHost[repositoryLocation])
                    {
                        // The locator URL is the repository joined with the id, so "/tmp/patch-g/"
                        // plus "ESX31-1-AB" gives "/tmp/patch-g/ESX31-1-AB". The same locator
                        // object is reused, with its Url overwritten for each update.
                        locator.Url = repositoryLocation + updateId;
                        try
                        {
                            // The install is followed by a scan of the same id, because the scan's
                            // status list is what the result objects are built from.
                            hostPatchManager.InstallHostPatch(locator, updateId, false);
                            execStatusList.AddRange(hostPatchManager.ScanHostPatch(locator, new[] {updateId}));
                        }
                        catch (Exception ex)
                        {
                            // Any failure for one update is converted and recorded, and the
                            // remaining updates still run.
                            task.NonTerminatingErrorList.Add(_client.ErrorService.ConvertRawServerException("Client20_SystemManagementServiceImpl_InstallVMHostPatch25_ViError", ex));
                        }
                    }
                }

                return GetHostPatchResultList(host.Id, execStatusList);
            });

            return result;
        } 
        private TaskInterop InstallVMHostPatchFromUserSystem25(VMHostInterop host,
                IEnumerable<string> patchLocation, string username, SecureString password)
        {
            var result = ClientSideTaskImpl.Run(null, null, (task, taskResult) =>
            {
                var hostTempFolderLocation = GetHostTempNewFolderLocation(host);
                var shortTempFolderLocation = hostTempFolderLocation.Substring(hostTempFolderLocation.IndexOf("/tmp"));
                var workingRepositoryLocationList = new List<string>();

                foreach (var localPath in patchLocation)
                {
                    try
                    {                   
                        TryValidateUpdateLocation25(localPath, isLocalLocation: true);

                        string updateId = UploadFilesAndGetUpdateId(localPath, hostTempFolderLocation, host, username, password);
                        // The trailing "/" keeps the entry in the form ParseRemotePatchLocation
                        // accepts. The repository part ends in "/", followed by the update id and
                        // an optional slash.
                        workingRepositoryLocationList.Add(shortTempFolderLocation + updateId + "/");

                    }
                    catch (VimException ex)
                    {
                        // log the exception as non-terminating task error
                        task.NonTerminatingErrorList.Add(ex);
                    }
                }

                List<VMHostPatchResultInterop> executionResult = null;

                // The install step runs only if at least one archive uploaded. Otherwise the
                // result stays null.
                if (workingRepositoryLocationList.Count > 0)
                {
                    _client.TaskService.WaitForTask(InstallVMHostPatch25(host, workingRepositoryLocationList), (patchTask, patchTaskResult, writeResultToScreen) =>
                    {
                        executionResult = (List<VMHostPatchResultInterop>)patchTaskResult;
                    });  
                }

                return executionResult;
            });

            return result;
        } 

        #region 1.0 helpers
        private static bool ParseRemotePatchLocation(string location, out string repositoryLocation, out string updateId)
        {
            // A location such as "/tmp/patch-g/ESX31-1-AB/" splits into the repository
            // "/tmp/patch-g/" and the update id "ESX31-1-AB". The match ignores case, and anything
            // that does not end in such an id fails.
            var regex = new Regex(@"^(?<repository>\S*/)(?<updateId>ESX3\d+\-\d+\-[A-Z]{2})/?$", RegexOptions.IgnoreCase);
            var match = regex.Match(location);

            if (match.Success)
            {
                repositoryLocation = match.Groups["repository"].Value;
                updateId = match.Groups["updateId"].Value;
            }
            else
            {
                repositoryLocation = null;
                updateId = null;
            }

            // This returns true only when both parts are non-empty. On no match, both outputs are
            // null.
            return !string.IsNullOrEmpty(repositoryLocation)  &&  !string.IsNullOrEmpty(updateId);
        }
        #endregion

        // For VC with API version <= 4.0
        #region 1.0 helpers

        // Tries to validate the location string for a patch
        private void TryValidateUpdateLocation40(string location, bool isLocalLocation)
        {
            // Only archives given as local files can be opened and checked. A ".vib" path is
            // accepted as is, and anything else is rejected.
            if (IsPatchLocationPointingToArchive(location))
            {
                //if the location is a local archive, perform validation
                if (isLocalLocation)
                {
                    if (!IsValidUpdateArchive40(location))
                    {
                        throw ExceptionHelper.CreateClientSideException(
                            "Client20_SystemManagementServiceImpl_TryValidateUpdateLocation40_InvalidArchive",
                            ErrorCategory.InvalidArgument, location, null, typeof(VimException),
                            ResourceHelper.ResourceService, _client.ConnectionId, location);
                    }
                }
            }
            else if (!IsPatchLocationPointingToBinary(location))
            {
                throw ExceptionHelper.CreateClientSideException(
                    "Client20_SystemManagementServiceImpl_TryValidateUpdateLocation40_InvalidLocation",
                    ErrorCategory.InvalidArgument, location, null, typeof(VimException),
                    ResourceHelper.ResourceService, _client.ConnectionId, location);
            }
        }

        /// <summary>
        /// Checks if a patch location string is valid for versions of VC, which are <= 2.5
        /// </summary>
        /// <param name="location">This can be:
        ///                         -valid zip file that holds evteto.xml and the files it depends on
        ///                         -valid remote url to a previously staged remote location</param>
        /// <param name="isLocalLocation"></param>
        private void TryValidateUpdateLocation25(string location, bool isLocalLocation)
        {
            // For the 2.5 rules, a local archive must pass content validation. A remote archive
            // or staged location must parse as repository plus update id. A ".vib" is refused as
            // a different error, and any other local path is invalid.
            bool isInvalidLocation = false;

            if (IsPatchLocationPointingToArchive(location))
            {
                if (isLocalLocation)
                {
                    // Perform validation for local location
                    if (!IsValidUpdateArchive25(location))
                    {
                        throw ExceptionHelper.CreateClientSideException(
                            "Client20_SystemManagementServiceImpl_TryValidateUpdateLocation25_InvalidArchive",
                            ErrorCategory.InvalidArgument,
                            location, null, typeof(VimException),
                            ResourceHelper.ResourceService, _client.ConnectionId, location);
                    }
                }
                else
                {
                    // Perform validation for remote location
                    string validRepositoryLocation, updateId;
                    isInvalidLocation = !ParseRemotePatchLocation(location, out validRepositoryLocation, out updateId);
                }
            }
            else
            { 
                // Single vib files are rejected with InvalidOperation rather than InvalidArgument,
                // because the path itself is well formed.
                if (IsPatchLocationPointingToBinary(location))
                {
                    // VC 2.5 doesn't support partial patch installation
                    throw ExceptionHelper.CreateClientSideException(
                        "Client20_SystemManagementServiceImpl_TryValidateUpdateLocation25_PartialPatchingNotSupported",
                        ErrorCategory.InvalidOperation,
                        location, null, typeof(VimException), ResourceHelper.ResourceService, _client.ConnectionId, location);
                }
                else
                {
                    string validRepositoryLocation, updateId;
                    isInvalidLocation = isLocalLocation || !ParseRemotePatchLocation(location, out validRepositoryLocation, out updateId);
                }
            }

            if (isInvalidLocation)
            {
                  throw ExceptionHelper.CreateClientSideException(
                            "Client20_SystemManagementServiceImpl_TryValidateUpdateLocation25_InvalidLocation",
                            ErrorCategory.InvalidArgument,
                            location, null, typeof(VimException),
                            ResourceHelper.ResourceService, _client.ConnectionId, location);
            }
        }

        /// <summary>
        /// Checks if a given archive holds all files required to install patch on ESXi <= 4.0 host
        /// </summary>
        private static bool IsValidUpdateArchive40(string archiveFullName)
        {
            bool result = false;
            if (File.Exists(archiveFullName))
            {
                var tempFolder = Directory.CreateDirectory(GetLocalNewTempFolderLocation());
                try
                {
                    ZipHelper.UnzipAllContentsToFolder(archiveFullName, tempFolder.FullName);
                    // Only the presence of evteto.xml is checked here. The vib files it refers
                    // to are checked later by GetFilesToUpload40.
                    if (File.Exists(tempFolder.FullName + "evteto.xml"))
                    {
                        result = true;
                    }
                }
                finally
                {
                    // The extracted copy is removed even if unzipping throws, and that exception
                    // then propagates to the caller.
                    FileSystemHelper.DeleteDirectoryAndItsContents(tempFolder.FullName);
                }
            }
            return result;
        }

        private static bool IsValidUpdateArchive25(string archiveFullName)
        {
            bool result = false;

            if (!File.Exists(archiveFullName))
            {
                return result;
            }

            // Unzip the archive to a temporary directory and validate its content 
            var tempFolder = Directory.CreateDirectory(GetLocalNewTempFolderLocation());
            try
            {
                ZipHelper.UnzipAllContentsToFolder(archiveFullName, tempFolder.FullName);

                var folderInTempDir = tempFolder.GetDirectories();
                // The first extracted directory is taken to be the update id. An archive with no
                // directories throws here, and the catch below turns that into false.
                var upadteId = folderInTempDir[0].Name;

                // Validate if there is Esx update id directory or contens.xml in it
                if (Regex.IsMatch(upadteId, @"ESX3\d+\-\d+\-[A-Z]{2}")
                    && File.Exists(tempFolder.FullName + upadteId + @"\contents.xml"))
                {
                    result = true;
                }
            }
            catch
            {
                result = false;
            }
            finally
            {
                // The extracted copy is always removed, whether validation passed, failed or
                // threw.
                FileSystemHelper.DeleteDirectoryAndItsContents(tempFolder.FullName);
            }

            return result;
        }

        // Unique local temp location - use this when uploading from local machine.
        private static string GetLocalNewTempFolderLocation()
        {
            // The trailing backslash lets callers append file names directly. The GUID keeps
            // concurrent runs apart.
            return string.Format(@"{0}patch-{1}\", Path.GetTempPath(), Guid.NewGuid());
        }
        // Unique host temp location
        private static string GetHostTempNewFolderLocation(VMHostInterop host)
        {
            // The GUID gives each patch a folder no other upload uses. The trailing "/" lets
            // relative paths be appended.
            return string.Format(@"{0}/patch-{1}/", CommonUtil.BuildServerUrl("https", host.Name, -1, "tmp"), Guid.NewGuid());
        }

        // Retrieves a HostPatchManager object from the SDK that is need for host update operation
        private New.HostPatchManager GetHostPatchManagerByHostId(string hostId)
        {
            var vimClient = _client.ConnectivityService.ViNetClient;
            var hostSystem = new New.HostSystem(vimClient, InteropHelper.ConvertToMoRef(hostId));
            // Only the patch manager reference is fetched before building the manager object.
            hostSystem.UpdateViewData(new[] { "configManager.patchManager" });
            return new New.HostPatchManager(vimClient, hostSystem.ConfigManager.PatchManager);
        }

        // Only checks for a specific path ending to determine its type
        private static bool IsPatchLocationPointingToBinary(string location)
        {
            // The type is decided by the extension alone, ignoring case, and the file is not
            // opened.
            return location.EndsWith(".vib", StringComparison.OrdinalIgnoreCase);
        }

        // Only checks for a specific path ending to determine its type
        private static bool IsPatchLocationPointingToArchive(string location)
        {
            // The type is decided by the extension alone, ignoring case. Anything other than
            // ".zip" is not treated as an archive.
            return location.EndsWith(".zip", StringComparison.OrdinalIgnoreCase);
        }

        // Based on an xml metadata file path extracts a list of files that are referenced by this metadata file as relative path
        private List<string> GetFilesToUpload40(string metadataPath)
        {
            var filesToUploadList = new List<string>();

            var evtetoMetadataStream = ZipHelper.UnzipFileToMemoryStream(metadataPath, "evteto.xml");
            var evtetoMetadataDoc = new XmlDocument();
            using (var xmlReader = new XmlTextReader(evtetoMetadataStream))
            {
                // DTD processing is prohibited, so metadata with a DTD fails to load rather than
                // being expanded.
                xmlReader.DtdProcessing = DtdProcessing.Prohibit;
                evtetoMetadataDoc.Load(xmlReader);
            }
            // The reader has already consumed the stream, so closing it here releases the unzipped
            // copy.
            evtetoMetadataStream.Close();

            string metadataPathDir = Directory.GetParent(metadataPath).FullName;
            var vibNodeList = evtetoMetadataDoc.SelectNodes("//vib/vibFile/relativePath");
            foreach (XmlNode vibNode in vibNodeList)
            {
                string vibFileRelative = vibNode.InnerText;
                if (string.IsNullOrEmpty(vibFileRelative))
                {
                    // An empty relativePath falls back to the vib id plus ".vib". The lookup goes
                    // up two levels, from relativePath through vibFile to the vib node.
                    XmlNode vibIdNode = vibNode.ParentNode.ParentNode.SelectSingleNode("vibID");
                    vibFileRelative = vibIdNode.InnerText + ".vib";
                }
                // Paths in the metadata use "/" and are resolved against the folder that contains
                // the archive, not inside the archive.
                string vibFileFullName = metadataPathDir + @"\" + vibFileRelative.Replace('/', '\\');
                if (!File.Exists(vibFileFullName))
                {
                    throw ExceptionHelper.CreateClientSideException(
                        "Client20_SystemManagementServiceImpl_UploadFilesAndGetUpdateLocation_MissingFile",
                        ErrorCategory.InvalidArgument, vibFileFullName, null, typeof(VimException),
                        ResourceHelper.ResourceService, _client.ConnectionId, vibFileFullName, metadataPath);
                }
                // Several vib entries may name the same file, but each file is uploaded only once.
                if (!filesToUploadList.Contains(vibFileFullName))
                {
                    filesToUploadList.Add(vibFileFullName);
                }
            }

            return filesToUploadList;
        }

        // Uploads a list of files and then extracts information about where these files were uploaded to the host
        // This is useful for calls to the UpdateManager install function which accepts locations to files.
        // The function upload all the files without repository structure which is prohibitive for the UpdateManager install function
        private void UploadFilesAndGetUpdateLocationList(
            IEnumerable<HostPatchFileInfoImpl> patchFileList,
            VMHostInterop host, string username,
            SecureString password,
            ClientSideTaskInterop parentTask,
            out List<string> uploadsLocationList,
            out List<string> cleanupLocationList)
        {
            string uploadLocation = "";

            // Both output lists are always created, even when nothing is uploaded, so callers can
            // check Count without a null test.
            uploadsLocationList = new List<string>();
            cleanupLocationList = new List<string>();

            long totalUploadSize = 0;
            foreach (var patchInfo in patchFileList)
            {
                totalUploadSize += patchInfo.TotalFileSize;
            }
            long sizeRemaining = totalUploadSize;

            foreach (var patchInfo in patchFileList)
            {
                try
                {
                    // Set the upload location to a temporary directory for this patch
                    var hostTempNewFolderLocation = GetHostTempNewFolderLocation(host);

                    // First uploads all necessary files for the patch
                    if (patchInfo.Files.Count > 0)
                    {
                        var patchInfoPath = patchInfo.ParentPath;

                        // set the size remaining at the start of this set of uploaded files
                        long uploadSizeRemaining = sizeRemaining;
                        foreach (var file in patchInfo.Files)
                        {
                            // now reduces the size of the full name to relative path to the host patch file
                            var destinationFilePath = file.FullName;

                            // Stripping the patch's parent path leaves the path relative to it,
                            // and the backslashes then become URL slashes. For example,
                            // "C:\p\v\a.vib" under "C:\p" becomes "/v/a.vib".
                            destinationFilePath = destinationFilePath.Replace(patchInfoPath, "");
                            destinationFilePath = destinationFilePath.Replace("\\", "/");

                            // upload the file to the current host temp location + relative host path
                            UploadLocalFileToHostLocation(file.FullName, hostTempNewFolderLocation + destinationFilePath, username, password, parentTask,
                                    (float)file.FileSize / (float)totalUploadSize * 90);

                            // track the upload progress and update the status 
                            uploadSizeRemaining -= file.FileSize;
                            UpdatePatchingTaskProgress(parentTask, totalUploadSize, uploadSizeRemaining);
                        }
                    }

                    //then upload the actual patch entry point file
                    uploadLocation = UploadLocalFileToHostLocation(patchInfo.FullName, hostTempNewFolderLocation + patchInfo.FileName, username, password, parentTask,
                            (float)patchInfo.FileSize / (float)totalUploadSize * 90);

                    // adds the entry point to the install list and signals it is safe to delete the temp location
                    uploadsLocationList.Add(uploadLocation.Substring(uploadLocation.IndexOf("/tmp")));
                    // A temp folder is added for cleanup only after all of its uploads have
                    // succeeded.
                    cleanupLocationList.Add(hostTempNewFolderLocation);
                }
                catch (VimException ex)
                {
                    // log the exception as non-terminating task error
                    parentTask.NonTerminatingErrorList.Add(CreateUploadException(ex, patchInfo.FullName, host));
                }

                // track the full upload progress and update the status 
                sizeRemaining -= patchInfo.TotalFileSize;
                UpdatePatchingTaskProgress(parentTask, totalUploadSize, sizeRemaining);
            }
        }

        private static void UpdatePatchingTaskProgress(ClientSideTask task, long totalBytes, long remainingBytes)
        {
            // round up to the nearest 2 decimal places to workaround floating point division errors
            ((ClientSideTaskImpl)task).SetPercentComplete((float)Math.Round(((float)(totalBytes - remainingBytes) / (float)totalBytes * 90), 2));
        }
        
        private string UploadFilesAndGetUpdateId(string updateFilePath, string repositoryLocation, VMHostInterop host, string username, SecureString password)
        {
            string updateId = null;
            DirectoryInfo tempFolder = null;
            tempFolder = Directory.CreateDirectory(GetLocalNewTempFolderLocation());
            ZipHelper.UnzipAllContentsToFolder(updateFilePath, tempFolder.FullName);
            try
            {
                var tempDirCollection = FileSystemHelper.GetDirectoryFilePathList(tempFolder.FullName);

                // Get the id for the update
                foreach (var file in tempDirCollection)
                {
                    // The first contents.xml with a bundleID on its "." folder supplies the id.
                    // Later matches are ignored.
                    if (file.EndsWith("contents.xml"))
                    {
                        XmlDocument doc = new XmlDocument();
                        using (var reader = new XmlTextReader(file))
                        {
                            reader.DtdProcessing = DtdProcessing.Prohibit;
                            doc.Load(reader);
                        }

                        var idNode = doc.SelectSingleNode("/contents/folder[@name='.']");
                        // The id is an attribute of the folder node
                        if (idNode != null)
                        {
                            var bundleIdAttribute = idNode.Attributes["bundleID"];
                            if (bundleIdAttribute != null)
                            {
                                updateId = idNode.Attributes["bundleID"].Value;
                                break;
                            }
                        }
                    }
                }

                // If UpdateId is empty throw an exception 
                if (string.IsNullOrEmpty(updateId))
                {
                    throw ExceptionHelper.CreateClientSideException(
                        "Client20_SystemManagementServiceImpl_UploadFilesAndGetUpdateId_MissingMetadata",
                        ErrorCategory.InvalidArgument,
                        updateFilePath,
                        null,
                        typeof(VimException),
                        ResourceHelper.ResourceService,
                        _client.ConnectionId,
                        updateFilePath);
                }

                // Upload all files from the temp directory to the required location on the server.
                foreach (var localPath in tempDirCollection)
                {
                    // The extracted tree is mirrored under the host folder, so the repository
                    // layout that the install call expects is kept.
                    string targetPath = localPath.Replace(tempFolder.FullName, repositoryLocation)
                                                 .Replace(@"\", @"/");
                    // No parent task is passed, so these uploads report no progress.
                    UploadLocalFileToHostLocation(localPath, targetPath, username, password, null, 0);
                }

                return updateId;
            }
           
            catch (VimException ex)
            {
                // Upload errors are rewrapped with the archive path and host name. The finally
                // block still deletes the local copy.
                throw CreateUploadException(ex, updateFilePath, host);
            }

            finally
            {
                FileSystemHelper.DeleteDirectoryAndItsContents(tempFolder.FullName);
            }
        }
        
        private string UploadLocalFileToHostLocation(string fileLocalPath, string fileTargetPath, string username, SecureString password, ClientSideTaskInterop parentTask, float percentOfParent)
        {
            // The parent's percentage is captured once, before the upload starts. Each progress
            // event then reports that base plus this file's share, not an accumulating sum.
            var parentTaskPercentComplete = parentTask != null ? parentTask.PercentComplete : 0;
            
            ProgressChangedEventHandler progressDelegate = delegate(object sender, ProgressChangedEventArgs e)
            {
                // this event is fired also for events below 1% and higher than 100%
                if (e.ProgressPercentage > 1 && e.ProgressPercentage < 99)
                {
                    // compute percent residing on parent task
                    var portionOfParent = percentOfParent * (e.ProgressPercentage / 100f);
                    // round up to the nearest 2 decimal places to workaround floating point division errors
                    ((ClientSideTaskImpl)parentTask).SetPercentComplete(
                        (float) Math.Round((double) (parentTaskPercentComplete + portionOfParent), 2));
                }
            };
                        
            _client.StorageService.UploadFile(fileLocalPath, fileTargetPath, username, password,
                parentTask != null && percentOfParent >= 1 ? progressDelegate : null);

            return fileTargetPath;
        }
        
        private List<VMHostPatchInterop> GetHostPatchList(string hostId, IEnumerable<New.HostPatchManagerStatus> statusList)
        {
            var hostPatchCollection = new List<VMHostPatchInterop>();

            // A null status list yields an empty list, never null.
            if (statusList != null)
            {
                foreach (var patchManagerStatus in statusList)
                {
                    hostPatchCollection.Add(new VMHostPatchImpl(hostId, patchManagerStatus, _client));
                }
            }

            return hostPatchCollection;
        }

        private List<VMHostPatchResultInterop> GetHostPatchResultList(string hostId, IEnumerable<New.HostPatchManagerStatus> statusList)
        {
            var hostPatchResultCollection = new List<VMHostPatchResultInterop>();

            // A null status list yields an empty list, never null.
            if (statusList != null)
            {
                foreach (var patchManagerStatus in statusList)
                {
                    hostPatchResultCollection.Add(new VMHostPatchResultImpl(hostId, patchManagerStatus, _client));
                }
            }

            return hostPatchResultCollection;
        }

        private void TryAccessHostUsingProvidedCredentials(VMHostInterop host, string username, SecureString password)
        {
            var webClient = WebClientEx.CreateClientWithCredentialAuth(username, password);
            Exception exception = null;
            try
            {
                // A simple authenticated GET against the host confirms the credentials work before
                // any upload is attempted.
                webClient.DownloadString(CommonUtil.BuildServerUrl(
                    "https",
                    host.Name,
                    -1,
                    "/folder?dcPath=ha-datacenter"));
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            // Any failure, including an HTTP or network error, is reported as one wrapped error
            // naming the host.
            if (exception != null)
            {
                throw ExceptionHelper.CreateServerWrapperException(
                    "Client20_SystemManagementServiceImpl_TryAccessHostUsingProvidedCredentials_Error",
                    ErrorCategory.NotSpecified,
                    host,
                    exception,
                    typeof(VimException),
                    ResourceHelper.ResourceService,
                    _client.ConnectionId, host.Name, exception.Message);
            }
        }
        
        // Creates the appropriate exception for an upload failure operation
        private VimException CreateUploadException(VimException ex, string targetPatch, VMHostInterop targetHost)
        {
            return ExceptionHelper.CreateServerWrapperException(
                    "Client20_SystemManagementServiceImpl_ProcessUploadException_UploadFailed",
                    ErrorCategory.InvalidArgument,
                    targetPatch,
                    ex,
                    typeof(VimException),
                    ResourceHelper.ResourceService,
                    _client.ConnectionId, targetPatch, targetHost.Name, ex.Message);
        }
        
        // By default the HostPatchManager does not return the necessary information for an update operation
        // so we need to parse the back the xml serialized result
        private static New.HostPatchManagerStatus[] GetPatchStatusFromXmlResult(string xmlResult) 
        {
            var patchList = new List<New.HostPatchManagerStatus>();

            var doc = EvteTo.VimAutomation.Sdk.Util10.CommonUtil.LoadXmlDocumentFromString(xmlResult, false, null);
            var patchNodeList = doc.SelectNodes("/esxupdate-response/vib-scan-data");

            foreach (XmlNode patchNode in patchNodeList)
            {
                var patch = new New.HostPatchManagerStatus();
                // Each of these nodes must be present. A missing node makes InnerText throw
                // instead of defaulting.
                patch.Id = patchNode.SelectSingleNode("id").InnerText;
                // Only the exact text "installed" counts as installed. The other flags compare
                // against "true" or "false" exactly.
                patch.Installed = patchNode.SelectSingleNode("pkgstate").InnerText == "installed";
                patch.RestartRequired = patchNode.SelectSingleNode("postInstall/rebootRequired").InnerText == "true";
                patch.ReconnectRequired = patchNode.SelectSingleNode("postInstall/hostdRestart").InnerText == "true";
                // A patch is applicable only when every requirement is met, no requirement is left
                // unprovided by the host, and it neither conflicts with, obsoletes nor is
                // obsoleted by the host.
                patch.Applicable = patchNode.SelectSingleNode("meetsSystemReq").InnerText == "true" 
                                &&
                                patchNode.SelectSingleNode("pkgDepsMetByHost").InnerText == "true"
                                &&
                                patchNode.SelectNodes("requires[providedByHost='false']").Count == 0
                                &&
                                patchNode.SelectSingleNode("conflicts/conflictsWithHost").InnerText == "false"
                                &&
                                patchNode.SelectSingleNode("obsoletes/obsoletesHost").InnerText == "false"
                                &&
                                patchNode.SelectSingleNode("obsoletes/obsoletedByHost").InnerText == "false";

                patchList.Add(patch);
            }

            return patchList.ToArray();
        }
        #endregion
    }
}
