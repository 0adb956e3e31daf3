using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Reflection;
using EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet;
using EvteTo.VimAutomation.Vds.Interop.V1;
using EvteTo.VimAutomation.Vds.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking.Nic;
using EvteTo.VimAutomation.ViCore.Util10;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking.Nic;
using SdkTypes = EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host;
using EvteTo.VimAutomation.Vds.Commands.Resources;

namespace EvteTo.VimAutomation.Vds.Commands
{
   /// <summary>
   /// Base class for <see cref="PSCmdlet">Cmdlets</see> that support multiple servers and
   /// are part of EvteTo PowerCLI.
   /// </summary>
   ///
   /// <seealso cref="PSCmdlet" />
   /// <seealso cref="BaseCmdlet" />
   public abstract class VDCmdletBase : BaseCmdlet
   {
      #region Constants

      protected const string DEFAULT_PARAMETER_SET = "Default";

      #endregion

      #region BaseMultiserviceCmdlet methods

      /// <summary>
      /// Reads the "Server" property by reflection, so any subclass with a Server parameter takes
      /// part without overriding this. Returns null when no servers were passed, which makes the
      /// default servers apply.
      /// </summary>
      public override List<SdkTypes.VIConnection> ConnectionListFromParameter
      {
         get
         {
            List<SdkTypes.VIConnection> connectionList = null;
            var serverParameter = GetType().GetProperty("Server");

            if (serverParameter != null)
            {
               var parameterValue = serverParameter.GetValue(this, null);
               if (parameterValue != null && IsVIConnectionParameter(serverParameter))
               {
                  // Handles both a single server and an array of servers.
                  connectionList = new List<SdkTypes.VIConnection>(serverParameter.PropertyType.IsArray ? (SdkTypes.VIConnection[])parameterValue : new SdkTypes.VIConnection[] { (SdkTypes.VIConnection)parameterValue });
               }
            }

            return connectionList;
         }
      }

      /// <summary>
      /// Checks if the <see cref="ParameterInfo"/> can hold <see cref="SdkTypes.VIConnection"/>. 
      /// </summary>
      /// <param name="parameter"></param>
      /// <returns></returns>
      protected static bool IsVIConnectionParameter(PropertyInfo parameter)
      {
         Type parameterType = parameter.PropertyType.IsArray ? parameter.PropertyType.GetElementType() : parameter.PropertyType;
         return typeof(SdkTypes.VIConnection).IsAssignableFrom(parameterType);
      }

      /// <summary>
      /// Gets the default list of <see cref="SdkTypes.VIConnection">VIConnections</see> based on the <see cref="SessionState"/>.
      /// </summary>
      /// <returns></returns>
      protected override List<SdkTypes.VIConnection> TryGetDefaultConnectionList()
      {
         // Throws a not connected error when there is no default server, so subclasses never run
         // without a connection.
         var viServers = ViCore.Util10Ps.BaseCmdlet.SessionStateManager.GetDefaultVISeversFromPSVariable(SessionState);
         if (viServers == null || viServers.Length == 0)
         {
            MessageHelper.ThrowNotConnectedError();
         }
         return CommonUtil.UpcastList<ViCore.Types.V1.VIServer, SdkTypes.VIConnection>(viServers);
      }

      /// <summary>
      /// Execute all the filter operations.
      /// </summary>
      /// <param name="connection"> id of the connection object.</param>
      /// <param name="moList"></param>
      /// <returns></returns>
      protected sealed override List<TaskInterop> DoWork(SdkTypes.VIConnection connection, List<VIObjectCoreInterop> moList)
      {
         // The client stays null when there is no connection; subclass DoWork methods must allow
         // for that.
         VDClient vdClient = null;
         if (connection != null)
         {
            vdClient = VDServiceFactory.VDCoreService.ClientManager.GetClientByConnectionId(connection.Id);
         }
         var objectInteropList = CommonUtil.DowncastList<VIObjectCoreInterop, VIObjectCoreInterop>(moList);
         return CommonUtil.UpcastList<Sdk.Interop.V1.Task.TaskInterop, Sdk.Interop.V1.Task.TaskInterop>(DoWork(vdClient, objectInteropList));
      }
      #endregion

      #region ICmdletWithDisplayParameters Members

      protected override bool DisplayObsoleteWarnings
      {
         get { return ViCore.Util10.SettingsManager.DisplayObsoleteWarnings; }
      }

      #endregion

      /// <summary>
      /// Executes the work based on the input <see cref="VIServer"/>.<br/>
      /// Note: <paramref name="client"/> might be null if there is no active general VIServer. Consult
      /// the "Server" parameter on the cmdlet for the mandatory VIServer objects.
      /// </summary>
      /// <param name="client">The client.</param>
      /// <param name="moList">The mo list.</param>
      protected abstract List<TaskInterop> DoWork(VDClient client, List<VIObjectCoreInterop> moList);
   }
}
