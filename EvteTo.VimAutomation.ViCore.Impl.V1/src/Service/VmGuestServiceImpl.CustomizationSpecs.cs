/*
 * Manages OS customization specs of two kinds: persistent ones held by the server's customization
 * spec manager, and non-persistent ones held by name in a session-wide registry. Listing,
 * creating, changing, cloning and removing each branch on the spec type. New and changed items are
 * filled by ApplySettings and saved by StoreSpec, which either puts a spec object into the
 * registry or creates or overwrites the spec on the server and reads it back. Session items are
 * deep-copied through XML serialization before they are changed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using EvteTo.Vim;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;
using EvteTo.VimAutomation.ViCore.Interop.V1;
using EvteTo.VimAutomation.ViCore.Interop.V1.OSCustomization;
using EvteTo.VimAutomation.ViCore.Types.V1.OSCustomization;
using EvteTo.VimAutomation.ViCore.Util10.Task;
using ErrorCategory = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ErrorCategory;
using TaskInterop = EvteTo.VimAutomation.ViCore.Interop.V1.Task.TaskInterop;
using ViError = EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException.ViError;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
   public partial class VmGuestServiceImpl
   {
      #region Customization specifications

      /// <summary>
      /// The specification named name as the server's customization spec manager keeps it.
      /// </summary>
      public CustomizationSpecItem GetCustomizationSpecItem(string name)
      {
         try
         {
            // Each call builds a new manager through GetSpecManager, which validates the
            // connection first.
            return GetSpecManager().GetCustomizationSpec(name);
         }
         catch (EvteTo.Vim.VimException ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VmGuestServiceImpl_GetCustomizationSpecItem_ViError", ex);
         }
      }

      /// <summary>
      /// The specification item of spec: read from the server for a persistent spec, else made of
      /// the session's copy.
      /// </summary>
      public CustomizationSpecItem InitCustomizationSpecItem(OSCustomizationSpecInterop spec)
      {
         // Only Persistent is read from the server; any other type uses the session copy.
         if (spec.Type == OSCustomizationSpecType.Persistent)
         {
            return GetCustomizationSpecItem(spec.Name);
         }
         return ClientSideSpecItem(spec);
      }

      private static CustomizationSpecItem ClientSideSpecItem(OSCustomizationSpecInterop spec)
      {
         // The cast assumes that session specs are OSCustomizationSpecImpl. The item's type is
         // "Linux" only for a LinuxPrep identity; any other identity, including null, gives
         // "Windows". Spec is the session object itself, so callers that change it use
         // CopySpecItem first.
         var specImpl = (OSCustomizationSpecImpl)spec;
         return new CustomizationSpecItem
         {
            Info = new CustomizationSpecInfo { Name = spec.Name, Type = specImpl.Spec.Identity is CustomizationLinuxPrep ? "Linux" : "Windows" },
            Spec = specImpl.Spec
         };
      }

      /// <summary>
      /// The adapter mappings of spec, by their 1-based position.
      /// </summary>
      public OSCustomizationNicMapping[] GetOSCustomizationNicMapping(OSCustomizationSpecInterop spec)
      {
         if (spec.Type != OSCustomizationSpecType.Persistent)
         {
            return GetOSCustomizationNicMappingFromClientSideSpec(spec);
         }
         // A null NicSettingMap gives an empty array, and positions start at 1, the same as for
         // session specs.
         return (GetCustomizationSpecItem(spec.Name).Spec.NicSettingMap ?? new CustomizationAdapterMapping[0])
            .Select((mapping, i) => (OSCustomizationNicMapping)CreateNicMapping(spec.Id, spec.Name, spec.Type, i + 1, mapping, _client))
            .ToArray();
      }

      /// <summary>
      /// Writes the changed specification back over the server's one of the same name.
      /// </summary>
      internal void ModifyServersideSpec(CustomizationSpecItem item)
      {
         try
         {
            // The server replaces the spec whose name equals item.Info.Name.
            GetSpecManager().OverwriteCustomizationSpec(item);
         }
         catch (EvteTo.Vim.VimException ex)
         {
            throw _client.ErrorService.ConvertRawServerException("Client20_VmGuestServiceImpl_ModifyServersideSpec_ViError", ex);
         }
      }

      private CustomizationSpecManager GetSpecManager()
      {
         // The connection is validated on every call, before the manager is bound to the spec
         // manager reference from the service content.
         _client.ConnectivityService.TryValidateVCConnection();
         var viNetClient = _client.ConnectivityService.ViNetClient;
         return new CustomizationSpecManager(viNetClient, viNetClient.ServiceContent.CustomizationSpecManager);
      }

      private static VmGuestServiceImpl GuestService(VIAutomation client)
      {
         // The cast assumes the client's guest service is this class, which gives the static
         // methods access to GetSpecManager and _client.
         return (VmGuestServiceImpl)client.VmGuestService;
      }

      private static OSCustomizationSpecImpl CreateSpecImpl(CustomizationSpecItem item, OSCustomizationSpecType type, VIAutomation client)
      {
         // ChangeSID is read only from Windows options; Linux options give null.
         return new OSCustomizationSpecImpl(item.Info.Name, type, (item.Spec.Options as CustomizationWinOptions)?.ChangeSID, item.Spec, client);
      }

      /// <summary>
      /// The server's specifications of the client (unless only non-persistent ones are asked
      /// for) and those of the session (unless only persistent ones are), filtered by id and name
      /// patterns.
      /// </summary>
      public static List<OSCustomizationSpecInterop> GetOSCustomizationSpec(string[] idList, string[] nameList, OSCustomizationSpecType? type, VIAutomation client)
      {
         IEnumerable<OSCustomizationSpecInterop> specs = new List<OSCustomizationSpecInterop>();
         // The server is skipped when only non-persistent specs are asked for, when there is no
         // client, or when the service content has no spec manager. A null type reads both the
         // server and the session.
         if (type != OSCustomizationSpecType.NonPersistent && client != null
            && client.ConnectivityService.ViNetClient.ServiceContent.CustomizationSpecManager != null)
         {
            var service = GuestService(client);
            var manager = service.GetSpecManager();
            try
            {
               // A single property fetch lists the spec infos; each spec is then fetched by name,
               // so there is one server call per spec.
               manager.UpdateViewData("info");
            }
            catch (EvteTo.Vim.VimException ex)
            {
               throw service._client.ErrorService.ConvertRawServerException("Client20_VmGuestServiceImpl_GetOSCustomizationSpec_ViError", ex);
            }
            specs = (manager.Info ?? new CustomizationSpecInfo[0])
               .Select(info => (OSCustomizationSpecInterop)CreateSpecImpl(service.GetCustomizationSpecItem(info.Name), OSCustomizationSpecType.Persistent, client))
               .ToList();
         }
         if (type != OSCustomizationSpecType.Persistent)
         {
            // Session specs are appended after the server's.
            specs = specs.Concat(ClientSideOSCustomizationSpecRegistry.OSCustomizationSpecList.Values).ToList();
         }
         if (!Sdk.Util10.CommonUtil.IsEmpty(nameList))
         {
            // Each filter runs only when its list is not empty; both narrow the same sequence, so
            // a spec must pass both.
            specs = ViCore.Util10Ps.CommonUtil.FilterStream(specs, "Name", nameList, true);
         }
         if (!Sdk.Util10.CommonUtil.IsEmpty(idList))
         {
            specs = ViCore.Util10Ps.CommonUtil.FilterStream(specs, "Id", idList, true);
         }
         return specs.ToList();
      }

      /// <summary>
      /// A new specification made of the settings (over template when given): kept in the session
      /// when non-persistent, else created (or, with overwrite, written over) on the server.
      /// </summary>
      public static OSCustomizationSpecInterop NewCustomizationSpec(string adminPassword, bool adminPasswordPlainText, int? autoLogonCount,
         bool changeSid, bool deleteAccounts, string description, string[] dnsServer, string[] dnsSuffix, string domain,
         string domainAdminUsername, string domainAdminPassword, bool domainAdminPasswordPlainText, string fullName, string[] guiRunOnce,
         string name, string namingPrefix, NamingScheme? namingScheme, string orgName, OSType? osType, string productKey, string timeZone,
         string workgroup, LicenseMode? licenseMode, int? licenseMaxConnections, OSCustomizationSpecType? type,
         CustomizationSpecItem template, bool overwrite, string uid, VIAutomation client)
      {
         // A given template is changed in place; the settings are applied to that object itself.
         var item = template ?? new CustomizationSpecItem { Info = new CustomizationSpecInfo(), Spec = new CustomizationSpec() };
         item.Info.Name = name;
         ApplySettings(item, osType, adminPassword, adminPasswordPlainText, autoLogonCount, changeSid, deleteAccounts, description,
            dnsServer, dnsSuffix, domain, domainAdminUsername, domainAdminPassword, domainAdminPasswordPlainText, fullName, guiRunOnce,
            namingPrefix, namingScheme ?? NamingScheme.Vm, orgName, productKey, timeZone, workgroup, licenseMode, licenseMaxConnections);
         // A null type creates a persistent spec.
         return StoreSpec(item, type ?? OSCustomizationSpecType.Persistent, overwrite, client);
      }

      /// <summary>
      /// Changes the settings given (null keeps a setting) of the specification id of the given
      /// type, and renames it to name when that is given.
      /// </summary>
      public static OSCustomizationSpecInterop SetCustomizationSpec(string id, string name, OSCustomizationSpecType? type, string adminPassword,
         int? autoLogonCount, bool? changeSid, bool? deleteAccounts, string description, string[] dnsServer, string[] dnsSuffix, string domain,
         string domainAdminUsername, string domainAdminPassword, string fullName, string[] guiRunOnce, string namingPrefix,
         NamingScheme? namingScheme, string orgName, OSType? osType, string productKey, string timeZone, string workgroup, string uid,
         LicenseMode? licenseMode, int? licenseMaxConnections, VIAutomation client)
      {
         var specType = type ?? OSCustomizationSpecType.Persistent;
         // Here id is the spec name. A session item is deep-copied, so the registry entry stays
         // unchanged until StoreSpec replaces it, and a missing name throws in GetClientSideSpec.
         CustomizationSpecItem item = specType == OSCustomizationSpecType.Persistent
            ? GuestService(client).GetCustomizationSpecItem(id)
            : CopySpecItem(ClientSideSpecItem(GetClientSideSpec(id)));
         // Both passwords are stored as plain text in this path.
         ApplySettings(item, osType, adminPassword, true, autoLogonCount, changeSid, deleteAccounts, description, dnsServer, dnsSuffix,
            domain, domainAdminUsername, domainAdminPassword, true, fullName, guiRunOnce, namingPrefix, namingScheme, orgName, productKey,
            timeZone, workgroup, licenseMode, licenseMaxConnections);
         // A null name keeps the id, so the spec is not renamed.
         item.Info.Name = name ?? id;
         bool renamed = item.Info.Name != id;
         // A renamed spec is stored without overwrite, so an existing spec with the new name makes
         // the call fail. An unrenamed spec overwrites itself. For example, id "A" with name "B"
         // stores "B" first and only then removes "A", so a failed store leaves "A" in place.
         var result = StoreSpec(item, specType, !renamed, client);
         if (renamed && specType == OSCustomizationSpecType.Persistent)
         {
            GuestService(client).GetSpecManager().DeleteCustomizationSpec(id);
         }
         else if (renamed)
         {
            ClientSideOSCustomizationSpecRegistry.OSCustomizationSpecList.Remove(id);
         }
         return result;
      }

      /// <summary>
      /// A copy of spec under the new name and of the given type.
      /// </summary>
      public static OSCustomizationSpecInterop CloneOSCustomizationSpec(OSCustomizationSpecInterop spec, string name, OSCustomizationSpecType specType, VIAutomation client)
      {
         // A persistent source is read through its own client while the result is stored through
         // client, so the copy can go to another connection or kind. A session source is
         // deep-copied so the rename below does not alter it.
         CustomizationSpecItem item = spec.Type == OSCustomizationSpecType.Persistent
            ? GuestService(spec.Client).GetCustomizationSpecItem(spec.Name)
            : CopySpecItem(ClientSideSpecItem(spec));
         item.Info.Name = name;
         // Without overwrite, an existing spec with the new name makes the clone fail.
         return StoreSpec(item, specType, false, client);
      }

      /// <summary>
      /// Removes a session specification at once (null task), or a server one in a task.
      /// </summary>
      public static TaskInterop RemoveCustomizationSpec(string name, OSCustomizationSpecType? type, VIAutomation client)
      {
         // With a null type, a name found in the session registry is removed there before the
         // server is considered.
         if (type == OSCustomizationSpecType.NonPersistent
            || (type == null && ClientSideOSCustomizationSpecRegistry.OSCustomizationSpecList.ContainsKey(name)))
         {
            // Called for its exception: with an explicit NonPersistent type, a name missing from
            // the registry raises an InvalidArgument error.
            GetClientSideSpec(name);
            ClientSideOSCustomizationSpecRegistry.OSCustomizationSpecList.Remove(name);
            return null;
         }
         var service = GuestService(client);
         var manager = service.GetSpecManager();
         // The manager is built, and the connection validated, at call time; the server deletion
         // itself runs inside a client-side task.
         return ClientSideTaskImpl.Run(null, null, (task, result) =>
         {
            try
            {
               manager.DeleteCustomizationSpec(name);
            }
            catch (EvteTo.Vim.VimException ex)
            {
               throw service._client.ErrorService.ConvertRawServerException("Client20_VmGuestServiceImpl_RemoveCustomizationSpec_ViError", ex);
            }
            return null;
         });
      }

      private static OSCustomizationSpecInterop GetClientSideSpec(string name)
      {
         OSCustomizationSpecInterop spec;
         // A missing name becomes a client-side InvalidArgument error that carries the name.
         if (!ClientSideOSCustomizationSpecRegistry.OSCustomizationSpecList.TryGetValue(name, out spec))
         {
            throw ExceptionHelper.CreateClientSideException("Client20_ViCoreServiceImpl_RemoveCustomizationSpec_ObjectDoesNotExist",
               ErrorCategory.InvalidArgument, null, null, typeof(ViError), ResourceHelper.ResourceService, null, name);
         }
         return spec;
      }

      private static OSCustomizationSpecInterop StoreSpec(CustomizationSpecItem item, OSCustomizationSpecType type, bool overwrite, VIAutomation client)
      {
         // Both stores key the spec by item.Info.Name.
         string name = item.Info.Name;
         if (type == OSCustomizationSpecType.NonPersistent)
         {
            // Without overwrite, an existing session name is an error; with it, the entry is
            // replaced.
            if (!overwrite && ClientSideOSCustomizationSpecRegistry.OSCustomizationSpecList.ContainsKey(name))
            {
               throw ExceptionHelper.CreateClientSideException("Client20_VmGuestServiceImpl_NewCustomizationSpec_AlreadyExists",
                  ErrorCategory.InvalidArgument, null, null, typeof(ViError), ResourceHelper.ResourceService, null, name);
            }
            // Session specs hold a null client.
            var specImpl = CreateSpecImpl(item, type, null);
            ClientSideOSCustomizationSpecRegistry.OSCustomizationSpecList[name] = specImpl;
            return specImpl;
         }
         var service = GuestService(client);
         try
         {
            if (overwrite)
            {
               service.GetSpecManager().OverwriteCustomizationSpec(item);
            }
            else
            {
               service.GetSpecManager().CreateCustomizationSpec(item);
            }
         }
         catch (EvteTo.Vim.VimException ex)
         {
            throw service._client.ErrorService.ConvertRawServerException("Client20_VmGuestServiceImpl_NewCustomizationSpec_ViError", ex);
         }
         // After saving, the spec is read back from the server, so the result reflects what the
         // server stored.
         return CreateSpecImpl(service.GetCustomizationSpecItem(name), type, client);
      }

      /// <summary>The serializer of specification items with the customization types of the binding, made once.</summary>
      private static readonly Lazy<XmlSerializer> s_specItemSerializer = new Lazy<XmlSerializer>(() => new XmlSerializer(typeof(CustomizationSpecItem),
         typeof(CustomizationSpec).Assembly.GetExportedTypes()
            .Where(t => t.Name.StartsWith("Customization", StringComparison.Ordinal) && t.GetConstructor(Type.EmptyTypes) != null && !typeof(ViewBase).IsAssignableFrom(t))
            .ToArray()));

      /// <summary>A deep copy of a specification item, so that session specs share no data.</summary>
      private static CustomizationSpecItem CopySpecItem(CustomizationSpecItem item)
      {
         // The serializer is built once and given, as extra types, every exported binding type
         // named Customization* that has a parameterless constructor and is not a ViewBase. Spec
         // fields are typed by base classes such as CustomizationName but hold derived instances,
         // which XmlSerializer must know in advance.
         var serializer = s_specItemSerializer.Value;
         using (var stream = new MemoryStream())
         {
            serializer.Serialize(stream, item);
            // The stream is rewound so that deserialization reads what was just written.
            stream.Position = 0;
            return (CustomizationSpecItem)serializer.Deserialize(stream);
         }
      }

      private static void ApplySettings(CustomizationSpecItem item, OSType? osType, string adminPassword, bool adminPasswordPlainText,
         int? autoLogonCount, bool? changeSid, bool? deleteAccounts, string description, string[] dnsServer, string[] dnsSuffix,
         string domain, string domainAdminUsername, string domainAdminPassword, bool domainAdminPasswordPlainText, string fullName,
         string[] guiRunOnce, string namingPrefix, NamingScheme? namingScheme, string orgName, string productKey, string timeZone,
         string workgroup, LicenseMode? licenseMode, int? licenseMaxConnections)
      {
         var spec = item.Spec;
         item.Info.Description = description ?? item.Info.Description;
         // The OS comes from osType, or, when osType is null, from the current identity; the
         // item's type follows it.
         bool linux = osType == OSType.Linux || (osType == null && spec.Identity is CustomizationLinuxPrep);
         item.Info.Type = linux ? "Linux" : "Windows";
         // Global IP settings are created when missing so the DNS lists have a place to go.
         spec.GlobalIPSettings = spec.GlobalIPSettings ?? new CustomizationGlobalIPSettings();
         spec.GlobalIPSettings.DnsServerList = dnsServer ?? spec.GlobalIPSettings.DnsServerList;
         spec.GlobalIPSettings.DnsSuffixList = dnsSuffix ?? spec.GlobalIPSettings.DnsSuffixList;
         CustomizationName computerName = null;
         // A null naming scheme leaves computerName null, which keeps the existing name below.
         switch (namingScheme)
         {
            case NamingScheme.Custom: computerName = new CustomizationCustomName(); break;
            // Fixed uses namingPrefix as the whole name, while Prefix uses it as the base.
            case NamingScheme.Fixed: computerName = new CustomizationFixedName { Name = namingPrefix }; break;
            case NamingScheme.Prefix: computerName = new CustomizationPrefixName { Base = namingPrefix }; break;
            case NamingScheme.Vm: computerName = new CustomizationVirtualMachineName(); break;
         }
         if (linux)
         {
            // The Linux branch replaces a non-Linux identity and non-Linux options and returns
            // early, so every Windows-only setting is ignored.
            var prep = spec.Identity as CustomizationLinuxPrep ?? new CustomizationLinuxPrep();
            spec.Identity = prep;
            prep.HostName = computerName ?? prep.HostName;
            prep.Domain = domain ?? prep.Domain;
            prep.TimeZone = timeZone ?? prep.TimeZone;
            spec.Options = spec.Options as CustomizationLinuxOptions ?? new CustomizationLinuxOptions();
            return;
         }
         // A non-Sysprep identity is replaced by a new sysprep with its three parts created, which
         // discards the previous identity.
         var sysprep = spec.Identity as CustomizationSysprep ?? new CustomizationSysprep
         {
            GuiUnattended = new CustomizationGuiUnattended(),
            UserData = new CustomizationUserData(),
            Identification = new CustomizationIdentification()
         };
         spec.Identity = sysprep;
         if (adminPassword != null)
         {
            sysprep.GuiUnattended.Password = new CustomizationPassword { Value = adminPassword, PlainText = adminPasswordPlainText };
         }
         if (autoLogonCount != null)
         {
            sysprep.GuiUnattended.AutoLogonCount = autoLogonCount.Value;
            // AutoLogon is on only for a count above 0; a count of 0 turns it off.
            sysprep.GuiUnattended.AutoLogon = autoLogonCount.Value > 0;
         }
         if (timeZone != null)
         {
            // The time zone must be an integer string; anything else makes int.Parse throw a
            // FormatException.
            sysprep.GuiUnattended.TimeZone = int.Parse(timeZone, CultureInfo.InvariantCulture);
         }
         sysprep.UserData.FullName = fullName ?? sysprep.UserData.FullName;
         sysprep.UserData.OrgName = orgName ?? sysprep.UserData.OrgName;
         sysprep.UserData.ProductId = productKey ?? sysprep.UserData.ProductId;
         sysprep.UserData.ComputerName = computerName ?? sysprep.UserData.ComputerName;
         if (guiRunOnce != null)
         {
            sysprep.GuiRunOnce = new CustomizationGuiRunOnce { CommandList = guiRunOnce };
         }
         // A domain wins over a workgroup. For example, domain D with workgroup W joins D and
         // clears the workgroup; a null domain with workgroup W joins W and clears the domain.
         if (domain != null || workgroup != null)
         {
            sysprep.Identification.JoinDomain = domain;
            sysprep.Identification.JoinWorkgroup = domain == null ? workgroup : null;
         }
         sysprep.Identification.DomainAdmin = domainAdminUsername ?? sysprep.Identification.DomainAdmin;
         if (domainAdminPassword != null)
         {
            sysprep.Identification.DomainAdminPassword = new CustomizationPassword { Value = domainAdminPassword, PlainText = domainAdminPasswordPlainText };
         }
         if (licenseMode != null)
         {
            // NotSpecified removes the license data. PerSeat maps to perSeat and any other mode to
            // perServer, with AutoUsers taken from licenseMaxConnections, which may be null.
            sysprep.LicenseFilePrintData = licenseMode == LicenseMode.NotSpecified ? null : new CustomizationLicenseFilePrintData
            {
               AutoMode = licenseMode == LicenseMode.PerSeat ? CustomizationLicenseDataMode.perSeat : CustomizationLicenseDataMode.perServer,
               AutoUsers = licenseMaxConnections
            };
         }
         // New Windows options start with ChangeSID true, and the two lines below then override
         // only the values given.
         var options = spec.Options as CustomizationWinOptions ?? new CustomizationWinOptions { ChangeSID = true };
         spec.Options = options;
         options.ChangeSID = changeSid ?? options.ChangeSID;
         options.DeleteAccounts = deleteAccounts ?? options.DeleteAccounts;
      }

      #endregion
   }
}
