using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;

namespace EvteTo.VimAutomation.License.Impl
{
   /// <summary>
   /// Turns SOAP fault replies from the internal web service into typed fault objects and traces
   /// entry, exit and errors through one shared source.
   /// </summary>
   public class VimApiUtil
   {
      #region Constants

      private const string VIM_TNS          = "urn:internalvim25";
      private const string VIM_API_NAMESPACE  = "InternalVimApi_60";

      #endregion

      /// <summary>
      /// The trace source takes the API namespace as its name, so listeners are configured under
      /// that name.
      /// </summary>
      private static TraceSource s_trace = new TraceSource(VIM_API_NAMESPACE);
      public static TraceSource Trace
      {
         get { return s_trace; }
      }

      /// <summary>
      /// Returns null when the exception carries no detail, the detail has only whitespace, or
      /// deserialization fails; only a null argument throws.
      /// </summary>
      public static EvteTo.Vim.MethodFault GetVIServerFault(SoapException soapEx)
      {
         Trace.TraceEvent(TraceEventType.Verbose, 0, "[{0}] --> {1}.{2}",
                                           DateTime.Now,
                                           MethodInfo.GetCurrentMethod().DeclaringType.Name,
                                           MethodInfo.GetCurrentMethod().Name);

         // Sanity check
         if(soapEx == null)
         {
            Trace.TraceEvent(TraceEventType.Error, 0, "[{0}] ArgumentNullException thrown in {1}.{2}\n[Param]: {3}",
                                           DateTime.Now,
                                           MethodInfo.GetCurrentMethod().DeclaringType.Name,
                                           MethodInfo.GetCurrentMethod().Name,
                                           "soapEx");
            
            throw new ArgumentNullException("soapEx");
         }

         EvteTo.Vim.MethodFault fault = null;

         // Process the detail and convert it to a VIMFault
         if(soapEx.Detail != null)
         {
            // Get the first Xml node that is not Whitespace.
            XmlNode detailNode = null;
            // Whitespace nodes in the detail would otherwise be taken as the fault element.
            foreach (XmlNode childNode in soapEx.Detail.ChildNodes)
            {
               if (!(childNode is XmlWhitespace))
               {
                  detailNode = childNode;
                  break;
               }
            }

            if(detailNode != null)
            {
               string vimTypeName = detailNode.LocalName;
               // A detail element named "InvalidLoginFault" maps to type name "InvalidLogin";
               // removing 5 characters drops exactly the suffix.
               if (detailNode.LocalName.EndsWith("Fault"))
               {
                  //Strip the "Fault" suffix as it is not part of the type name
                  vimTypeName = vimTypeName.Substring(0,vimTypeName.Length - 5); 
               }

               // Any failure here is logged and turned into a null result rather than thrown.
               try
               {
                  // Create a reader over the detail node to use the deserializer
                  XmlNodeReader reader = new XmlNodeReader(detailNode);

                  // Get the mapped VIM type for the xml type
                  Type vimType = GetVimType(vimTypeName);

                  // Create an attribute to override the root element name 
                  XmlRootAttribute rootAttribute = new XmlRootAttribute(detailNode.LocalName);
                  // The root keeps the full element name, suffix included, in the VIM namespace so
                  // the serializer accepts the detail element as the root of the stripped type.
                  rootAttribute.Namespace = VIM_TNS;

                  // Deserialize XML response into Fault object
                  // need to pass the root attribute as well, so the VIM type name is used instead of fault as the xml root element name
                  XmlSerializer ser = new XmlSerializer(vimType, rootAttribute);
                  // The "as" cast yields null when the converted object is not a MethodFault.
                  fault = EvteTo.Vim.VIConvert.ToVim(ser.Deserialize(reader) ) as EvteTo.Vim.MethodFault;
               }
               catch (Exception e)
               {
                  // Unable to convert the XML response to a Fault
                  // Return null.
                  Trace.TraceEvent(TraceEventType.Error, 0, "[{0}] An exception of type '{1}' occurred in {2}.{3}\n[Message]: {4}\n[Stack]: {5}",
                                                   DateTime.Now,
                                                   e.GetType().FullName,
                                                   MethodInfo.GetCurrentMethod().DeclaringType.Name,
                                                   MethodInfo.GetCurrentMethod().Name,
                                                   e.Message,
                                                   e.StackTrace);
                  // Resets the result so a failure always returns null.
                  fault = null;
               }
            }
         }

         Trace.TraceEvent(TraceEventType.Verbose, 0, "[{0}] <-- {1}.{2} returning {3}",
                                           DateTime.Now,
                                           MethodInfo.GetCurrentMethod().DeclaringType.Name,
                                           MethodInfo.GetCurrentMethod().Name,
                                           fault);

         return fault;
      }

      /// <summary>
      /// Looks up the generated type by name in the assembly holding the API proxies; returns null
      /// instead of throwing when no type matches.
      /// </summary>
      private static Type GetVimType(string typeName)
      {
         Assembly vimApiAssembly = typeof(InternalVimApi_60.ManagedObjectReference).Assembly;
         typeName = VIM_API_NAMESPACE + "." + typeName;
         return vimApiAssembly.GetType(typeName, false);
      }
   }
}
