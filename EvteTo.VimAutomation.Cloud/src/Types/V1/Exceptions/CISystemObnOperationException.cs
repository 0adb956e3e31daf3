using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.Cloud.Types.Resources;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Cloud.Types.V1.Exceptions
{
   /// <summary>
   /// Objects given by name could not be looked up for any of the requested types, because the
   /// user has no rights to the system objects.
   /// </summary>
   public class CISystemObnOperationException : CIException
   {
      /// <param name="nameList">The names that were looked up.</param>
      /// <param name="interfaceTypeList">The requested types.</param>
      /// <param name="errorId">The error id.</param>
      /// <param name="targetObject">The object to which the error pertains, or null.</param>
      /// <param name="innerException">The error that caused this one, or null.</param>
      /// <param name="connectionId">The connection the error happened on.</param>
      public CISystemObnOperationException(IList<string> nameList, IList<Type> interfaceTypeList, string errorId,
         object targetObject, Exception innerException, string connectionId)
         : base(errorId, ErrorCategory.Permission,
                string.Format(Strings.Cloud_Types_CISystemObnOperationException_Message,
                              nameList == null ? string.Empty : string.Join(", ", nameList),
                              interfaceTypeList == null ? string.Empty : string.Join(", ", interfaceTypeList.Select(type => type.Name))),
                VimExceptionSeverity.Error, targetObject, innerException, null, connectionId)
      {
      }
   }
}
