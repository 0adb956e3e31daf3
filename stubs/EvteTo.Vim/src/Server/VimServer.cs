// Stand-in for the VI server (EvteTo.Vim): the server state (inventory, users, sessions, tasks,
// events) and the dispatch of the operations the client binding calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace EvteTo.Vim.Server
{
   /// <summary>
   /// One VI server stand-in per server address (host and port of the service URL). Its inventory
   /// is loaded from the inventory file when a client first calls it, and it starts answering on
   /// its loopback HTTP port (see VimServer.Http.cs). Every operation runs under one lock;
   /// operations are found by name as methods <c>Type_Operation(MoObject self, …)</c> of this
   /// class, looked up for the object's type, then along the view type's base classes.
   /// </summary>
   internal sealed partial class VimServer
   {
      /// <summary>The environment variable that names the inventory file.</summary>
      public const string InventorySetting = "EVTETO_VIM_INVENTORY";

      /// <summary>The inventory file used when the setting is not set, next to the assembly.</summary>
      public const string DefaultInventoryFileName = "VimInventory.xml";

      /// <summary>The cookie that carries the session key.</summary>
      public const string SessionCookieName = "vim_session";

      private static readonly Dictionary<string, VimServer> _servers = new Dictionary<string, VimServer>(StringComparer.OrdinalIgnoreCase);
      private static readonly Dictionary<int, VimServer> _listening = new Dictionary<int, VimServer>();

      /// <summary>Operations that run without a session.</summary>
      private static readonly HashSet<string> _anonymousOperations = new HashSet<string>
      {
         "RetrieveServiceContent", "CurrentTime", "Login", "CloneSession", "Logout"
      };

      private readonly object _lock = new object();
      private readonly Dictionary<string, MoObject> _objects = new Dictionary<string, MoObject>(StringComparer.Ordinal);
      private readonly List<MoObject> _order = new List<MoObject>();
      private readonly Dictionary<string, string> _users = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
      private readonly Dictionary<string, UserSession> _sessions = new Dictionary<string, UserSession>(StringComparer.Ordinal);
      private readonly Dictionary<string, string> _cloneTickets = new Dictionary<string, string>(StringComparer.Ordinal);
      private readonly List<Event> _events = new List<Event>();
      private readonly ServiceContent _content = new ServiceContent();
      private int _nextId = 1000;

      // The session of the call being run, and the session key handed back to the caller.
      private UserSession _callSession;
      private string _callSessionKey;

      private VimServer(string address, int port)
      {
         Address = address;
         InventoryLoader.Load(this, InventoryPath());
         AddAddressSettings();
         StartListener(port);
         AddSrmExtension();
      }

      /// <summary>The host name and port the server answers for.</summary>
      public string Address { get; }

      /// <summary>The path of the inventory file: the setting, else the file next to the assembly.</summary>
      public static string InventoryPath()
      {
         string path = Environment.GetEnvironmentVariable(InventorySetting);
         if (string.IsNullOrEmpty(path))
         {
            path = Path.Combine(Path.GetDirectoryName(typeof(VimServer).Assembly.Location) ?? ".", DefaultInventoryFileName);
         }
         return path;
      }

      /// <summary>
      /// The server stand-in for the host and port of the URL, created (and its listener started)
      /// on first use. A loopback URL on the port of a server's listener names that server; a
      /// loopback URL on another port starts a server listening on that port.
      /// </summary>
      public static VimServer ForUrl(Uri url)
      {
         string address = url.Host + ":" + url.Port;
         lock (_servers)
         {
            VimServer server;
            if (url.IsLoopback && _listening.TryGetValue(url.Port, out server))
            {
               return server;
            }
            if (!_servers.TryGetValue(address, out server))
            {
               server = new VimServer(address, url.IsLoopback ? url.Port : ListenerPort());
               _servers.Add(address, server);
               _listening.Add(server.Port, server);
            }
            return server;
         }
      }

      public ServiceContent Content
      {
         get { return _content; }
      }

      /// <summary>
      /// Runs an operation on a managed object within the session the key names. Login and
      /// logout change the key.
      /// </summary>
      public object Invoke(ref string sessionKey, ManagedObjectReference target, string method, object[] arguments)
      {
         return Invoke(ref sessionKey, target, method, parameters => parameters.Skip(1)
            .Select((p, i) => Reflect.ConvertTo(Reflect.Clone(arguments != null && i < arguments.Length ? arguments[i] : null), p.ParameterType))
            .ToArray());
      }

      /// <summary>
      /// Runs an operation whose arguments are read for its parameters (the parameters after the
      /// object itself) once the operation is found.
      /// </summary>
      public object Invoke(ref string sessionKey, ManagedObjectReference target, string method, Func<ParameterInfo[], object[]> readArguments)
      {
         lock (_lock)
         {
            UserSession session = null;
            if (sessionKey != null)
            {
               _sessions.TryGetValue(sessionKey, out session);
            }
            if (session == null && !_anonymousOperations.Contains(method))
            {
               throw Fault(new NotAuthenticated { Object = target }, "The session is not authenticated.");
            }
            if (session != null)
            {
               session.LastActiveTime = DateTime.UtcNow;
            }
            if (target == null)
            {
               throw Fault(new InvalidArgument { InvalidProperty = "_this" }, "No managed object was given.");
            }
            MoObject self = Find(target);

            MethodInfo operation = FindOperation(self, method);
            if (operation == null)
            {
               throw Fault(new NotSupported(), "The operation " + method + " is not supported on " + self.Type + ".");
            }

            _callSession = session;
            _callSessionKey = sessionKey;
            try
            {
               ParameterInfo[] parameters = operation.GetParameters();
               var values = new object[parameters.Length];
               values[0] = self;
               readArguments(parameters).CopyTo(values, 1);
               object result = operation.Invoke(this, values);
               sessionKey = _callSessionKey;
               return Reflect.Clone(result);
            }
            catch (TargetInvocationException e) when (e.InnerException is VimFaultException)
            {
               throw e.InnerException;
            }
            finally
            {
               _callSession = null;
               _callSessionKey = null;
            }
         }
      }

      /// <summary>
      /// The operation for the object's own type, else for its view type or a base of it.
      /// </summary>
      private MethodInfo FindOperation(MoObject self, string method)
      {
         const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
         MethodInfo own = GetType().GetMethod(self.Type + "_" + method, flags);
         if (own != null)
         {
            return own;
         }
         for (Type t = self.ViewType; t != null && t != typeof(object); t = t.BaseType)
         {
            MethodInfo m = GetType().GetMethod(t.Name + "_" + method, flags);
            if (m != null)
            {
               return m;
            }
         }
         return null;
      }

      #region Objects

      /// <summary>The object a reference names; raises ManagedObjectNotFound when there is none.</summary>
      public MoObject Find(ManagedObjectReference moRef)
      {
         MoObject found = TryFind(moRef);
         if (found == null)
         {
            throw Fault(new ManagedObjectNotFound { Obj = moRef }, "The object " + moRef + " has already been deleted or has not been completely created.");
         }
         return found;
      }

      public MoObject TryFind(ManagedObjectReference moRef)
      {
         MoObject found;
         if (moRef == null || moRef.Value == null || !_objects.TryGetValue(moRef.Value, out found))
         {
            return null;
         }
         return moRef.Type == null || found.IsA(moRef.Type) || ViewBase.GetViewType(moRef.Type) == typeof(ViewBase) ? found : null;
      }

      /// <summary>Adds an object under the given id, or under a new id made of the prefix.</summary>
      public MoObject Add(string type, string value, string idPrefix = null)
      {
         if (value == null)
         {
            do
            {
               value = (idPrefix ?? type.ToLowerInvariant()) + "-" + _nextId++;
            }
            while (_objects.ContainsKey(value));
         }
         var created = new MoObject(type, value);
         _objects.Add(value, created);
         _order.Add(created);
         return created;
      }

      public void Remove(MoObject removed)
      {
         _objects.Remove(removed.Value);
         _order.Remove(removed);
      }

      public IEnumerable<MoObject> Objects
      {
         get { return _order; }
      }

      public IEnumerable<MoObject> OfType(string typeName)
      {
         return _order.Where(o => o.IsA(typeName));
      }

      /// <summary>The objects whose stored property refers to the target.</summary>
      public IEnumerable<MoObject> Referring(string typeName, string property, MoObject target)
      {
         ManagedObjectReference targetRef = target.Ref;
         return OfType(typeName).Where(o => o.Refers(property, targetRef));
      }

      /// <summary>The objects of the subtree under the entity, the entity included.</summary>
      public IEnumerable<MoObject> Subtree(MoObject root)
      {
         var pending = new Queue<MoObject>();
         pending.Enqueue(root);
         while (pending.Count > 0)
         {
            MoObject current = pending.Dequeue();
            yield return current;
            foreach (MoObject child in _order.Where(o => o.Parent != null && o.Parent.Value == current.Value).ToList())
            {
               pending.Enqueue(child);
            }
         }
      }

      /// <summary>The nearest ancestor (or the entity itself) of the given type, or null.</summary>
      public MoObject Ancestor(MoObject entity, string typeName)
      {
         for (MoObject current = entity; current != null; current = TryFind(current.Parent))
         {
            if (current.IsA(typeName))
            {
               return current;
            }
         }
         return null;
      }

      public MoObject Manager(ManagedObjectReference reference)
      {
         return reference == null ? null : TryFind(reference);
      }

      #endregion

      #region Faults, events and tasks

      public static VimFaultException Fault(MethodFault fault, string message)
      {
         fault.FaultMessage = new[] { new LocalizableMessage { Key = fault.GetType().Name, Message = message } };
         return new VimFaultException(fault, message);
      }

      /// <summary>Records an event the event collectors can read.</summary>
      public void LogEvent(string message)
      {
         _events.Add(new Event
         {
            Key = _events.Count + 1,
            ChainId = _events.Count + 1,
            CreatedTime = DateTime.UtcNow,
            UserName = _callSession?.UserName,
            FullFormattedMessage = message
         });
      }

      public List<Event> Events
      {
         get { return _events; }
      }

      /// <summary>
      /// Runs the work of a *_Task operation and returns its task: the task info ends in success
      /// with the work's result, or in error with the fault the work raised.
      /// </summary>
      public ManagedObjectReference RunTask(MoObject entity, string descriptionId, Func<object> work)
      {
         MoObject task = Add("Task", null, "task");
         var info = new TaskInfo
         {
            Key = task.Value,
            Task = task.Ref,
            Name = descriptionId.Substring(descriptionId.LastIndexOf('.') + 1),
            DescriptionId = descriptionId,
            Entity = entity?.Ref,
            EntityName = entity?.Name,
            State = TaskInfoState.running,
            QueueTime = DateTime.UtcNow,
            StartTime = DateTime.UtcNow,
            EventChainId = _events.Count + 1
         };
         task.Props["info"] = info;
         try
         {
            info.Result = work();
            info.State = TaskInfoState.success;
            info.Progress = 100;
            LogEvent("Task " + descriptionId + " completed" + (entity != null ? " on " + entity.Name : string.Empty));
         }
         catch (VimFaultException e)
         {
            info.State = TaskInfoState.error;
            info.Error = new LocalizedMethodFault { Fault = e.Fault, LocalizedMessage = e.Message };
            LogEvent("Task " + descriptionId + " failed: " + e.Message);
         }
         catch (TargetInvocationException e) when (e.InnerException is VimFaultException)
         {
            var fault = (VimFaultException)e.InnerException;
            info.State = TaskInfoState.error;
            info.Error = new LocalizedMethodFault { Fault = fault.Fault, LocalizedMessage = fault.Message };
         }
         info.CompleteTime = DateTime.UtcNow;
         return task.Ref;
      }

      #endregion

      #region Users and sessions

      public void AddUser(string name, string password)
      {
         _users[name] = password ?? string.Empty;
      }

      private bool IsUser(string name, string password)
      {
         return name != null && _users.TryGetValue(name, out string expected) && expected == (password ?? string.Empty);
      }

      private string NewSession(string userName)
      {
         string key = Guid.NewGuid().ToString("N");
         _sessions[key] = new UserSession
         {
            Key = key,
            UserName = userName,
            FullName = userName,
            LoginTime = DateTime.UtcNow,
            LastActiveTime = DateTime.UtcNow,
            Locale = "en"
         };
         return key;
      }

      #endregion
   }
}
