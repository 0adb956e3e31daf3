/*
 * Client view of one network assignment, which pairs an inner network with a container network,
 * each held as a string. The internal constructor fills both from a received
 * NetworkAssignmentType. GetSchemaObject writes them back, together with the extension data, into
 * a new schema object.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Maps a network of a source virtual machine to a network of the target vApp.
   /// </summary>
   public class NetworkAssignment : VCloudExtensible
   {
      private string _innerNetwork;
      private string _containerNetwork;

      #region Constructor
      /// <summary>
      /// Takes the schema object as received from the server and passes it to the base before the
      /// two strings are mapped.
      /// </summary>
      internal NetworkAssignment(EvteTo.VimAutomation.Cloud.Schema.NetworkAssignmentType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.NetworkAssignmentType schemaObject = (EvteTo.VimAutomation.Cloud.Schema.NetworkAssignmentType)schemaObjectData;
         // The schema members are lower-case attributes; both are copied without checks, so null
         // or empty values pass through unchanged.
         this._innerNetwork = schemaObject.innerNetwork;
         this._containerNetwork = schemaObject.containerNetwork;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public NetworkAssignment()
      {
      }
      #endregion

      #region Properties
      public string InnerNetwork
      {
         get
         {
            return _innerNetwork;
         }

         set
         {
            _innerNetwork = value;
         }
      }

      public string ContainerNetwork
      {
         get
         {
            return _containerNetwork;
         }

         set
         {
            _containerNetwork = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.NetworkAssignmentType tempVar = new EvteTo.VimAutomation.Cloud.Schema.NetworkAssignmentType();
         tempVar.AnyAttr = this.AnyAttr;
         // Extensions are converted element by element; a null array leaves the schema member
         // unset rather than empty.
         if (this.VCloudExtension != null)
         {
            tempVar.VCloudExtension = new EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (EvteTo.VimAutomation.Cloud.Schema.VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         // Both values go out as they are, so a view made with the default constructor sends null
         // for each.
         tempVar.innerNetwork = this.InnerNetwork;
         tempVar.containerNetwork = this.ContainerNetwork;
         return tempVar;
      }
   }
}
