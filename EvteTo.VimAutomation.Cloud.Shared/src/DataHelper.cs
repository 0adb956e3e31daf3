/*
 * Interface for lookup maps that link XML element names, schema types, view types and media types;
 * the XML converter reads it to choose types and content types.
 */
using System;
using System.Collections.Generic;

namespace EvteTo.VimAutomation.Cloud.Shared
{

   public interface DataHelper
   {

      Dictionary<string, System.Type> ElementNameToSchemaTypeMap
      {
         get;
      }

      Dictionary<string, System.Type> SchemaTypeNameToViewTypeMap
      {
         get;
      }

      Dictionary<string, System.Type> MediaTypeToViewTypeMap
      {
         get;
      }

      Dictionary<System.Type, string> SchemaTypeToMediaTypeMap
      {
         get;
      }

      System.Type GetSchemaTypeByElementName(string elementName, string namespaceURI);

   }

}
