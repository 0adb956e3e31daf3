using System;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Interop.OMResource
{
   /// <summary>
   /// Represents a value of property ResourceKind.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class,AllowMultiple = true)]
   public class ResourceKindValueAttribute : Attribute
   {
      /// <summary>
      /// Initializes a new instance of the ResourceKindValueAttribute class.
      /// </summary>
      /// <param name="resourceKind">The resource kind.</param>
      public ResourceKindValueAttribute(string resourceKind)
      {
         // The string must match the resource kind reported by the server exactly. AllowMultiple
         // lets one class carry several kinds.
         ResourceKind = resourceKind;
      }

      /// <summary>
      /// Gets the resource kind.
      /// </summary>
      public string ResourceKind { get; private set; }
   }
}
