/*
 * Converts an IP scope between its schema form and this view. The scope holds the gateway,
 * netmask, DNS servers and suffix, an inherited flag, an optional enabled flag and a nested
 * IpRanges collection. Most fields are copied as they are in each direction. IsEnabled is a
 * nullable bool in the view, matched to a value with a Specified flag in the schema. IpRanges is
 * converted as a nested view with the same client. Writing builds a new schema object and copies
 * any-attributes and extension data by hand before the scope fields.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// An IP scope: the subnet of a network, its DNS settings and the ranges addresses are
   /// allocated from.
   /// </summary>
   public class IpScope : VCloudExtensible
   {
      /// <summary>
      /// IsInherited is a plain bool, so it always has a value. IsEnabled is nullable, so it can
      /// also mean "not given".
      /// </summary>
      private bool _isInherited;
      private string _gateway;
      private string _netmask;
      private string _dns1;
      private string _dns2;
      private string _dnsSuffix;
      private bool? _isEnabled;
      private IpRanges _ipRanges;

      #region Constructor
      internal IpScope(EvteTo.VimAutomation.Cloud.Schema.IpScopeType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// The base runs first, then the cast, which throws for any other schema type. The address
      /// strings are copied unchecked.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.IpScopeType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.IpScopeType)schemaObjectData;
         this._isInherited = schemaObject.IsInherited;
         this._gateway = schemaObject.Gateway;
         this._netmask = schemaObject.Netmask;
         this._dns1 = schemaObject.Dns1;
         this._dns2 = schemaObject.Dns2;
         this._dnsSuffix = schemaObject.DnsSuffix;
         // When the schema does not specify IsEnabled, the field is left as it was: null on a new
         // object.
         if (schemaObject.IsEnabledSpecified)
         {
            this._isEnabled = schemaObject.IsEnabled;
         }
         // The nested range collection becomes an IpRanges view, which converts each range in
         // turn.
         this._ipRanges = SchemaConvertable.ConvertFromSchemaObject<IpRanges>(schemaObject.IpRanges, client);
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public IpScope()
      {
      }
      #endregion

      #region Properties
      public bool IsInherited
      {
         get
         {
            return _isInherited;
         }

         set
         {
            _isInherited = value;
         }
      }

      public string Gateway
      {
         get
         {
            return _gateway;
         }

         set
         {
            _gateway = value;
         }
      }

      public string Netmask
      {
         get
         {
            return _netmask;
         }

         set
         {
            _netmask = value;
         }
      }

      public string Dns1
      {
         get
         {
            return _dns1;
         }

         set
         {
            _dns1 = value;
         }
      }

      public string Dns2
      {
         get
         {
            return _dns2;
         }

         set
         {
            _dns2 = value;
         }
      }

      public string DnsSuffix
      {
         get
         {
            return _dnsSuffix;
         }

         set
         {
            _dnsSuffix = value;
         }
      }

      public bool? IsEnabled
      {
         get
         {
            return _isEnabled;
         }

         set
         {
            _isEnabled = value;
         }
      }

      public IpRanges IpRanges
      {
         get
         {
            return _ipRanges;
         }

         set
         {
            _ipRanges = value;
         }
      }

      #endregion

      /// <summary>
      /// Each call builds a new schema object, so later edits to it do not change this view.
      /// </summary>
      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.IpScopeType tempVar = new EvteTo.VimAutomation.Cloud.Schema.IpScopeType();
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         // IsInherited is always written, false when never set.
         tempVar.IsInherited = this.IsInherited;
         tempVar.Gateway = this.Gateway;
         tempVar.Netmask = this.Netmask;
         tempVar.Dns1 = this.Dns1;
         tempVar.Dns2 = this.Dns2;
         tempVar.DnsSuffix = this.DnsSuffix;
         // A null IsEnabled writes neither field. A value, even false, writes both the value and
         // IsEnabledSpecified = true.
         if (this.IsEnabled.HasValue)
         {
            tempVar.IsEnabled = this.IsEnabled.Value;
            tempVar.IsEnabledSpecified = true;
         }
         // The nested ranges are converted only when present. Otherwise the schema field stays
         // unset instead of failing on null.
         if (this.IpRanges != null)
         {
            tempVar.IpRanges = (EvteTo.VimAutomation.Cloud.Schema.IpRangesType)this.IpRanges.GetSchemaObject();
         }
         return tempVar;
      }
   }
}
