using System;
using System.Collections.Generic;

using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.DatastoreManagement;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Interop.V1.Inventory;
using EvteTo.VimAutomation.ViCore.Util10;
using ExceptionHelper = EvteTo.VimAutomation.ViCore.Util10.ExceptionHelper;
using InvalidArgument = EvteTo.VimAutomation.ViCore.Types.V1.ErrorHandling.InvalidArgument;
using QName = InventoryService_55.QName;
 
namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service.Tagging 
{ 
   public class EntityTypeConversionHelper
   {
      #region Constants

      /// <summary>
      /// VIM namespace name in XML.
      /// </summary>
      private const string VIM_XML_NAMESPACE = "urn:vim25";

      public const string AllTypesStr = "All";

      #endregion

      #region Type conversion

      /// <summary>
      /// Translates tool type names such as "VMHost" or "Extension/Type" into QNames for the
      /// inventory service. A null input gives an empty array, and any "All" entry also gives an
      /// empty array, which stands for "every type". All unknown names are gathered and reported
      /// together in one InvalidArgument instead of failing on the first.
      /// </summary>
      public static QName[] ToQNameApiType(params string[] entityTypes)
      {
         var types = new List<QName>();
         var unknownTypes = new List<string>();

         if (entityTypes != null)
         {
            // If the collection contains "All", return an empty collection.
            if (Array.Exists(entityTypes, t => t == AllTypesStr))
            {
               return new QName[0];
            }
            
            foreach (var vicoreApiType in ConvertEntityTypeToQName(entityTypes))
            {
               // Only names in the VIM namespace go through the alias table or the assembly
               // lookup. Extension QNames pass through unchanged because they cannot be checked
               // locally.
               if (vicoreApiType.namespaceURI == VIM_XML_NAMESPACE)
               {
                  try
                  {
                     var apiTypeLocalPart = ToVimApiType(vicoreApiType.localPart);
                     // One ViCore type can be mapped to more than one API type
                     foreach (var localPart in apiTypeLocalPart)
                     {
                        types.Add(new QName
                                     {
                                        namespaceURI = VIM_XML_NAMESPACE,
                                        localPart = localPart
                                     });
                     }
                  }
                  catch (InvalidArgument)
                  {
                     // Collect all unknown entity types.
                     unknownTypes.Add(vicoreApiType.localPart);
                     // Continue to map all entityTypes at once.
                     continue;
                  }
               }
               else
               {
                  // Otherwise we assume a managed entity registered from an extension.
                  types.Add(vicoreApiType);
               }
            }
         }
         
         // Throw if there is at least one invalid type.
         if (unknownTypes.Count > 0)
         {
            // The thrown error lists every unknown name joined with ", ", plus the supported type
            // list.
            throw ExceptionHelper.NewInvalidArgument("ViCore_TaggingServiceImpl_EntityTypeConversionHelper_InvalidEntityTypes",
               "EntityType", string.Join(", ", unknownTypes.ToArray()),
               _supportedViCoreTypesStr);
         }

         return types.ToArray();
      }

      /// <summary>
      /// Reverse of ToQNameApiType. Duplicates are dropped, so HostSystem and the two switch type
      /// names each yield a single entry. A null or empty input yields { "All" }, which keeps the
      /// round trip with ToQNameApiType consistent.
      /// </summary>
      public static string[] FromQNameApiType(QName[] apiTypes)
      {
         var types = new List<string>();
         if (apiTypes != null)
         {
            foreach (var apiType in apiTypes)
            {
               string entityTypeStr;
               if (apiType.namespaceURI == VIM_XML_NAMESPACE)
               {
                  // Unmapped VIM names come back unchanged.
                  var viCoreType = FromVimApiType(apiType.localPart);
					   entityTypeStr = ConvertQNameToEntityType(new QName
				                        	                    {
				                        		                    namespaceURI = VIM_XML_NAMESPACE,
				                        		                    localPart = viCoreType
				                        	                    });
               }
               else
               {
                  // Otherwise we assume a managed entity registered from an extension, so add it as is.
				   entityTypeStr = ConvertQNameToEntityType(apiType);
			   }

			   // The list lookup is linear, which is fine for the small type sets used here.
			   if (!types.Contains(entityTypeStr))
				   types.Add(entityTypeStr);
		   }
	   }

		if (CommonUtil.IsEmpty(types))
		{
			// Add "All" if there are no assigned entity types.
			types.Add(AllTypesStr);
		}

		return types.ToArray();
	}

	/// <summary>
	/// Get full type name for ManagedObject type
	/// In theory, one ViCore managed entity type maps to exactly one Inventory Service API type. But one VIM API type
	///  can be registered by more than one extension and these two extensions can have the same namespace and managed object type
	///  names. To ensure that only basic inventory objects are used we need to specify the correct namespace where they are defined.
	///  Alternative solution is to specify the ID's of the entities I'm checking for.
	/// </summary>
	public static string ToApiTypeName<T>() where T : VIObjectCoreInterop
	{
		// The order of the checks matters whenever an interop type implements more than one of
		// these interfaces, because the first match wins. An unsupported T throws InvalidArgument.
		string apiTypeName;

		if (typeof(VirtualMachineInterop).IsAssignableFrom(typeof(T)))
		{
			apiTypeName = "VirtualMachine";
		}
		else if (typeof(VMHostInterop).IsAssignableFrom(typeof(T)))
		{
			apiTypeName = "HostSystem";
		}
		else if (typeof(DatastoreInterop).IsAssignableFrom(typeof(T)))
		{
			apiTypeName = "Datastore";
		}
		else if (typeof(ClusterInterop).IsAssignableFrom(typeof(T)))
		{
			apiTypeName = "ClusterComputeResource";
		}
		else if (typeof(DatastoreClusterInterop).IsAssignableFrom(typeof(T)))
		{
			apiTypeName = "StoragePod";
		}
		else if (typeof(VirtualPortGroupInterop).IsAssignableFrom(typeof(T)))
		{
			apiTypeName = "Network";
		}
		else if (typeof(DistributedPortGroupInterop).IsAssignableFrom(typeof(T)))
		{
			// The standard DistributedPortGroup (Without default legacy networks)
			// is received with inventory type "DistributedVirtualPortgroup".
			apiTypeName = "DistributedVirtualPortgroup";
		}
		else if (typeof(DistributedSwitchInterop).IsAssignableFrom(typeof(T)))
		{
			// This is the prefixed switch name, not plain "DistributedVirtualSwitch". It matches
			// the first entry in the "distributedswitch" mapping.
			apiTypeName = "EvtetoDistributedVirtualSwitch";
		}
		else if (typeof(DatacenterInterop).IsAssignableFrom(typeof(T)))
		{
			apiTypeName = "Datacenter";
		}
		else if (typeof(FolderInterop).IsAssignableFrom(typeof(T)))
		{
			apiTypeName = "Folder";
		}
		else if (typeof(ResourcePoolInterop).IsAssignableFrom(typeof(T)))
		{
			apiTypeName = "ResourcePool";
		}
		else if (typeof(VAppInterop).IsAssignableFrom(typeof(T)))
		{
			apiTypeName = "VirtualApp";
		}
		else
		{
			throw ExceptionHelper.NewInvalidArgument("ViCore_TaggingServiceImpl_EntityTypeConversionHelper_ToQNameApiType",
				"EntityType", typeof(T).FullName);
		}

		return apiTypeName;
	}

	#endregion


	#region Private members

	/// <summary>
	/// Checks the name against types in the VimClient assembly, ignoring case. On success it
	/// rewrites entityType to the type's exact casing, for example "hostsystem" becomes
	/// "HostSystem". Misses are not cached, so an invalid name repeats the reflection lookup on
	/// every call.
	/// </summary>
	private static bool IsValidVimApiType(ref string entityType)
	{
		bool isValid = false;
		// Get the base namespace of the VimClient assembly.
		var baseNamespace = typeof(EvteTo.Vim.VimClient).Namespace;
		// Format the type full name.
		var typeFullName = String.Format("{0}.{1}", baseNamespace, entityType).ToLower();
		// Use caching techinque to avoid performance issue.
		lock (syncRoot)
		{
			string vimApiType;
			// The key is the lower-cased full name, so any casing of the input hits the same
			// entry.
			if (_vimApiTypeCache.TryGetValue(typeFullName, out vimApiType))
			{
				entityType = vimApiType;
				isValid = true;
			}
			else
			{
				Type managedType = typeof(EvteTo.Vim.VimClient).Assembly.GetType(typeFullName, false, true);
				if (managedType != null)
				{
					entityType = managedType.Name;
					_vimApiTypeCache.Add(typeFullName, entityType);
					isValid = true;
				}
			}
		}
		return isValid;
	}

	/// <summary>
	/// Convert from EntityType to API QName.
	/// </summary>
	/// <param name="entityType"></param>
	/// <returns></returns>
	private static QName[] ConvertEntityTypeToQName(params string[] entityType)
	{
		QName[] qNameEntityTypes = null;
		// Check extension namespace in the eType name.
		// And set the right namespace in QName as "urn:extensionName".
		if (entityType != null)
		{
			qNameEntityTypes = new QName[entityType.Length];
			for (var i = 0; i < entityType.Length; i++)
			{
				string uri, eType;
				string vicoreApiType = entityType[i];

				// Get the extension namespace from the ViCore type.
				int backlashIndex = vicoreApiType.IndexOf("/");
				if (backlashIndex >= 0)
				{
					// ViCore type is extension specific.
					// The left part is the namespace.
					// The right part is the type name.
					string ext_ns = vicoreApiType.Substring(0,
						backlashIndex);
					uri = "urn:" + ext_ns;
					// Drops the namespace and the slash, so "ext/Type" becomes "Type". A trailing
					// slash gives an empty local part.
					eType = vicoreApiType.Remove(0, ext_ns.Length + 1);
				}
				else
				{
					// The default VIM namespace.
					uri = VIM_XML_NAMESPACE;
					eType = vicoreApiType;
				}
				qNameEntityTypes[i] = new QName
				                      	{
				                      		namespaceURI = uri,
				                      		localPart = eType
				                      	};
			}
		}

		return qNameEntityTypes;
	}

	/// <summary>
	/// Inverse of the split: { "urn:ext", "Type" } becomes "ext/Type". Every "urn:" occurrence is
	/// removed, not just the prefix.
	/// </summary>
	private static string ConvertQNameToEntityType(QName entityType)
	{
		string entityTypeStr = null;
		if (entityType.namespaceURI == VIM_XML_NAMESPACE)
		{
			entityTypeStr = entityType.localPart;
		}
		else
		{
			var apiNamespace = entityType.namespaceURI.Replace("urn:", String.Empty);
			entityTypeStr = String.Format("{0}/{1}", apiNamespace, entityType.localPart);
		}
		return entityTypeStr;
	}

	/// <summary>
	/// Alias table first (case-insensitive), then reflection. Throws InvalidArgument when neither
	/// matches. Table values are comma-separated so one alias can expand to several API types.
	/// </summary>
	private static string[] ToVimApiType(string entityType)
	{
		var vimType = new List<string>();
		var lcEntityType = entityType.ToLower();
		if (_viTypeToApiType.ContainsKey(lcEntityType))
		{
			vimType.AddRange(_viTypeToApiType[lcEntityType].Split(new[] { ',' }));
		}
		else if (IsValidVimApiType(ref entityType))
		{
			vimType.Add(entityType);
		}
		else
		{
			throw ExceptionHelper.NewInvalidArgument("ViCore_TaggingServiceImpl_EntityTypeConversionHelper_InvalidEntityTypes",
			   "EntityType", entityType, _supportedViCoreTypesStr);
		}

		return vimType.ToArray();
	}

	private static string FromVimApiType(string apiType)
	{
		// The lookup is case-sensitive on the API name, unlike the forward table.
		return _apiTypeToViType.ContainsKey(apiType) ? _apiTypeToViType[apiType] : apiType;
	}
		
	#endregion

    #region Thread-safe cache
    
    /// <summary>
    /// Shared across threads, so it must only be read or written under syncRoot.
    /// </summary>
    private static Dictionary<string, string> _vimApiTypeCache = new Dictionary<string, string>();
    private static object syncRoot = new Object();

    #endregion

	#region Supported ViCore types

	private static string _supportedViCoreTypesStr = "Cluster, Datacenter, Datastore, DatastoreCluster, DistributedPortGroup, " +
	                                               "DistributedSwitch, Folder, ResourcePool, VApp, VirtualPortGroup, VirtualMachine, VM, VMHost";

	#endregion
	
    private static readonly Dictionary<string, string> _apiTypeToViType =
		   new Dictionary<string, string>
		   {
			   { "ClusterComputeResource", "Cluster" },
			   { "Datacenter", "Datacenter" },
			   { "Datastore", "Datastore" },
			   { "DistributedVirtualPortgroup", "DistributedPortGroup" },
               { "DistributedVirtualSwitch", "DistributedSwitch" },
			   { "Folder", "Folder" },
			   { "HostSystem", "VMHost" },
			   { "Network", "VirtualPortGroup" },
			   { "ResourcePool", "ResourcePool" },
			   { "StoragePod", "DatastoreCluster" },
			   { "VirtualApp", "VApp" },
			   { "VirtualMachine", "VirtualMachine" },
			   // With dvs without dvpgs we receive "EvtetoDistributedVirtualSwitch"
			   // as type but in Vi-Api the expected one is "DistributedVirtualSwitch"
			   { "EvtetoDistributedVirtualSwitch", "DistributedSwitch" },
		   };

	/// <summary>
	/// Keys must stay lower-case because ToVimApiType lower-cases the input before looking it up.
	/// </summary>
	private static readonly Dictionary<string, string> _viTypeToApiType =
				new Dictionary<string, string>
                {
                    { "cluster", "ClusterComputeResource" },
                    { "datacenter", "Datacenter" },
                    { "datastore", "Datastore" },
                    { "datastorecluster", "StoragePod" },
                    { "distributedportgroup", "DistributedVirtualPortgroup" },
                    { "distributedswitch", "EvtetoDistributedVirtualSwitch,DistributedVirtualSwitch" },
                    { "folder", "Folder" },
                    { "resourcepool", "ResourcePool" },
                    { "vapp", "VirtualApp" },
                    { "virtualportgroup", "Network" },
                    { "virtualmachine", "VirtualMachine" },
                    { "vm", "VirtualMachine" },
                    { "vmhost", "HostSystem" },
				};
		}
}
