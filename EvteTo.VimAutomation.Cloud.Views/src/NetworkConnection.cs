/*
 * Client view of one network connection of a virtual machine: the network, the connection index,
 * internal and external IP addresses, the connected state, the MAC address and the IP allocation
 * mode. PopulateFromSchemaObject copies each of these from a received NetworkConnectionType.
 * GetSchemaObject writes them all back unconditionally, together with the extension data. No
 * member here is converted or validated; values travel as the server sent them or as a caller set
 * them.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// One network adapter of a virtual machine and the network it is connected to.
   /// </summary>
   public class NetworkConnection : VCloudExtensible
   {
      private string _network;
      /// <summary>
      /// Non-nullable, so a view made with the default constructor holds index 0 until it is set or
      /// filled.
      /// </summary>
      private int _networkConnectionIndex;
      private string _ipAddress;
      private string _externalIpAddress;
      /// <summary>
      /// Also non-nullable; a new view starts as false.
      /// </summary>
      private bool _isConnected;
      private string _mACAddress;
      private string _ipAddressAllocationMode;

      #region Constructor
      internal NetworkConnection(EvteTo.VimAutomation.Cloud.Schema.NetworkConnectionType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.NetworkConnectionType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.NetworkConnectionType)schemaObjectData;
         // Copied from the lower-case network attribute of the schema type.
         this._network = schemaObject.network;
         this._networkConnectionIndex = schemaObject.NetworkConnectionIndex;
         this._ipAddress = schemaObject.IpAddress;
         this._externalIpAddress = schemaObject.ExternalIpAddress;
         // No Specified flag is read for the index or the connected state; both are copied
         // directly.
         this._isConnected = schemaObject.IsConnected;
         this._mACAddress = schemaObject.MACAddress;
         this._ipAddressAllocationMode = schemaObject.IpAddressAllocationMode;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public NetworkConnection()
      {
      }
      #endregion

      #region Properties
      public string Network
      {
         get
         {
            return _network;
         }

         set
         {
            _network = value;
         }
      }

      public int NetworkConnectionIndex
      {
         get
         {
            return _networkConnectionIndex;
         }

         set
         {
            _networkConnectionIndex = value;
         }
      }

      public string IpAddress
      {
         get
         {
            return _ipAddress;
         }

         set
         {
            _ipAddress = value;
         }
      }

      public string ExternalIpAddress
      {
         get
         {
            return _externalIpAddress;
         }

         set
         {
            _externalIpAddress = value;
         }
      }

      public bool IsConnected
      {
         get
         {
            return _isConnected;
         }

         set
         {
            _isConnected = value;
         }
      }

      public string MACAddress
      {
         get
         {
            return _mACAddress;
         }

         set
         {
            _mACAddress = value;
         }
      }

      public string IpAddressAllocationMode
      {
         get
         {
            return _ipAddressAllocationMode;
         }

         set
         {
            _ipAddressAllocationMode = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.NetworkConnectionType tempVar = new EvteTo.VimAutomation.Cloud.Schema.NetworkConnectionType();
         tempVar.AnyAttr = this.AnyAttr;
         // Extensions are converted one by one into a new array; when there are none, the schema
         // member stays unset.
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         tempVar.network = this.Network;
         // Example: a new view with only Network set sends index 0 and IsConnected false, because
         // the int and the bool are written even when never assigned.
         tempVar.NetworkConnectionIndex = this.NetworkConnectionIndex;
         tempVar.IpAddress = this.IpAddress;
         tempVar.ExternalIpAddress = this.ExternalIpAddress;
         tempVar.IsConnected = this.IsConnected;
         // The string members are written as they are, so unset ones go out as null.
         tempVar.MACAddress = this.MACAddress;
         tempVar.IpAddressAllocationMode = this.IpAddressAllocationMode;
         return tempVar;
      }
   }
}
