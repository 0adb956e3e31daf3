using System;
using System.Collections.Generic;

namespace EvteTo.VimAutomation.Cloud.Views.Util
{
   /// <summary>
   /// Helpers shared by the views: building operation URLs from hrefs and turning views back into
   /// the schema objects that are sent to the server.
   /// </summary>
   public static class CommonUtils
   {
      /// <summary>
      /// Prefix of the ids that the server hands out, for example "urn:vcloud:vapp:".
      /// </summary>
      private const string URN_PREFIX = "urn:";

      /// <summary>
      /// Builds the address of an operation on the object that <paramref name="href"/> points at.
      /// The "{id}" placeholder of the template is replaced with the last path segment of the
      /// href, and the template is placed under the API root. Example: base "https://h/api/",
      /// href "https://h/api/vdc/12" and template "/vdc/{id}/action/composeVApp" give
      /// "https://h/api/vdc/12/action/composeVApp".
      /// </summary>
      /// <param name="baseAbsoluteUri">The absolute API root, ending in "/api/".</param>
      /// <param name="href">The href of the object the operation applies to.</param>
      /// <param name="operationTemplate">The path of the operation relative to the API root.</param>
      /// <returns>The absolute address of the operation.</returns>
      public static string ComposeOperationHref(string baseAbsoluteUri, string href, string operationTemplate)
      {
         if (href == null)
         {
            throw new ArgumentNullException("href");
         }
         string id = GetLastSegment(href);
         string operation = operationTemplate.Replace("{id}", Uri.EscapeDataString(Uri.UnescapeDataString(id)));
         return BuildUrl(baseAbsoluteUri, operation);
      }

      /// <summary>
      /// Like the three-argument form, for views whose address template can be overridden: the
      /// template <paramref name="metaUriTemplate"/> built from the view's own retrieval address
      /// is used, and <paramref name="operationTemplate"/> only when it is empty.
      /// </summary>
      /// <param name="baseAbsoluteUri">The absolute API root, ending in "/api/".</param>
      /// <param name="href">The href of the object the operation applies to.</param>
      /// <param name="metaUriTemplate">The template built from the view's retrieval address.</param>
      /// <param name="operationTemplate">The default template.</param>
      /// <returns>The absolute address of the operation.</returns>
      public static string ComposeOperationHref(string baseAbsoluteUri, string href, string metaUriTemplate, string operationTemplate)
      {
         return ComposeOperationHref(baseAbsoluteUri, href, String.IsNullOrEmpty(metaUriTemplate) ? operationTemplate : metaUriTemplate);
      }

      /// <summary>
      /// Joins a base address and a relative part with exactly one slash between them. Either
      /// side may already carry the slash.
      /// </summary>
      /// <param name="baseUrl">The base address.</param>
      /// <param name="relativeUrl">The part to append.</param>
      /// <returns>The joined address.</returns>
      public static string BuildUrl(string baseUrl, string relativeUrl)
      {
         if (String.IsNullOrEmpty(relativeUrl))
         {
            return baseUrl;
         }
         if (String.IsNullOrEmpty(baseUrl))
         {
            return relativeUrl;
         }
         return baseUrl.TrimEnd('/') + "/" + relativeUrl.TrimStart('/');
      }

      /// <summary>
      /// Returns the bare id for an id given as a urn. "urn:vcloud:vm:42" gives "42"; a value
      /// without the urn prefix is returned unchanged.
      /// </summary>
      /// <param name="id">A bare id or a urn.</param>
      /// <returns>The bare id.</returns>
      public static string TrimUriUrnPrefix(string id)
      {
         if (id != null && id.StartsWith(URN_PREFIX, StringComparison.OrdinalIgnoreCase))
         {
            return id.Substring(id.LastIndexOf(':') + 1);
         }
         return id;
      }

      /// <summary>
      /// Converts a view into the schema object it stands for. A null view gives null.
      /// </summary>
      /// <typeparam name="TSchema">The schema type expected.</typeparam>
      /// <param name="view">The view to convert.</param>
      /// <returns>The schema object.</returns>
      public static TSchema ConvertSingleObjectToSchemaObject<TSchema>(SchemaConvertable view) where TSchema : class
      {
         if (view == null)
         {
            return null;
         }
         return (TSchema)view.GetSchemaObject();
      }

      /// <summary>
      /// Converts an array of views element by element. A null array gives null, a null element
      /// stays null.
      /// </summary>
      /// <typeparam name="TView">The view type.</typeparam>
      /// <typeparam name="TSchema">The schema type expected.</typeparam>
      /// <param name="views">The views to convert.</param>
      /// <returns>The schema objects.</returns>
      public static TSchema[] ConvertArrayToSchemaObject<TView, TSchema>(IList<TView> views)
         where TView : SchemaConvertable
         where TSchema : class
      {
         if (views == null)
         {
            return null;
         }
         TSchema[] result = new TSchema[views.Count];
         for (int i = 0; i < views.Count; i++)
         {
            result[i] = ConvertSingleObjectToSchemaObject<TSchema>(views[i]);
         }
         return result;
      }

      /// <summary>
      /// Copies every public read/write property of <paramref name="source"/> onto
      /// <paramref name="target"/>. Used by views whose schema type derives from the schema type of
      /// their base view: the base fills its own schema object and the derived view takes over its
      /// values.
      /// </summary>
      /// <param name="source">A schema object of a base type of the target's type.</param>
      /// <param name="target">The schema object to fill.</param>
      public static void CopyProperties(object source, object target)
      {
         if (source == null)
         {
            return;
         }
         if (!source.GetType().IsAssignableFrom(target.GetType()))
         {
            throw new ArgumentException(String.Format("{0} is not a base of {1}.", source.GetType().Name, target.GetType().Name));
         }
         foreach (System.Reflection.PropertyInfo property in source.GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
         {
            if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
            {
               property.SetValue(target, property.GetValue(source));
            }
         }
      }

      private static string GetLastSegment(string href)
      {
         string path = href;
         Uri uri;
         if (Uri.TryCreate(href, UriKind.Absolute, out uri))
         {
            path = uri.AbsolutePath;
         }
         path = path.TrimEnd('/');
         return path.Substring(path.LastIndexOf('/') + 1);
      }
   }
}
