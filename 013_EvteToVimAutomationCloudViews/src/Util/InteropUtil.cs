using System;

namespace EvteTo.VimAutomation.Cloud.Views.Util
{
   /// <summary>
   /// Reads the VI server side of cloud objects that mirror VI server objects. The views know no
   /// VI server connection, so the layer that holds those connections sets
   /// <see cref="ViewByRefResolver"/>.
   /// </summary>
   public static class InteropUtil
   {
      /// <summary>
      /// Returns the VI server view of the object a reference points at, with the requested
      /// properties: arguments are the reference, the client of the cloud server and the property
      /// names.
      /// </summary>
      public static Func<VimObjectRef, CloudClient, string[], object> ViewByRefResolver { get; set; }

      /// <summary>
      /// Returns the VI server view of the object <paramref name="vimObjectRef"/> points at.
      /// </summary>
      /// <param name="vimObjectRef">The reference to the VI server object.</param>
      /// <param name="client">The client of the cloud server the reference comes from.</param>
      /// <param name="properties">The properties to read, or null for all.</param>
      /// <returns>The view of the VI server object.</returns>
      /// <exception cref="InvalidOperationException">No resolver is set.</exception>
      public static object GetViewByRef(VimObjectRef vimObjectRef, CloudClient client, string[] properties)
      {
         if (vimObjectRef == null)
         {
            throw new ArgumentNullException("vimObjectRef");
         }
         Func<VimObjectRef, CloudClient, string[], object> resolver = ViewByRefResolver;
         if (resolver == null)
         {
            throw new InvalidOperationException(
               String.Format(Resources.Strings.Views_InteropUtil_GetViewByRef_NoResolver, vimObjectRef.MoRef));
         }
         return resolver(vimObjectRef, client, properties);
      }
   }
}
