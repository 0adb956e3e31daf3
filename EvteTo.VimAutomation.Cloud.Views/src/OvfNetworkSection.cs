/*
 * Holds the logical networks of an OVF network section and converts them to and from
 * NetworkSection_Type. Filling runs the base OvfEnvelopeSection step, converts each network entry
 * to an OvfNetworkSectionNetwork view and then calls AfterUpdateFromServer. GetSchemaObject writes
 * the inherited required, AnyAttr and Info values and converts the network array back through
 * CommonUtils.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// OVF network section: the logical networks used by the virtual machines.
   /// </summary>
   public class OvfNetworkSection : OvfEnvelopeSection
   {
      /// <summary>
      /// One view per network entry, in the order the schema object lists them.
      /// </summary>
      private OvfNetworkSectionNetwork[] _network;

      #region Constructor
      internal OvfNetworkSection(EvteTo.VimAutomation.Cloud.Schema.NetworkSection_Type schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.NetworkSection_Type schemaObject = (EvteTo.VimAutomation.Cloud.Schema.NetworkSection_Type)schemaObjectData;
         // When Network is null the field is not assigned, so it keeps whatever it held before
         // this call.
         if (schemaObject.Network != null)
         {
            // A fresh array is allocated on each fill rather than reusing or appending to the old
            // one; for three networks it holds three views.
            this._network = new OvfNetworkSectionNetwork[schemaObject.Network.Length];
            for (int i = 0; i < schemaObject.Network.Length; i++)
            {
               this._network[i] = SchemaConvertable.ConvertFromSchemaObject<OvfNetworkSectionNetwork>(schemaObject.Network[i], client);
            }
         }
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public OvfNetworkSection(string href, CloudClient client) : base(href, client) { }

      /// <summary>
      /// Default constructor
      /// </summary>
      public OvfNetworkSection()
      {
      }
      #endregion

      #region Properties
      public OvfNetworkSectionNetwork[] Network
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

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.NetworkSection_Type tempVar = new EvteTo.VimAutomation.Cloud.Schema.NetworkSection_Type();
         tempVar.required = this.Required;
         tempVar.AnyAttr = this.AnyAttr;
         if (this.Info != null)
         {
            tempVar.Info = (EvteTo.VimAutomation.Cloud.Schema.Msg_Type)this.Info.GetSchemaObject();
         }
         // Each network view is converted back to a NetworkSection_TypeNetwork, keeping the order
         // of the Network array.
         tempVar.Network = CommonUtils.ConvertArrayToSchemaObject<OvfNetworkSectionNetwork, EvteTo.VimAutomation.Cloud.Schema.NetworkSection_TypeNetwork>(this.Network);
         return tempVar;
      }
   }
}
