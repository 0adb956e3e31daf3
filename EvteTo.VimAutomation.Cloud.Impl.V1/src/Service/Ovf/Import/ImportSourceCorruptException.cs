using EvteTo.VimAutomation.Cloud.Impl.Resources;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service.Ovf.Import
{
   /// <summary>
   /// A file of the import source holds fewer bytes than the server expects of it.
   /// </summary>
   public class ImportSourceCorruptException : CIException
   {
      /// <param name="fileName">The OVF entry of the file.</param>
      /// <param name="expectedSize">The size the server expects (-1 when unknown).</param>
      /// <param name="transferredSize">The bytes sent (-1 when unknown).</param>
      public ImportSourceCorruptException(string fileName, long expectedSize, long transferredSize, string errorId, string connectionId)
         : base(errorId, ErrorCategory.InvalidData,
                string.Format(Strings.CloudImpl_ImportSourceCorruptException_Message, fileName, expectedSize, transferredSize),
                VimExceptionSeverity.Error, fileName, null, null, connectionId)
      {
      }
   }
}
