using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Views.Exceptions;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Extension methods of the views: conversion of nested schema objects and the choice of the
   /// view link of an entity.
   /// </summary>
   internal static class ViewExtensions
   {
      private const string ALTERNATE_REL = "alternate";
      private const string USER_MEDIA_TYPE_PREFIX = "application/vnd.evteto.vcloud.";
      private const string ADMIN_MEDIA_TYPE_PREFIX = "application/vnd.evteto.admin.";
      private const string EXTENSION_MEDIA_TYPE_PREFIX = "application/vnd.evteto.admin.vmw";

      /// <summary>
      /// Converts a nested schema object to its view; null gives null.
      /// </summary>
      internal static T ConvertFromSchemaObject<T>(this object schemaObject, CloudClient client) where T : SchemaConvertable
      {
         return SchemaConvertable.ConvertFromSchemaObject<T>(schemaObject, client);
      }

      /// <summary>
      /// Converts a view to the schema object it stands for; null gives null.
      /// </summary>
      internal static T ConvertSingleObjectToSchemaObject<T>(this SchemaConvertable view) where T : class
      {
         return CommonUtils.ConvertSingleObjectToSchemaObject<T>(view);
      }

      /// <summary>
      /// Picks the "alternate" link of the entity that leads to the given view level. With no
      /// level, the highest level the links offer is taken. When the level is not offered and
      /// <paramref name="exactViewLevelOnly"/> is false, the nearest lower level is taken, then the
      /// nearest higher one.
      /// </summary>
      /// <exception cref="CloudException">No link matches.</exception>
      internal static Link ResolveLinkByCloudApiType(this Entity entity, CIViewLevel? viewLevel, bool exactViewLevelOnly)
      {
         Dictionary<CIViewLevel, Link> links = GetAlternateLinksByLevel(entity);
         Link result = null;
         if (viewLevel == null)
         {
            for (CIViewLevel level = CIViewLevel.Extension; level >= CIViewLevel.User && result == null; level--)
            {
               links.TryGetValue(level, out result);
            }
         }
         else if (!links.TryGetValue(viewLevel.Value, out result) && !exactViewLevelOnly)
         {
            for (CIViewLevel level = viewLevel.Value - 1; level >= CIViewLevel.User && result == null; level--)
            {
               links.TryGetValue(level, out result);
            }
            for (CIViewLevel level = viewLevel.Value + 1; level <= CIViewLevel.Extension && result == null; level++)
            {
               links.TryGetValue(level, out result);
            }
         }
         if (result == null)
         {
            throw new EntityNotFoundException(entity.Id, null);
         }
         return result;
      }

      /// <summary>
      /// Picks the "alternate" link of the entity whose media type stands for the given view type
      /// or a type derived from it.
      /// </summary>
      /// <exception cref="CloudException">No link matches.</exception>
      internal static Link ResolveLinkByViewType(this Entity entity, Type viewType)
      {
         if (entity.Link != null)
         {
            foreach (Link link in entity.Link)
            {
               Type linkViewType;
               if (link != null && String.Equals(link.Rel, ALTERNATE_REL, StringComparison.OrdinalIgnoreCase) &&
                   link.Type != null && DataHelper.Instance.MediaTypeToViewTypeMap.TryGetValue(link.Type, out linkViewType) &&
                   viewType.IsAssignableFrom(linkViewType))
               {
                  return link;
               }
            }
         }
         throw new EntityNotFoundException(entity.Id, null);
      }

      private static Dictionary<CIViewLevel, Link> GetAlternateLinksByLevel(Entity entity)
      {
         Dictionary<CIViewLevel, Link> result = new Dictionary<CIViewLevel, Link>();
         if (entity.Link == null)
         {
            return result;
         }
         foreach (Link link in entity.Link)
         {
            if (link == null || link.Type == null || !String.Equals(link.Rel, ALTERNATE_REL, StringComparison.OrdinalIgnoreCase))
            {
               continue;
            }
            CIViewLevel level;
            if (link.Type.StartsWith(EXTENSION_MEDIA_TYPE_PREFIX, StringComparison.OrdinalIgnoreCase))
            {
               level = CIViewLevel.Extension;
            }
            else if (link.Type.StartsWith(ADMIN_MEDIA_TYPE_PREFIX, StringComparison.OrdinalIgnoreCase))
            {
               level = CIViewLevel.Admin;
            }
            else if (link.Type.StartsWith(USER_MEDIA_TYPE_PREFIX, StringComparison.OrdinalIgnoreCase))
            {
               level = CIViewLevel.User;
            }
            else
            {
               continue;
            }
            if (!result.ContainsKey(level))
            {
               result[level] = link;
            }
         }
         return result;
      }
   }
}
