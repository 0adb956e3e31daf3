/*
 * Holds a hybrid cloud proxy base URI and its public certificate chain as a Resource view, each
 * with an override counterpart. PopulateFromSchemaObject copies the four strings from a
 * HybridSettingsType after the inherited fields. GetSchemaObject writes them back after the type,
 * href, attributes, extensions and links. The values pass through unchanged in both directions,
 * and nothing here chooses between a value and its override.
 */
using System;
using System.Xml;
using EvteTo.VimAutomation.Cloud.Views.Util;
using SchemaObject = EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
   public partial class HybridSettings : Resource
   {
      #region Fields

      /// <summary>
      /// Four string stores, each mapped one-to-one to the HybridSettingsType member of the same
      /// name. None of them is parsed or validated here.
      /// </summary>
      private string _cloudProxyBaseUri;
      private string _cloudProxyBaseUriPublicCertChain;
      private string _cloudProxyBaseUriOverride;
      private string _cloudProxyBaseUriPublicCertChainOverride;

      #endregion Fields

      #region Properties

      public string CloudProxyBaseUri {
       get { return _cloudProxyBaseUri; }
         set { _cloudProxyBaseUri = value; }
      }

      public string CloudProxyBaseUriPublicCertChain {
       get { return _cloudProxyBaseUriPublicCertChain; }
         set { _cloudProxyBaseUriPublicCertChain = value; }
      }

      public string CloudProxyBaseUriOverride {
       get { return _cloudProxyBaseUriOverride; }
         set { _cloudProxyBaseUriOverride = value; }
      }

      public string CloudProxyBaseUriPublicCertChainOverride {
       get { return _cloudProxyBaseUriPublicCertChainOverride; }
         set { _cloudProxyBaseUriPublicCertChainOverride = value; }
      }

      #endregion Properties

      #region Methods

      internal HybridSettings(SchemaObject.HybridSettingsType schemaObject, CloudClient client) : base(schemaObject, client) {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// Runs the base copy before casting and calls AfterUpdateFromServer last, so that call
      /// observes all four strings.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client) {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         var convertedSchemaObject = (SchemaObject.HybridSettingsType) schemaObjectData;
         CloudProxyBaseUri = convertedSchemaObject.CloudProxyBaseUri;
         CloudProxyBaseUriPublicCertChain = convertedSchemaObject.CloudProxyBaseUriPublicCertChain;
         CloudProxyBaseUriOverride = convertedSchemaObject.CloudProxyBaseUriOverride;
         CloudProxyBaseUriPublicCertChainOverride = convertedSchemaObject.CloudProxyBaseUriPublicCertChainOverride;
         AfterUpdateFromServer();
      }
      
      /// <summary>
      /// Sets none of the four strings itself.
      /// </summary>
      public HybridSettings(string href, CloudClient client) : base(href, client) {}

      public HybridSettings() {}
      
      /// <summary>
      /// Builds a new HybridSettingsType. A null extension or link array stays unset. A non-null
      /// one becomes a new array with each element converted in order; for example, two links give
      /// a two-element LinkType array.
      /// </summary>
      internal override object GetSchemaObject() {
         var returnValue = new SchemaObject.HybridSettingsType();
         returnValue.type = Type;
         returnValue.href = Href;
         returnValue.AnyAttr = (XmlAttribute[])AnyAttr;
         if (VCloudExtension != null)         
         {
            returnValue.VCloudExtension = new SchemaObject.VCloudExtensionType[VCloudExtension.Length];
            for (int i = 0; i < VCloudExtension.Length; i++) {
               returnValue.VCloudExtension[i] = (SchemaObject.VCloudExtensionType) VCloudExtension[i].GetSchemaObject();
            }
         }
         if (Link != null)         
         {
            returnValue.Link = new SchemaObject.LinkType[Link.Length];
            for (int i = 0; i < Link.Length; i++) {
               returnValue.Link[i] = (SchemaObject.LinkType) Link[i].GetSchemaObject();
            }
         }
         // The proxy strings are copied last, null values included.
         returnValue.CloudProxyBaseUri = CloudProxyBaseUri;
         returnValue.CloudProxyBaseUriPublicCertChain = CloudProxyBaseUriPublicCertChain;
         returnValue.CloudProxyBaseUriOverride = CloudProxyBaseUriOverride;
         returnValue.CloudProxyBaseUriPublicCertChainOverride = CloudProxyBaseUriPublicCertChainOverride;
         return returnValue;
      }

      #endregion Methods
   }
}
