namespace EvteTo.VimAutomation.Cloud.Views
{
   /// <summary>
   /// Carries the href a view was fetched from, for views whose body has no href of its own.
   /// </summary>
   public interface IOriginalHref
   {
      string OriginalHref
      {
         get;
         set;
      }
   }

   /// <summary>
   /// A view that mirrors an object of the VI server, whose own view it can fetch.
   /// </summary>
   public interface ViewBaseMirroredObject
   {
      /// <summary>
      /// Returns the VI server view of the mirrored object with the given properties, or null.
      /// </summary>
      object GetVIView(string[] properties);
   }
}
