namespace EvteTo.VimAutomation.ViCore.Impl.V1.AnnotationManagement
{
   using System;
   using System.Collections.Generic;

   /// <summary>
   /// Builds the server views (extension data) of objects from property collector results.
   /// </summary>
   internal static class ExtensionDataHelper
   {
      /// <summary>
      /// The view of each object of contentList filled with the properties read for it, keyed by
      /// the string id of the object.
      /// </summary>
      internal static Dictionary<string, object> GetExtensionDataByObjectContent(VimClient client, Vim.ObjectContent[] contentList)
      {
         var result = new Dictionary<string, object>();
         foreach (Vim.ObjectContent content in contentList)
         {
            result[InteropHelper.ConvertToStringId(content.Obj)] = client.ExtractObjectFromContent(Vim.ViewBase.GetViewType(content.Obj.Type), content);
         }
         return result;
      }
   }
}
