/*
 * Creates a vApp in one of three ways, chosen by parameter set: empty inside an org vDC, from a
 * vApp template, or as a clone of an existing vApp. GetMoListFromCmdletParameter picks the one
 * object named by the active set and reports which parameter it came from. DoWork casts each
 * object it receives to the set's interop type and passes it to DoWorkForSingleObject. That method
 * dispatches by runtime type to one of three NewVApp overloads, each of which asks ShouldProcess
 * before calling the client's VAppService. Each returned task is collected, and per-object
 * failures become non-terminating errors.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using EvteTo.VimAutomation.Cloud.Commands.Cmdlets;
using EvteTo.VimAutomation.Cloud.Commands.Resources;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.Sdk.Util10Ps.ParameterValidation;
using ErrorCategory = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory;

namespace EvteTo.VimAutomation.Cloud.Commands.Cmdlets
{
   [Cmdlet("New", "CIVApp", SupportsShouldProcess= true, ConfirmImpact= ConfirmImpact.Low, DefaultParameterSetName= "CreateEmptyVapp")]
   [OutputType(new[] {typeof(CIVApp)})]
   public class NewCIVApp : CIBaseCmdlet
   {
      // Parameter set names shared by the attributes and the switches in
      // GetMoListFromCmdletParameter and DoWork; renaming one here changes every place at once,
      // and CreateEmptyVapp must also match DefaultParameterSetName on the class.
      private const string CreateFromTemplateParamSet = "CreateFromTemplate";
      private const string CloneVAppParamSet = "CloneVApp";
      private const string NewVappParamSet = "CreateEmptyVapp";

      /// <summary>
      /// Transfrom value meaning zero lease.
      /// </summary>
      private const int UNLIMITED_LEASE = 0;

      /// <summary>
      /// Name of the vApp to create.
      /// </summary>
      [Parameter(Mandatory= true, Position=0)]
      public String Name { get; set; }

      /// <summary>
      /// The description of the vApp.
      /// </summary>
      [Parameter]
      public string Description { get; set; }

      /// <summary>
      /// The OrgVdc
      /// </summary>
      [ObnArgumentTransformation(typeof(OrgVdc), Critical = true)]
      [ViParameter(Critical = true)]
      [Alias("Vdc")]
      [Parameter(ParameterSetName = NewVappParamSet, ValueFromPipeline = true, Mandatory = true)]
      [ViParameter(ParameterSetName = NewVappParamSet, Mandatory = true)]
      [Parameter(ParameterSetName = CreateFromTemplateParamSet, ValueFromPipeline = true)]
      [Parameter(ParameterSetName = CloneVAppParamSet , ValueFromPipeline = true)]
      public OrgVdc OrgVdc 
      {
        get; 
        set;
      }

      /// <summary>
      /// Indicates that cmdlet should return task without waiting for task completion
      /// </summary>
      [Parameter]
      public SwitchParameter RunAsync{ get; set; }
      
      /// <summary>
      /// <para>Runtime Lease</para>
      /// </summary>
      /// <remarks><para>UNLIMITED_LEASE is transformed to TimeSpan.Zero.</para></remarks>
      private TimeSpan? m_RuntimeLease;
      [ValidatePositive(true)]
      [Parameter]
      public TimeSpan? RuntimeLease
      {    
         get
         {
            return m_RuntimeLease;
         }
         set
         {
            // A null assignment is stored as new TimeSpan(0) ticks, which is TimeSpan.Zero, so
            // passing $null yields a zero lease rather than null; only a property never assigned
            // stays null when handed to VAppService.
            if (!value.HasValue)
            {
               value = new TimeSpan(UNLIMITED_LEASE);            
            }
            m_RuntimeLease = value; 
         }
      }
      
      /// <summary>
      /// Target servers.
      /// </summary>
      [Parameter]
      [ObnArgumentTransformation(typeof(CIServer), Critical = true)]
      public CIServer[] Server { get; set; }
      
      /// <summary>
      ///<para>Storage Lease</para>
      /// </summary>
      /// <remarks><para>UNLIMITED_LEASE is transformed to TimeSpan.Zero.</para></remarks>
      private TimeSpan? m_StorageLease;
      [Parameter]
      [ValidatePositive(true)]
      public TimeSpan? StorageLease
      {
         get
         {
            return m_StorageLease;
         }
         set
         {
            // Same null-to-zero rule as RuntimeLease: assigning null stores TimeSpan.Zero.
            if (!value.HasValue)
            {
               value = new TimeSpan(UNLIMITED_LEASE);
            }
            m_StorageLease = value; 
         }
      }
      
      /// <summary>
      /// The vApp template to use.
      /// </summary>
      [ViParameter(ParameterSetName = CreateFromTemplateParamSet, Mandatory = true)]
      [Alias("Template")]
      [ObnArgumentTransformation(typeof(CIVAppTemplate))]
      [Parameter(ParameterSetName = CreateFromTemplateParamSet, Mandatory = true, ValueFromPipeline = true)]
      public CIVAppTemplate VAppTemplate { get; set; }

      /// <summary>
      /// The vApp to clone.
      /// </summary>
      [ViParameter(ParameterSetName = CloneVAppParamSet, Mandatory = true)]
      [ObnArgumentTransformation(typeof(CIVApp))]
      [Parameter(ParameterSetName = CloneVAppParamSet, Mandatory = true, ValueFromPipeline = true)]
      public CIVApp VApp { get; set; }

      public NewCIVApp() : base()
      {
         // The lease parameters are skipped by the parameter backup logic, because setting them to null
         // assigns a zero lease instead of null.
         _parameterBackupHelper.SetPropertySkipList("RuntimeLease", "StorageLease");
      }

      // The SwitchParameter converts implicitly to bool, so the cmdlet runs asynchronously only
      // when -RunAsync is present.
      protected override bool ShouldRunAsync
      {
         get { return RunAsync; }
      }

      // Every case yields a one-element array built from the parameter that is mandatory in that
      // set, converted to the core interop version. If ParameterSetName matches no case, the list
      // and name stay null. The server parameter is always reported as name-only here.
      protected override void GetMoListFromCmdletParameter(out IList<VIObjectCoreInterop> moList,
                                                           out string parameterName,
                                                           out bool isServerParameterObnOnly)
      {
         isServerParameterObnOnly = true;
         moList = null;
         parameterName = null;

         switch (ParameterSetName)
         {
            case CreateFromTemplateParamSet:
            {
               moList = new[] { MoHelper.ConvertToVersion<VIObjectCoreInterop>(VAppTemplate) };
               parameterName = "VAppTemplate";
               break;
            }
            case CloneVAppParamSet:
            {
               moList = new[] {MoHelper.ConvertToVersion<VIObjectCoreInterop>(VApp)};
               parameterName = "VApp";
               break;
            }
            case NewVappParamSet:
            {
               moList = new[] { MoHelper.ConvertToVersion<VIObjectCoreInterop>(OrgVdc) };
               parameterName = "OrgVdc";
               break;
            }
         }
      }

      // Template and clone sets handle every list entry. The empty-vApp set reads only moList[0],
      // so extra entries are ignored and an empty list would throw ArgumentOutOfRangeException.
      protected override List<TaskInterop> DoWork(CIClient client, List<VIObjectCoreInterop> moList)
      {
         var tasks = new List<TaskInterop>();
         switch (ParameterSetName)
         {
            case CreateFromTemplateParamSet:
            {
               foreach (var obj in moList)
               {
                  // The cast runs before DoWorkForSingleObject's try block, so an entry of another
                  // type raises InvalidCastException straight out of DoWork instead of a
                  // non-terminating error.
                  var vappTemplate = (CIVAppTemplateInterop) obj;
                  DoWorkForSingleObject(client, vappTemplate, tasks);
               }
               break;
            }
            case CloneVAppParamSet:
            {
               foreach (var obj in moList)
               {
                  var vapp = (CIVAppInterop) obj;
                  DoWorkForSingleObject(client, vapp, tasks);
               }
               break;
            }
            case NewVappParamSet:
            {
               var orgVdcInterop = (OrgVdcInterop) moList[0];
               DoWorkForSingleObject(client, orgVdcInterop, tasks);
               break;
            }
         }

         return tasks;
      }

      // Chooses the NewVApp overload from the object's runtime type; an object matching none of
      // the three leaves task null, so nothing is added. Errors are caught here, so one failing
      // object does not stop the rest of the list.
      private void DoWorkForSingleObject(CIClient client, CIObjectInterop objectInterop, List<TaskInterop> tasks)
      {
         TaskInterop task = null;
         try
         {
            if (objectInterop is OrgVdcInterop)
            {
               // Create a vApp
               task = NewVApp(client, (OrgVdcInterop) objectInterop);
            }
            else if (objectInterop is CIVAppInterop)
            {
               // Clone the vApp
               task = NewVApp(client, (CIVAppInterop) objectInterop);
            }
            else if (objectInterop is CIVAppTemplateInterop)
            {
               // Create a vApp copy from a vApp Template
               task = NewVApp(client, (CIVAppTemplateInterop) objectInterop);
            }
         }
         catch (VimException vimEx)
         {
            // A VimException already carries its own id and category, while any other exception is
            // reported with the client's ConnectionId to identify the server.
            MessageHelper.WriteNonTerminatingError(vimEx);
         }
         catch (Exception e)
         {
            MessageHelper.WriteNonTerminatingError(e, client.ConnectionId);
         }

         // Task is null when ShouldProcess declined (for example under -WhatIf) or when an error
         // was caught, and such cases add no entry.
         if (task != null)
            tasks.Add(task);
      }

      // OrgVdc is optional in the template set, so orgVdcInterop may stay null and is then passed
      // to NewVAppFromTemplate as null.
      private TaskInterop NewVApp(CIClient client, CIVAppTemplateInterop vAppTemplate)
      {

         TaskInterop task = null;
         OrgVdcInterop orgVdcInterop = null;

         if (OrgVdc != null)
         {
            orgVdcInterop = MoHelper.ConvertToVersion<OrgVdcInterop>(OrgVdc);
         }

         // The vDC and the template must come from the same client connection; if they do not, a
         // VimException is thrown, which DoWorkForSingleObject turns into a non-terminating error.
         if (orgVdcInterop != null && ((CIObjectCoreInterop)orgVdcInterop).Client.Equals(((CIObjectCoreInterop)vAppTemplate).Client) == false)
         {
            // OrgVdc and the vApp template belong to different servers.
            throw new VimException("Core_NewCIVApp_TryValidateParameterList_OnBeginProcessing_ParamsFromDifferentServer",
                                       ErrorCategory.InvalidArgument,
                                       Strings.Core_NewCIVApp_TryValidateParameterList_OnBeginProcessing_ParamsFromDifferentServer,
                                       VimExceptionSeverity.SystemError);
         }


         // Try to create a vApp copy from the vApp Template object
         var actionString = string.Format(Strings.Core_NewCIVApp_Action,
            string.Format(Strings.Core_NewCIVApp_Action_Template, vAppTemplate.Name));

         // The confirmation target is the template's name, while the action text names the
         // template inside the Core_NewCIVApp_Action format.
         string target = vAppTemplate.Name;
         if (ShouldProcess(target, actionString))
         {
            task = client.VAppService.NewVAppFromTemplate(Name, orgVdcInterop, vAppTemplate, Description,
                                                           RuntimeLease, StorageLease);
         }

         return task;
      }

      // Clone overload: same optional-vDC handling and same-server check as the template overload,
      // with the source vApp in place of the template.
      private TaskInterop NewVApp(CIClient client, CIVAppInterop vApp)
      {
         TaskInterop task = null;
         OrgVdcInterop orgVdcInterop = null;

         if (OrgVdc != null)
         {
            orgVdcInterop = MoHelper.ConvertToVersion<OrgVdcInterop>(OrgVdc);
         }

         if (orgVdcInterop != null && ((CIObjectCoreInterop)orgVdcInterop).Client.Equals(((CIObjectCoreInterop)vApp).Client) == false)
         {
            // OrgVdc and the vApp belong to different servers.
            throw new VimException("Core_NewCIVApp_TryValidateParameterList_OnBeginProcessing_ParamsFromDifferentServer",
                                       ErrorCategory.InvalidArgument,
                                       Strings.Core_NewCIVApp_TryValidateParameterList_OnBeginProcessing_ParamsFromDifferentServer,
                                       VimExceptionSeverity.SystemError);
         }
         
         // Try to clone the vApp object
         var actionString = string.Format(Strings.Core_NewCIVApp_Action,
            string.Format(Strings.Core_NewCIVApp_Action_Clone, VApp.Name));

         // The action text and target read the VApp property rather than the vApp argument; both
         // refer to the same vApp because the list was built from VApp.
         string target = VApp.Name;
         if (ShouldProcess(target, actionString))
         {
            // Arguments are ordered source, vDC, name, description, then the two leases, unlike
            // NewVAppFromTemplate, which takes the name first.
            task = client.VAppService.CloneVApp(vApp, orgVdcInterop, Name, Description,RuntimeLease, StorageLease);
         }
         
         return task;
      }

      // Empty-vApp overload: OrgVdc is mandatory in this set and is the only object involved, so
      // no cross-server check is needed.
      private TaskInterop NewVApp(CIClient client, OrgVdcInterop orgVdc)
      {
         TaskInterop task = null;

         // The action text carries the new vApp's name in quotes, e.g. Name = web gives the
         // argument  "web"  (with a leading space), and the confirmation target is the vDC's name.
         var actionString = string.Format(Strings.Core_NewCIVApp_Action, " \"" + Name + "\"");
         string target = orgVdc.Name;
         if (ShouldProcess(target, actionString))
         {
            task = client.VAppService.NewVApp(Name, orgVdc, Description, RuntimeLease, StorageLease);
         }
         
         return task;
      }
   }
}
