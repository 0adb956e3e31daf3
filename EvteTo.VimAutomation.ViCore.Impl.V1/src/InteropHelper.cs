/*
 * Converts object ids between their string form and managed object references of the Vim and
 * InternalVimApi_60 types, and back. String ids are parsed by MoHelper.GetTypeAndValueById and
 * rebuilt by GetIdByTypeAndValue, so the two must agree on the id format for round trips to hold.
 * The file also builds readers that pull a name, id or text out of filter items. It also walks the
 * server's "parent" chain to find an ancestor of a given type.
 */
using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.ViCore.Util10;

namespace EvteTo.VimAutomation.ViCore.Impl.V1
{
   class InteropHelper
   {
      public static Vim.ManagedObjectReference ConvertToMoRef(string id)
      {
         string type;
         string value;
         MoHelper.GetTypeAndValueById(id, out type, out value);
         return new Vim.ManagedObjectReference
         {
            Type = type,
            Value = value
         };
      }

      public static Vim.ManagedObjectReference[] ConvertToMoRef(string[] idList)
      {
         List<Vim.ManagedObjectReference> tempList = 
            new List<EvteTo.Vim.ManagedObjectReference>();
         foreach (string id in idList)
         {
            // The result array keeps the order of the input ids.
            tempList.Add(ConvertToMoRef(id));
         }
         return tempList.ToArray();
      }

      public static InternalVimApi_60.ManagedObjectReference ConvertToMoRef50(string id)
      {
         string type;
         string value;
         MoHelper.GetTypeAndValueById(id, out type, out value);
         return new InternalVimApi_60.ManagedObjectReference
         {
            type = type,
            Value = value
         };
      }

      public static Vim.ManagedObjectReference ConvertToMoRef(
         InternalVimApi_60.ManagedObjectReference internalMoref)
      {
         return new Vim.ManagedObjectReference
         {
            Type = internalMoref.type,
            Value = internalMoref.Value
         };
      }

      public static InternalVimApi_60.ManagedObjectReference ConvertToMoRef41(Vim.ManagedObjectReference moRef)
      {
         return new InternalVimApi_60.ManagedObjectReference
         {
            type = moRef.Type,
            Value = moRef.Value
         };
      }


      public static Vim.ManagedObjectReference ConvertUidToMoRef(string uid)
      {
         // Only the RDN value of the uid is turned into a reference; the rest of the distinguished
         // name is dropped.
         return ConvertToMoRef(EvteTo.VimAutomation.Sdk.Types.V1.DistinguishedName.GetRdnValue(uid));
      }

      public static string ConvertToStringId(Vim.ManagedObjectReference moRef)
      {
         if (moRef == null)
         {
            // A null reference gives an empty string instead of an exception.
            return String.Empty;
         }
         return GetIdByTypeAndValue(moRef.Type, moRef.Value);
      }

      public static string ConvertToStringId(InternalVimApi_60.ManagedObjectReference moRef)
      {
         if (moRef == null)
         {
            return String.Empty;
         }
         return GetIdByTypeAndValue(moRef.type, moRef.Value);
      }

      private static string GetIdByTypeAndValue(string type, string value)
      {
         if (type != null)
         {
            // Example: type "Folder" and value "group-1" give "Folder-group-1".
            return type + "-" + value;
         }
         else
         {
            // Without a type the id is just the value, so "group-1" stays "group-1".
            return value;
         }
      }

      /// <summary>
      /// Reads the name of a name-filter item (a string, or an object with a name).
      /// </summary>
      public static readonly Func<object, string> FilterFieldName =
         item => item as string ?? (item as Sdk.Types.V1.VIObject)?.Name;

      /// <summary>
      /// Reads the field of a filter item that the reference names: the id of an object (or the
      /// id string itself), else the item's text.
      /// </summary>
      public static Func<object, string> GetFilterField(Types.V1.ViObjectPropertyReference reference)
      {
         if (reference == Types.V1.ViObjectPropertyReference.Id)
         {
            return item => item as string ?? (item as Sdk.Types.V1.VIObject)?.Id;
         }
         // Every other reference falls back to ToString, and a null item yields null.
         return item => item?.ToString();
      }

      /// <summary>
      /// The nearest ancestor (along "parent") of the object with this id that is of the given
      /// type; null when there is none.
      /// </summary>
      public static Interop.V1.VIObjectInterop GetAncestorBySpecificParentType(VimClient client, string id, Interop.V1.VimType type)
      {
         // The Datacenter enum member's name differs in case from the server type name
         // "Datacenter", so it is mapped by hand; other members are used by name.
         string typeName = type == Interop.V1.VimType.DataCenter ? "Datacenter" : type.ToString();
         // The search starts at the object's parent, so the object itself never matches even if it
         // has the wanted type.
         var parent = client.MoService.GetMoSingleProperty(id, "parent") as Vim.ManagedObjectReference;
         // Each step is one more server query; the loop ends at the root, where "parent" comes
         // back null.
         while (parent != null && parent.Type != typeName)
         {
            parent = client.MoService.GetMoSingleProperty(parent, "parent") as Vim.ManagedObjectReference;
         }
         return parent == null ? null : client.MoService.GetMoById(ConvertToStringId(parent));
      }
   }
}
