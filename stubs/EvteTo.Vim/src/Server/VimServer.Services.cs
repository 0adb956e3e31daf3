// Stand-in for the VI server (EvteTo.Vim): service operations (sessions, custom fields, roles and
// permissions, events, options, extensions, host profiles, distributed switches, guest
// authentication).
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvteTo.Vim.Server
{
   internal sealed partial class VimServer
   {
      private readonly List<Permission> _permissions = new List<Permission>();
      private readonly Dictionary<string, int> _collectorPosition = new Dictionary<string, int>(StringComparer.Ordinal);
      private readonly Dictionary<long, MoObject> _guestChallenges = new Dictionary<long, MoObject>();

      #region ServiceInstance and SessionManager

      private object ServiceInstance_RetrieveServiceContent(MoObject self)
      {
         return _content;
      }

      private object ServiceInstance_CurrentTime(MoObject self)
      {
         return DateTime.UtcNow;
      }

      private object SessionManager_Login(MoObject self, string userName, string password, string locale)
      {
         if (!IsUser(userName, password))
         {
            throw Fault(new InvalidLogin(), "Cannot complete login due to an incorrect user name or password.");
         }
         if (_callSessionKey != null)
         {
            _sessions.Remove(_callSessionKey);
         }
         _callSessionKey = NewSession(userName);
         _callSession = _sessions[_callSessionKey];
         if (locale != null)
         {
            _callSession.Locale = locale;
         }
         LogEvent("User " + userName + " logged in");
         return _callSession;
      }

      private object SessionManager_Logout(MoObject self)
      {
         if (_callSessionKey != null && _sessions.Remove(_callSessionKey))
         {
            LogEvent("User " + _callSession?.UserName + " logged out");
         }
         _callSessionKey = null;
         _callSession = null;
         return null;
      }

      private object SessionManager_AcquireCloneTicket(MoObject self)
      {
         string ticket = "cst-" + Guid.NewGuid().ToString("N");
         _cloneTickets[ticket] = _callSession.UserName;
         return ticket;
      }

      private object SessionManager_CloneSession(MoObject self, string cloneTicket)
      {
         string userName;
         if (cloneTicket == null || !_cloneTickets.TryGetValue(cloneTicket, out userName))
         {
            throw Fault(new InvalidLogin(), "The clone ticket is not valid.");
         }
         _cloneTickets.Remove(cloneTicket);
         _callSessionKey = NewSession(userName);
         _callSession = _sessions[_callSessionKey];
         return _callSession;
      }

      #endregion

      #region Custom fields

      private CustomFieldDef[] Fields(MoObject self)
      {
         return self.Get<CustomFieldDef[]>("field") ?? new CustomFieldDef[0];
      }

      private CustomFieldDef FindField(MoObject self, int key)
      {
         CustomFieldDef field = Fields(self).FirstOrDefault(f => f.Key == key);
         if (field == null)
         {
            throw Fault(new InvalidArgument { InvalidProperty = "key" }, "The custom field " + key + " was not found.");
         }
         return field;
      }

      private object CustomFieldsManager_AddCustomFieldDef(MoObject self, string name, string moType, PrivilegePolicyDef fieldDefPolicy, PrivilegePolicyDef fieldPolicy)
      {
         if (string.IsNullOrEmpty(name))
         {
            throw Fault(new InvalidArgument { InvalidProperty = "name" }, "A field name is required.");
         }
         if (Fields(self).Any(f => f.Name == name && (f.ManagedObjectType == null || moType == null || f.ManagedObjectType == moType)))
         {
            throw Fault(new DuplicateName { Name = name, Object = self.Ref }, "The custom field " + name + " already exists.");
         }
         var field = new CustomFieldDef
         {
            Key = Fields(self).Select(f => f.Key).DefaultIfEmpty(100).Max() + 1,
            Name = name,
            ManagedObjectType = moType,
            Type = "string"
         };
         self.Props["field"] = Append(Fields(self), field);
         LogEvent("Added custom field " + name);
         return field;
      }

      private object CustomFieldsManager_RemoveCustomFieldDef(MoObject self, int key)
      {
         CustomFieldDef field = FindField(self, key);
         self.Props["field"] = Fields(self).Where(f => f != field).ToArray();
         foreach (MoObject entity in _order)
         {
            var values = entity.Get<CustomFieldValue[]>("customValue");
            if (values != null)
            {
               entity.Props["customValue"] = values.Where(v => v.Key != key).ToArray();
            }
         }
         LogEvent("Removed custom field " + field.Name);
         return null;
      }

      private object CustomFieldsManager_RenameCustomFieldDef(MoObject self, int key, string name)
      {
         CustomFieldDef field = FindField(self, key);
         if (Fields(self).Any(f => f != field && f.Name == name && (f.ManagedObjectType == null || field.ManagedObjectType == null || f.ManagedObjectType == field.ManagedObjectType)))
         {
            throw Fault(new DuplicateName { Name = name, Object = self.Ref }, "The custom field " + name + " already exists.");
         }
         field.Name = name;
         return null;
      }

      private object CustomFieldsManager_SetField(MoObject self, ManagedObjectReference entity, int key, string value)
      {
         CustomFieldDef field = FindField(self, key);
         MoObject target = Find(entity);
         if (field.ManagedObjectType != null && !target.IsA(field.ManagedObjectType))
         {
            throw Fault(new InvalidArgument { InvalidProperty = "entity" }, "The field " + field.Name + " does not apply to " + target.Type + ".");
         }
         var values = (target.Get<CustomFieldValue[]>("customValue") ?? new CustomFieldValue[0]).Where(v => v.Key != key);
         target.Props["customValue"] = values.Concat(new CustomFieldValue[] { new CustomFieldStringValue { Key = key, Value = value ?? string.Empty } }).ToArray();
         return null;
      }

      #endregion

      #region Roles and permissions

      private AuthorizationRole[] Roles(MoObject self)
      {
         return self.Get<AuthorizationRole[]>("roleList") ?? new AuthorizationRole[0];
      }

      private AuthorizationRole FindRole(MoObject self, int roleId)
      {
         AuthorizationRole role = Roles(self).FirstOrDefault(r => r.RoleId == roleId);
         if (role == null)
         {
            throw Fault(new NotFound(), "The role " + roleId + " was not found.");
         }
         return role;
      }

      private void CheckPrivileges(MoObject self, string[] privIds)
      {
         var known = self.Get<AuthorizationPrivilege[]>("privilegeList");
         foreach (string id in privIds ?? new string[0])
         {
            if (known != null && !known.Any(p => p.PrivId == id))
            {
               throw Fault(new InvalidArgument { InvalidProperty = "privIds" }, "The privilege " + id + " does not exist.");
            }
         }
      }

      private object AuthorizationManager_AddAuthorizationRole(MoObject self, string name, string[] privIds)
      {
         if (Roles(self).Any(r => string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase)))
         {
            throw Fault(new AlreadyExists { Name = name }, "The role " + name + " already exists.");
         }
         CheckPrivileges(self, privIds);
         int id = Roles(self).Select(r => r.RoleId).DefaultIfEmpty(0).Max() + 1;
         string[] privileges = new[] { "System.Anonymous", "System.View", "System.Read" }.Concat(privIds ?? new string[0]).Distinct().ToArray();
         self.Props["roleList"] = Append(Roles(self), new AuthorizationRole { RoleId = id, Name = name, Privilege = privileges, System = false, Info = new Description { Label = name, Summary = name } });
         LogEvent("Added role " + name);
         return id;
      }

      private object AuthorizationManager_RemoveAuthorizationRole(MoObject self, int roleId, bool failIfUsed)
      {
         AuthorizationRole role = FindRole(self, roleId);
         if (role.System)
         {
            throw Fault(new InvalidArgument { InvalidProperty = "roleId" }, "The system role " + role.Name + " cannot be removed.");
         }
         if (failIfUsed && _permissions.Any(p => p.RoleId == roleId))
         {
            throw Fault(new ResourceInUse { Type = "AuthorizationRole", Name = role.Name }, "The role " + role.Name + " is in use.");
         }
         _permissions.RemoveAll(p => p.RoleId == roleId);
         self.Props["roleList"] = Roles(self).Where(r => r != role).ToArray();
         LogEvent("Removed role " + role.Name);
         return null;
      }

      private object AuthorizationManager_UpdateAuthorizationRole(MoObject self, int roleId, string newName, string[] privIds)
      {
         AuthorizationRole role = FindRole(self, roleId);
         if (role.System)
         {
            throw Fault(new InvalidArgument { InvalidProperty = "roleId" }, "The system role " + role.Name + " cannot be changed.");
         }
         if (!string.IsNullOrEmpty(newName) && newName != role.Name)
         {
            if (Roles(self).Any(r => r != role && string.Equals(r.Name, newName, StringComparison.OrdinalIgnoreCase)))
            {
               throw Fault(new AlreadyExists { Name = newName }, "The role " + newName + " already exists.");
            }
            role.Name = newName;
            if (role.Info != null)
            {
               role.Info.Label = newName;
            }
         }
         if (privIds != null)
         {
            CheckPrivileges(self, privIds);
            role.Privilege = new[] { "System.Anonymous", "System.View", "System.Read" }.Concat(privIds).Distinct().ToArray();
         }
         return null;
      }

      private object AuthorizationManager_SetEntityPermissions(MoObject self, ManagedObjectReference entity, Permission[] permission)
      {
         MoObject target = Find(entity);
         foreach (Permission p in permission ?? new Permission[0])
         {
            FindRole(self, p.RoleId);
            if (string.IsNullOrEmpty(p.Principal))
            {
               throw Fault(new InvalidArgument { InvalidProperty = "principal" }, "A principal is required.");
            }
            _permissions.RemoveAll(x => x.Entity.Value == target.Value && string.Equals(x.Principal, p.Principal, StringComparison.OrdinalIgnoreCase) && x.Group == p.Group);
            p.Entity = target.Ref;
            _permissions.Add(p);
            LogEvent("Set permission for " + p.Principal + " on " + target.Name);
         }
         return null;
      }

      private object AuthorizationManager_RemoveEntityPermission(MoObject self, ManagedObjectReference entity, string user, bool isGroup)
      {
         MoObject target = Find(entity);
         if (_permissions.RemoveAll(x => x.Entity.Value == target.Value && string.Equals(x.Principal, user, StringComparison.OrdinalIgnoreCase) && x.Group == isGroup) == 0)
         {
            throw Fault(new NotFound(), "No permission for " + user + " is set on " + target.Name + ".");
         }
         LogEvent("Removed permission for " + user + " on " + target.Name);
         return null;
      }

      private object AuthorizationManager_RetrieveAllPermissions(MoObject self)
      {
         return _permissions.Where(p => TryFind(p.Entity) != null).ToArray();
      }

      private object AuthorizationManager_RetrieveEntityPermissions(MoObject self, ManagedObjectReference entity, bool inherited)
      {
         MoObject target = Find(entity);
         var result = _permissions.Where(p => p.Entity.Value == target.Value).ToList();
         if (inherited)
         {
            for (MoObject parent = TryFind(target.Parent); parent != null; parent = TryFind(parent.Parent))
            {
               result.AddRange(_permissions.Where(p => p.Entity.Value == parent.Value && p.Propagate));
            }
         }
         return result.ToArray();
      }

      #endregion

      #region Events

      private object EventManager_CreateCollectorForEvents(MoObject self, EventFilterSpec filter)
      {
         MoObject collector = Add("EventHistoryCollector", null, "session[" + (_callSession?.Key ?? "none").Substring(0, 8) + "]event");
         collector.Props["filter"] = filter ?? new EventFilterSpec();
         collector.Props["pageSize"] = 10;
         _collectorPosition[collector.Value] = -1;
         return collector.Ref;
      }

      /// <summary>The events the collector's filter admits, oldest first.</summary>
      private List<Event> CollectorEvents(MoObject collector)
      {
         var filter = collector.Get<EventFilterSpec>("filter") ?? new EventFilterSpec();
         return _events.Where(e =>
            (filter.Time == null || ((filter.Time.BeginTime == null || e.CreatedTime >= filter.Time.BeginTime) && (filter.Time.EndTime == null || e.CreatedTime <= filter.Time.EndTime)))
            && (filter.UserName?.UserList == null || filter.UserName.UserList.Length == 0 || filter.UserName.UserList.Contains(e.UserName, StringComparer.OrdinalIgnoreCase)))
            .ToList();
      }

      private int PageSize(MoObject collector)
      {
         return collector.Props.TryGetValue("pageSize", out object size) ? (int)size : 10;
      }

      /// <summary>The newest page of events, newest first.</summary>
      private object CollectorLatestPage(MoObject collector)
      {
         List<Event> events = CollectorEvents(collector);
         return events.Skip(Math.Max(0, events.Count - PageSize(collector))).Reverse().ToArray();
      }

      /// <summary>The position just before the latest page.</summary>
      private object EventHistoryCollector_ResetCollector(MoObject self)
      {
         _collectorPosition[self.Value] = Math.Max(0, CollectorEvents(self).Count - PageSize(self));
         return null;
      }

      private object EventHistoryCollector_RewindCollector(MoObject self)
      {
         _collectorPosition[self.Value] = 0;
         return null;
      }

      private object EventHistoryCollector_SetCollectorPageSize(MoObject self, int maxCount)
      {
         if (maxCount < 0)
         {
            throw Fault(new InvalidArgument { InvalidProperty = "maxCount" }, "The page size cannot be negative.");
         }
         self.Props["pageSize"] = maxCount;
         return null;
      }

      /// <summary>Events older than the position, newest first; the position moves back past them.</summary>
      private object EventHistoryCollector_ReadPreviousEvents(MoObject self, int maxCount)
      {
         List<Event> events = CollectorEvents(self);
         int position = _collectorPosition.TryGetValue(self.Value, out int p) && p >= 0 ? Math.Min(p, events.Count) : events.Count;
         int start = Math.Max(0, position - maxCount);
         _collectorPosition[self.Value] = start;
         Event[] page = events.Skip(start).Take(position - start).Reverse().ToArray();
         return page.Length == 0 ? null : page;
      }

      private object EventHistoryCollector_ReadNextEvents(MoObject self, int maxCount)
      {
         List<Event> events = CollectorEvents(self);
         int position = _collectorPosition.TryGetValue(self.Value, out int p) && p >= 0 ? p : events.Count;
         Event[] page = events.Skip(position).Take(maxCount).ToArray();
         _collectorPosition[self.Value] = position + page.Length;
         return page.Length == 0 ? null : page;
      }

      private object EventHistoryCollector_DestroyCollector(MoObject self)
      {
         _collectorPosition.Remove(self.Value);
         Remove(self);
         return null;
      }

      #endregion

      #region Options, extensions, profiles

      private object OptionManager_QueryOptions(MoObject self, string name)
      {
         var settings = self.Get<OptionValue[]>("setting") ?? new OptionValue[0];
         OptionValue[] found = string.IsNullOrEmpty(name) ? settings
            : name.EndsWith(".", StringComparison.Ordinal) ? settings.Where(s => s.Key.StartsWith(name, StringComparison.Ordinal)).ToArray()
            : settings.Where(s => s.Key == name).ToArray();
         if (found.Length == 0 && !string.IsNullOrEmpty(name))
         {
            throw Fault(new InvalidName { Name = name }, "The option " + name + " does not exist.");
         }
         // Reading this key also registers this server under the host of the STS address, while
         // the VI server's QueryOptions only reads settings.
         if (Uri.TryCreate(found.FirstOrDefault(s => s.Key == "config.vpxd.sso.sts.uri")?.Value as string, UriKind.Absolute, out Uri sts))
         {
            lock (_servers)
            {
               _lookupServers[sts.Host] = this;
            }
         }
         return found;
      }

      private object OptionManager_UpdateOptions(MoObject self, OptionValue[] changedValue)
      {
         var settings = (self.Get<OptionValue[]>("setting") ?? new OptionValue[0]).ToList();
         foreach (OptionValue change in changedValue ?? new OptionValue[0])
         {
            settings.RemoveAll(s => s.Key == change.Key);
            settings.Add(change);
         }
         self.Props["setting"] = settings.ToArray();
         return null;
      }

      private object ExtensionManager_FindExtension(MoObject self, string extensionKey)
      {
         return (self.Get<Extension[]>("extensionList") ?? new Extension[0]).FirstOrDefault(e => e.Key == extensionKey);
      }

      private object HostProfileManager_CreateProfile(MoObject self, ProfileCreateSpec createSpec)
      {
         if (createSpec == null || string.IsNullOrEmpty(createSpec.Name))
         {
            throw Fault(new InvalidArgument { InvalidProperty = "createSpec.name" }, "A profile name is required.");
         }
         if (OfType("HostProfile").Any(p => p.Name == createSpec.Name))
         {
            throw Fault(new DuplicateName { Name = createSpec.Name }, "The profile " + createSpec.Name + " already exists.");
         }
         MoObject profile = Add("HostProfile", null, "hostprofile");
         profile.Name = createSpec.Name;
         profile.Props["annotation"] = createSpec.Annotation;
         profile.Props["enabled"] = createSpec.Enabled ?? true;
         profile.Props["entity"] = new ManagedObjectReference[0];
         // Only the reference host is recorded and no configuration is taken from it, while the VI
         // server builds the profile from that host.
         if (createSpec is HostProfileHostBasedConfigSpec hostBased && hostBased.Host != null)
         {
            profile.Props["referenceHost"] = Find(hostBased.Host).Ref;
         }
         LogEvent("Created host profile " + createSpec.Name);
         return profile.Ref;
      }

      private object HostProfile_DestroyProfile(MoObject self)
      {
         Remove(self);
         LogEvent("Removed host profile " + self.Name);
         return null;
      }

      private object HostProfile_UpdateHostProfile(MoObject self, HostProfileConfigSpec config)
      {
         if (config == null)
         {
            throw Fault(new InvalidArgument { InvalidProperty = "config" }, "A profile spec is required.");
         }
         if (!string.IsNullOrEmpty(config.Name) && config.Name != self.Name)
         {
            if (OfType("HostProfile").Any(p => p != self && p.Name == config.Name))
            {
               throw Fault(new DuplicateName { Name = config.Name }, "The profile " + config.Name + " already exists.");
            }
            self.Name = config.Name;
         }
         if (config.Annotation != null)
         {
            self.Props["annotation"] = config.Annotation;
         }
         if (config.Enabled.HasValue)
         {
            self.Props["enabled"] = config.Enabled.Value;
         }
         return null;
      }

      private object HostProfile_UpdateReferenceHost(MoObject self, ManagedObjectReference host)
      {
         self.Props["referenceHost"] = host == null ? null : Find(host).Ref;
         return null;
      }

      #endregion

      #region Distributed switches

      /// <summary>
      /// The ports of a switch: each port group's ports in turn, keyed by a running number kept per port; a
      /// port is connected when a virtual machine NIC or a host NIC is bound to its key.
      /// </summary>
      private List<DistributedVirtualPort> Ports(MoObject dvs)
      {
         string uuid = dvs.Get<string>("uuid");
         var connected = new Dictionary<string, DistributedVirtualSwitchPortConnectee>();
         foreach (MoObject vm in OfType("VirtualMachine"))
         {
            foreach (VirtualDevice device in vm.Get<VirtualMachineConfigInfo>("config")?.Hardware?.Device ?? new VirtualDevice[0])
            {
               var port = (device.Backing as VirtualEthernetCardDistributedVirtualPortBackingInfo)?.Port;
               if (port != null && port.SwitchUuid == uuid && port.PortKey != null)
               {
                  connected[port.PortKey] = new DistributedVirtualSwitchPortConnectee { ConnectedEntity = vm.Ref, NicKey = device.Key.ToString(), Type = "vmVnic" };
               }
            }
         }
         foreach (MoObject host in OfType("HostSystem"))
         {
            foreach (HostVirtualNic nic in host.Get<HostConfigInfo>("config")?.Network?.Vnic ?? new HostVirtualNic[0])
            {
               var port = nic.Spec?.DistributedVirtualPort;
               if (port != null && port.SwitchUuid == uuid && port.PortKey != null)
               {
                  connected[port.PortKey] = new DistributedVirtualSwitchPortConnectee { ConnectedEntity = host.Ref, NicKey = nic.Device, Type = "hostVmkVnic" };
               }
            }
         }
         var ports = new List<DistributedVirtualPort>();
         int next = dvs.Props.TryGetValue("nextPortKey", out object n) ? (int)n : 0;
         foreach (MoObject portGroup in PortgroupsOf(dvs))
         {
            // A port keeps its key: a port group's keys only grow (new numbers) or shrink.
            var config = portGroup.Get<DVPortgroupConfigInfo>("config");
            var keys = new List<string>(portGroup.Get<string[]>("portKeys") ?? new string[0]);
            while (keys.Count < config.NumPorts)
            {
               keys.Add((next++).ToString());
            }
            keys.RemoveRange(config.NumPorts, keys.Count - config.NumPorts);
            portGroup.Props["portKeys"] = keys.ToArray();
            foreach (string key in keys)
            {
               ports.Add(new DistributedVirtualPort
               {
                  Key = key,
                  PortgroupKey = config.Key ?? portGroup.Value,
                  DvsUuid = uuid,
                  Connectee = connected.TryGetValue(key, out var connectee) ? connectee : null
               });
            }
         }
         dvs.Props["nextPortKey"] = next;
         return ports;
      }

      private object DistributedVirtualSwitch_FetchDVPorts(MoObject self, DistributedVirtualSwitchPortCriteria criteria)
      {
         var uplinks = new HashSet<string>(PortgroupsOf(self).Where(IsUplink)
            .Select(p => p.Get<DVPortgroupConfigInfo>("config").Key ?? p.Value));
         IEnumerable<DistributedVirtualPort> ports = Ports(self);
         if (criteria != null)
         {
            if (criteria.PortKey != null)
            {
               ports = ports.Where(p => criteria.PortKey.Contains(p.Key));
            }
            if (criteria.PortgroupKey != null)
            {
               ports = ports.Where(p => criteria.PortgroupKey.Contains(p.PortgroupKey) == (criteria.Inside ?? true));
            }
            if (criteria.Connected.HasValue)
            {
               ports = ports.Where(p => (p.Connectee != null) == criteria.Connected.Value);
            }
            if (criteria.UplinkPort.HasValue)
            {
               ports = ports.Where(p => uplinks.Contains(p.PortgroupKey) == criteria.UplinkPort.Value);
            }
         }
         return ports.Select(p => WithPortState(self, p)).ToArray();
      }

      private bool IsUplink(MoObject portGroup)
      {
         return portGroup.Props.TryGetValue("uplink", out object uplink) && uplink is string text && bool.Parse(text)
            || portGroup.Props.TryGetValue("uplink", out uplink) && uplink is bool flag && flag;
      }

      private object DistributedVirtualSwitchManager_QueryDvsConfigTarget(MoObject self, ManagedObjectReference host, ManagedObjectReference dvs)
      {
         IEnumerable<MoObject> switches = OfType("DistributedVirtualSwitch");
         if (dvs != null)
         {
            MoObject only = Find(dvs);
            switches = switches.Where(s => s == only);
         }
         if (host != null)
         {
            HostProxySwitch[] proxies = Find(host).Get<HostConfigInfo>("config")?.Network?.ProxySwitch ?? new HostProxySwitch[0];
            switches = switches.Where(s => proxies.Any(p => p.DvsUuid == s.Get<string>("uuid")));
         }
         List<MoObject> list = switches.ToList();
         return new DVSManagerDvsConfigTarget
         {
            DistributedVirtualSwitch = list.Select(s => new DistributedVirtualSwitchInfo { DistributedVirtualSwitch = s.Ref, SwitchName = s.Name, SwitchUuid = s.Get<string>("uuid") }).ToArray(),
            DistributedVirtualPortgroup = list.SelectMany(s => PortgroupsOf(s)
               .Select(p => new DistributedVirtualPortgroupInfo
               {
                  SwitchName = s.Name,
                  SwitchUuid = s.Get<string>("uuid"),
                  PortgroupName = p.Name,
                  PortgroupKey = p.Get<DVPortgroupConfigInfo>("config").Key ?? p.Value,
                  PortgroupType = p.Get<DVPortgroupConfigInfo>("config").Type ?? "earlyBinding",
                  UplinkPortgroup = IsUplink(p),
                  Portgroup = p.Ref
               })).ToArray()
         };
      }

      #endregion

      #region Guest authentication

      /// <summary>
      /// SSPI login to a guest in two steps: the first call (no session id) raises a challenge
      /// with a server token and a session id; the second call with that id returns a ticket.
      /// </summary>
      private object GuestAuthManager_AcquireCredentialsInGuest(MoObject self, ManagedObjectReference vm, GuestAuthentication requestedAuth, long? sessionID)
      {
         MoObject target = Find(vm);
         var config = target.Get<VirtualMachineConfigInfo>("config");
         string guestId = target.Get<GuestInfo>("guest")?.GuestId ?? config?.GuestId ?? string.Empty;
         if (!(requestedAuth is SSPIAuthentication sspi) || !guestId.StartsWith("win", StringComparison.OrdinalIgnoreCase))
         {
            throw Fault(new OperationNotSupportedByGuest(), "The guest operating system does not support this authentication.");
         }
         if (!sessionID.HasValue)
         {
            long id = _nextId++;
            _guestChallenges[id] = target;
            // The server token here is random bytes rather than an SSPI exchange, and one round
            // always ends the challenge.
            throw Fault(
               new GuestAuthenticationChallenge { SessionID = id, ServerChallenge = new SSPIAuthentication { SspiToken = Convert.ToBase64String(Guid.NewGuid().ToByteArray()) } },
               "The guest requires a response to its authentication challenge.");
         }
         // Any non-empty token is accepted for a challenged machine; the guest of the VI server
         // checks the SSPI response itself.
         if (!_guestChallenges.TryGetValue(sessionID.Value, out MoObject challenged) || challenged != target || string.IsNullOrEmpty(sspi.SspiToken))
         {
            throw Fault(new InvalidGuestLogin(), "The guest authentication failed.");
         }
         _guestChallenges.Remove(sessionID.Value);
         var ticket = new TicketedSessionAuthentication { Ticket = Guid.NewGuid().ToString("N"), InteractiveSession = sspi.InteractiveSession };
         _guestTickets.Add(ticket.Ticket);
         return ticket;
      }

      #endregion
   }
}
