using System.Linq;
using EvteTo.VimAutomation.PCloud.Schema;

namespace EvteTo.VimAutomation.PCloud.Views
{
   /// <summary>
   /// Base for views of service entities; the only shared state is the entity href, which later
   /// reads are issued against.
   /// </summary>
   public abstract class PCloudViewBase
   {
      public string Href { get; private set; }

      /// <summary>
      /// Construct the view data with existing href for entities. The constructor will call the UpdateViewData method.
      /// The inheritor can also invoke the UpdateViewData(operationFilter) method to control data update.
      /// </summary>
      /// <param name="href">The href of the referenced entity.</param>
      protected PCloudViewBase(string href)
      {
         // The comment above says this constructor calls UpdateViewData, but it only stores the
         // href; derived classes call it themselves when needed.
         Href = href;
      }

      /// <summary>
      /// Construct the view data object.
      /// </summary>
      protected PCloudViewBase()
      { }

      /// <summary>
      /// Update the view from an existing product data.
      /// </summary>
      /// <param name="view"></param>
      internal void PopulateFromSchemaObject(EntityType view)
      {
         this.Href = view.href;
      }

      /// <summary>
      /// Update the view from an existing product data.
      /// </summary>
      /// <param name="view"></param>
      internal void PopulateFromSchemaObject(ReferenceType view)
      {
         this.Href = view.href;
      }

      /// <summary>
      /// Derived views either refetch from Href or throw when they cannot be refreshed.
      /// </summary>
      public abstract void UpdateViewData();
   }
}
