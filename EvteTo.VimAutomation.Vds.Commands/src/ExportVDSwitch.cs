/*
 * Exports each given distributed switch to a file through the client's switch service and writes
 * the resulting file info. The switch arguments become the object list, and DoWork handles the
 * switches one at a time. An error with one switch is reported as non-terminating and the
 * remaining switches are still exported. The destination path, Force and Description come from
 * ExportCmdletBase members.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.Vds.Commands.Service;
using EvteTo.VimAutomation.Vds.Commands.Util;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Vds.Commands
{
    using EvteTo.VimAutomation.Sdk.Interop.V1;
    using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
    using EvteTo.VimAutomation.Vds.Commands.Util;
    using EvteTo.VimAutomation.Vds.Interop;
    using EvteTo.VimAutomation.ViCore.Types.V1;


    [Cmdlet(VerbsData.Export, "VDSwitch", DefaultParameterSetName = Constants.ParameterSet.Default), OutputType(typeof(System.IO.FileInfo))]
    public class ExportVDSwitch : ExportCmdletBase
    {
        #region parameters

        [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true), ValidateNotNullOrEmpty,
         //support id, name
         ObnArgumentTransformation(new[] { typeof(Vds.Types.V1.VDSwitch) }),
         //fire error if not being found
         ViParameter(Mandatory = true)]
        public Vds.Types.V1.VDSwitch[] VDSwitch { get; set; }

        /// <summary>
        /// Portgroups are included in the export unless this switch is given, since DoWork passes
        /// its negation.
        /// </summary>
        [Parameter]
        public SwitchParameter WithoutPortGroups { get; set; }

        #endregion

        #region Execution override methods

        /// <summary>
        /// moList is always filled from VDSwitch, which is mandatory here, and parameterName is
        /// always that single parameter.
        /// </summary>
        protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList,
            out String parameterName, out Boolean isServerParameterObnOnly)
        {
            parameterName = Constants.Parameter.VDSwitch;
            moList = MoHelper.ConvertToVersion<VIObjectCoreInterop>(VDSwitch).ToArray();
            isServerParameterObnOnly = false;
        }

        protected override List<TaskInterop> DoWork(VDClient client, List<VIObjectCoreInterop> moList)
        {
            var items = CommonUtil.DowncastList<VIObjectCoreInterop, Vds.Interop.V1.VDSwitchInterop>(moList);
            foreach ( var mo in items )
            {
                // The destination is derived from the switch name and computed outside the try, so
                // exceptions from GetDestination are not handled by the catches below.
                var filePath = GetDestination(mo.Name);
                // VimException is caught first and reported as it is; any other exception is
                // reported together with the client's connection id.
                try
                {
                    var fileInfo = client.VDSwitchService.ExportVDSwitch(
                        mo,
                        filePath,
                        Force,
                        Description,
                        !WithoutPortGroups);

                    WriteObject(fileInfo);
                }
                catch ( VimException vimException )
                {
                    MessageHelper.WriteNonTerminatingError(vimException);
                }
                catch ( Exception ex )
                {
                    MessageHelper.WriteNonTerminatingError(ex, client.VIClient.ConnectionId);
                }
            }

            // Exports are written as file info objects, so no tasks are returned.
            return null;
        }

        #endregion
    }
}
