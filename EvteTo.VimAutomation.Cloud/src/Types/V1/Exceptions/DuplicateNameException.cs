using EvteTo.VimAutomation.Cloud.Types.Resources;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Cloud.Types.V1.Exceptions
{
   /// <summary>
   /// An object of the same kind with the same name already exists.
   /// </summary>
   public class DuplicateNameException : CIException
   {
      /// <summary>
      /// The error is of the InvalidArgument category and targets the name.
      /// </summary>
      /// <param name="errorId">The error id.</param>
      /// <param name="name">The name that is taken.</param>
      /// <param name="objectType">The kind of object that holds the name, e.g. "vApp Template".</param>
      /// <param name="connectionId">The connection the error happened on.</param>
      public DuplicateNameException(string errorId, string name, string objectType, string connectionId)
         : base(errorId, ErrorCategory.InvalidArgument,
                string.Format(Strings.Cloud_Types_DuplicateNameException_Message, name, objectType),
                VimExceptionSeverity.Error, name, null, null, connectionId)
      {
         Name = name;
         ObjectType = objectType;
      }

      /// <summary>
      /// The name that is taken.
      /// </summary>
      public string Name { get; private set; }

      /// <summary>
      /// The kind of object that holds the name.
      /// </summary>
      public string ObjectType { get; private set; }
   }
}
