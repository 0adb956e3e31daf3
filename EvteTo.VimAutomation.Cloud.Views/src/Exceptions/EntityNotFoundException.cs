using System;

namespace EvteTo.VimAutomation.Cloud.Views.Exceptions
{
   /// <summary>
   /// Raised when the server has no entity for the given id.
   /// </summary>
   public class EntityNotFoundException : CloudException
   {
      private readonly string _id;

      /// <summary>
      /// Constructs an EntityNotFoundException.
      /// </summary>
      /// <param name="id">The id that was looked up.</param>
      /// <param name="inner">The inner exception, or null.</param>
      public EntityNotFoundException(string id, Exception inner)
         : base(String.Format(Resources.Strings.Views_EntityNotFoundException_Message, id), null, inner)
      {
         _id = id;
      }

      /// <summary>
      /// The id that was looked up.
      /// </summary>
      public string Id
      {
         get
         {
            return _id;
         }
      }
   }
}
