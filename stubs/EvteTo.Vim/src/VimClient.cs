// Stand-in for the VI server and its client binding (EvteTo.Vim): the client of one server.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace EvteTo.Vim
{
   /// <summary>
   /// The client of one VI server: its service content, the SOAP service that carries the calls
   /// and the session cookie, and the view helpers.
   /// </summary>
   public class VimClient
   {
      /// <summary>How often <see cref="WaitForTask"/> reads the task state.</summary>
      private static readonly TimeSpan TaskPollInterval = TimeSpan.FromMilliseconds(100);

      public VimClient()
      {
         VimService = new VimService();
      }

      public ServiceContent ServiceContent { get; protected set; }

      public VimService VimService { get; protected set; }

      /// <summary>The URL of the server's SDK endpoint, as given to <see cref="Connect"/>.</summary>
      public string ServiceUrl { get; protected set; }

      /// <summary>
      /// Points the client at a server and reads its service content. Logging in is done with
      /// the <see cref="SessionManager"/> view of <see cref="ServiceContent"/>.
      /// </summary>
      public ServiceContent Connect(string serviceUrl)
      {
         ServiceUrl = serviceUrl;
         VimService.Url = serviceUrl;
         var serviceInstance = new ServiceInstance(this, new ManagedObjectReference { Type = "ServiceInstance", Value = "ServiceInstance" });
         ServiceContent = serviceInstance.RetrieveServiceContent();
         return ServiceContent;
      }

      /// <summary>
      /// Like <see cref="Connect"/>, for a session that already exists on the server: the session
      /// key is sent as the session cookie.
      /// </summary>
      public ServiceContent LoadSession(string serviceUrl, string sessionKey)
      {
         VimService.CookieContainer.Add(new Uri(serviceUrl), new System.Net.Cookie(Server.VimServer.SessionCookieName, sessionKey, "/"));
         return Connect(serviceUrl);
      }

      /// <summary>Ends the session on the server, if any, and forgets the service content.</summary>
      public void Disconnect()
      {
         if (ServiceContent != null && ServiceContent.SessionManager != null)
         {
            try
            {
               new SessionManager(this, ServiceContent.SessionManager).Logout();
            }
            catch (VimException)
            {
               // Not logged in: nothing to end.
            }
         }
         ServiceContent = null;
      }

      /// <summary>
      /// The view of one managed object with the given properties read (all when null).
      /// </summary>
      public ViewBase GetView(ManagedObjectReference moRef, string[] properties)
      {
         ViewBase view = ViewBase.CreateView(this, moRef);
         view.UpdateViewData(properties);
         return view;
      }

      /// <summary>
      /// The views of the managed objects, in the order given, with the properties read.
      /// </summary>
      public List<ViewBase> GetViews(IList<ManagedObjectReference> moRefs, string[] properties)
      {
         var views = new List<ViewBase>();
         foreach (ManagedObjectReference moRef in moRefs)
         {
            views.Add(GetView(moRef, properties));
         }
         return views;
      }

      /// <summary>
      /// The views of the entities of the given view type found under <paramref name="beginEntity"/>
      /// (the root folder when null) whose properties match the filter: each key is a property
      /// path, each value a regular expression the property's text must match. Null when no
      /// entity matches.
      /// </summary>
      public List<EntityViewBase> FindEntityViews(Type viewType, ManagedObjectReference beginEntity, NameValueCollection filter, string[] properties)
      {
         string typeName = viewType.Name;
         var filterPaths = filter == null ? new string[0] : filter.AllKeys.Where(k => k != null).ToArray();
         var spec = new PropertyFilterSpec
         {
            ObjectSet = new[]
            {
               new ObjectSpec
               {
                  Obj = beginEntity ?? ServiceContent.RootFolder,
                  Skip = false,
                  SelectSet = InventoryTraversal.Build()
               }
            },
            PropSet = new[]
            {
               new PropertySpec { Type = typeName, All = false, PathSet = filterPaths }
            }
         };
         ObjectContent[] found = new PropertyCollector(this, ServiceContent.PropertyCollector).RetrieveProperties(new[] { spec });

         var views = new List<EntityViewBase>();
         foreach (ObjectContent content in found ?? new ObjectContent[0])
         {
            if (!viewType.IsAssignableFrom(ViewBase.GetViewType(content.Obj.Type)) || !Matches(content, filter))
            {
               continue;
            }
            var view = (EntityViewBase)ViewBase.CreateView(this, content.Obj);
            view.UpdateViewData(properties);
            views.Add(view);
         }
         return views.Count == 0 ? null : views;
      }

      /// <summary>
      /// Waits until the task ends; returns its result, or raises <see cref="VimException"/> with
      /// the task's fault when it fails.
      /// </summary>
      public object WaitForTask(ManagedObjectReference task)
      {
         while (true)
         {
            ObjectContent content = RetrieveObject(task, new[] { "info" });
            var info = content?.PropSet?.FirstOrDefault()?.Val as TaskInfo;
            if (info == null)
            {
               throw VimService.CreateException(new ManagedObjectNotFound { Obj = task }, "The task " + task + " was not found.");
            }
            if (info.State == TaskInfoState.success)
            {
               return info.Result;
            }
            if (info.State == TaskInfoState.error)
            {
               MethodFault fault = info.Error?.Fault ?? new SystemError();
               throw VimService.CreateException(fault, info.Error?.LocalizedMessage ?? fault.GetType().Name);
            }
            Thread.Sleep(TaskPollInterval);
         }
      }

      /// <summary>
      /// Reads properties of one object through the property collector (all when paths is null).
      /// </summary>
      internal ObjectContent RetrieveObject(ManagedObjectReference moRef, string[] paths)
      {
         var spec = new PropertyFilterSpec
         {
            ObjectSet = new[] { new ObjectSpec { Obj = moRef, Skip = false } },
            PropSet = new[]
            {
               new PropertySpec { Type = moRef.Type, All = paths == null, PathSet = paths }
            }
         };
         ManagedObjectReference collector = ServiceContent != null ? ServiceContent.PropertyCollector
            : new ManagedObjectReference { Type = "PropertyCollector", Value = "propertyCollector" };
         ObjectContent[] contents = new PropertyCollector(this, collector).RetrieveProperties(new[] { spec });
         return contents != null && contents.Length > 0 ? contents[0] : new ObjectContent { Obj = moRef, PropSet = new DynamicProperty[0] };
      }

      private static bool Matches(ObjectContent content, NameValueCollection filter)
      {
         if (filter == null)
         {
            return true;
         }
         foreach (string key in filter.AllKeys)
         {
            DynamicProperty property = content.PropSet?.FirstOrDefault(p => string.Equals(p.Name, key, StringComparison.OrdinalIgnoreCase));
            string text = property?.Val == null ? string.Empty : property.Val.ToString();
            if (!Regex.IsMatch(text, filter[key], RegexOptions.IgnoreCase))
            {
               return false;
            }
         }
         return true;
      }
   }

   /// <summary>
   /// The client the connection layer creates; it names the SOAP service types it uses so that
   /// their calls can be logged.
   /// </summary>
   public class VimClientImpl : VimClient
   {
      public VimClientImpl()
      {
      }

      public static Type[] GetSupportedVimServiceTypes()
      {
         return new[] { typeof(VimService) };
      }
   }
}
