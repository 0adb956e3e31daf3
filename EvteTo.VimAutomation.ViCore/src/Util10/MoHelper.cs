using System;
using SdkMoHelper = EvteTo.VimAutomation.Sdk.Util10.MoHelper;
using Vim = EvteTo.Vim;

namespace EvteTo.VimAutomation.ViCore.Util10
{
   /// <summary>
   /// The ids of server objects: "Type-Value" (e.g. "VirtualMachine-vm-42") and the managed object
   /// references of the binding they stand for.
   /// </summary>
   public static class MoHelper
   {
      /// <summary>
      /// Splits an id "Type-Value" at its first '-'. Throws ArgumentException for an id without one.
      /// </summary>
      public static void GetTypeAndValueById(string id, out string type, out string value)
      {
         SdkMoHelper.GetTypeAndValueById(id, out type, out value);
      }

      /// <summary>
      /// The id "Type-Value" of the object of type type with value value.
      /// </summary>
      public static string GetIdByTypeAndValue(string type, string value)
      {
         return SdkMoHelper.GetIdByTypeAndValue(type, value);
      }

      /// <summary>
      /// The managed object reference for the id "Type-Value".
      /// </summary>
      public static Vim.ManagedObjectReference ConvertToViNetMoRef(this string id)
      {
         string type;
         string value;
         GetTypeAndValueById(id, out type, out value);
         return new Vim.ManagedObjectReference
         {
            Type = type,
            Value = value
         };
      }

      /// <summary>
      /// The id "Type-Value" of moRef; an empty string for null.
      /// </summary>
      public static string ConvertToStringId(this Vim.ManagedObjectReference moRef)
      {
         if (moRef == null)
         {
            return String.Empty;
         }
         return GetIdByTypeAndValue(moRef.Type, moRef.Value);
      }
   }
}
