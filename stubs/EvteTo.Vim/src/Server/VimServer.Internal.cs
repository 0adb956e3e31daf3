// Stand-in for the VI server (EvteTo.Vim): the operations of the server's internal VI API that the
// loopback HTTP endpoint answers (internal content, service directory and session tickets, license
// data, the transitional EVC manager), and the data objects they take and return.
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvteTo.Vim.Server
{
   internal sealed partial class VimServer
   {
      // The service directory as the inventory file lists it; the url of an entry holds its path
      // on the server's loopback port.
      private readonly List<ServiceEndpoint> _serviceEndpoints = new List<ServiceEndpoint>();

      // Session tickets for services: ticket -> session key and service key. A ticket is used once.
      private readonly Dictionary<string, KeyValuePair<string, string>> _serviceTickets = new Dictionary<string, KeyValuePair<string, string>>(StringComparer.Ordinal);

      // License data set on entities, and the data last applied to hosts, by object id.
      private readonly Dictionary<string, LicenseDataManagerLicenseData> _licenseData = new Dictionary<string, LicenseDataManagerLicenseData>(StringComparer.Ordinal);
      private readonly Dictionary<string, LicenseDataManagerLicenseData> _appliedLicenseData = new Dictionary<string, LicenseDataManagerLicenseData>(StringComparer.Ordinal);

      /// <summary>Adds an entry of the service directory; its url is the path on the loopback port.</summary>
      public void AddServiceEndpoint(ServiceEndpoint endpoint)
      {
         _serviceEndpoints.Add(endpoint);
      }

      /// <summary>Sets the license data of an entity (none when there are no keys).</summary>
      public void SetLicenseData(ManagedObjectReference entity, LicenseDataManagerLicenseKeyEntry[] keys)
      {
         if (keys == null || keys.Length == 0)
         {
            _licenseData.Remove(entity.Value);
         }
         else
         {
            _licenseData[entity.Value] = new LicenseDataManagerLicenseData { LicenseKeys = keys };
         }
      }

      #region Internal content, service directory and tickets

      private object ServiceInstance_RetrieveInternalContent(MoObject self)
      {
         return new InternalServiceInstanceContent { ServiceDirectory = Service("ServiceDirectory", "ServiceDirectory") };
      }

      /// <summary>The services of the directory, with their URLs on the server's loopback port.</summary>
      private object ServiceDirectory_QueryServiceEndpointList(MoObject self)
      {
         return _serviceEndpoints.Select(e => new ServiceEndpoint
         {
            Key = e.Key,
            InstanceUuid = e.InstanceUuid,
            InstanceName = e.InstanceName,
            Protocol = e.Protocol,
            Url = LoopbackBase + e.Url
         }).ToArray();
      }

      /// <summary>A ticket with which the session's user logs in once to the service of that key.</summary>
      private object SessionManager_AcquireSessionTicket(MoObject self, string serviceKey)
      {
         if (!_serviceEndpoints.Any(e => e.Key == serviceKey))
         {
            throw Fault(new InvalidArgument { InvalidProperty = "serviceKey" }, "No service of key '" + serviceKey + "' is registered.");
         }
         string ticket = "st-" + Guid.NewGuid().ToString("N");
         _serviceTickets[ticket] = new KeyValuePair<string, string>(_callSessionKey, serviceKey);
         return ticket;
      }

      /// <summary>
      /// Takes a ticket for the service of that key: the key of the session it was acquired in,
      /// or null when the ticket is unknown, was used, is for another service or its session ended.
      /// </summary>
      private string UseServiceTicket(string ticket, string serviceKey)
      {
         KeyValuePair<string, string> issued;
         if (ticket == null || !_serviceTickets.TryGetValue(ticket, out issued))
         {
            return null;
         }
         _serviceTickets.Remove(ticket);
         return issued.Value == serviceKey && _sessions.ContainsKey(issued.Key) ? issued.Key : null;
      }

      #endregion

      #region License data

      private object LicenseManager_QueryLicenseDataManager(MoObject self)
      {
         return Service("LicenseDataManager", "LicenseDataManager");
      }

      /// <summary>The entities that have license data of their own, with that data.</summary>
      private object LicenseDataManager_QueryEntityLicenseData(MoObject self)
      {
         return _order.Where(o => _licenseData.ContainsKey(o.Value))
            .Select(o => new LicenseDataManagerEntityLicenseData { Key = o.Ref, LicenseData = _licenseData[o.Value] })
            .ToArray();
      }

      /// <summary>
      /// The license data set on the entity, or when effective the data in force for it: its own
      /// keys, then the keys of other types from the nearest ancestor that has them.
      /// </summary>
      private object LicenseDataManager_QueryAssociatedLicenseData(MoObject self, ManagedObjectReference entity, bool effective)
      {
         MoObject target = LicensedEntity(entity);
         if (!effective)
         {
            LicenseDataManagerLicenseData own;
            return _licenseData.TryGetValue(target.Value, out own) ? own : null;
         }
         return EffectiveLicenseData(target);
      }

      /// <summary>Replaces the license data set on the entity; data without keys removes it.</summary>
      private object LicenseDataManager_UpdateAssociatedLicenseData(MoObject self, ManagedObjectReference entity, LicenseDataManagerLicenseData licenseData)
      {
         MoObject target = LicensedEntity(entity);
         LicenseDataManagerLicenseKeyEntry[] keys = licenseData?.LicenseKeys ?? new LicenseDataManagerLicenseKeyEntry[0];
         if (keys.Any(k => k == null || string.IsNullOrEmpty(k.Key) || string.IsNullOrEmpty(k.Value)))
         {
            throw Fault(new InvalidArgument { InvalidProperty = "licenseData" }, "Each license key entry needs a type and a license key.");
         }
         string repeated = keys.GroupBy(k => k.Key).FirstOrDefault(g => g.Count() > 1)?.Key;
         if (repeated != null)
         {
            throw Fault(new InvalidArgument { InvalidProperty = "licenseData" }, "The license type '" + repeated + "' is given more than once.");
         }
         SetLicenseData(target.Ref, keys);
         LogEvent((keys.Length == 0 ? "Removed the license data of " : "Updated the license data of ") + target.Name);
         return null;
      }

      /// <summary>Applies the license data in force to each host in the entity's subtree.</summary>
      private object LicenseDataManager_ApplyAssociatedLicenseData(MoObject self, ManagedObjectReference entity)
      {
         MoObject target = LicensedEntity(entity);
         foreach (MoObject host in Subtree(target).Where(o => o.IsA("HostSystem")).ToList())
         {
            LicenseDataManagerLicenseData data = EffectiveLicenseData(host);
            if (data == null)
            {
               _appliedLicenseData.Remove(host.Value);
            }
            else
            {
               _appliedLicenseData[host.Value] = data;
            }
            LogEvent("Applied license data to host " + host.Name);
         }
         return null;
      }

      private MoObject LicensedEntity(ManagedObjectReference entity)
      {
         if (entity == null)
         {
            throw Fault(new InvalidArgument { InvalidProperty = "entity" }, "No entity was given.");
         }
         MoObject target = Find(entity);
         if (!target.IsA("ManagedEntity"))
         {
            throw Fault(new InvalidArgument { InvalidProperty = "entity" }, "The object " + entity + " is not an inventory entity.");
         }
         return target;
      }

      private LicenseDataManagerLicenseData EffectiveLicenseData(MoObject entity)
      {
         var keys = new List<LicenseDataManagerLicenseKeyEntry>();
         for (MoObject current = entity; current != null; current = TryFind(current.Parent))
         {
            LicenseDataManagerLicenseData data;
            if (_licenseData.TryGetValue(current.Value, out data))
            {
               keys.AddRange(data.LicenseKeys.Where(k => !keys.Any(known => known.Key == k.Key)));
            }
         }
         return keys.Count == 0 ? null : new LicenseDataManagerLicenseData { LicenseKeys = keys.ToArray() };
      }

      #endregion

      #region Transitional EVC manager

      private object ClusterComputeResource_TransitionalEVCManager(MoObject self)
      {
         return ClusterComputeResource_EvcManager(self);
      }

      private object ClusterEVCManager_ConfigureEVC_Task(MoObject self, string evcMode)
      {
         return ClusterEVCManager_ConfigureEvcMode_Task(self, evcMode);
      }

      private object ClusterEVCManager_DisableEVC_Task(MoObject self)
      {
         return ClusterEVCManager_DisableEvcMode_Task(self);
      }

      #endregion
   }

   /// <summary>Data object <c>InternalServiceInstanceContent</c> of the internal VI API.</summary>
   internal sealed class InternalServiceInstanceContent
   {
      public ManagedObjectReference ServiceDirectory { get; set; }
   }

   /// <summary>Data object <c>ServiceEndpoint</c> of the internal VI API: one service of the directory.</summary>
   internal sealed class ServiceEndpoint
   {
      public string Key { get; set; }
      public string InstanceUuid { get; set; }
      public string InstanceName { get; set; }
      public string Protocol { get; set; }
      public string Url { get; set; }
   }

   /// <summary>Data object <c>LicenseDataManagerEntityLicenseData</c>: an entity and its license data.</summary>
   internal sealed class LicenseDataManagerEntityLicenseData
   {
      public ManagedObjectReference Key { get; set; }
      public LicenseDataManagerLicenseData LicenseData { get; set; }
   }

   /// <summary>Data object <c>LicenseDataManagerLicenseData</c>: license keys by license type.</summary>
   internal sealed class LicenseDataManagerLicenseData
   {
      public LicenseDataManagerLicenseKeyEntry[] LicenseKeys { get; set; }
   }

   /// <summary>Data object <c>LicenseDataManagerLicenseKeyEntry</c>: Key is the license type, Value the license key.</summary>
   internal sealed class LicenseDataManagerLicenseKeyEntry
   {
      public string Key { get; set; }
      public string Value { get; set; }
   }
}
