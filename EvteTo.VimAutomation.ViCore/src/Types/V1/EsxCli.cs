using System.Collections.Generic;

namespace EvteTo.VimAutomation.ViCore.Types.V1.EsxCli
{
   /// <summary>
   /// The esxcli command set of a host.
   /// </summary>
   public interface EsxCli
   {
      TypeManager TypeManager { get; }
   }

   /// <summary>
   /// Makes the objects of the esxcli namespaces of a host.
   /// </summary>
   public interface TypeManager
   {
      /// <summary>
      /// The object of the esxcli namespace with the given id ("vim.EsxCLI.system.syslog.config").
      /// </summary>
      DynamicManagedObject CreateDynamicManagedObject(string moId);
   }

   /// <summary>
   /// An object of an esxcli namespace whose operations are called by name.
   /// </summary>
   public interface DynamicManagedObject
   {
      /// <summary>
      /// Runs the operation with the named parameters; the result is a dictionary of the fields of
      /// a structure, a list, a string or null.
      /// </summary>
      object InvokeOperation(string name, Dictionary<string, object> parameters);
   }
}
