// ReSharper disable InconsistentNaming

namespace EvteTo.VimAutomation.Cloud.Views
{
    using System;
    using System.Xml.Serialization;
    using EvteTo.VimAutomation.Cloud.Views.Util;

   using schemaFields = EvteTo.VimAutomation.Cloud.Schema;

    /// <summary>
    /// Represents LDAP settings used for user credentials validation on the platform. LDAP can be used for authentication with and without SAML.
    /// </summary>
   /// <example>
   /// <h3>PowerCLI</h3>
   /// 
   /// <h4>Example 1: Retrieve the LDAP settings.</h4>
   /// <blockquote>
   /// <pre><code>&lt;#
   ///    A PowerCLI script example that demonstrates the use of the
   ///    Cloud.LdapSettings type. It retrieves the LDAP settings.
   ///#&gt;
   /// 
   /// param(
   ///     [Parameter(Mandatory = $true)]
   ///     [string] $vcloudUrl
   /// )
   /// 
   /// if (!($global:DefaultCIServers | Where-Object { $_.ServiceUri.Host -eq $vcloudUrl })) {
   ///     Connect-CIServer -Server $vcloudUrl
   /// }
   /// 
   /// $view = Search-Cloud -QueryType LdapSettings
   /// $settings = Get-CIView -SearchResult $view | Select -First 1
   /// 
   /// $resultData = @{
   ///     "Host" = $settings.HostName
   ///     "Port" = $settings.Port
   ///     "IsSsl" = $settings.IsSsl
   ///     "IsSslAcceptAll" = $settings.IsSslAcceptAll
   ///     "Realm" = $settings.Realm
   ///     "PagedSearchDisabled" = $settings.PagedSearchDisabled
   ///     "PageSize" = $settings.PageSize
   ///     "MaxUserGroups" = $settings.MaxUserGroups
   ///     "SearchBase" = $settings.SearchBase
   ///     "UseExternalKerberos" = $settings.UseExternalKerberos
   ///     "UserName" = $settings.UserName
   ///     "Password" = $settings.Password
   ///     "AuthenticationMechanism" = $settings.AuthenticationMechanism
   ///     "GroupSearchBase" = $settings.GroupSearchBase
   ///     "IsGroupSearchBaseEnabled" = $settings.IsGroupSearchBaseEnabled
   ///     "ConnectorType" = $settings.ConnectorType
   ///     "UserAttributes" = $settings.UserAttributes
   ///     "GroupAttributes" = $settings.GroupAttributes
    /// }
    ///
    /// $resultData | Format-Table -AutoSize
    /// </code></pre>
    /// </blockquote>
    ///
    /// <h4>Example 2: Updates the LDAP settings</h4>
    /// <blockquote>
    /// <pre><code>&lt;#
    ///    A PowerCLI script example that demonstrates the use of the
    ///    Cloud.LdapSettings type. It retrieves the LDAP settings
    ///    and updates them.
    ///#&gt;
    ///
    /// param(
    ///     [Parameter(Mandatory = $true)]
    ///     [string] $vcloudUrl
    /// )
    ///
    /// if (!($global:DefaultCIServers | Where-Object { $_.ServiceUri.Host -eq $vcloudUrl })) {
    ///     Connect-CIServer -Server $vcloudUrl
    /// }
    ///
    /// $view = Search-Cloud -QueryType LdapSettings
    /// $settings = Get-CIView -SearchResult $view | Select -First 1
    ///
    /// $settings.IsSslAcceptAll = !$settings.IsSslAcceptAll
    /// $settings.MaxUserGroups = 22
    /// $settings.IsGroupSearchBaseEnabled = !$settings.IsGroupSearchBaseEnabled
    /// $settings.PagedSearchDisabled = !$settings.PagedSearchDisabled
    /// $settings.UseExternalKerberos = !$settings.UseExternalKerberos
    /// $settings.PageSize = 44
    /// $settings.HostName = "myMachine"
    /// $settings.ConnectorType = "PosixGroups"
    ///
    /// $settings.UpdateServerData()
    ///
    /// $resultData = @{
    ///     "Host" = $settings.HostName
    ///     "Port" = $settings.Port
    ///     "IsSsl" = $settings.IsSsl
    ///     "IsSslAcceptAll" = $settings.IsSslAcceptAll
    ///     "Realm" = $settings.Realm
    ///     "PagedSearchDisabled" = $settings.PagedSearchDisabled
    ///     "PageSize" = $settings.PageSize
    ///     "MaxUserGroups" = $settings.MaxUserGroups
    ///     "SearchBase" = $settings.SearchBase
    ///     "UseExternalKerberos" = $settings.UseExternalKerberos
    ///     "UserName" = $settings.UserName
    ///     "Password" = $settings.Password
    ///     "AuthenticationMechanism" = $settings.AuthenticationMechanism
    ///     "GroupSearchBase" = $settings.GroupSearchBase
    ///     "IsGroupSearchBaseEnabled" = $settings.IsGroupSearchBaseEnabled
    ///     "ConnectorType" = $settings.ConnectorType
    ///     "UserAttributes" = $settings.UserAttributes
    ///     "GroupAttributes" = $settings.GroupAttributes
    /// }
    ///
    /// $resultData | Format-Table -AutoSize
    /// </code></pre>
    /// </blockquote>
    ///
    /// <h4>Example 3: Update the SSL Certificate</h4>
    /// <blockquote>
    /// <pre><code>&lt;#
    ///    A PowerCLI script example that demonstrates the use of the
    ///    Cloud.LdapSettings type and more specifically its
    ///    UpdateLdapCertificate operation.
    ///#&gt;
    ///
    /// param(
    ///     [Parameter(Mandatory = $true)]
    ///     [string] $vcloudUrl,
    ///     [Parameter(Mandatory = $true)]
    ///     [string] $certificatePassword,
    ///     [Parameter(Mandatory = $true)]
    ///     [string] $certificatePath,
    ///     [Parameter()]
    ///     [int] $chunkSize = 1MB
    /// )
    ///
    /// # The minimum allowed chunk size is 0. If below 0 exception is thrown.
    /// # The maximum allowed chunk size is 2MB. If above 2MB exception is thrown.
    /// if ($chunkSize -lt 0 -or $chunkSize -gt 2MB) {
    ///    $msg = "The chunkSize must be between 0 and 2MB"
    ///    throw (New-Object System.ArgumentException -ArgumentList $msg, "chunkSize")
    /// }
    ///
    /// if (!($global:DefaultCIServers | Where-Object { $_.ServiceUri.Host -eq $vcloudUrl })) {
    ///     Connect-CIServer -Server $vcloudUrl
    /// }
    ///
    /// $view = Search-Cloud -QueryType LdapSettings
    /// $settings = Get-CIView -SearchResult $view | Select -First 1
    ///
    /// $params = New-Object -TypeName EvteTo.VimAutomation.Cloud.Views.CertificateUpdateParams
    /// $params.Password = $certificatePassword
    /// $params.IsChunked = $true
    /// $params.IsEnabled = $true
    ///
    /// $uploadSocket = $settings.UpdateLdapCertificate($params)
    /// $uploadSocket.UpdateServerData()
    ///
    /// $certificateBinaryReader = New-Object System.IO.BinaryReader(
    ///     [System.IO.File]::Open($certificatePath,
    ///         [System.IO.FileMode]::Open,
    ///         [System.IO.FileAccess]::Read))
    ///
    /// $bytesRead = 0
    /// $data = New-Object byte[] $chunkSize
    ///
    /// $progress = 0
    /// $status = ""
    ///
    /// DO {
    ///     Write-Progress -Activity "Saving the certificate to $certificatePath" `
    ///     -status $status -percentComplete $($progress)
    ///     $status = "Completed $progress%"
    ///     $progress += 10
    ///
    ///     # recreate the buffer so that the last read can request less bytes
    ///     $data = New-Object byte[] $chunkSize
    ///
    ///     $bytesToRead = $certificateBinaryReader.Read($data, 0, $data.Length)
    ///     Write-Host "You have read " + $bytesToRead + " from the file."
    ///     $uploadSocket.Upload($data)
    ///
    ///     Write-Host
    ///     Write-Host "Certificate " + $certificatePath +
    ///     " uploaded"
    ///
    ///     $bytesRead += $bytesToRead
    ///     Write-Progress -Activity "Saved the certificate to $certificatePath" `
    ///     -status "Completed!" -completed
    /// } WHILE($bytesToRead -gt 0)
    /// $uploadSocket.End()
    ///
    /// Write-Host
    /// Write-Host "Certificate " +
    /// $uploadSocket.ReferenceTo.NameWithExtension() + "saved to" +
    /// $certificatePath + "(" + $bytesRead + " bytes)"
    /// </code></pre>
    /// </blockquote>
    ///
    /// <h4>Example 4: Update the LDAP keystore</h4>
    /// <blockquote>
    /// <pre><code>&lt;#
    ///    A PowerCLI script example that demonstrates the use of the
    ///    Cloud.LdapSettings type and more specifically its
    ///    UpdateLdapKeyStore operation.
    ///#&gt;
    ///
    /// param(
    ///     [Parameter(Mandatory = $true)]
    ///     [string] $vcloudUrl,
    ///     [Parameter(Mandatory = $true)]
    ///     [string] $keyStorePassword,
    ///     [Parameter(Mandatory = $true)]
    ///     [string] $keyStorePath,
    ///     [Parameter()]
    ///     [int] $chunkSize = 1MB
    /// )
    ///
    /// # The minimum allowed chunk size is 0. If below 0 exception is thrown.
    /// # The maximum allowed chunk size is 2MB. If above 2MB exception is thrown.
    /// if ($chunkSize -lt 0 -or $chunkSize -gt 2MB) {
    ///    $msg = "The chunkSize must be between 0 and 2MB"
    ///    throw (New-Object System.ArgumentException -ArgumentList $msg, "chunkSize")
    /// }
    ///
    /// if (!($global:DefaultCIServers | Where-Object { $_.ServiceUri.Host -eq $vcloudUrl })) {
    ///     Connect-CIServer -Server $vcloudUrl
    /// }
    ///
    /// $view = Search-Cloud -QueryType LdapSettings
    /// $settings = Get-CIView -SearchResult $view | Select -First 1
    ///
    /// $params = New-Object -TypeName EvteTo.VimAutomation.Cloud.Views.KeystoreUpdateParams
    /// $params.Password = $keyStorePassword
    /// $params.IsChunked = $true
    ///
    /// $uploadSocket = $settings.UpdateLdapKeyStore($params)
    /// $uploadSocket.UpdateServerData()
    ///
    /// $keystoreBinaryReader = New-Object System.IO.BinaryReader(
    ///     [System.IO.File]::Open($keyStorePath,
    ///         [System.IO.FileMode]::Open,
    ///         [System.IO.FileAccess]::Read))
    ///
    /// $bytesRead = 0
    /// $data = New-Object byte[] $chunkSize
    ///
    /// $progress = 0
    /// $status = ""
    ///
    /// DO {
    ///     Write-Progress -Activity "Saving the keystore to $keyStorePath" `
    ///     -status $status -percentComplete $($progress)
    ///     $status = "Completed $progress%"
    ///     $progress += 10
    ///
    ///     # recreate the buffer so that the last read can request less bytes
    ///     $data = New-Object byte[] $chunkSize
    ///
    ///     $bytesToRead = $keystoreBinaryReader.Read($data, 0, $data.Length)
    ///     Write-Host "You have read " + $bytesToRead + " from the file."
    ///     $uploadSocket.Upload($data)
    ///
    ///     Write-Host
    ///     Write-Host "KeyStore " + $keyStorePath + " uploaded"
    ///
    ///     $bytesRead += $bytesToRead
    ///     Write-Progress -Activity "Saved the keystore to $keyStorePath" `
    ///     -status "Completed!" -completed
    /// } WHILE($bytesToRead -gt 0)
    /// $uploadSocket.End()
    ///
    /// Write-Host
    /// Write-Host "KeyStore " + $uploadSocket.ReferenceTo.NameWithExtension() +
    /// "saved to" + $keyStorePath + "(" + $bytesRead + " bytes)"
    /// </code></pre>
    /// </blockquote>
    ///
    /// <h4>Example 5: Update the LDAP sspi keytab</h4>
    /// <blockquote>
    /// <pre><code>&lt;#
    ///    A PowerCLI script example that demonstrates the use of the
    ///    Cloud.LdapSettings type and more specifically its
    ///    UpdateLdapSspiKeytab operation.
    ///#&gt;
    ///
    /// param(
    ///     [Parameter(Mandatory = $true)]
    ///     [string] $vcloudUrl,
    ///     [Parameter(Mandatory = $true)]
    ///     [string] $keytabSpn,
    ///     [Parameter(Mandatory = $true)]
    ///     [string] $keytabPath,
    ///     [Parameter()]
    ///     [int] $chunkSize = 1MB
    /// )
    ///
    /// # The minimum allowed chunk size is 0. If below 0 exception is thrown.
    /// # The maximum allowed chunk size is 2MB. If above 2MB exception is thrown.
    /// if ($chunkSize -lt 0 -or $chunkSize -gt 2MB) {
    ///    $msg = "The chunkSize must be between 0 and 2MB"
    ///    throw (New-Object System.ArgumentException -ArgumentList $msg, "chunkSize")
    /// }
    ///
    /// if (!($global:DefaultCIServers | Where-Object { $_.ServiceUri.Host -eq $vcloudUrl })) {
    ///     Connect-CIServer -Server $vcloudUrl
    /// }
    ///
    /// $view = Search-Cloud -QueryType LdapSettings
    /// $settings = Get-CIView -SearchResult $view | Select -First 1
    ///
    /// $params = New-Object -TypeName EvteTo.VimAutomation.Cloud.Views.SspiKeytabUpdateParams
    /// $params.SspiServiceProviderName = $keytabSpn
    /// $params.IsChunked = $true
    ///
    /// $uploadSocket = $settings.UpdateLdapSspiKeytab($params)
    /// $uploadSocket.UpdateServerData()
    ///
    /// $keytabBinaryReader = New-Object System.IO.BinaryReader(
    ///     [System.IO.File]::Open($keytabPath,
    ///         [System.IO.FileMode]::Open,
    ///         [System.IO.FileAccess]::Read))
    ///
    /// $bytesRead = 0
    /// $data = New-Object byte[] $chunkSize
    ///
    /// $progress = 0
    /// $status = ""
    ///
    /// DO {
    ///     Write-Progress -Activity "Saving the keytab to $keytabPath" `
    ///     -status $status -percentComplete $($progress)
    ///     $status = "Completed $progress%"
    ///     $progress += 10
    ///
    ///     # recreate the buffer so that the last read can request less bytes
    ///     $data = New-Object byte[] $chunkSize
    ///
    ///     $bytesToRead = $keytabBinaryReader.Read($data, 0, $data.Length)
    ///     Write-Host "You have read " + $bytesToRead + " from the file."
    ///     $uploadSocket.Upload($data)
    ///
    ///     Write-Host
    ///     Write-Host "Keytab " + $keytabPath + " uploaded"
    ///
    ///     $bytesRead += $bytesToRead
    ///     Write-Progress -Activity
    ///     "Saved the keytab to $keytabPath" -status "Completed!" -completed
    /// } WHILE($bytesToRead -gt 0)
    /// $uploadSocket.End()
    ///
    /// Write-Host
    /// Write-Host "Keytab " + $uploadSocket.ReferenceTo.NameWithExtension() +
    /// "saved to" + $keytabPath + "(" + $bytesRead + " bytes)"
    /// </code></pre>
    /// </blockquote>
    ///
    /// <h3>.NET</h3>
    ///
    /// <h4>Example 1: Retrieve the LDAP settings.</h4>
    /// <blockquote>
    /// <pre><code>
    /// using System;
    /// using System.Management.Automation;
    /// using System.Linq;
    /// using EvteTo.VimAutomation.Cloud.Views;
    ///
    /// namespace GetLdapSettings
    /// {
    ///   partial class Program
    ///   {
    ///     /*
    ///       A .NET example that demonstrates the use of the
    ///       Cloud.LdapSettings type. It retrieves the LDAP settings.
    ///     */
    ///
    ///     public static void GetLdapSettings(string vCloudUrl)
    ///     {
    ///       Connect(vCloudUrl);
    ///       
    ///       Console.WriteLine("Get LDAP settings.");
    ///
    ///       QueryResultRecordViewList view = Client.CloudClient.Search(new QueryCriteria(QueryType.LdapSettings));
    ///       LdapSettings ldapSettings = (LdapSettings) view.First().GetClientObject();
    ///
    ///       Console.WriteLine("Host: {0}", ldapSettings.HostName);
    ///       Console.WriteLine("Port: {0}", ldapSettings.Port);
    ///       Console.WriteLine("Is SSL: {0}", ldapSettings.IsSsl);
    ///       Console.WriteLine("Is accepting all certificates during SSL: {0}", ldapSettings.IsSslAcceptAll);
    ///       Console.WriteLine("Realm: {0}", ldapSettings.Realm);
    ///       Console.WriteLine("Paged search disabled: {0}", ldapSettings.PagedSearchDisabled);
    ///       Console.WriteLine("Connection pool page size: {0}", ldapSettings.PageSize);
    ///       Console.WriteLine("Maximum user groups: {0}", ldapSettings.MaxUserGroups);
    ///       Console.WriteLine("Search base: {0}", ldapSettings.SearchBase);
    ///       Console.WriteLine("Integrated Windows Authentication: {0}", ldapSettings.UseExternalKerberos);
    ///       Console.WriteLine("User name: {0}", ldapSettings.UserName);
    ///       Console.WriteLine("Password: {0}", ldapSettings.Password);
    ///       Console.WriteLine("Authentication Mechanism: {0}", ldapSettings.AuthenticationMechanism);
    ///       Console.WriteLine("Group search base: {0}", ldapSettings.GroupSearchBase);
    ///       Console.WriteLine("Is group search base enabled: {0}", ldapSettings.IsGroupSearchBaseEnabled);
    ///       Console.WriteLine("LDAP connector type: {0}", ldapSettings.ConnectorType);
    ///       Console.WriteLine("LDAP attributes for getting users: {0}", ldapSettings.UserAttributes);
    ///       Console.WriteLine("---");
    ///       Console.WriteLine("User object class: {0}", ldapSettings.UserAttributes.ObjectClass);
    ///       Console.WriteLine("User object identifier: {0}", ldapSettings.UserAttributes.ObjectIdentifier);
    ///       Console.WriteLine("User name: {0}", ldapSettings.UserAttributes.UserName);
    ///       Console.WriteLine("User email: {0}", ldapSettings.UserAttributes.Email);
    ///       Console.WriteLine("User fullname: {0}", ldapSettings.UserAttributes.FullName);
    ///       Console.WriteLine("User given name: {0}", ldapSettings.UserAttributes.GivenName);
    ///       Console.WriteLine("User surname: {0}", ldapSettings.UserAttributes.Surname);
    ///       Console.WriteLine("User telephone: {0}", ldapSettings.UserAttributes.Telephone);
    ///       Console.WriteLine("User group membership identifier: {0}", ldapSettings.UserAttributes.GroupMembershipIdentifier);
    ///       Console.WriteLine("User group backlink identifier: {0}", ldapSettings.UserAttributes.GroupBackLinkIdentifier);
    ///       Console.WriteLine("----");
    ///       Console.WriteLine("LDAP attributes getting groups: {0}", ldapSettings.GroupAttributes);
    ///       Console.WriteLine("---");
    ///       Console.WriteLine("Group object class: {0}", ldapSettings.GroupAttributes.ObjectClass);
    ///       Console.WriteLine("Group object identifier: {0}", ldapSettings.GroupAttributes.ObjectIdentifier);
    ///       Console.WriteLine("Group name: {0}", ldapSettings.GroupAttributes.GroupName);
    ///       Console.WriteLine("Group user membership identifier: {0}", ldapSettings.GroupAttributes.MemberIdentifier);
    ///     }
    ///
    ///   }
    /// }
    /// </code></pre>
    /// </blockquote>
    ///
    /// <h4>Example 2: Updates the LDAP settings</h4>
    /// <blockquote>
    /// <pre><code>
    /// using System;
    /// using System.Collections.Generic;
    /// using System.Management.Automation;
    /// using System.Linq;
    /// using EvteTo.VimAutomation.Cloud.Views;
    ///
    /// namespace UpdateLdapSettings
    /// {
    ///   partial class Program
    ///   {
    ///     /*
    ///       A .NET example that demonstrates the use of the
    ///       Cloud.LdapSettings type. It retrieves the LDAP settings
    ///       and updates them.
    ///     */
    ///
    ///     public static void UpdateLdapSettings(string vCloudUrl)
    ///     {
    ///       Connect(vCloudUrl);
    ///       
    ///       Console.WriteLine("Update LDAP settings.");
    ///
    ///       QueryResultRecordViewList view = Client.CloudClient.Search(new QueryCriteria(QueryType.LdapSettings));
    ///       LdapSettings settings = (LdapSettings) view.First().GetClientObject();
    ///
    ///       settings.IsSslAcceptAll = !settings.IsSslAcceptAll;
    ///       settings.MaxUserGroups = 22;
    ///       settings.IsGroupSearchBaseEnabled = !settings.IsGroupSearchBaseEnabled;
    ///       settings.PagedSearchDisabled = !settings.PagedSearchDisabled;
    ///       settings.UseExternalKerberos = !settings.UseExternalKerberos;
    ///       settings.PageSize = 44;
    ///       settings.HostName = "myMachine";
    ///       settings.ConnectorType = "ActiveDirectory";
    ///       settings.UpdateServerData();
    ///
    ///       Console.WriteLine("Host: {0}", settings.HostName);
    ///       Console.WriteLine("Port: {0}", settings.Port);
    ///       Console.WriteLine("Is SSL: {0}", settings.IsSsl);
    ///       Console.WriteLine("Is accepting all certificates during SSL: {0}", settings.IsSslAcceptAll);
    ///       Console.WriteLine("Realm: {0}", settings.Realm);
    ///       Console.WriteLine("Paged search disabled: {0}", settings.PagedSearchDisabled);
    ///       Console.WriteLine("Connection pool page size: {0}", settings.PageSize);
    ///       Console.WriteLine("Maximum user groups: {0}", settings.MaxUserGroups);
    ///       Console.WriteLine("Search base: {0}", settings.SearchBase);
    ///       Console.WriteLine("Integrated Windows Authentication: {0}", settings.UseExternalKerberos);
    ///       Console.WriteLine("User name: {0}", settings.UserName);
    ///       Console.WriteLine("Password: {0}", settings.Password);
    ///       Console.WriteLine("Authentication Mechanism: {0}", settings.AuthenticationMechanism);
    ///       Console.WriteLine("Group search base: {0}", settings.GroupSearchBase);
    ///       Console.WriteLine("Is group search base enabled: {0}", settings.IsGroupSearchBaseEnabled);
    ///       Console.WriteLine("LDAP connector type: {0}", settings.ConnectorType);
    ///       Console.WriteLine("LDAP attributes for getting users: {0}", settings.UserAttributes);
    ///       Console.WriteLine("---");
    ///       Console.WriteLine("User object class: {0}", settings.UserAttributes.ObjectClass);
    ///       Console.WriteLine("User object identifier: {0}", settings.UserAttributes.ObjectIdentifier);
    ///       Console.WriteLine("User name: {0}", settings.UserAttributes.UserName);
    ///       Console.WriteLine("User email: {0}", settings.UserAttributes.Email);
    ///       Console.WriteLine("User fullname: {0}", settings.UserAttributes.FullName);
    ///       Console.WriteLine("User given name: {0}", settings.UserAttributes.GivenName);
    ///       Console.WriteLine("User surname: {0}", settings.UserAttributes.Surname);
    ///       Console.WriteLine("User telephone: {0}", settings.UserAttributes.Telephone);
    ///       Console.WriteLine("User group membership identifier: {0}", settings.UserAttributes.GroupMembershipIdentifier);
    ///       Console.WriteLine("User group backlink identifier: {0}", settings.UserAttributes.GroupBackLinkIdentifier);
    ///       Console.WriteLine("----");
    ///       Console.WriteLine("LDAP attributes getting groups: {0}", settings.GroupAttributes);
    ///       Console.WriteLine("---");
    ///       Console.WriteLine("Group object class: {0}", settings.GroupAttributes.ObjectClass);
    ///       Console.WriteLine("Group object identifier: {0}", settings.GroupAttributes.ObjectIdentifier);
    ///       Console.WriteLine("Group name: {0}", settings.GroupAttributes.GroupName);
    ///       Console.WriteLine("Group user membership identifier: {0}", settings.GroupAttributes.MemberIdentifier);
    ///     }
    ///
    ///   }
    /// }
    /// </code></pre>
    /// </blockquote>
    ///
    /// <h4>Example 3: Update the SSL Certificate</h4>
    /// <blockquote>
    /// <pre><code>using System;
    /// using System.Collections.Generic;
    /// using System.IO;
    /// using System.Management.Automation;
    /// using System.Linq;
    /// using EvteTo.VimAutomation.Cloud.Views;
    ///
    /// namespace UpdateLdapSettings
    /// {
    ///   partial class Program
    ///   {
    ///     /*
    ///       A .NET example that demonstrates the use of the
    ///       Cloud.LdapSettings type and more specifically its
    ///       UpdateLdapCertificate operation.
    ///     */
    ///
    ///     public static void UpdateLdapCertificate(
    ///         string vCloudUrl,
    ///         string certificatePassword,
    ///         string certificatePath,
    ///         int chunkSize = (1 &lt;&lt; 20))
    ///     {
    ///       if (chunkSize &lt; 0 || chunkSize &gt; (1 &lt;&lt; 21))
    ///       {
    ///         throw new ArgumentException(
    ///             "The chunkSize must be between 0 and 2MB.", "chunkSize");
    ///       }
    ///
    ///       Connect(vCloudUrl);
    ///       
    ///       Console.WriteLine("Update the certificate.");
    ///
    ///       QueryResultRecordViewList view = Client.CloudClient.Search(new QueryCriteria(QueryType.LdapSettings));
    ///       LdapSettings settings = (LdapSettings) view.First().GetClientObject();
    ///
    ///       CertificateUpdateParams certificateUpdateParams = new CertificateUpdateParams();
    ///       certificateUpdateParams.Password = certificatePassword;
    ///       certificateUpdateParams.IsChunked = true;
    ///       certificateUpdateParams.IsEnabled = true;
    ///
    ///       CertificateUploadSocket certificateUploadSocket = settings.UpdateLdapCertificate(certificateUpdateParams);
    ///       certificateUploadSocket.UpdateServerData();
    ///
    ///       FileMode openMode = FileMode.Open;
    ///       FileAccess access = FileAccess.Read;
    ///
    ///       BinaryReader certificateBinaryReader = new BinaryReader(File.Open(certificatePath, openMode, access));
    ///
    ///
    ///       int bytesRead = 0;
    ///       byte[] data = new byte[chunkSize];
    ///       int bytesToRead;
    ///       do
    ///       {
    ///         // recreate the buffer so that the last read can request less bytes
    ///         data = new byte[chunkSize];
    ///
    ///         bytesToRead = certificateBinaryReader.Read(data, 0, data.Length);
    ///         Console.WriteLine("You have read {0} from the file.", bytesToRead);
    ///
    ///         certificateUploadSocket.Upload(data);
    ///
    ///         Console.WriteLine();
    ///         Console.WriteLine("Certificate {0} uploaded", certificatePath);
    ///
    ///         bytesRead += bytesToRead;
    ///       } while (bytesToRead &gt; 0);
    ///
    ///       certificateUploadSocket.End();
    ///
    ///       Console.WriteLine();
    ///       Console.WriteLine("Certificate {0} saved to {1} ({2} bytes)",
    ///         certificateUploadSocket.ReferenceTo.NameWithExtension(), certificatePath, bytesRead);
    ///     }
    ///   }
    /// }</code></pre>
    /// </blockquote>
    ///
    /// <h4>Example 4: Update the LDAP keystore</h4>
    /// <blockquote>
    /// <pre><code>using System;
    /// using System.Collections.Generic;
    /// using System.IO;
    /// using System.Management.Automation;
    /// using System.Linq;
    /// using EvteTo.VimAutomation.Cloud.Views;
    /// 
    /// namespace UpdateLdapSettings
    /// {
    ///   partial class Program
    ///   {
    ///     /*
    ///       A .NET example that demonstrates the use of the
    ///       Cloud.LdapSettings type and more specifically its
    ///       UpdateLdapKeyStore operation.
    ///     */
    ///
    ///     public static void UpdateLdapKeyStore(
    ///         string vCloudUrl,
    ///         string keystorePassword,
    ///         string keystorePath,
    ///         int chunkSize = (1 &lt;&lt; 20))
    ///     {
    ///       if (chunkSize &lt; 0 || chunkSize &gt; (1 &lt;&lt; 21))
    ///       {
    ///         throw new ArgumentException(
    ///             "The chunkSize must be between 0 and 2MB.", "chunkSize");
    ///       }
    ///
    ///       Connect(vCloudUrl);
    ///       
    ///       Console.WriteLine("Update the keystore.");
    ///
    ///       QueryResultRecordViewList view = Client.CloudClient.Search(new QueryCriteria(QueryType.LdapSettings));
    ///       LdapSettings settings = (LdapSettings) view.First().GetClientObject();
    ///
    ///       KeystoreUpdateParams keystoreUpdateParams = new KeystoreUpdateParams();
    ///       keystoreUpdateParams.Password = keystorePassword;
    ///       keystoreUpdateParams.IsChunked = true;
    ///
    ///       KeystoreUploadSocket keystoreUploadSocket = settings.UpdateLdapKeyStore(keystoreUpdateParams);
    ///       keystoreUploadSocket.UpdateServerData();
    ///
    ///       FileMode openMode = FileMode.Open;
    ///       FileAccess access = FileAccess.Read;
    ///
    ///       BinaryReader binaryReader = new BinaryReader(File.Open(keystorePath, openMode, access));
    ///
    ///       int bytesRead = 0;
    ///       byte[] data = new byte[chunkSize];
    ///       int bytesToRead;
    ///       do
    ///       {
    ///         // recreate the buffer so that the last read can request less bytes
    ///         data = new byte[chunkSize];
    ///
    ///         bytesToRead = binaryReader.Read(data, 0, data.Length);
    ///         Console.WriteLine("You have read {0} from the file.", bytesToRead);
    ///
    ///         keystoreUploadSocket.Upload(data);
    ///
    ///         Console.WriteLine();
    ///         Console.WriteLine("KeyStore {0} uploaded", keystorePath);
    ///
    ///         bytesRead += bytesToRead;
    ///       } while (bytesToRead &gt; 0);
    ///
    ///       keystoreUploadSocket.End();
    ///
    ///       Console.WriteLine();
    ///       Console.WriteLine("KeyStore {0} saved to {1} ({2} bytes)",
    ///         keystoreUploadSocket.ReferenceTo.NameWithExtension(), keystorePath, bytesRead);
    ///     }
    ///   }
    /// }</code></pre>
    /// </blockquote>
    ///
    /// <h4>Example 5: Update the LDAP sspi keytab</h4>
    /// <blockquote>
    /// <pre><code>using System;
    /// using System.Collections.Generic;
    /// using System.IO;
    /// using System.Management.Automation;
    /// using System.Linq;
    /// using EvteTo.VimAutomation.Cloud.Views;
    /// 
    /// namespace UpdateLdapSettings
    /// {
    ///   partial class Program
    ///   {
    ///     /*
    ///       A .NET example that demonstrates the use of the
    ///       Cloud.LdapSettings type and more specifically its
    ///       UpdateLdapSspiKeytab operation.
    ///     */
    ///
    ///     public static void UpdateLdapSspiKeytab(
    ///         string vCloudUrl,
    ///         string keytabSpn,
    ///         string keytabPath,
    ///         int chunkSize = (1 &lt;&lt; 20))
    ///     {
    ///       if (chunkSize &lt; 0 || chunkSize &gt; (1 &lt;&lt; 21))
    ///       {
    ///         throw new ArgumentException(
    ///             "The chunkSize must be between 0 and 2MB.", "chunkSize");
    ///       }
    ///
    ///       Connect(vCloudUrl);
    ///       
    ///       Console.WriteLine("Update the keytab.");
    ///
    ///       QueryResultRecordViewList view = Client.CloudClient.Search(new QueryCriteria(QueryType.LdapSettings));
    ///       LdapSettings settings = (LdapSettings) view.First().GetClientObject();
    ///
    ///       SspiKeytabUpdateParams keytabUpdateParams = new SspiKeytabUpdateParams();
    ///       keytabUpdateParams.SspiServiceProviderName = keytabSpn;
    ///       keytabUpdateParams.IsChunked = true;
    ///
    ///       SspiKeytabUploadSocket keytabUploadSocket = settings.UpdateLdapSspiKeytab(keytabUpdateParams);
    ///       keytabUploadSocket.UpdateServerData();
    ///
    ///       FileMode openMode = FileMode.Open;
    ///       FileAccess access = FileAccess.Read;
    ///     
    ///       BinaryReader keytabBinaryReader = new BinaryReader(File.Open(keytabPath, openMode, access));
    ///
    ///       int bytesRead = 0;
    ///       byte[] data = new byte[chunkSize];
    ///       int bytesToRead;
    ///       do
    ///       {
    ///         // recreate the buffer so that the last read can request less bytes
    ///         data = new byte[chunkSize];
    ///
    ///         bytesToRead = keytabBinaryReader.Read(data, 0, data.Length);
    ///         Console.WriteLine("You have read {0} from the file.", bytesToRead);
    ///
    ///         keytabUploadSocket.Upload(data);
    ///
    ///         Console.WriteLine();
    ///         Console.WriteLine("Keytab {0} uploaded", keytabPath);
    ///
    ///         bytesRead += bytesToRead;
    ///       } while (bytesToRead &gt; 0);
    ///
    ///       keytabUploadSocket.End();
    ///
    ///       Console.WriteLine();
    ///       Console.WriteLine("Keytab {0} saved to {1} ({2} bytes)",
    ///         keytabUploadSocket.ReferenceTo.NameWithExtension(), keytabPath, bytesRead);
    ///     }
    ///   }
    /// }</code></pre>
    /// </blockquote>
    /// </example>
   /// <since version="5.1" />
    public class LdapSettings : Resource
    {
      private string _hostName;
      private int _port;
      private bool _isSsl;
      private bool _isSslAcceptAll;
      private string _realm;
      private bool _pagedSearchDisabled;
      private int? _pageSize;
      private int? _maxResults;
      private int? _maxUserGroups;
      private string _searchBase;
      private string _userName;
      private string _password;
      private string _authenticationMechanism;
      private string _groupSearchBase;
      private bool _isGroupSearchBaseEnabled;
      private string _connectorType;
      private LdapUserAttributes _userAttributes;
      private LdapGroupAttributes _groupAttributes;
      private bool _useExternalKerberos;


        /// <summary>Constructor that takes a schema object.</summary>
        /// <param name="schemaObject">The corresponding schema object.</param>
        /// <param name="client">The <see cref="CloudClient"/> instance.</param>
      internal LdapSettings(schemaFields.LdapSettingsType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         // Fills the fields in the constructor so an instance built from a server response is
         // usable at once, without a separate refresh call.
         this.PopulateFromSchemaObject(schemaObject, client);
      }




      /// <see cref="SchemaConvertable.PopulateFromSchemaObject(object, CloudClient)" />
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
        // Runs first so the inherited Resource state (href, type, links, extensions) is filled
        // before the LDAP-specific fields are read.
        base.PopulateFromSchemaObject(schemaObjectData, client);

        // The cast throws InvalidCastException if a different schema type is passed in. Callers
        // must hand in an LdapSettingsType.
        var schemaObject = (schemaFields.LdapSettingsType)schemaObjectData;

        _hostName = schemaObject.HostName;
        // Port, IsSsl and the other non-nullable values have no specified flag, so they are always
        // overwritten from the server, even with their default values.
        _port = schemaObject.Port;
        _isSsl = schemaObject.IsSsl;
        _isSslAcceptAll = schemaObject.IsSslAcceptAll;
        _realm = schemaObject.Realm;
        _pagedSearchDisabled = schemaObject.PagedSearchDisabled;
        // The three nullable limits are copied only when the server marks them as specified. When
        // a flag is false, the matching field keeps whatever it held before. On first construction
        // that is null. When UpdateViewData repopulates an existing instance, it is the earlier
        // value, so an omitted limit does not clear a locally set one.
        if (schemaObject.PageSizeSpecified)
        {
          _pageSize = schemaObject.PageSize;
        }
        // Same rule as PageSize: an unspecified MaxResults leaves the current field untouched
        // instead of resetting it to null.
        if (schemaObject.MaxResultsSpecified)
        {
          _maxResults = schemaObject.MaxResults;
        }
        // Same rule as PageSize: an unspecified MaxUserGroups leaves the current field untouched
        // instead of resetting it to null.
        if (schemaObject.MaxUserGroupsSpecified)
        {
          _maxUserGroups = schemaObject.MaxUserGroups;
        }
        _searchBase = schemaObject.SearchBase;
        _userName = schemaObject.UserName;
        _password = schemaObject.Password;
        _authenticationMechanism = schemaObject.AuthenticationMechanism;
        _groupSearchBase = schemaObject.GroupSearchBase;
        _isGroupSearchBaseEnabled = schemaObject.IsGroupSearchBaseEnabled;
        _connectorType = schemaObject.ConnectorType;
        // Nested attribute blocks are turned into their own view objects through the shared
        // converter, so each keeps its own Resource state rather than sharing this instance's.
        _userAttributes = SchemaConvertable.ConvertFromSchemaObject<LdapUserAttributes>(schemaObject.UserAttributes, client);
        _groupAttributes = SchemaConvertable.ConvertFromSchemaObject<LdapGroupAttributes>(schemaObject.GroupAttributes, client);
        _useExternalKerberos = schemaObject.UseExternalKerberos;


        // Called only after every field is assigned, so any after-update logic sees the complete
        // server state and not a half-filled object.
        this.AfterUpdateFromServer();
      } // PopulateFromSchemaObject





      /// <summary>Constructor that takes a resource location.</summary>
      /// <param name="href">The HREF to the resource.</param>
      /// <param name="client">The <see cref="CloudClient"/> instance.</param>
      public LdapSettings(string href, CloudClient client)
         : base(href, client)
     {
     }

     ///<summary>
     /// Constructor that initializes a LdapSettings instance with all fields unset.
     /// </summary>
     /// <seealso cref="CloudClient.CreateFromTemplate{T}{TTemplate}(string, TTemplate)" />
     ///<remarks>
     /// <para>
     /// Instances initialized with this constructor are not in a valid state by themselves. See example below for how to define
     /// such instances completely.
     /// </para>
     /// </remarks>
     public LdapSettings()
     {
     }




     ///<summary>
     /// Represents the host name of the LDAP server.
     ///</summary>
     public string HostName
     {
        get
        {
          return _hostName;
        }
        set
        {
          _hostName = value;
        }
     }


     ///<summary>
     /// Represents the port to connect with the LDAP server.
     ///</summary>
     public int Port
     {
        get
        {
          return _port;
        }
        set
        {
          _port = value;
        }
     }


     ///<summary>
     /// Represents whether SSL is being used for the LDAP server.
     ///</summary>
     public bool IsSsl
     {
        get
        {
          return _isSsl;
        }
        set
        {
          _isSsl = value;
        }
     }


     ///<summary>
     /// Represents whether all certificates should be accepted when SSL is used.
     ///</summary>
     public bool IsSslAcceptAll
     {
        get
        {
          return _isSslAcceptAll;
        }
        set
        {
          _isSslAcceptAll = value;
        }
     }


     ///<summary>
     /// Reprents the Kerberos realm of the LDAP server.
     ///</summary>
     public string Realm
     {
        get
        {
          return _realm;
        }
        set
        {
          _realm = value;
        }
     }


     ///<summary>
     /// Represents whether LDAP searches use matched control.
     ///</summary>
     public bool PagedSearchDisabled
     {
        get
        {
          return _pagedSearchDisabled;
        }
        set
        {
          _pagedSearchDisabled = value;
        }
     }


     ///<summary>
     /// Represents the size of the connection pool used with the LDAP server.
     ///</summary>
     public int? PageSize
     {
        get
        {
          return _pageSize;
        }
        set
        {
          _pageSize = value;
        }
     }


     ///<summary>
     /// Represents the maxresults setting for the connection.
     ///</summary>
     public int? MaxResults
     {
        get
        {
          return _maxResults;
        }
        set
        {
          _maxResults = value;
        }
     }


     ///<summary>
     /// Represents whether number of groups a user can belong to.
     ///</summary>
     public int? MaxUserGroups
     {
        get
        {
          return _maxUserGroups;
        }
        set
        {
          _maxUserGroups = value;
        }
     }


     ///<summary>
     /// Representes base(s) from which to start an LDAP search.
     ///</summary>
     public string SearchBase
     {
        get
        {
          return _searchBase;
        }
        set
        {
          _searchBase = value;
        }
     }


     ///<summary>
     /// Represents the username for connecting to the LDAP server.
     ///</summary>
     public string UserName
     {
        get
        {
          return _userName;
        }
        set
        {
          _userName = value;
        }
     }


     ///<summary>
     /// Represents the password for connecting to the LDAP server.
     /// 
     /// Password contents will be replaced with asterisks after the request is sent.
     ///</summary>
     public string Password
     {
        get
        {
          return _password;
        }
        set
        {
          _password = value;
        }
     }


     ///<summary>
     /// Represents the LDAP authentication mechansim. Supported values - simple|gssapi.
     ///</summary>
     public string AuthenticationMechanism
     {
        get
        {
          return _authenticationMechanism;
        }
        set
        {
          _authenticationMechanism = value;
        }
     }


     ///<summary>
     /// Represents the base to search for groups.
     ///</summary>
     public string GroupSearchBase
     {
        get
        {
          return _groupSearchBase;
        }
        set
        {
          _groupSearchBase = value;
        }
     }


     ///<summary>
     /// Represents whether the group search base is enabled.
     ///</summary>
     public bool IsGroupSearchBaseEnabled
     {
        get
        {
          return _isGroupSearchBaseEnabled;
        }
        set
        {
          _isGroupSearchBaseEnabled = value;
        }
     }


     ///<summary>
     /// Represents the type of the connection - OpenLdap|PosixGroups|ActiveDirectory.
     ///</summary>
     public string ConnectorType
     {
        get
        {
          return _connectorType;
        }
        set
        {
          _connectorType = value;
        }
     }


     ///<summary>
     /// Gets or sets the user attributes.
     ///</summary>
     ///<remarks>
     /// This information is required if <see cref="ConnectorType" /> is OpenLdap|PosixGroups. 
     /// It can be unset if <see cref="ConnectorType" /> is ActiveDirectory.
     ///</remarks>
     public LdapUserAttributes UserAttributes
     {
        get
        {
          return _userAttributes;
        }
        set
        {
          _userAttributes = value;
        }
     }


     ///<summary>
     /// Gets or sets the group attributes.
     ///</summary>
     ///<remarks>
     /// This information is required if <see cref="ConnectorType" /> is OpenLdap|PosixGroups. 
     /// It can be unset if <see cref="ConnectorType" /> is ActiveDirectory.
     ///</remarks>
     public LdapGroupAttributes GroupAttributes
     {
        get
        {
          return _groupAttributes;
        }
        set
        {
          _groupAttributes = value;
        }
     }


     ///<summary>
     /// Represents whether Windows Integrated Authentication external Kerberos provider is used.
     ///</summary>
     public bool UseExternalKerberos
     {
        get
        {
          return _useExternalKerberos;
        }
        set
        {
          _useExternalKerberos = value;
        }
     }




     /// <see cref="SchemaConvertable.GetSchemaObject()" />
      internal override object GetSchemaObject()
      {
         var schemaObject = new schemaFields.LdapSettingsType();

         // The inherited Resource values are copied first so the outgoing document carries this
         // resource's type and href alongside the LDAP fields.
         schemaObject.type = this.Type;
         schemaObject.href = this.Href;
         schemaObject.AnyAttr = this.AnyAttr;
          // A null extension array stays null on the schema object instead of becoming an empty
          // array, so the serializer writes no extension elements.
          if (this.VCloudExtension != null) { 
         schemaObject.VCloudExtension = new schemaFields.VCloudExtensionType[this.VCloudExtension.Length]; 
         for (int i = 0; i < this.VCloudExtension.Length; i++)
         {
            // Each extension is converted one by one through its own GetSchemaObject, so the
            // output array has the same length and order as the local one.
            schemaObject.VCloudExtension[i] = (schemaFields.VCloudExtensionType) this.VCloudExtension[i].GetSchemaObject();
         }
          }
          // Links follow the same rule as extensions: null stays null, otherwise they are
          // converted in order.
          if (this.Link != null) { 
         schemaObject.Link = new schemaFields.LinkType[this.Link.Length]; 
         for (int i = 0; i < this.Link.Length; i++)
         {
            schemaObject.Link[i] = (schemaFields.LinkType) this.Link[i].GetSchemaObject();
         }
          }
         schemaObject.HostName = this.HostName;
         schemaObject.Port = this.Port;
         schemaObject.IsSsl = this.IsSsl;
         schemaObject.IsSslAcceptAll = this.IsSslAcceptAll;
         schemaObject.Realm = this.Realm;
         schemaObject.PagedSearchDisabled = this.PagedSearchDisabled;
         // The Specified flag mirrors HasValue so the XML serializer omits PageSize when it is
         // null. For example, PageSize = 44 sends a PageSize element with value 44, and null sends
         // no element at all.
         if (this.PageSize.HasValue)
         {
           schemaObject.PageSize = this.PageSize.Value;
           schemaObject.PageSizeSpecified = true;
         }
         else
         {
            // The flag is set to false explicitly so an unset limit never goes out as the schema
            // default of 0.
            schemaObject.PageSizeSpecified = false;
         }
         // Same pattern as PageSize: null MaxResults leaves the element out of the request.
         if (this.MaxResults.HasValue)
         {
           schemaObject.MaxResults = this.MaxResults.Value;
           schemaObject.MaxResultsSpecified = true;
         }
         else
         {
            schemaObject.MaxResultsSpecified = false;
         }
         // Same pattern: MaxUserGroups = 22 sends 22, and null omits the element.
         if (this.MaxUserGroups.HasValue)
         {
           schemaObject.MaxUserGroups = this.MaxUserGroups.Value;
           schemaObject.MaxUserGroupsSpecified = true;
         }
         else
         {
            schemaObject.MaxUserGroupsSpecified = false;
         }
         schemaObject.SearchBase = this.SearchBase;
         schemaObject.UserName = this.UserName;
         // The password is sent exactly as held locally. After a read it holds whatever the server
         // returned for the password, and that value is sent back unless the caller changes it.
         schemaObject.Password = this.Password;
         schemaObject.AuthenticationMechanism = this.AuthenticationMechanism;
         schemaObject.GroupSearchBase = this.GroupSearchBase;
         schemaObject.IsGroupSearchBaseEnabled = this.IsGroupSearchBaseEnabled;
         schemaObject.ConnectorType = this.ConnectorType;
         // When no user attributes are set, the schema property stays null and the element is
         // omitted. ActiveDirectory connectors can leave it unset, while OpenLdap and PosixGroups
         // need it.
         if (this.UserAttributes != null)
         {
            schemaObject.UserAttributes = (schemaFields.LdapUserAttributesType) this.UserAttributes.GetSchemaObject();
         }
         // Group attributes follow the same rule as user attributes: null means the element is not
         // sent.
         if (this.GroupAttributes != null)
         {
            schemaObject.GroupAttributes = (schemaFields.LdapGroupAttributesType) this.GroupAttributes.GetSchemaObject();
         }
         schemaObject.UseExternalKerberos = this.UseExternalKerberos;

         // Returns a new schema object each call, so changing it does not alter this view.
         return schemaObject;
      }




     ///<summary>
     /// Updates the view data of this instance with the data from the server trying to preserve local modifications.
     ///</summary>
     ///<remarks>
     ///<para>
     /// If there are modifications in this instance compared to the server state, updating the view data
     /// will try to retain those settings unmodified.
     ///</para>
     ///</remarks>
     ///<exception cref="VcloudException">If an error occurs.</exception>
     public override void UpdateViewData()
     {
        schemaFields.LdapSettingsType schemaObject;
        try
        {
          // Reads the current server copy from this resource's href. Any failure, including HTTP
          // errors, is caught below.
          schemaObject = Client.RestClient.GetForObject<schemaFields.LdapSettingsType>(this.GetHref());
        }
        catch (Exception ex)
        {
          // Every exception is rethrown in the client's own exception form, so callers handle one
          // exception family rather than REST library types.
          throw ExceptionUtil.ConvertException(ex, Client);
        }

        // Repopulates this same instance in place, unlike UpdateServerData, which returns a new
        // one. Per the nullable-limit rule above, server values overwrite local edits except for
        // limits the server leaves unspecified.
        this.PopulateFromSchemaObject(schemaObject, Client);
     }




     ///<summary>
     /// Updates this instance by uploading it to the server.
     ///</summary>
     ///<remarks>
     ///<para>
     /// The response from the server is returned in a new instance.
     ///</para>
     /// <para>
     /// This operation is obsolete. It will be removed in a future release. Since version 5.1 SAML should be used.
     /// </para>
     ///</remarks>
     ///<exception cref="VcloudException">If an error occurs.</exception>
     public LdapSettings UpdateServerData()
     {
       // The obsolete warning is sent before any work, so it appears even if serialization or the
       // PUT request fails afterwards.
       Util.DeprecationWarningWriter.SendWarningClientSide("This operation is obsolete. It will be removed in a future release. For alternatives compatible with future releases, check PowerCLI documentations and vCloud API documentation. The following additional information is available: since version 5.1 SAML should be used", true);

       // The request body is built from the current local values. Property setters only change
       // this object until this call sends them.
       schemaFields.LdapSettingsType schemaObj = (schemaFields.LdapSettingsType)GetSchemaObject();
       // The hook gets the already built schema object, so any change it makes is part of what is
       // sent.
       this.BeforeUpdateServerData(schemaObj);

       // The schema type is given explicitly so the message converters serialize the body as
       // LdapSettingsType, whatever the runtime type is.
       var requestCallback = new Spring.Rest.Client.Support.HttpEntityRequestCallback(schemaObj, typeof(schemaFields.LdapSettingsType), Client.RestClient.MessageConverters);
       // The response is read back with the same converters into an LdapSettingsType.
       var responseExtractor = new Spring.Rest.Client.Support.MessageConverterResponseExtractor<schemaFields.LdapSettingsType>(Client.RestClient.MessageConverters);

       schemaFields.LdapSettingsType responseObject;
       try
       {
         // PUT to this instance's Href replaces the server's whole LDAP settings document with the
         // local copy. Fields left null are sent as absent, not as unchanged.
         responseObject = Client.RestClient.Execute<schemaFields.LdapSettingsType>(this.Href, Spring.Http.HttpMethod.PUT, requestCallback, responseExtractor);
       }
       catch (Exception ex)
       {
         // Failures surface in the client's exception form. This instance is left as it was before
         // the call.
         throw ExceptionUtil.ConvertException(ex, Client);
       }

       // The server's answer is wrapped in a new instance. This instance is not refreshed, so
       // callers must use the returned object to see the stored state.
       LdapSettings result = new LdapSettings(responseObject, Client);
       return result;
     }




     ///<summary>
     /// Resets the LDAP certificate.
     ///</summary>
     ///<exception cref="VcloudException">If an error occurs.</exception>
     public virtual void ResetLdapCertificate()
     {
        // The reset actions carry no body: the POST to the action URL is the whole request.
        object requestPayload = (object) null;
        // The action URL is composed from the client's base address, this resource's href and the
        // fixed action path, so it follows whatever server the client is connected to.
        string opHref = CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/admin/extension/settings/ldapSettings/action/resetLdapCertificate");

        try
        {
        
          // trigger the action and ignore response
          Client.RestClient.PostForMessage(opHref, requestPayload);
        }
        catch (Exception ex)
        {
          // Failures surface in the client's exception form. Nothing local changes on either
          // success or failure.
          throw ExceptionUtil.ConvertException(ex, Client);
        }
     }




     ///<summary>
     /// Resets the LDAP keystore.
     ///</summary>
     ///<exception cref="VcloudException">If an error occurs.</exception>
     public virtual void ResetLdapKeyStore()
     {
        // Like the certificate reset, this POST carries no body.
        object requestPayload = (object) null;
        // Uses the keystore reset action path on the same base and href composition.
        string opHref = CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/admin/extension/settings/ldapSettings/action/resetLdapKeyStore");

        try
        {
        
          // trigger the action and ignore response
          Client.RestClient.PostForMessage(opHref, requestPayload);
        }
        catch (Exception ex)
        {
          // Converted the same way as other failures. The method keeps no local state about the
          // keystore.
          throw ExceptionUtil.ConvertException(ex, Client);
        }
     }




     ///<summary>
     /// Resets the LDAP SspiKeytab.
     ///</summary>
     ///<exception cref="VcloudException">If an error occurs.</exception>
     public virtual void ResetLdapSspiKeytab()
     {
        // Like the other resets, this POST carries no body.
        object requestPayload = (object) null;
        // Uses the SSPI keytab reset action path on the same base and href composition.
        string opHref = CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/admin/extension/settings/ldapSettings/action/resetLdapSspiKeytab");

        try
        {
        
          // trigger the action and ignore response
          Client.RestClient.PostForMessage(opHref, requestPayload);
        }
        catch (Exception ex)
        {
          // Converted the same way as other failures.
          throw ExceptionUtil.ConvertException(ex, Client);
        }
     }




     ///<summary>
     /// Updates the certificate
     ///</summary>
     ///<param name = "fileSize">A size of the input file in bytes.</param>
     ///<returns>The binary data upload socket.</returns>
     ///<exception cref="VcloudException">If an error occurs.</exception>
     public virtual CertificateUploadSocket UpdateLdapCertificate(long? fileSize)
     {
        var requestPayload = new schemaFields.CertificateUpdateParamsType();

        // The Specified flag follows HasValue, so a null size omits fileSize from the request. For
        // example, 2048 sends fileSize 2048, and null sends no element.
        requestPayload.fileSizeSpecified = fileSize.HasValue;
        if (fileSize.HasValue)
        {
          requestPayload.fileSize = fileSize.Value;
        }
        // Both certificate overloads post to the same action. They differ only in how the request
        // body is built.
        string opHref = CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/admin/extension/settings/ldapSettings/action/updateLdapCertificate");

        schemaFields.CertificateUploadSocketType responseObj;
        try
        {

          // trigger the action and provide response as schema object
          responseObj = Client.RestClient.PostForObject<schemaFields.CertificateUploadSocketType>(opHref, requestPayload);
        }
        catch (Exception ex)
        {
          throw ExceptionUtil.ConvertException(ex, Client);
        }

        // The caller owns the returned socket. The certificate is not uploaded until data is sent
        // through it and the upload is ended.
        CertificateUploadSocket result = new CertificateUploadSocket(responseObj, Client);
        return result;
     }




     ///<summary>
     /// Updates the certificate
     ///</summary>
     ///<param name = "certificateUpdateParams">Params needed for updating the certificate.</param>
     ///<returns>The binary data upload socket.</returns>
     ///<exception cref="VcloudException">If an error occurs.</exception>
     public virtual CertificateUploadSocket UpdateLdapCertificate(CertificateUpdateParams certificateUpdateParams)
     {
        // The caller's params object is converted whole into the schema type, so only the fields
        // set on it are sent.
        schemaFields.CertificateUpdateParamsType requestPayload = CommonUtils.ConvertSingleObjectToSchemaObject<schemaFields.CertificateUpdateParamsType>(certificateUpdateParams);
        string opHref = CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/admin/extension/settings/ldapSettings/action/updateLdapCertificate");

        schemaFields.CertificateUploadSocketType responseObj;
        try
        {

          // trigger the action and provide response as schema object
          responseObj = Client.RestClient.PostForObject<schemaFields.CertificateUploadSocketType>(opHref, requestPayload);
        }
        catch (Exception ex)
        {
          throw ExceptionUtil.ConvertException(ex, Client);
        }

        // As with the size-based overload, the caller must push the data through this socket
        // itself.
        CertificateUploadSocket result = new CertificateUploadSocket(responseObj, Client);
        return result;
     }




     ///<summary>
     /// Updates the keystore
     ///</summary>
     ///<param name = "password">A password for the key store.</param>
     ///<param name = "fileSize">A size of the input file in bytes.</param>
     ///<returns>The binary data upload socket.</returns>
     ///<exception cref="VcloudException">If an error occurs.</exception>
     public virtual KeystoreUploadSocket UpdateLdapKeyStore(string password, long? fileSize)
     {
        var requestPayload = new schemaFields.KeystoreUpdateParamsType();

        // The password is assigned even when null, so a null argument sends no password value.
        requestPayload.password = password;
        // Same size rule as the certificate upload: a null size omits fileSize.
        requestPayload.fileSizeSpecified = fileSize.HasValue;
        if (fileSize.HasValue)
        {
          requestPayload.fileSize = fileSize.Value;
        }
        // Both keystore overloads post to this same action.
        string opHref = CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/admin/extension/settings/ldapSettings/action/updateLdapKeyStore");

        schemaFields.KeystoreUploadSocketType responseObj;
        try
        {

          // trigger the action and provide response as schema object
          responseObj = Client.RestClient.PostForObject<schemaFields.KeystoreUploadSocketType>(opHref, requestPayload);
        }
        catch (Exception ex)
        {
          throw ExceptionUtil.ConvertException(ex, Client);
        }

        // The caller must upload the keystore bytes through the returned socket.
        KeystoreUploadSocket result = new KeystoreUploadSocket(responseObj, Client);
        return result;
     }




     ///<summary>
     /// Updates the keystore
     ///</summary>
     ///<param name = "keystoreUpdateParams">Params needed for updating the keystore.</param>
     ///<returns>The binary data upload socket.</returns>
     ///<exception cref="VcloudException">If an error occurs.</exception>
     public virtual KeystoreUploadSocket UpdateLdapKeyStore(KeystoreUpdateParams keystoreUpdateParams)
     {
        // The whole params object is converted, so its password and chunking flags travel as set
        // by the caller.
        schemaFields.KeystoreUpdateParamsType requestPayload = CommonUtils.ConvertSingleObjectToSchemaObject<schemaFields.KeystoreUpdateParamsType>(keystoreUpdateParams);
        string opHref = CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/admin/extension/settings/ldapSettings/action/updateLdapKeyStore");

        schemaFields.KeystoreUploadSocketType responseObj;
        try
        {

          // trigger the action and provide response as schema object
          responseObj = Client.RestClient.PostForObject<schemaFields.KeystoreUploadSocketType>(opHref, requestPayload);
        }
        catch (Exception ex)
        {
          throw ExceptionUtil.ConvertException(ex, Client);
        }

        // The caller owns the upload that follows through this socket.
        KeystoreUploadSocket result = new KeystoreUploadSocket(responseObj, Client);
        return result;
     }




     ///<summary>
     /// Updates the sspi keytab
     ///</summary>
     ///<param name = "sspiServiceProviderName">A service provider name for the keytab.</param>
     ///<param name = "fileSize">A size of the input file in bytes.</param>
     ///<returns>The binary data upload socket.</returns>
     ///<exception cref="VcloudException">If an error occurs.</exception>
     public virtual SspiKeytabUploadSocket UpdateLdapSspiKeytab(string sspiServiceProviderName, long? fileSize)
     {
        var requestPayload = new schemaFields.SspiKeytabUpdateParamsType();

        // The service provider name is assigned as given, including null.
        requestPayload.SspiServiceProviderName = sspiServiceProviderName;
        // Same size rule as the other uploads: a null size omits fileSize.
        requestPayload.fileSizeSpecified = fileSize.HasValue;
        if (fileSize.HasValue)
        {
          requestPayload.fileSize = fileSize.Value;
        }
        // Both keytab overloads post to this same action.
        string opHref = CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/admin/extension/settings/ldapSettings/action/updateLdapSspiKeytab");

        schemaFields.SspiKeytabUploadSocketType responseObj;
        try
        {

          // trigger the action and provide response as schema object
          responseObj = Client.RestClient.PostForObject<schemaFields.SspiKeytabUploadSocketType>(opHref, requestPayload);
        }
        catch (Exception ex)
        {
          throw ExceptionUtil.ConvertException(ex, Client);
        }

        // The caller must upload the keytab bytes through the returned socket.
        SspiKeytabUploadSocket result = new SspiKeytabUploadSocket(responseObj, Client);
        return result;
     }




     ///<summary>
     /// Updates the sspi keytab
     ///</summary>
     ///<param name = "sspiKeytabUpdateParams">Params needed for updating the sspi keytab.</param>
     ///<returns>The binary data upload socket.</returns>
     ///<exception cref="VcloudException">If an error occurs.</exception>
     public virtual SspiKeytabUploadSocket UpdateLdapSspiKeytab(SspiKeytabUpdateParams sspiKeytabUpdateParams)
     {
        // The whole params object is converted, including the service provider name and chunking
        // flag.
        schemaFields.SspiKeytabUpdateParamsType requestPayload = CommonUtils.ConvertSingleObjectToSchemaObject<schemaFields.SspiKeytabUpdateParamsType>(sspiKeytabUpdateParams);
        string opHref = CommonUtils.ComposeOperationHref(this.Client.RestClient.BaseAddress.AbsoluteUri, this.Href, "/admin/extension/settings/ldapSettings/action/updateLdapSspiKeytab");

        schemaFields.SspiKeytabUploadSocketType responseObj;
        try
        {

          // trigger the action and provide response as schema object
          responseObj = Client.RestClient.PostForObject<schemaFields.SspiKeytabUploadSocketType>(opHref, requestPayload);
        }
        catch (Exception ex)
        {
          throw ExceptionUtil.ConvertException(ex, Client);
        }

        // Uploading through the returned socket is left to the caller.
        SspiKeytabUploadSocket result = new SspiKeytabUploadSocket(responseObj, Client);
        return result;
     }
   }




///<summary>
/// Define the user attributes in the LDAP.
///</summary>
///<seealso cref="EvteTo.VimAutomation.Cloud.Views.LdapSettings.UserAttributes" />
public class LdapUserAttributes : Resource
{
  private string _objectClass;
  private string _objectIdentifier;
  private string _userName;
  private string _email;
  private string _fullName;
  private string _givenName;
  private string _surname;
  private string _telephone;
  private string _groupMembershipIdentifier;
  private string _groupBackLinkIdentifier;


  /// <summary>Constructor that takes a schema object.</summary>
  /// <param name="schemaObject">The corresponding schema object.</param>
  /// <param name="client">The <see cref="CloudClient"/> instance.</param>
  internal LdapUserAttributes(schemaFields.LdapUserAttributesType schemaObject, CloudClient client)
     : base(schemaObject, client)
  {
     // Filled at construction so an attribute block built from a server response is complete at
     // once.
     this.PopulateFromSchemaObject(schemaObject, client);
  }




  /// <see cref="SchemaConvertable.PopulateFromSchemaObject(object, CloudClient)" />
  internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
  {
    // The base is filled first so the inherited Resource state is present before the attribute
    // names are copied.
    base.PopulateFromSchemaObject(schemaObjectData, client);

    // The cast throws if a different schema type is passed. Only an LdapUserAttributesType is
    // accepted.
    var schemaObject = (schemaFields.LdapUserAttributesType)schemaObjectData;

    // These are attribute names used in the directory, not user values. All of them are copied as
    // given, including null.
    _objectClass = schemaObject.ObjectClass;
    _objectIdentifier = schemaObject.ObjectIdentifier;
    _userName = schemaObject.UserName;
    _email = schemaObject.Email;
    _fullName = schemaObject.FullName;
    _givenName = schemaObject.GivenName;
    _surname = schemaObject.Surname;
    _telephone = schemaObject.Telephone;
    _groupMembershipIdentifier = schemaObject.GroupMembershipIdentifier;
    _groupBackLinkIdentifier = schemaObject.GroupBackLinkIdentifier;


    // Called after all ten fields are set, so the hook sees a complete attribute set.
    this.AfterUpdateFromServer();
  } // PopulateFromSchemaObject





  /// <summary>Constructor that takes a resource location.</summary>
  /// <param name="href">The HREF to the resource.</param>
  /// <param name="client">The <see cref="CloudClient"/> instance.</param>
  public LdapUserAttributes(string href, CloudClient client)
     : base(href, client)
  {
  }

  ///<summary>
  /// Constructor that initializes a LdapUserAttributes instance with all fields unset.
  /// </summary>
  /// <seealso cref="CloudClient.CreateFromTemplate{T}{TTemplate}(string, TTemplate)" />
  ///<remarks>
  /// <para>
  /// Instances initialized with this constructor are not in a valid state by themselves. See example below for how to define
  /// such instances completely.
  /// </para>
  /// </remarks>
  public LdapUserAttributes()
  {
  }




  ///<summary>
  /// The class of objects in an LDAP directory are usually defined in the schema, and can be specified as a single class or as a logical combination of classes. +
  /// +
  /// For example: +
  /// (&amp;(objectClass=Person)(objectClass=organizationalPerson)(objectClass=inetOrgPerson)).
  ///</summary>
  public string ObjectClass
  {
     get
     {
       return _objectClass;
     }
     set
     {
       _objectClass = value;
     }
  }


  ///<summary>
  /// LDAP object identifier.
  ///</summary>
  public string ObjectIdentifier
  {
     get
     {
       return _objectIdentifier;
     }
     set
     {
       _objectIdentifier = value;
     }
  }


  ///<summary>
  /// LDAP attribute name associated with the username.
  ///</summary>
  public string UserName
  {
     get
     {
       return _userName;
     }
     set
     {
       _userName = value;
     }
  }


  ///<summary>
  /// LDAP attribute name associated with user email.
  ///</summary>
  public string Email
  {
     get
     {
       return _email;
     }
     set
     {
       _email = value;
     }
  }


  ///<summary>
  /// LDAP attribute name associated with user fullname.
  ///</summary>
  public string FullName
  {
     get
     {
       return _fullName;
     }
     set
     {
       _fullName = value;
     }
  }


  ///<summary>
  /// LDAP attribute name associated with user given name.
  ///</summary>
  public string GivenName
  {
     get
     {
       return _givenName;
     }
     set
     {
       _givenName = value;
     }
  }


  ///<summary>
  /// LDAP attribute name associated with user surname.
  ///</summary>
  public string Surname
  {
     get
     {
       return _surname;
     }
     set
     {
       _surname = value;
     }
  }


  ///<summary>
  /// LDAP attribute name associated with user telephone.
  ///</summary>
  public string Telephone
  {
     get
     {
       return _telephone;
     }
     set
     {
       _telephone = value;
     }
  }


  ///<summary>
  /// LDAP attribute name associated with the user groups that the user is referred to.
  ///</summary>
  public string GroupMembershipIdentifier
  {
     get
     {
       return _groupMembershipIdentifier;
     }
     set
     {
       _groupMembershipIdentifier = value;
     }
  }


  ///<summary>
  /// LDAP attribute name associated with the groups that refer to this user.
  ///</summary>
  public string GroupBackLinkIdentifier
  {
     get
     {
       return _groupBackLinkIdentifier;
     }
     set
     {
       _groupBackLinkIdentifier = value;
     }
  }




  /// <see cref="SchemaConvertable.GetSchemaObject()" />
   internal override object GetSchemaObject()
   {
      var schemaObject = new schemaFields.LdapUserAttributesType();

      // Inherited Resource values are copied first so the block keeps its href and type when it is
      // nested in the settings document.
      schemaObject.type = this.Type;
      schemaObject.href = this.Href;
      schemaObject.AnyAttr = this.AnyAttr;
       // A null extension array stays null and is not sent as an empty list.
       if (this.VCloudExtension != null) { 
      schemaObject.VCloudExtension = new schemaFields.VCloudExtensionType[this.VCloudExtension.Length]; 
      for (int i = 0; i < this.VCloudExtension.Length; i++)
      {
         schemaObject.VCloudExtension[i] = (schemaFields.VCloudExtensionType) this.VCloudExtension[i].GetSchemaObject();
      }
       }
       // Links keep their order and length, and null stays null.
       if (this.Link != null) { 
      schemaObject.Link = new schemaFields.LinkType[this.Link.Length]; 
      for (int i = 0; i < this.Link.Length; i++)
      {
         schemaObject.Link[i] = (schemaFields.LinkType) this.Link[i].GetSchemaObject();
      }
       }
      // Attribute names are written even when null. A null name is left out by the serializer, not
      // sent as an empty value.
      schemaObject.ObjectClass = this.ObjectClass;
      schemaObject.ObjectIdentifier = this.ObjectIdentifier;
      schemaObject.UserName = this.UserName;
      schemaObject.Email = this.Email;
      schemaObject.FullName = this.FullName;
      schemaObject.GivenName = this.GivenName;
      schemaObject.Surname = this.Surname;
      schemaObject.Telephone = this.Telephone;
      schemaObject.GroupMembershipIdentifier = this.GroupMembershipIdentifier;
      schemaObject.GroupBackLinkIdentifier = this.GroupBackLinkIdentifier;

      // Returns a new schema object each call, which the parent settings object places into its
      // own request.
      return schemaObject;
   }
 }
}
