// Plain stand-in for the VI server (EvteTo.Vim): the query endpoint of its inventory service
// (POST {service}/secure/query). It reads the selection an XQuery makes from its clauses (the id
// lists, the category, the entity, the tags and the object type it names) and answers the result
// set its return clause builds from the service's own categories, tags and attachments.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace EvteTo.Vim.Server
{
   internal sealed partial class VimServer
   {
      private static readonly XNamespace QsNamespace = "urn:evteto:queryservice";

      /// <summary>
      /// The instance id that ends the ids of the service's tags and categories: GLOBAL from API
      /// 6.0 on (the service found through the lookup service), else the directory's instance.
      /// </summary>
      private string InventoryInstance
      {
         get
         {
            return new Version(_content.About.ApiVersion) >= new Version(6, 0) ? "GLOBAL"
               : _serviceEndpoints.First(e => e.Protocol == "inventoryService").InstanceUuid;
         }
      }

      private void AnswerInventoryQuery(HttpListenerContext context)
      {
         string query = new StreamReader(context.Request.InputStream).ReadToEnd();
         var result = new XElement("resultSet", new XAttribute(XNamespace.Xmlns + "qs", QsNamespace));
         lock (_lock)
         {
            string session = RequestCookie(context.Request, InventoryServiceSessionCookieName);
            if (session == null || !_inventorySessions.TryGetValue(session, out string key) || !_sessions.ContainsKey(key))
            {
               WriteText(context, 401, "The session is not authenticated.");
               return;
            }
            result.Add(Query(query));
         }
         context.Response.ContentType = "text/xml; charset=utf-8";
         context.Response.Close(System.Text.Encoding.UTF8.GetBytes(result.ToString(SaveOptions.DisableFormatting)), false);
      }

      private IEnumerable<XElement> Query(string query)
      {
         List<string> tagIds = _tags.Keys.Where(t => query.Contains("'" + QsId(TagType, t, InventoryInstance) + "'")).ToList();
         if (Regex.IsMatch(query, @"return\s+\$entity/@qs:id"))
         {
            // Objects of the named type carrying the listed tags, once per tag.
            string type = Regex.Match(query, @"(?:doc\('/'\)|\$tag\)\])/(\w+)").Groups[1].Value;
            string where = Regex.Match(query, @"\bwhere\s([^\n]*)").Groups[1].Value;
            return tagIds.SelectMany(t => _attachedTags.Where(a => a.Value.Contains(t)).Select(a => TryFind(new ManagedObjectReference { Value = a.Key })))
               .Where(o => o != null && o.IsA(type) && (!query.Contains("[config/template = 'false']") || o.Get<VirtualMachineConfigInfo>("config")?.Template != true)
                  && (where.Length == 0 || Related(o).Any(r => where.Contains("'" + QsId(r.Type, r.Value, _content.About.InstanceUuid) + "'"))))
               .Select(o => new XElement("entity", new XAttribute(QsNamespace + "id", QsId(o.Type, o.Value, _content.About.InstanceUuid))));
         }
         if (query.Contains("<entity id="))
         {
            // Assignments: of one object, of the listed categories, or all.
            Match one = Regex.Match(query, @"let \$doc := /\*\[@qs:id = '([^']*)'\]");
            List<string> categories = Regex.IsMatch(query, @"let \$categoryList") ? _tagCategories.Keys.Where(c => query.Contains("'" + QsId(CategoryType, c, InventoryInstance) + "'")).ToList() : null;
            IEnumerable<MoObject> objects = one.Success ? new[] { ObjectOfQsId(one.Groups[1].Value) }
               : _attachedTags.Where(a => a.Value.Count > 0).Select(a => TryFind(new ManagedObjectReference { Value = a.Key })).Where(o => o != null);
            return objects.Select(o => o == null ? new XElement("entity", new XAttribute("id", ""), new XAttribute("name", ""))
               : new XElement("entity", new XAttribute("id", QsId(o.Type, o.Value, _content.About.InstanceUuid)), new XAttribute("name", o.Name ?? ""),
                  o.IsA("VirtualMachine") ? new XElement("additionalInfo", new XElement("isTemplate", o.Get<VirtualMachineConfigInfo>("config")?.Template == true ? "true" : "false")) : null,
                  (_attachedTags.TryGetValue(o.Value, out List<string> attached) ? attached : new List<string>())
                     .Where(t => categories == null || categories.Contains(_tags[t].Category)).Select(TagElement)))
               .Where(e => one.Success || e.Elements("tag").Any());
         }
         if (query.Contains("for $category in $categories"))
         {
            bool byId = query.Contains("$categoryIdList");
            return _tagCategories.Where(c => !byId || query.Contains("'" + QsId(CategoryType, c.Key, InventoryInstance) + "'"))
               .Select(c => new XElement("category", new XAttribute("id", QsId(CategoryType, c.Key, InventoryInstance)),
                  new XElement("name", c.Value.Name), new XElement("description", c.Value.Description ?? ""), new XElement("cardinality", c.Value.Cardinality == CardinalitySingle ? "single" : "multiple"),
                  new XElement("entityTypes", (c.Value.AssociableEntityType ?? new QName[0]).Select(q => new XElement("entityType",
                     new XElement(XNamespace.Get(InventoryServiceNamespace) + "namespaceURI", q.NamespaceURI), new XElement(XNamespace.Get(InventoryServiceNamespace) + "localPart", q.LocalPart))))));
         }
         if (!query.Contains("<tag id="))
         {
            return Enumerable.Empty<XElement>();
         }
         // Tags: the listed ones, those of one category, or all.
         Match category = Regex.Match(query, @"/is:InventoryServiceCategory\[@qs:id = '([^']*)'\]");
         return _tags.Keys.Where(t => query.Contains("$tagsIdList") ? tagIds.Contains(t)
               : !category.Success || category.Groups[1].Value == QsId(CategoryType, _tags[t].Category, InventoryInstance))
            .Select(TagElement);
      }

      private XElement TagElement(string id)
      {
         TagEntry tag = _tags[id];
         return new XElement("tag", new XAttribute("id", QsId(TagType, id, InventoryInstance)),
            new XElement("category", new XAttribute("id", QsId(CategoryType, tag.Category, InventoryInstance)), new XElement("name", _tagCategories[tag.Category].Name)),
            new XElement("name", tag.Info.Name), new XElement("description", tag.Info.Description ?? ""));
      }

      private static string QsId(string type, string value, string instance)
      {
         return "urn:vmomi:" + type + ":" + value + ":" + instance;
      }

      private MoObject ObjectOfQsId(string qsId)
      {
         string[] parts = qsId.Split(':');
         return parts.Length == 5 && parts[4] == _content.About.InstanceUuid ? TryFind(new ManagedObjectReference { Type = parts[2], Value = parts[3] }) : null;
      }

      /// <summary>The objects a query may relate an object to: its parent, its host and the host's parent, its datastores.</summary>
      private IEnumerable<ManagedObjectReference> Related(MoObject o)
      {
         ManagedObjectReference host = o.Get<VirtualMachineRuntimeInfo>("runtime")?.Host;
         return new[] { o.Parent, host, host == null ? null : TryFind(host)?.Parent }
            .Concat(o.Get<ManagedObjectReference[]>("datastore") ?? new ManagedObjectReference[0]).Where(r => r != null);
      }
   }
}
