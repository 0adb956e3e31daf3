/*
 * Protocol flags of a firewall rule held as a view. Each optional boolean maps to a nullable
 * property: on reading, the schema's Specified flag decides whether the value is taken. On
 * writing, HasValue decides whether the value and its Specified flag are set. Other is copied as
 * plain text both ways.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// The protocols a firewall rule applies to.
   /// </summary>
   public class FirewallRuleTypeProtocols : SchemaConvertable
   {
      /// <summary>
      /// Null means not stated: the flag is neither read from nor written to the XML.
      /// </summary>
      private bool? _tcp;
      private bool? _udp;
      private bool? _icmp;
      private bool? _any;
      private string _other;

      #region Constructor
      internal FirewallRuleTypeProtocols(EvteTo.VimAutomation.Cloud.Schema.FirewallRuleTypeProtocols schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.FirewallRuleTypeProtocols schemaObject = (EvteTo.VimAutomation.Cloud.Schema.FirewallRuleTypeProtocols)schemaObjectData;
         // Each flag is copied only when its Specified marker is set. A flag missing on a later
         // population keeps the value the view already held; it is not cleared.
         if (schemaObject.TcpSpecified)
         {
            this._tcp = schemaObject.Tcp;
         }
         if (schemaObject.UdpSpecified)
         {
            this._udp = schemaObject.Udp;
         }
         if (schemaObject.IcmpSpecified)
         {
            this._icmp = schemaObject.Icmp;
         }
         if (schemaObject.AnySpecified)
         {
            this._any = schemaObject.Any;
         }
         // The free-text protocol is copied as is, so null on the schema object makes it null here
         // too.
         this._other = schemaObject.Other;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public FirewallRuleTypeProtocols()
      {
      }
      #endregion

      #region Properties
      public bool? Tcp
      {
         get
         {
            return _tcp;
         }

         set
         {
            _tcp = value;
         }
      }

      public bool? Udp
      {
         get
         {
            return _udp;
         }

         set
         {
            _udp = value;
         }
      }

      public bool? Icmp
      {
         get
         {
            return _icmp;
         }

         set
         {
            _icmp = value;
         }
      }

      public bool? Any
      {
         get
         {
            return _any;
         }

         set
         {
            _any = value;
         }
      }

      public string Other
      {
         get
         {
            return _other;
         }

         set
         {
            _other = value;
         }
      }
      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.FirewallRuleTypeProtocols tempVar = new EvteTo.VimAutomation.Cloud.Schema.FirewallRuleTypeProtocols();
         // Example: Tcp = true, Udp = null, Any = false gives TcpSpecified and AnySpecified true
         // and UdpSpecified false. XmlSerializer then writes Tcp true and Any false and leaves Udp
         // out.
         if (this.Tcp.HasValue)
         {
            tempVar.Tcp = this.Tcp.Value;
            tempVar.TcpSpecified = true;
         }
         if (this.Udp.HasValue)
         {
            tempVar.Udp = this.Udp.Value;
            tempVar.UdpSpecified = true;
         }
         if (this.Icmp.HasValue)
         {
            tempVar.Icmp = this.Icmp.Value;
            tempVar.IcmpSpecified = true;
         }
         if (this.Any.HasValue)
         {
            tempVar.Any = this.Any.Value;
            tempVar.AnySpecified = true;
         }
         // Other needs no Specified flag, since a null string is simply left out by the
         // serializer.
         tempVar.Other = this.Other;
         return tempVar;
      }
   }
}
