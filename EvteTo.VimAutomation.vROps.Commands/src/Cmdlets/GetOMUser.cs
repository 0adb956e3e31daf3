/*
 * Retrieves vROps users by ID or by name, once per server connection. Enabled and Email are
 * applied as client-side filters and are not sent to the service. CreateWorker builds a
 * GetOMUserWorker holding the active parameter set name, Id and Name, and its DoWork calls the
 * user service's ID lookup or name lookup to match. After processing, EndProcessingErrorHandled
 * hands the requested names and emails to the output helper's not-found check.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;

using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.vROps.Commands.Util;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Types.V1;

namespace EvteTo.VimAutomation.vROps.Commands.Cmdlets
{
   [Cmdlet(VerbsCommon.Get, "OMUser", DefaultParameterSetName = DEFAULT_PARAMETER_SET,
      ConfirmImpact = ConfirmImpact.None, SupportsShouldProcess = false)]
   [OutputType(typeof(OMUser))]
   public class GetOMUser : BaseCmdlet, ParallelConnectionExecutor
   {
      private const string IDSET_PARAMETER_SET = "IdSet";
      private const string DEFAULT_PARAMETER_SET = "Default";

      /// <summary>
      /// Mandatory only in IdSet, so binding it selects that set.
      /// </summary>
      [Parameter(ParameterSetName = IDSET_PARAMETER_SET, Mandatory = true)]
      public string[] Id { get; set; }

      /// <summary>
      /// First positional argument, so a bare value given to the cmdlet binds here as a user name.
      /// </summary>
      [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET, Position = 0)]
      [Alias("Username")]
      public string[] Name { get; set; }

      /// <summary>
      /// Marked ClientSideFilter, so it never reaches the worker; ClientSideFilterBuilder can
      /// compare it with the output OMUser's Enabled property.
      /// </summary>
      [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET)]
      [ClientSideFilter]
      public bool? Enabled { get; set; }
      /// <summary>
      /// Also compared client-side, with OMUser.Email; because this is an array, a user matches
      /// when its email is any listed value.
      /// </summary>
      [Parameter(ParameterSetName = DEFAULT_PARAMETER_SET)]
      [ClientSideFilter]
      public string[] Email { get; set; }

      [ObnArgumentTransformation(typeof(OMServer), Critical = true)]
      [Parameter]
      public OMServer[] Server { get; set; }

      public void WriteOutput(object obj)
      {
         WriteObject(obj);
      }

      #region Private classes

      public class GetOMUserWorker : OMCmdletWorker
      {
         private readonly string[] _id;
         private readonly string[] _name;
         private readonly string _parameterSetName;

         public GetOMUserWorker(string parameterSetName, ThreadSafeList outputSink, string connectionId,
            List<VIObjectCoreInterop> moList,
            string[] id, string[] name) : base(outputSink, connectionId, moList)
         {
            _parameterSetName = parameterSetName;
            _id = id;
            _name = name;
         }

         protected override List<TaskInterop> DoWork(List<OMObjectCoreInterop> moList)
         {
            try
            {
               if (_parameterSetName == IDSET_PARAMETER_SET)
               {
                  WriteOutput(Client.OmUserService.GetOMUser(_id), true);
               }
               else if (_parameterSetName == DEFAULT_PARAMETER_SET)
               {
                  // Name is null when no name is given and is passed to the name lookup as it is.
                  WriteOutput(Client.OmUserService.GetOMUserByName(_name), true);
               }
            }
            catch (OMException e)
            {
               // OMException goes to the shared error service; other exceptions are not caught.
               CoreServiceFactory.CoreService.ErrorService.ProcessError(e);
            }

            return null;
         }
      }

      #endregion

      #region ParallelConnectionExecutor Members

      /// <summary>
      /// Throws on every call; the worker from CreateWorker does the work.
      /// </summary>
      protected override List<TaskInterop> DoWork(OMClient client, List<VIObjectCoreInterop> moList)
      {
         throw new NotImplementedException("The cmdlet logic is implemented in GetOMUserWorker class");
      }

      #endregion

      protected override void EndProcessingErrorHandled()
      {
         // Name is checked with no property, while Email is checked against the OMUser.Email
         // property, and both checks run before the base end-of-processing step.
         _outputHelper.ReportErrorIfNotFound(Name, null);
         _outputHelper.ReportErrorIfNotFound(Email, typeof(OMUser).GetProperty("Email"));
         base.EndProcessingErrorHandled();
      }
      public CmdletWorker CreateWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList)
      {
         return new GetOMUserWorker(ParameterSetName, outputSink, connectionId, moList, Id, Name);
      }
   }
}
