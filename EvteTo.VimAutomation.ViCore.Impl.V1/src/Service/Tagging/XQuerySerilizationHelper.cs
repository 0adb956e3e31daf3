/*
 * Turns XML query responses into tag, category, entity and portgroup objects. Deserialize(string)
 * loads the text, finds the resultSet root and picks an array serializer from the name of its
 * first child. It gets that serializer from a dictionary cache shared across threads and guarded
 * by a lock. Deserialize<T> instead maps one element by its own name and builds a new serializer
 * on each call. The four classes set the XML shape through their attributes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

using EvteTo.VimAutomation.Sdk.Util10;
using InventoryService_55;
using EvteTo.VimAutomation.ViCore.Types.V1;


namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service.Tagging
{
   /// <summary>
   /// Helper class for serializing/deserializing tagging related XQuery response objects   
   /// </summary>
   public static class XQuerySerilizationHelper
   {
      /// <summary>
      /// Dictionary is not thread-safe, so every read and write of the cache below happens inside a
      /// lock on this object.
      /// </summary>
      private static readonly object _serializerCacheLock = new object( );
      private static readonly Dictionary<string, XmlSerializer> _serializerCache = new Dictionary<string, XmlSerializer>( );

      public const string RESULT_SET_ELEMENT_NAME = "resultSet";
      public const string TAG_XML_ELEMENT_NAME = "tag";
      public const string CATEGORY_XML_ELEMENT_NAME = "category";
      public const string ENTITY_XML_ELEMENT_NAME = "entity";
      public const string PORTGROUP_XML_ELEMENT_NAME = "portgroup";

      /// <summary>
      /// Deserializes the specified response to a list of tag/category/entity objects
      /// </summary>
      /// <param name="response">An server side XQuery response</param>
      /// <returns>A collection of tag/category/entity objects</returns>
      public static ICollection<Object> Deserialize( string response )
      {
         var data = new List<Object>( );

         try
         {
            var xml = new XmlDocument( );
            // Clearing the resolver stops the parser from fetching external DTDs or entities that
            // the response refers to.
            xml.XmlResolver = null;
            xml.LoadXml( response );
            //get the 'resultSet' node
            var root = xml.SelectSingleNode( RESULT_SET_ELEMENT_NAME );
            // The lookup only matches when the document element itself is named resultSet. Another
            // root name, or a resultSet with no children, returns an empty list instead of
            // throwing.
            if ( root != null && root.ChildNodes.Count > 0 )
            {
               // The element type is decided from the first child alone. For example,
               // `<resultSet><tag .../><tag .../></resultSet>` selects the tag[] serializer.
               var serializer = GetXmlSerializerForElementType( root.FirstChild.Name );

               var reader = new XmlNodeReader( root );
               // The cast works because a tag[] or category[] array is also an Object[] under
               // array covariance.
               data.AddRange( (Object[])serializer.Deserialize( reader ) );
            }
         }
         catch 
         {
             throw;
         }

         return data;
      }

      /// <summary>
      /// Deserializes an xml node into strongly typed object
      /// </summary>
      /// <typeparam name="T">Class type to deserialize to</typeparam>
      /// <param name="node">The node to deserialize</param>
      /// <returns>An instance of type T</returns>
      public static T Deserialize<T>( XmlNode node )
      {
         XmlSerializer serializer;
         // The element name, not T, chooses the target class. If T does not match that class, for
         // example a category node read as tag, the cast at the return throws
         // InvalidCastException.
         switch ( node.Name )
         {
            case TAG_XML_ELEMENT_NAME:      serializer = new XmlSerializer( typeof(tag) ); break;
            case CATEGORY_XML_ELEMENT_NAME: serializer = new XmlSerializer( typeof(category) ); break;
            case ENTITY_XML_ELEMENT_NAME:   serializer = new XmlSerializer( typeof(entity) ); break;
            case PORTGROUP_XML_ELEMENT_NAME:serializer = new XmlSerializer( typeof(portgroup) ); break;

            default:
               throw new NotSupportedException( String.Format( "Type '{0}' is not supported.", node.Name) );
         }

         XmlNodeReader reader = new XmlNodeReader( node );

         return (T) serializer.Deserialize( reader );
      }

      /// <summary>
      /// Gets a cached serializer instance to use for the specified element type
      /// </summary>
      /// <param name="elementType">Type element to get the serializer for</param>
      private static XmlSerializer GetXmlSerializerForElementType( string elementType )
      {
         // The lookup and the insert share one lock, so two threads can't both miss and both Add
         // the same key, which would make Dictionary.Add throw.
         lock ( _serializerCacheLock )
         {
            XmlSerializer result;
            if ( !_serializerCache.TryGetValue( elementType, out result ) )
            {
               switch ( elementType )
               {
                  // XmlSerializer constructed with an XmlRootAttribute override is not cached by
                  // the framework, and each one generates a new assembly. That is why these are
                  // kept in the dictionary.
                  case TAG_XML_ELEMENT_NAME:      result = new XmlSerializer( typeof(tag[]), new XmlRootAttribute( RESULT_SET_ELEMENT_NAME ) ); break;
                  case CATEGORY_XML_ELEMENT_NAME: result = new XmlSerializer( typeof(category[]), new XmlRootAttribute( RESULT_SET_ELEMENT_NAME ) ); break;
                  case ENTITY_XML_ELEMENT_NAME:   result = new XmlSerializer( typeof(entity[]), new XmlRootAttribute( RESULT_SET_ELEMENT_NAME ) ); break;
                  case PORTGROUP_XML_ELEMENT_NAME:result = new XmlSerializer( typeof(portgroup[]), new XmlRootAttribute( RESULT_SET_ELEMENT_NAME ) ); break;

                  default:
                     throw new NotSupportedException( String.Format( "Type '{0}' is not supported.", elementType ) );
               }

               // An unsupported name throws before this Add, so nothing is cached for it and each
               // later call throws again.
               _serializerCache.Add( elementType, result );
            }

            return result;
         }
      }
   }

   [Serializable]
   [XmlRoot( "tag" )]
   public class tag
   {
      [XmlAttribute]
      public String id { get; set; }

      [XmlElement]
      public String name { get; set; }

      [XmlElement]
      public String description { get; set; }

      [XmlElement]
      public category category { get; set; }
   }

   [Serializable]
   [XmlRoot( "category" )]
   public class category
   {
      private QName[] _entityTypes;

      [XmlAttribute]
      public String id { get; set; }

      [XmlElement]
      public String name { get; set; }

      [XmlElement]
      public String description { get; set; }

      [XmlIgnore]
      public Cardinality cardinality { get; set; }

      /// <summary>
      /// Cardinality is ignored by XmlSerializer, and its value is carried in this string property
      /// instead.
      /// </summary>
      [XmlElement( "cardinality" )]
      public String cardinalityString
      {
         get
         {
            // Writes the enum member name in lower case.
            return cardinality.ToString( ).ToLower( );
         }
         set
         {
            // Reading converts the text back into a Cardinality by its member name.
            cardinality = CommonUtil.ConvertEnumNameBased<Cardinality>( value );
         }
      }

      [XmlArray( "entityTypes" )]
      [XmlArrayItem( "entityType" )]
      public QName[] entityTypes
      {
         get
         {
            return _entityTypes;
         }
         set
         {
            // Assignments that CommonUtil.IsEmpty reports as empty leave the field unchanged. An
            // empty entityTypes element therefore keeps the previous value, which is null on a new
            // object.
            if ( !CommonUtil.IsEmpty( value ) )
            {
               _entityTypes = value;
            }
         }
      }
   }

   [Serializable]
   [XmlRoot( "entity" )]
   public class entity
   {
      [XmlAttribute]
      public String id { get; set; }

      /// <summary>
      /// Unlike in tag, the name here is read from an attribute rather than from a child element.
      /// </summary>
      [XmlAttribute]
      public String name { get; set; }

      [XmlElement]
      public Object additionalInfo { get; set; }

      /// <summary>
      /// With XmlElement on an array, each tag appears as a repeated child element directly under
      /// entity, with no wrapper element.
      /// </summary>
      [XmlElement]
      public tag[] tag { get; set; }
   }

   [Serializable]
   [XmlRoot( "portgroup" )]
   public class portgroup
   {
      [XmlElement]
      public String key { get; set; }

      [XmlElement]
      public String hostId { get; set; }

      [XmlElement]
      public String vSwitchKey { get; set; }
   }
}
