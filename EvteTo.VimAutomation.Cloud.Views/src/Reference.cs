/*
 * Holds a link to another cloud object as four strings (href, type, id and name) and converts it
 * to and from the serializable ReferenceType. The internal constructor and
 * PopulateFromSchemaObject copy a schema object in, filling base data first and calling
 * AfterUpdateFromServer last. GetSchemaObject goes the other way and builds a fresh ReferenceType,
 * converting each extension through its own GetSchemaObject. The public constructors don't run
 * PopulateFromSchemaObject, so the fields stay null until set.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Reference Type: points at another object by its href, with the object's type, id and name.
   /// </summary>
   public class Reference : VCloudExtensible
   {
      /// <summary>
      /// Plain backing stores with no validation; each stays null until it is populated or set.
      /// </summary>
      private string _href;
      private string _type;
      private string _id;
      private string _name;

      #region Constructor
      internal Reference(ReferenceType schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      /// <summary>
      /// The reference fields are read after the extension fields of the base.
      /// </summary>
      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         // The base part runs first, so extension data is in place before AfterUpdateFromServer
         // runs at the end.
         base.PopulateFromSchemaObject(schemaObjectData, client);
         // The direct cast throws InvalidCastException for any argument that isn't a
         // ReferenceType.
         ReferenceType schemaObject = (ReferenceType)schemaObjectData;
         this._href = schemaObject.href;
         this._type = schemaObject.type;
         this._id = schemaObject.id;
         this._name = schemaObject.name;
         // It is called only after all four fields are assigned, so any work it does sees the
         // complete reference.
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Construct from href.
      /// </summary>
      public Reference(string href)
      {
         // Only href is set, so Type, Id and Name read as null here.
         _href = href;
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public Reference()
      {
      }
      #endregion

      #region Properties
      /// <summary>
      /// The setters accept any string, including null, with no check or change notification.
      /// </summary>
      public string Href
      {
         get
         {
            return _href;
         }

         set
         {
            _href = value;
         }
      }

      public string Type
      {
         get
         {
            return _type;
         }

         set
         {
            _type = value;
         }
      }

      public string Id
      {
         get
         {
            return _id;
         }

         set
         {
            _id = value;
         }
      }

      public string Name
      {
         get
         {
            return _name;
         }

         set
         {
            _name = value;
         }
      }
      #endregion

      /// <summary>
      /// Null extension arrays stay null in the result.
      /// </summary>
      internal override object GetSchemaObject()
      {
         // A new schema object is built on each call, so later edits to it never reach this
         // instance's fields.
         ReferenceType tempVar = new ReferenceType();
         tempVar.href = this.Href;
         tempVar.type = this.Type;
         tempVar.id = this.Id;
         tempVar.name = this.Name;
         tempVar.AnyAttr = this.AnyAttr;
         if (this.VCloudExtension != null)
         {
            // The extension array is rebuilt with the same length and order. For example, two
            // extensions give a two-element VCloudExtensionType array with each converted element
            // at its original index.
            tempVar.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
            for (int i = 0; i < this.VCloudExtension.Length; i++)
            {
               tempVar.VCloudExtension[i] = (VCloudExtensionType)this.VCloudExtension[i].GetSchemaObject();
            }
         }
         return tempVar;
      }
   }
}
