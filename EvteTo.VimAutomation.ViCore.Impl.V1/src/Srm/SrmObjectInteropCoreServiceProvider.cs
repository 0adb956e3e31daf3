/*
 * Resolves SRM server objects for generic lookups by id or by name. Both lookups use only the
 * connections already registered with the connection service. An id is accepted when it lies on an
 * SrmServer connection. A name search scans every registered connection whose id is on an
 * SrmServer connection. In both cases the object returned is the registered connection itself,
 * which is the SrmServerImpl created by ConstructSrmServer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.ViCore.Interop.V1.Srm;
using EvteTo.VimAutomation.ViCore.Types.V1.Srm;
using VMManagedObjectReference = EvteTo.Vim.ManagedObjectReference;
using System.Management.Automation;
using EvteTo.VimAutomation.Sdk.Util10Ps;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Srm
{
    internal class SrmObjectInteropCoreServiceProvider : ObjectInteropCoreServiceProvider, ObjectInteropCoreServiceProvider2
    {
        public void CreateObjectCache()
        {
        }

        public void DestroyObjectCache()
        {
        }

        /// <summary>
        /// Same as the overload below with no context relation name.
        /// </summary>
        public List<NamedObjectInterop> GetObn(IList<string> connectionIdList, IList<string> objectNameList,
                                               IList<Type> objectInterfaceTypeList, IList<object> contextList)
        {
            return GetObn(connectionIdList, objectNameList, objectInterfaceTypeList, contextList, null);
        }

        /// <summary>
        /// Returns null for an id that is not on an SrmServer connection. Throws
        /// ArgumentNullException for null, and ArgumentException when such an id has an RDN key
        /// other than SrmServer.
        /// </summary>
        public VIObjectCore GetObjectById(string id)
        {
            if (id == null)
                throw new ArgumentNullException("id");

            VIObjectCore vimObject;

            if (DistinguishedName.IsOnConnection(id, "SrmServer", null))
            {
                Type objectType = GetTypeByObjectId(id);
                             
                if (!IsTypeDisabled(objectType))
                {
                    // Finds the connection that owns the id through its connection DN and gets
                    // that connection's client before the type-specific lookup.
                    VIConnection connection = CoreServiceFactory.CoreService.ConnectionService.GetConnection(DistinguishedName.GetConnectionDn(id));
                    SrmServerInterop srmServerInterop = connection.ConvertToVersion<SrmServerInterop>();
                    SrmClientInterop vimClient = srmServerInterop.GetClient();
                    vimObject = GetObjectById(objectType, id, vimClient);
                }
                else
                    vimObject = null;
            }
            else
                vimObject = null;

            return vimObject;
        }

        private bool IsTypeDisabled(Type objectType)
        {
            return false;
        }

        /// <summary>
        /// Maps the id's RDN key to a type; SrmServer is the only key accepted.
        /// </summary>
        private Type GetTypeByObjectId(string id)
        {
            string rdnKey = DistinguishedName.GetRdnKey(id);

            switch(rdnKey)
            {
                case "SrmServer":
                    return typeof(SrmServer);
                default:
                    throw new ArgumentException(
                        String.Format("The type of the object {0} is unknow or unsupported.", id), "id");
            }
        }

        /// <summary>
        /// For an SrmServer id, the object is the connection registered under that same id, so no
        /// server call is made.
        /// </summary>
        private VIObjectCore GetObjectById(Type objectType, string id, SrmClientInterop srmClient)
        { 
            if(objectType == typeof(SrmServer))
            {
                return CoreServiceFactory.CoreService.ConnectionService.GetConnection(id);
            }
            throw new ArgumentException(
                String.Format("The type of the object {0} is unknow or unsupported.", id), "id");
        }

        /// <summary>
        /// Returns an empty list unless SrmServer is among the requested types.
        /// </summary>
        public List<NamedObjectInterop> GetObn(IList<string> connectionIdList, IList<string> objectNameList,
                                               IList<Type> objectInterfaceTypeList, IList<object> contextList, string contextRelationName)
        {
            List<NamedObjectInterop> namedObjectInteropList = new List<NamedObjectInterop>();

            if (objectInterfaceTypeList.Contains(typeof (SrmServer))
                && !IsTypeDisabled(typeof (SrmServer)))
            {
                // AddRange enumerates the lazy iterator here, so the connection list is read at
                // this moment.
                namedObjectInteropList.AddRange(GetSrmServerByName(objectNameList));
            }
            
            return namedObjectInteropList;
        }

        /// <summary>
        /// Skips connections that are not on an SrmServer connection, as well as those whose
        /// conversion gives null.
        /// </summary>
        private IEnumerable<NamedObjectInterop> GetSrmServerByName(IEnumerable<string> objectNameList)
        {
            Predicate<NamedObjectInterop> nameMatcher = GetNameMatcher(objectNameList);

            var availableConnections = CoreServiceFactory.CoreService.ConnectionService.ConnectionList;

            foreach (VIConnection existingConnection in availableConnections)
            {
                if(DistinguishedName.IsOnConnection(existingConnection.Id, "SrmServer", null))
                {
                    SrmServerInterop serverToFindInterop = (SrmServerInterop) existingConnection.ConvertToVersion<SrmServerInterop>();
                    if (serverToFindInterop != null && nameMatcher(serverToFindInterop))
                    {
                        yield return serverToFindInterop;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the matcher once from all the names and returns a predicate that is true when the
        /// item's Name, the server host, matches any of them.
        /// </summary>
        private Predicate<NamedObjectInterop> GetNameMatcher(IEnumerable<string> objectNameList)
        {
            var nameMatcher = EvteTo.VimAutomation.Sdk.Util10Ps.CommonUtil.CreateMatcher(objectNameList);
            return delegate(NamedObjectInterop item)
            {
                return EvteTo.VimAutomation.Sdk.Util10Ps.CommonUtil.MatchAny(nameMatcher, item.Name);
            };
        }
    }
}
