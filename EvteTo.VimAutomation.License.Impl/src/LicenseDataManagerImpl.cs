/*
 * Wraps the server-side license data manager object. GetInstance asks the web service for that
 * object's reference through the license manager in the service content, and the private
 * constructor stores the reference with the client. Each public operation follows the same path.
 * It rejects a null entity, converts local types to InternalVimApi_60 types with ToVim50, calls
 * the web service with the stored reference, and converts the reply back with ToLocal. Any
 * SoapException is traced and rethrown as a VimException. The query methods return null instead of
 * an empty result.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Web.Services.Protocols;
using System.Diagnostics;

using EvteTo.VimAutomation.License.Impl.Resources;
using EvteTo.VimAutomation.License.Interop;
using EvteTo.VimAutomation.License.Types;
using EvteTo.VimAutomation.Sdk.Types.V1;

using EvteTo.Vim;

namespace EvteTo.VimAutomation.License.Impl
{
   public class LicenseDataManagerImpl : LicenseDataManagerInterop, LicenseDataManager, VIObjectCore
   {
      /// <summary>
      /// Looks up the fallback error messages from the Strings resources. GetString returns null
      /// for a missing name.
      /// </summary>
      private static ResourceManager _resourceManager = new ResourceManager(typeof(Strings));

      private VimConnectivityService _client;
      /// <summary>
      /// Passed as the first argument to every web-service call this class makes.
      /// </summary>
      private InternalVimApi_60.ManagedObjectReference _vim50MoRef;
      private string _uid;

      /// <summary>
      /// Each call makes one server round trip and returns a new wrapper. Nothing is cached between
      /// calls.
      /// </summary>
      public static LicenseDataManagerImpl GetInstance(VimConnectivityService client)
      {
         VimApiUtil.Trace.TraceEvent(TraceEventType.Verbose, 0, "[{0}] --> {1}.{2}", DateTime.Now, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

         InternalVimApi_60.ManagedObjectReference licenseDataManagerRef;

         try
         {
            // Uses the licenseManager reference from the connection's service content as the
            // starting point for the query.
            licenseDataManagerRef = client.VimWebService.QueryLicenseDataManager(client.VimWebServiceContent.licenseManager);
         }
         catch (SoapException ex)
         {
            VimApiUtil.Trace.TraceEvent(TraceEventType.Error, 0, "[{0}] An exception of type '{1}' occurred in {2}.{3}\n[Message]: {4}\n[Stack]: {5}\n[Detail]: {6}", DateTime.Now, ex.GetType().FullName, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace, ex.Detail.InnerText);

            // The SoapException is kept as the inner exception of the thrown VimException.
            throw ConvertToVimException(ex, GetResourceString("Client20_LicenseDataManager_GetInstance_Error"));
         }

         VimApiUtil.Trace.TraceEvent(TraceEventType.Verbose, 0, "[{0}] <-- {1}.{2}", DateTime.Now, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

         return new LicenseDataManagerImpl(client, licenseDataManagerRef);
      }

      /// <summary>
      /// Uses the server's message when it has text and the resource string otherwise. For example,
      /// an empty exception.Message yields the GetInstance or per-method error text. The server
      /// fault is extracted separately by VimApiUtil.GetVIServerFault.
      /// </summary>
      private static EvteTo.Vim.VimException ConvertToVimException(SoapException exception, string defaultMessage)
      {
         string message = exception.Message;
         if (String.IsNullOrEmpty(message))
         {
            message = defaultMessage;
         }
         return new EvteTo.Vim.VimException(message, VimApiUtil.GetVIServerFault(exception), exception);
      }

      private static string GetResourceString(string name)
      {
         return _resourceManager.GetString(name);
      }
      
      /// <summary>
      /// Only GetInstance calls this. moRef is checked before client, so if both are null the
      /// exception names "moRef".
      /// </summary>
      private LicenseDataManagerImpl(VimConnectivityService client, InternalVimApi_60.ManagedObjectReference moRef)
      {
         VimApiUtil.Trace.TraceEvent(TraceEventType.Verbose, 0, "[{0}] --> {1}.{2}", DateTime.Now, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

         if (moRef == null)
         {
            VimApiUtil.Trace.TraceEvent(TraceEventType.Error, 0, "[{0}] ArgumentNullException thrown in {1}.{2}\n[Param]: {3}", DateTime.Now, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "moRef");
            
            throw new ArgumentNullException("moRef");
         }

         if (client == null)
         {
            VimApiUtil.Trace.TraceEvent(TraceEventType.Error, 0, "[{0}] ArgumentNullException thrown in {1}.{2}\n[Param]: {3}", DateTime.Now, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "client");

            throw new ArgumentNullException("client");
         }

         _client = client;
         _vim50MoRef = moRef;
         // The Uid is derived from the connection id by appending a relative name built from the
         // two "LicenseDataManager" strings. Two wrappers on the same connection therefore get
         // equal Uids.
         _uid = DistinguishedName.AppendRdn(_client.ConnectionId, "LicenseDataManager", "LicenseDataManager");

         VimApiUtil.Trace.TraceEvent(TraceEventType.Verbose, 0, "[{0}] <-- {1}.{2}", DateTime.Now, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
      }

      public String Uid
      {
         get
         {
            return _uid;
         }
      }

      /// <summary>
      /// Returns null when the server reply is null or has zero entries. Otherwise it returns an
      /// array of the same length, and any null entry stays null.
      /// </summary>
      public EntityLicenseData[] QueryEntityLicenseData()
      {
         VimApiUtil.Trace.TraceEvent(TraceEventType.Verbose, 0, "[{0}] --> {1}.{2}()", DateTime.Now, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

         EntityLicenseData[] result;
         try
         {
            result = ToLocal(_client.VimWebService.QueryEntityLicenseData(_vim50MoRef));
         }
         catch (SoapException ex)
         {
            VimApiUtil.Trace.TraceEvent(TraceEventType.Error, 0, "[{0}] An exception of type '{1}' occurred in {2}.{3}\n[Message]: {4}\n[Stack]: {5}\n[Detail]: {6}", DateTime.Now, ex.GetType().FullName, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace, ex.Detail.InnerText);
            
            throw ConvertToVimException(ex, GetResourceString("Client20_LicenseDataManager_QueryEntityLicenseData_Error"));
         }

         VimApiUtil.Trace.TraceEvent(TraceEventType.Verbose, 0, "[{0}] <-- {1}.{2}", DateTime.Now, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

         // Null and empty replies collapse to null, so callers need only one check.
         if (isEmpty(result)) { return null; }

         return result;
      }

      /// <summary>
      /// Calls the same server method as QueryEffectiveLicenseData, but with false as the third
      /// argument where that method passes true.
      /// </summary>
      public LicenseData QueryAssociatedLicenseData(ManagedObjectReference entity)
      {
         VimApiUtil.Trace.TraceEvent(TraceEventType.Verbose, 0, "[{0}] --> {1}.{2}(entity={3})", DateTime.Now, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, entity);

         if (entity == null)
         {
            VimApiUtil.Trace.TraceEvent(TraceEventType.Error, 0, "[{0}] ArgumentNullException thrown in {1}.{2}\n[Param]: {3}", DateTime.Now, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "entity");
            
            throw new ArgumentNullException("entity");
         }

         LicenseData result;
         try
         {
            result = ToLocal(_client.VimWebService.QueryAssociatedLicenseData(_vim50MoRef, ToVim50(entity), false));
         }
         catch (SoapException ex)
         {
            VimApiUtil.Trace.TraceEvent(TraceEventType.Error, 0, "[{0}] An exception of type '{1}' occurred in {2}.{3}\n[Message]: {4}\n[Stack]: {5}\n[Detail]: {6}", DateTime.Now, ex.GetType().FullName, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace, ex.Detail.InnerText);

            throw ConvertToVimException(ex, GetResourceString("Client20_LicenseDataManager_QueryAssociatedLicenseData_Error"));
         }

         VimApiUtil.Trace.TraceEvent(TraceEventType.Verbose, 0, "[{0}] <-- {1}.{2}", DateTime.Now, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

         // Data with null or zero license keys is reported as null. A caller therefore cannot tell
         // "no data" apart from "data without keys".
         if (isEmpty(result)) {return null;}

         return result;
      }

      /// <summary>
      /// Only entity is checked for null. A null licenseData is converted to null and sent to the
      /// server as is.
      /// </summary>
      public void UpdateAssociatedLicenseData(ManagedObjectReference entity, LicenseData licenseData)
      {
         VimApiUtil.Trace.TraceEvent(TraceEventType.Verbose, 0, "[{0}] --> {1}.{2}(entity={3}, licenseData={4})", DateTime.Now, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, entity, licenseData);

         if (entity == null)
         {
            VimApiUtil.Trace.TraceEvent(TraceEventType.Error, 0, "[{0}] ArgumentNullException thrown in {1}.{2}\n[Param]: {3}", DateTime.Now, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "entity");
            
            throw new ArgumentNullException("entity");
         }

         try
         {
            // Both the entity reference and the license data are converted to InternalVimApi_60
            // types before the call.
            _client.VimWebService.UpdateAssociatedLicenseData(_vim50MoRef, ToVim50(entity), ToVim50(licenseData));
         }
         catch (SoapException ex)
         {
            VimApiUtil.Trace.TraceEvent(TraceEventType.Error, 0, "[{0}] An exception of type '{1}' occurred in {2}.{3}\n[Message]: {4}\n[Stack]: {5}\n[Detail]: {6}", DateTime.Now, ex.GetType().FullName, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace, ex.Detail.InnerText);

            throw ConvertToVimException(ex, GetResourceString("Client20_LicenseDataManager_UpdateAssociatedLicenseData_Error"));
         }

         VimApiUtil.Trace.TraceEvent(TraceEventType.Verbose, 0, "[{0}] <-- {1}.{2}", DateTime.Now, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
      }

      public void ApplyAssociatedLicenseData(ManagedObjectReference entity)
      {
         VimApiUtil.Trace.TraceEvent(TraceEventType.Verbose, 0, "[{0}] --> {1}.{2}(entity={3})", DateTime.Now, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, entity);

         if (entity == null)
         {
            VimApiUtil.Trace.TraceEvent(TraceEventType.Error, 0, "[{0}] ArgumentNullException thrown in {1}.{2}\n[Param]: {3}", DateTime.Now, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "entity");
            
            throw new ArgumentNullException("entity");
         }

         try
         {
            // Sends only the entity reference. The server call uses whatever data is already
            // associated with that entity.
            _client.VimWebService.ApplyAssociatedLicenseData(_vim50MoRef, ToVim50(entity));
         }
         catch (SoapException ex)
         {
            VimApiUtil.Trace.TraceEvent(TraceEventType.Error, 0, "[{0}] An exception of type '{1}' occurred in {2}.{3}\n[Message]: {4}\n[Stack]: {5}\n[Detail]: {6}", DateTime.Now, ex.GetType().FullName, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace, ex.Detail.InnerText);

            throw ConvertToVimException(ex, GetResourceString("Client20_LicenseDataManager_ApplyAssociatedLicenseData_Error"));
         }

         VimApiUtil.Trace.TraceEvent(TraceEventType.Verbose, 0, "[{0}] <-- {1}.{2}", DateTime.Now, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
      }

      public LicenseData QueryEffectiveLicenseData(ManagedObjectReference entity)
      {
         VimApiUtil.Trace.TraceEvent(TraceEventType.Verbose, 0, "[{0}] --> {1}.{2}(entity={3})", DateTime.Now, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, entity);

         if (entity == null)
         {
            VimApiUtil.Trace.TraceEvent(TraceEventType.Error, 0, "[{0}] ArgumentNullException thrown in {1}.{2}\n[Param]: {3}", DateTime.Now, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "entity");
            
            throw new ArgumentNullException("entity");
         }

         LicenseData result;
         try
         {
            // Passing true here is the only difference from QueryAssociatedLicenseData. Error
            // handling and the empty-to-null rule are the same.
            result = ToLocal(_client.VimWebService.QueryAssociatedLicenseData(_vim50MoRef, ToVim50(entity), true));
         }
         catch (SoapException ex)
         {
            VimApiUtil.Trace.TraceEvent(TraceEventType.Error, 0, "[{0}] An exception of type '{1}' occurred in {2}.{3}\n[Message]: {4}\n[Stack]: {5}\n[Detail]: {6}", DateTime.Now, ex.GetType().FullName, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace, ex.Detail.InnerText);
            
            throw ConvertToVimException(ex, GetResourceString("Client20_LicenseDataManager_QueryEffectiveLicenseData_Error"));
         }

         VimApiUtil.Trace.TraceEvent(TraceEventType.Verbose, 0, "[{0}] <-- {1}.{2}", DateTime.Now, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

         if (isEmpty(result)) { return null; }

         return result;
      }

      #region Conversion methods
      /// <summary>
      /// Copies Type and Value into a new InternalVimApi_60 reference. A null input gives null, so
      /// optional references pass through unchanged.
      /// </summary>
      private InternalVimApi_60.ManagedObjectReference ToVim50(ManagedObjectReference moRef)
      {
         if (moRef == null) {return null; }

         InternalVimApi_60.ManagedObjectReference managedObjectReference = new InternalVimApi_60.ManagedObjectReference();
         managedObjectReference.type = moRef.Type;
         managedObjectReference.Value = moRef.Value;
         return managedObjectReference;
      }

      /// <summary>
      /// Maps TypeId to key and LicenseKey to value. ToLocal for a key entry performs the reverse
      /// mapping.
      /// </summary>
      private InternalVimApi_60.LicenseDataManagerLicenseKeyEntry ToVim50(LicenseKeyEntry licenseKeyEntry)
      {
         if (licenseKeyEntry == null) { return null; }

         InternalVimApi_60.LicenseDataManagerLicenseKeyEntry _50LicenseKeyEntry = new InternalVimApi_60.LicenseDataManagerLicenseKeyEntry();
         _50LicenseKeyEntry.key = licenseKeyEntry.TypeId;
         _50LicenseKeyEntry.value = licenseKeyEntry.LicenseKey;
         return _50LicenseKeyEntry;
      }

      /// <summary>
      /// When LicenseKeys is null, licenseKeys is left unset rather than set to an empty array.
      /// Otherwise the array keeps its length and order, so three keys with a null in the middle
      /// become three entries with a null in the middle.
      /// </summary>
      private InternalVimApi_60.LicenseDataManagerLicenseData ToVim50(LicenseData licenseData)
      {
         if (licenseData == null) { return null; }

         InternalVimApi_60.LicenseDataManagerLicenseData _50LicenseData = new InternalVimApi_60.LicenseDataManagerLicenseData();
         if (licenseData.LicenseKeys != null)
         {
            InternalVimApi_60.LicenseDataManagerLicenseKeyEntry[] _50SubArray = new InternalVimApi_60.LicenseDataManagerLicenseKeyEntry[licenseData.LicenseKeys.Length];
            for (int i = 0; i < licenseData.LicenseKeys.Length; i++)
            {
               _50SubArray[i] = ToVim50(licenseData.LicenseKeys[i]);
            }
            _50LicenseData.licenseKeys = _50SubArray;
         }
         return _50LicenseData;
      }

      /// <summary>
      /// Converts the entity reference and its license data separately. Either part may come out
      /// null.
      /// </summary>
      private InternalVimApi_60.LicenseDataManagerEntityLicenseData ToVim50(EntityLicenseData entityLicenseData)
      {
         if (entityLicenseData == null) { return null; }

         InternalVimApi_60.LicenseDataManagerEntityLicenseData _50EntityLicenseData = new InternalVimApi_60.LicenseDataManagerEntityLicenseData();
         _50EntityLicenseData.key = ToVim50(entityLicenseData.Entity);
         _50EntityLicenseData.licenseData = ToVim50(entityLicenseData.LicenseData);
         return _50EntityLicenseData;
      }

      /// <summary>
      /// Reverses the ToVim50 reference mapping, copying type and Value into a local
      /// ManagedObjectReference.
      /// </summary>
      private ManagedObjectReference ToVim(InternalVimApi_60.ManagedObjectReference moRef)
      {
         if (moRef == null) { return null; }

         ManagedObjectReference managedObjectReference = new ManagedObjectReference();
         managedObjectReference.Type = moRef.type;
         managedObjectReference.Value = moRef.Value;
         return managedObjectReference;
      }

      private LicenseKeyEntry ToLocal(InternalVimApi_60.LicenseDataManagerLicenseKeyEntry licenseKeyEntry)
      {
         if (licenseKeyEntry == null) { return null; }

         LicenseKeyEntry localLicenseKeyEntry = new LicenseKeyEntry();
         localLicenseKeyEntry.TypeId = licenseKeyEntry.key;
         localLicenseKeyEntry.LicenseKey = licenseKeyEntry.value;
         return localLicenseKeyEntry;
      }

      /// <summary>
      /// Mirrors ToVim50 for license data. A null key array stays null on the local object, and
      /// each element is converted in place.
      /// </summary>
      private LicenseData ToLocal(InternalVimApi_60.LicenseDataManagerLicenseData licenseData)
      {
         if (licenseData == null) { return null; }

         LicenseData localLicenseData = new LicenseData();
         if (licenseData.licenseKeys != null)
         {
            LicenseKeyEntry[] localSubArray = new LicenseKeyEntry[licenseData.licenseKeys.Length];
            for (int i = 0; i < licenseData.licenseKeys.Length; i++)
            {
               localSubArray[i] = ToLocal(licenseData.licenseKeys[i]);
            }
            localLicenseData.LicenseKeys = localSubArray;
         }
         return localLicenseData;
      }

      /// <summary>
      /// The server's key field holds the entity reference, which becomes Entity on the local
      /// object.
      /// </summary>
      private EntityLicenseData ToLocal(InternalVimApi_60.LicenseDataManagerEntityLicenseData entityLicenseData)
      {
         if (entityLicenseData == null) { return null; }

         EntityLicenseData localEntityLicenseData = new EntityLicenseData();
         localEntityLicenseData.Entity = ToVim(entityLicenseData.key);
         localEntityLicenseData.LicenseData = ToLocal(entityLicenseData.licenseData);

         return localEntityLicenseData;
      }

      /// <summary>
      /// Converts the array element by element, keeping length and order. A null array gives null,
      /// which isEmpty later treats as empty.
      /// </summary>
      private EntityLicenseData[] ToLocal(InternalVimApi_60.LicenseDataManagerEntityLicenseData[] entityLicenseDataArray)
      {
         if (entityLicenseDataArray == null) { return null; }

         EntityLicenseData[] localEntityLicenseData = new EntityLicenseData[entityLicenseDataArray.Length];
         for (int i = 0; i < entityLicenseDataArray.Length; i++)
         {
            localEntityLicenseData[i] = ToLocal(entityLicenseDataArray[i]);
         }
         return localEntityLicenseData;
      }
      #endregion

      #region Helper methods
      /// <summary>
      /// Returns true for null data, a null key array or a zero-length key array. It returns false
      /// only when at least one key slot exists, even if that slot is null.
      /// </summary>
      private bool isEmpty(LicenseData licenseData)
      {
         if (licenseData == null) {return true;}
         if (licenseData.LicenseKeys == null || licenseData.LicenseKeys.Length == 0) {return true;}
         return false;
      }
      /// <summary>
      /// Returns true for a null or zero-length array. It does not inspect the elements.
      /// </summary>
      private bool isEmpty(EntityLicenseData[] entityLicenseData)
      {
         if (entityLicenseData == null || entityLicenseData.Length == 0) {return true;}
         return false;
      }
      #endregion
   }
}
