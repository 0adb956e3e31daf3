// Stand-in for the VI server and its client binding (EvteTo.Vim): data objects (Misc).

using System;
using System.Xml.Serialization;

namespace EvteTo.Vim
{
   /// <summary>Data object <c>PrivilegePolicyDef</c>.</summary>
   public class PrivilegePolicyDef
   {
      public string CreatePrivilege { get; set; }
      public string ReadPrivilege { get; set; }
      public string UpdatePrivilege { get; set; }
      public string DeletePrivilege { get; set; }
   }

   /// <summary>Data object <c>HostNetworkConfigResult</c>.</summary>
   public class HostNetworkConfigResult
   {
      public string[] VnicDevice { get; set; }
      public string[] ConsoleVnicDevice { get; set; }
   }
}
