/*
 * Gives esxcli access to a host by asking the host system for its managed method executer and
 * wrapping it in EsxCliImpl. EsxCliImpl serves as both the EsxCli and its own type manager. It
 * hands out dynamic objects bound to a managed object id, and each object's InvokeOperation calls
 * back into Execute on the shared executer. Execute sends each parameter as XML text, runs the
 * SOAP call and turns the XML response into strings, lists and dictionaries. Server failures in
 * both steps are rethrown through the client's error service, each step with its own message key.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Interop.V1.Service;
using EvteTo.VimAutomation.ViCore.Types.V1.EsxCli;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host
{
   /// <summary>
   /// Gives the esxcli command sets of the hosts of a connection; the operations run through the
   /// managed method executer of the host.
   /// </summary>
   public class DynamicTypeManagerServiceImpl : DynamicTypeManagerService
   {
      private readonly VimClient _client;

      public DynamicTypeManagerServiceImpl(VimClient client)
      {
         _client = client;
      }

      public EsxCli GetEsxCli(VMHostInterop host)
      {
         // The host id is turned into a managed object reference so the host system proxy works on
         // this connection's client.
         var hostSystem = new Vim.HostSystem(_client.ConnectivityService.ViNetClient, InteropHelper.ConvertToMoRef(host.Id));
         Vim.ManagedObjectReference executer;
         try
         {
            executer = hostSystem.RetrieveManagedMethodExecuter();
         }
         catch (System.Exception e)
         {
            // A failed retrieval surfaces as the converted error under the GetEsxCli key, not as
            // the raw exception.
            throw _client.ErrorService.ConvertRawServerException("Client20_DynamicTypeManagerServiceImpl_GetEsxCli_ViError", e);
         }
         // The executer proxy reuses the host system's client, so every later call runs over the
         // same connection.
         return new EsxCliImpl(new Vim.ManagedMethodExecuter(hostSystem.Client, executer), _client);
      }

      private sealed class EsxCliImpl : EsxCli, TypeManager
      {
         private readonly Vim.ManagedMethodExecuter _executer;
         private readonly VimClient _client;

         public EsxCliImpl(Vim.ManagedMethodExecuter executer, VimClient client)
         {
            _executer = executer;
            _client = client;
         }

         public TypeManager TypeManager
         {
            // Returning itself means every dynamic object created here shares the one executer.
            get { return this; }
         }

         public DynamicManagedObject CreateDynamicManagedObject(string moId)
         {
            return new DynamicManagedObjectImpl(this, moId);
         }

         /// <summary>
         /// Runs moId.operation with the arguments as XML text and reads the XML response.
         /// </summary>
         internal object Execute(string moId, string operation, Dictionary<string, object> parameters)
         {
            // Null parameters give an empty argument list. Each entry becomes an element named by
            // its key, e.g. key "a" with value 5 gives "<a>5</a>".
            var arguments = (parameters ?? new Dictionary<string, object>())
               .Select(p => new Vim.ReflectManagedMethodExecuterSoapArgument { Name = p.Key, Val = new XElement(p.Key, p.Value).ToString() })
               .ToArray();
            Vim.ReflectManagedMethodExecuterSoapResult result;
            try
            {
               // The method name is the object id and the operation joined by a dot, e.g. "x" and
               // "list" give "x.list".
               result = _executer.ExecuteSoap(moId, "urn:vim25/5.0", moId + "." + operation, arguments);
            }
            catch (System.Exception e)
            {
               throw _client.ErrorService.ConvertRawServerException("Client20_DynamicTypeManagerServiceImpl_InvokeOperation_ViError", e);
            }
            // A missing result or an empty response gives null instead of a parse.
            return result == null || string.IsNullOrEmpty(result.Response) ? null : ReadValue(XElement.Parse(result.Response));
         }

         private static object ReadValue(XElement element)
         {
            if (!element.HasElements)
            {
               // A leaf gives its text, so every leaf value comes back as a string.
               return element.Value;
            }
            var children = element.Elements().ToList();
            // Two or more children of one name become a list, e.g. <r><i>1</i><i>2</i></r> gives
            // ["1","2"]. A single child, or children of mixed names, become a dictionary by local
            // name, where a repeated name makes ToDictionary throw.
            if (children.Count > 1 && children.All(c => c.Name == children[0].Name))
            {
               return children.Select(ReadValue).ToList();
            }
            return children.ToDictionary(c => c.Name.LocalName, ReadValue);
         }
      }

      private sealed class DynamicManagedObjectImpl : DynamicManagedObject
      {
         private readonly EsxCliImpl _esxCli;
         private readonly string _moId;

         public DynamicManagedObjectImpl(EsxCliImpl esxCli, string moId)
         {
            _esxCli = esxCli;
            _moId = moId;
         }

         public object InvokeOperation(string name, Dictionary<string, object> parameters)
         {
            // The id bound at creation is passed along with the operation.
            return _esxCli.Execute(_moId, name, parameters);
         }
      }
   }
}
