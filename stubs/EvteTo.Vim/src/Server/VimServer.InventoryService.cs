// Stand-in for the VI server (EvteTo.Vim): the inventory service that the server lists in its
// service directory, answered on the server's loopback HTTP port: login with a session ticket of
// the server, and the SOAP operations on tag categories, tags and their attachment to inventory
// objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Xml.Linq;

namespace EvteTo.Vim.Server
{
   internal sealed partial class VimServer
   {
      /// <summary>The cookie that carries an inventory service session.</summary>
      public const string InventoryServiceSessionCookieName = "inventory_session";

      private const string TagManagerType = "InventoryServiceTagManager";
      private const string CategoryType = "InventoryServiceCategory";
      private const string TagType = "InventoryServiceTag";
      private const string CardinalitySingle = "CardinalitySingle";
      private const string CardinalityMany = "CardinalityMany";

      // Inventory service session -> the key of the server session it was opened from; it lasts
      // as long as that session.
      private readonly Dictionary<string, string> _inventorySessions = new Dictionary<string, string>(StringComparer.Ordinal);
      private readonly Dictionary<string, InventoryServiceCategoryInfo> _tagCategories = new Dictionary<string, InventoryServiceCategoryInfo>(StringComparer.Ordinal);
      private readonly Dictionary<string, TagEntry> _tags = new Dictionary<string, TagEntry>(StringComparer.Ordinal);

      // Object id -> the ids of the tags attached to it.
      private readonly Dictionary<string, List<string>> _attachedTags = new Dictionary<string, List<string>>(StringComparer.Ordinal);

      /// <summary>
      /// <c>GET {service}/login?action=loginByTicket&amp;ticket=…</c> opens a session of the
      /// inventory service at that path for the user of the ticket's session (cookie
      /// <see cref="InventoryServiceSessionCookieName"/>); <c>action=logout</c> ends it.
      /// </summary>
      private void AnswerInventoryServiceLogin(HttpListenerContext context)
      {
         HttpListenerRequest request = context.Request;
         string path = request.Url.AbsolutePath;
         string servicePath = path.Substring(0, path.Length - "/login".Length);
         string action = request.QueryString["action"];
         string session = null;
         lock (_lock)
         {
            if (action == "loginByTicket")
            {
               ServiceEndpoint service = _serviceEndpoints.FirstOrDefault(e => e.Url.TrimEnd('/') == servicePath);
               string sessionKey = service == null ? null : UseServiceTicket(request.QueryString["ticket"], service.Key);
               if (sessionKey != null)
               {
                  session = Guid.NewGuid().ToString("N");
                  _inventorySessions[session] = sessionKey;
               }
            }
            else if (action == "logout")
            {
               string ended = RequestCookie(request, InventoryServiceSessionCookieName);
               if (ended == null || !_inventorySessions.Remove(ended))
               {
                  WriteText(context, 401, "No inventory service session to end.");
                  return;
               }
               WriteText(context, 200, "Logged out.");
               return;
            }
            else
            {
               WriteText(context, 400, "Unknown login action '" + action + "'.");
               return;
            }
         }
         if (session == null)
         {
            WriteText(context, 401, "The ticket is not valid for this service.");
            return;
         }
         context.Response.AppendHeader("Set-Cookie", InventoryServiceSessionCookieName + "=" + session + "; Path=" + servicePath + "/");
         WriteText(context, 200, "Logged in.");
      }

      /// <summary>
      /// Runs an inventory service operation, a method <c>InventoryService_Operation(_this, …)</c>
      /// of this class whose other parameters are named as the operation's, within the session of
      /// the request's cookie.
      /// </summary>
      private void AnswerInventoryService(HttpListenerContext context, XElement operation)
      {
         XNamespace ns = operation.Name.Namespace;
         string session = RequestCookie(context.Request, InventoryServiceSessionCookieName);
         var target = (ManagedObjectReference)SoapXml.Read(SoapXml.Parameter(operation, "_this"), typeof(ManagedObjectReference));
         MethodInfo method = GetType().GetMethod("InventoryService_" + operation.Name.LocalName, BindingFlags.Instance | BindingFlags.NonPublic);
         object result = null;
         InventoryServiceFault fault = null;
         lock (_lock)
         {
            try
            {
               string sessionKey;
               if (session == null || !_inventorySessions.TryGetValue(session, out sessionKey) || !_sessions.ContainsKey(sessionKey))
               {
                  throw new InventoryServiceFault("InventoryServiceNotAuthenticatedFault", "The session is not authenticated.");
               }
               if (method == null)
               {
                  throw new InventoryServiceFault("RuntimeFault", "The operation " + operation.Name.LocalName + " is not supported.");
               }
               _callSession = _sessions[sessionKey];
               ParameterInfo[] parameters = method.GetParameters();
               object[] arguments = parameters.Select((p, i) => i == 0 ? target : SoapXml.Read(SoapXml.Parameter(operation, p.Name), p.ParameterType)).ToArray();
               result = method.Invoke(this, arguments);
            }
            catch (TargetInvocationException e) when (e.InnerException is InventoryServiceFault)
            {
               fault = (InventoryServiceFault)e.InnerException;
            }
            catch (InventoryServiceFault e)
            {
               fault = e;
            }
            finally
            {
               _callSession = null;
            }
         }
         if (fault != null)
         {
            WriteSoap(context, 500, SoapXml.Fault(false, fault.Message, ns, fault.Type, null));
            return;
         }
         WriteSoap(context, 200, SoapXml.Envelope(new XElement(ns + (operation.Name.LocalName + "Response"), SoapXml.Write(ns + "returnval", result))));
      }

      #region Categories

      private object InventoryService_CreateInventoryServiceCategory(ManagedObjectReference _this, InventoryServiceCategoryInfo info)
      {
         CheckTagManager(_this);
         CheckCategoryInfo(info, null);
         string id = "category-" + _nextId++;
         _tagCategories[id] = info;
         LogEvent("Created tag category " + info.Name);
         return new ManagedObjectReference { Type = CategoryType, Value = id };
      }

      /// <summary>
      /// Replaces name, description, cardinality and entity types of the category; the tags
      /// already attached must fit the new cardinality and entity types.
      /// </summary>
      private object InventoryService_UpdateInventoryServiceCategoryDescription(ManagedObjectReference _this, InventoryServiceCategoryInfo newInfo)
      {
         string id = CategoryId(_this);
         CheckCategoryInfo(newInfo, id);
         foreach (KeyValuePair<string, List<string>> attached in _attachedTags)
         {
            List<string> inCategory = attached.Value.Where(t => _tags[t].Category == id).ToList();
            if (inCategory.Count > 1 && newInfo.Cardinality == CardinalitySingle)
            {
               throw new InventoryServiceFault("InventoryServiceInvalidConfigurationFault", "An object has more than one tag of the category " + newInfo.Name + ".");
            }
            MoObject entity = TryFind(new ManagedObjectReference { Value = attached.Key });
            if (inCategory.Count > 0 && entity != null && !Associable(newInfo, entity))
            {
               throw new InventoryServiceFault("InventoryServiceInvalidConfigurationFault", "Tags of the category " + newInfo.Name + " are attached to " + entity.Type + " objects.");
            }
         }
         _tagCategories[id] = newInfo;
         LogEvent("Updated tag category " + newInfo.Name);
         return null;
      }

      /// <summary>Deletes the category with its tags.</summary>
      private object InventoryService_DeleteInventoryServiceCategory(ManagedObjectReference _this)
      {
         string id = CategoryId(_this);
         foreach (string tag in _tags.Where(t => t.Value.Category == id).Select(t => t.Key).ToList())
         {
            RemoveTag(tag);
         }
         LogEvent("Deleted tag category " + _tagCategories[id].Name);
         _tagCategories.Remove(id);
         return null;
      }

      private void CheckCategoryInfo(InventoryServiceCategoryInfo info, string except)
      {
         if (info == null || string.IsNullOrEmpty(info.Name))
         {
            throw new InventoryServiceFault("InvalidArgument", "A category name is required.");
         }
         if (info.Cardinality != CardinalitySingle && info.Cardinality != CardinalityMany)
         {
            throw new InventoryServiceFault("InvalidArgument", "The cardinality '" + info.Cardinality + "' is not valid.");
         }
         if (_tagCategories.Any(c => c.Key != except && string.Equals(c.Value.Name, info.Name, StringComparison.OrdinalIgnoreCase)))
         {
            throw new InventoryServiceFault("InventoryServiceAlreadyExistsFault", "The category " + info.Name + " already exists.");
         }
      }

      private string CategoryId(ManagedObjectReference category)
      {
         if (category == null || category.Type != CategoryType || !_tagCategories.ContainsKey(category.Value ?? string.Empty))
         {
            throw new InventoryServiceFault("ManagedObjectNotFound", "The category " + category?.Value + " was not found.");
         }
         return category.Value;
      }

      private static bool Associable(InventoryServiceCategoryInfo category, MoObject entity)
      {
         return category.AssociableEntityType == null || category.AssociableEntityType.Length == 0
            || category.AssociableEntityType.Any(t => t != null && entity.IsA(t.LocalPart));
      }

      #endregion

      #region Tags

      private object InventoryService_CreateInventoryServiceTag(ManagedObjectReference _this, InventoryServiceTagInfo info)
      {
         string category = CategoryId(_this);
         CheckTagInfo(info, category, null);
         string id = "tag-" + _nextId++;
         _tags[id] = new TagEntry { Category = category, Info = info };
         LogEvent("Created tag " + info.Name + " in category " + _tagCategories[category].Name);
         return new ManagedObjectReference { Type = TagType, Value = id };
      }

      private object InventoryService_UpdateInventoryServiceTagInfo(ManagedObjectReference _this, InventoryServiceTagInfo newInfo)
      {
         string id = TagId(_this);
         CheckTagInfo(newInfo, _tags[id].Category, id);
         _tags[id].Info = newInfo;
         LogEvent("Updated tag " + newInfo.Name);
         return null;
      }

      private object InventoryService_DeleteInventoryServiceTag(ManagedObjectReference _this)
      {
         RemoveTag(TagId(_this));
         return null;
      }

      private void RemoveTag(string id)
      {
         foreach (List<string> attached in _attachedTags.Values)
         {
            attached.Remove(id);
         }
         LogEvent("Deleted tag " + _tags[id].Info.Name);
         _tags.Remove(id);
      }

      private void CheckTagInfo(InventoryServiceTagInfo info, string category, string except)
      {
         if (info == null || string.IsNullOrEmpty(info.Name))
         {
            throw new InventoryServiceFault("InvalidArgument", "A tag name is required.");
         }
         if (_tags.Any(t => t.Key != except && t.Value.Category == category && string.Equals(t.Value.Info.Name, info.Name, StringComparison.OrdinalIgnoreCase)))
         {
            throw new InventoryServiceFault("InventoryServiceAlreadyExistsFault", "The tag " + info.Name + " already exists in the category " + _tagCategories[category].Name + ".");
         }
      }

      private string TagId(ManagedObjectReference tag)
      {
         if (tag == null || tag.Type != TagType || !_tags.ContainsKey(tag.Value ?? string.Empty))
         {
            throw new InventoryServiceFault("ManagedObjectNotFound", "The tag " + tag?.Value + " was not found.");
         }
         return tag.Value;
      }

      #endregion

      #region Tag attachment

      /// <summary>
      /// Attaches the tags to the object: each tag's category must admit the object's type, and a
      /// category of single cardinality admits one tag per object.
      /// </summary>
      private object InventoryService_AttachInventoryServiceTagsToObject(ManagedObjectReference _this, string @object, ManagedObjectReference[] tag)
      {
         CheckTagManager(_this);
         MoObject entity = ObjectOfUri(@object);
         List<string> ids = (tag ?? new ManagedObjectReference[0]).Select(TagId).Distinct().ToList();
         List<string> attached;
         if (!_attachedTags.TryGetValue(entity.Value, out attached))
         {
            attached = new List<string>();
         }
         foreach (string id in ids)
         {
            InventoryServiceCategoryInfo category = _tagCategories[_tags[id].Category];
            if (!Associable(category, entity))
            {
               throw new InventoryServiceFault("InventoryServiceInvalidTagAssociationFault", "Tags of the category " + category.Name + " cannot be attached to " + entity.Type + " objects.");
            }
            if (category.Cardinality == CardinalitySingle
               && attached.Concat(ids).Distinct().Count(t => _tags[t].Category == _tags[id].Category) > 1)
            {
               throw new InventoryServiceFault("InventoryServiceInvalidTagAssociationFault", "The category " + category.Name + " admits one tag per object.");
            }
         }
         _attachedTags[entity.Value] = attached.Union(ids).ToList();
         foreach (string id in ids.Except(attached))
         {
            LogEvent("Attached tag " + _tags[id].Info.Name + " to " + entity.Name);
         }
         return null;
      }

      private object InventoryService_DetachInventoryServiceTagsFromObject(ManagedObjectReference _this, string @object, ManagedObjectReference[] tag)
      {
         CheckTagManager(_this);
         MoObject entity = ObjectOfUri(@object);
         List<string> attached;
         foreach (string id in (tag ?? new ManagedObjectReference[0]).Select(TagId).ToList())
         {
            if (_attachedTags.TryGetValue(entity.Value, out attached) && attached.Remove(id))
            {
               LogEvent("Detached tag " + _tags[id].Info.Name + " from " + entity.Name);
            }
         }
         return null;
      }

      private void CheckTagManager(ManagedObjectReference tagManager)
      {
         if (tagManager == null || tagManager.Type != TagManagerType)
         {
            throw new InventoryServiceFault("ManagedObjectNotFound", "The tag manager " + tagManager?.Value + " was not found.");
         }
      }

      /// <summary>
      /// The inventory object an object URI names: "prefix:kind:Type:value:server-uuid", where
      /// the uuid is the instance uuid of this server.
      /// </summary>
      private MoObject ObjectOfUri(string uri)
      {
         string[] parts = (uri ?? string.Empty).Split(':');
         MoObject entity = parts.Length == 5 && string.Equals(parts[4], _content.About?.InstanceUuid, StringComparison.OrdinalIgnoreCase)
            ? TryFind(new ManagedObjectReference { Type = parts[2], Value = parts[3] })
            : null;
         if (entity == null)
         {
            throw new InventoryServiceFault("InventoryServiceURINotFoundFault", "The object " + uri + " was not found.");
         }
         return entity;
      }

      #endregion

      /// <summary>A tag: its category and its name and description.</summary>
      private sealed class TagEntry
      {
         public string Category;
         public InventoryServiceTagInfo Info;
      }

      /// <summary>A fault of the inventory service: its type in the service's namespace.</summary>
      private sealed class InventoryServiceFault : Exception
      {
         public InventoryServiceFault(string type, string message)
            : base(message)
         {
            Type = type;
         }

         public string Type { get; }
      }
   }

   /// <summary>Data object <c>InventoryServiceCategoryInfo</c> of the inventory service.</summary>
   internal sealed class InventoryServiceCategoryInfo
   {
      public string Name { get; set; }
      public string Description { get; set; }
      public string Cardinality { get; set; }
      public QName[] AssociableEntityType { get; set; }
   }

   /// <summary>Data object <c>InventoryServiceTagInfo</c> of the inventory service.</summary>
   internal sealed class InventoryServiceTagInfo
   {
      public string Name { get; set; }
      public string Description { get; set; }
   }

   /// <summary>Data object <c>QName</c> of the inventory service: a type name in a namespace.</summary>
   internal sealed class QName
   {
      public string NamespaceURI { get; set; }
      public string LocalPart { get; set; }
   }
}
