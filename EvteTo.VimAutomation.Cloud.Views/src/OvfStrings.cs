/*
 * Holds the language of a set of localized OVF strings and moves it between the view and
 * Strings_Type. PopulateFromSchemaObject copies lang and calls AfterUpdateFromServer, and
 * GetSchemaObject creates a new Strings_Type with that lang.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;
using EvteTo.VimAutomation.Cloud.Views.Util;

namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Localized strings of an OVF envelope.
   /// </summary>
   public class OvfStrings : SchemaConvertable
   {
      /// <summary>
      /// Copied as is from the lang attribute; each fill overwrites it, null included.
      /// </summary>
      private string _lang;

      #region Constructor
      internal OvfStrings(EvteTo.VimAutomation.Cloud.Schema.Strings_Type schemaObject, CloudClient client)
         : base(schemaObject, client)
      {
         PopulateFromSchemaObject(schemaObject, client);
      }

      internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
      {
         base.PopulateFromSchemaObject(schemaObjectData, client);
         EvteTo.VimAutomation.Cloud.Schema.Strings_Type schemaObject = (EvteTo.VimAutomation.Cloud.Schema.Strings_Type)schemaObjectData;
         this._lang = schemaObject.lang;
         AfterUpdateFromServer();
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public OvfStrings()
      {
      }
      #endregion

      #region Properties
      public string Lang
      {
         get
         {
            return _lang;
         }

         set
         {
            _lang = value;
         }
      }

      #endregion

      internal override object GetSchemaObject()
      {
         EvteTo.VimAutomation.Cloud.Schema.Strings_Type tempVar = new EvteTo.VimAutomation.Cloud.Schema.Strings_Type();
         // Only lang is written, so a round trip through the view keeps no other content of the
         // strings element.
         tempVar.lang = this.Lang;
         return tempVar;
      }
   }
}
