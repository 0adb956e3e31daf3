// Stand-in for the VI server and its client binding (EvteTo.Vim): the customization spec manager
// view and the data objects of customization specifications and guest operations added for the
// guest service.


namespace EvteTo.Vim
{
   /// <summary>View of a managed object of type <c>CustomizationSpecManager</c>.</summary>
   public class CustomizationSpecManager : ViewBase
   {
      public CustomizationSpecManager(VimClient client, ManagedObjectReference moRef)
         : base(client, moRef)
      {
      }

      public CustomizationSpecInfo[] Info { get; set; }

      public CustomizationSpecItem GetCustomizationSpec(string name)
      {
         return (CustomizationSpecItem)InvokeMethod("GetCustomizationSpec", name);
      }

      public void CreateCustomizationSpec(CustomizationSpecItem item)
      {
         InvokeMethod("CreateCustomizationSpec", item);
      }

      public void OverwriteCustomizationSpec(CustomizationSpecItem item)
      {
         InvokeMethod("OverwriteCustomizationSpec", item);
      }

      public void DeleteCustomizationSpec(string name)
      {
         InvokeMethod("DeleteCustomizationSpec", name);
      }
   }

   /// <summary>Data object <c>CustomizationSpecInfo</c>.</summary>
   public class CustomizationSpecInfo
   {
      public string Name { get; set; }
      public string Description { get; set; }
      public string Type { get; set; }
   }

   /// <summary>Data object <c>CustomizationOptions</c>.</summary>
   public class CustomizationOptions
   {
   }

   /// <summary>Data object <c>CustomizationWinOptions</c>.</summary>
   public class CustomizationWinOptions : CustomizationOptions
   {
      public bool ChangeSID { get; set; }
      public bool DeleteAccounts { get; set; }
   }

   /// <summary>Data object <c>CustomizationLinuxOptions</c>.</summary>
   public class CustomizationLinuxOptions : CustomizationOptions
   {
   }

   /// <summary>Data object <c>CustomizationIdentitySettings</c>.</summary>
   public class CustomizationIdentitySettings
   {
   }

   /// <summary>Data object <c>CustomizationSysprep</c>.</summary>
   public class CustomizationSysprep : CustomizationIdentitySettings
   {
      public CustomizationGuiUnattended GuiUnattended { get; set; }
      public CustomizationUserData UserData { get; set; }
      public CustomizationGuiRunOnce GuiRunOnce { get; set; }
      public CustomizationIdentification Identification { get; set; }
      public CustomizationLicenseFilePrintData LicenseFilePrintData { get; set; }
   }

   /// <summary>Data object <c>CustomizationLinuxPrep</c>.</summary>
   public class CustomizationLinuxPrep : CustomizationIdentitySettings
   {
      /// <summary>
      /// This stub keeps the host name, domain and time zone only; the vSphere
      /// CustomizationLinuxPrep also has a hardware clock UTC flag.
      /// </summary>
      public CustomizationName HostName { get; set; }
      public string Domain { get; set; }
      public string TimeZone { get; set; }
   }

   /// <summary>Data object <c>CustomizationGuiUnattended</c>.</summary>
   public class CustomizationGuiUnattended
   {
      public CustomizationPassword Password { get; set; }
      public int TimeZone { get; set; }
      public bool AutoLogon { get; set; }
      public int AutoLogonCount { get; set; }
   }

   /// <summary>Data object <c>CustomizationPassword</c>.</summary>
   public class CustomizationPassword
   {
      public string Value { get; set; }
      public bool PlainText { get; set; }
   }

   /// <summary>Data object <c>CustomizationUserData</c>.</summary>
   public class CustomizationUserData
   {
      public string FullName { get; set; }
      public string OrgName { get; set; }
      public CustomizationName ComputerName { get; set; }
      public string ProductId { get; set; }
   }

   /// <summary>Data object <c>CustomizationGuiRunOnce</c>.</summary>
   public class CustomizationGuiRunOnce
   {
      public string[] CommandList { get; set; }
   }

   /// <summary>Data object <c>CustomizationIdentification</c>.</summary>
   public class CustomizationIdentification
   {
      public string JoinWorkgroup { get; set; }
      public string JoinDomain { get; set; }
      public string DomainAdmin { get; set; }
      public CustomizationPassword DomainAdminPassword { get; set; }
   }

   /// <summary>Enumeration <c>CustomizationLicenseDataMode</c>.</summary>
   public enum CustomizationLicenseDataMode
   {
      perSeat,
      perServer
   }

   /// <summary>Data object <c>CustomizationLicenseFilePrintData</c>.</summary>
   public class CustomizationLicenseFilePrintData
   {
      public CustomizationLicenseDataMode AutoMode { get; set; }
      public int? AutoUsers { get; set; }
   }

   /// <summary>Data object <c>CustomizationName</c>.</summary>
   public class CustomizationName
   {
   }

   /// <summary>Data object <c>CustomizationFixedName</c>.</summary>
   public class CustomizationFixedName : CustomizationName
   {
      public string Name { get; set; }
   }

   /// <summary>Data object <c>CustomizationPrefixName</c>.</summary>
   public class CustomizationPrefixName : CustomizationName
   {
      public string Base { get; set; }
   }

   /// <summary>Data object <c>CustomizationVirtualMachineName</c>.</summary>
   public class CustomizationVirtualMachineName : CustomizationName
   {
   }

   /// <summary>Data object <c>CustomizationCustomName</c>.</summary>
   public class CustomizationCustomName : CustomizationName
   {
   }

   /// <summary>Data object <c>CustomizationGlobalIPSettings</c>.</summary>
   public class CustomizationGlobalIPSettings
   {
      public string[] DnsServerList { get; set; }
      public string[] DnsSuffixList { get; set; }
   }

   /// <summary>Data object <c>GuestProgramSpec</c>.</summary>
   public class GuestProgramSpec
   {
      /// <summary>
      /// This stub carries only the program path and arguments; the public vSphere GuestProgramSpec
      /// also has a working directory and environment variables.
      /// </summary>
      public string ProgramPath { get; set; }
      public string Arguments { get; set; }
   }

   /// <summary>Data object <c>GuestPosixFileAttributes</c>.</summary>
   public class GuestPosixFileAttributes : GuestFileAttributes
   {
      /// <summary>
      /// Only the permission bits are kept here; the vSphere GuestPosixFileAttributes also carries
      /// owner and group ids.
      /// </summary>
      public long? Permissions { get; set; }
   }

   /// <summary>Data object <c>FileTransferInformation</c>.</summary>
   public class FileTransferInformation
   {
      public GuestFileAttributes Attributes { get; set; }
      public long Size { get; set; }
      public string Url { get; set; }
   }

   /// <summary>Data object <c>GuestListFileInfo</c>.</summary>
   public class GuestListFileInfo
   {
      public GuestFileInfo[] Files { get; set; }
      public int Remaining { get; set; }
   }
}
