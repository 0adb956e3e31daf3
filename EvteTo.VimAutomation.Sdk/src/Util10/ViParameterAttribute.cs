using System;

namespace EvteTo.VimAutomation.Sdk.Util10
{
   /// <summary>
   /// Marks a cmdlet parameter that takes part in the dispatch of the cmdlet to its connections.
   /// A critical parameter whose objects cannot be found stops the cmdlet.
   /// </summary>
   [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
   public class ViParameterAttribute : Attribute
   {
      public bool Mandatory { get; set; }

      public bool Critical { get; set; }

      public string ParameterSetName { get; set; }
   }
}
