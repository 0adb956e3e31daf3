using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Cloud.Types.V1;
using EvteTo.VimAutomation.Cloud.Views.Exceptions;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;

namespace EvteTo.VimAutomation.Cloud.Util10
{
   /// <summary>
   /// Helpers of the cloud component: leases, retries of server calls on busy objects and lazy
   /// stream operations.
   /// </summary>
   public static class CommonUtil
   {
      /// <summary>
      /// The minor error code with which the server refuses an operation on an object that another
      /// operation is busy with.
      /// </summary>
      private const string BusyEntityErrorCode = "BUSY_ENTITY";

      /// <summary>
      /// How many times InsistExecuteTask tries an operation on a busy object.
      /// </summary>
      private const int InsistMaxAttempts = 10;

      /// <summary>
      /// The wait before the first retry; it doubles with every retry.
      /// </summary>
      private const int InsistFirstDelayMilliseconds = 500;

      /// <summary>
      /// The longest wait between two retries.
      /// </summary>
      private const int InsistMaxDelayMilliseconds = 8000;

      /// <summary>
      /// A lease in whole seconds as the server takes it, e.g. 1.5 hours gives 5400; zero means
      /// no lease. Null stays null.
      /// </summary>
      public static int? GetIntegralLeaseSecs(TimeSpan? lease)
      {
         if (!lease.HasValue)
            return null;
         return Convert.ToInt32(Math.Floor(lease.Value.TotalSeconds));
      }

      /// <summary>
      /// Runs the operation that starts a server task. While the server refuses it because the
      /// object is busy with another operation, waits and tries again (at most InsistMaxAttempts
      /// times); any other error, and the last refusal, is thrown to the caller.
      /// </summary>
      public static T InsistExecuteTask<T>(Func<T> operation)
      {
         if (operation == null)
            throw new ArgumentNullException("operation");

         int delay = InsistFirstDelayMilliseconds;
         for (int attempt = 1; ; attempt++)
         {
            try
            {
               return operation();
            }
            catch (CloudException ex)
            {
               if (attempt >= InsistMaxAttempts || !IsBusyEntityError(ex))
                  throw;
            }
            Thread.Sleep(delay);
            delay = Math.Min(delay * 2, InsistMaxDelayMilliseconds);
         }
      }

      private static bool IsBusyEntityError(CloudException ex)
      {
         return ex.Error != null && string.Equals(ex.Error.MinorErrorCode, BusyEntityErrorCode, StringComparison.OrdinalIgnoreCase);
      }

      /// <summary>
      /// True when the collection is not null and has at least one element.
      /// </summary>
      public static bool HasValue(IEnumerable collection)
      {
         if (collection == null)
            return false;
         IEnumerator enumerator = collection.GetEnumerator();
         try
         {
            return enumerator.MoveNext();
         }
         finally
         {
            var disposable = enumerator as IDisposable;
            if (disposable != null)
               disposable.Dispose();
         }
      }

      /// <summary>
      /// The first element of the stream, or the default of T when the stream is null or empty.
      /// Only the first element is read.
      /// </summary>
      public static T First<T>(IEnumerable<T> stream)
      {
         if (stream != null)
         {
            foreach (T item in stream)
               return item;
         }
         return default(T);
      }

      /// <summary>
      /// The elements of the stream that match the filter, read lazily; a null stream gives none.
      /// </summary>
      public static IEnumerable<T> FilterIterator<T>(IEnumerable<T> stream, Predicate<T> filter)
      {
         if (stream == null)
            yield break;
         foreach (T item in stream)
         {
            if (filter(item))
               yield return item;
         }
      }

      /// <summary>
      /// The elements of first, then those of second, read lazily; a null stream counts as empty.
      /// </summary>
      public static IEnumerable<T> ConcatenateIterators<T>(IEnumerable<T> first, IEnumerable<T> second)
      {
         if (first != null)
         {
            foreach (T item in first)
               yield return item;
         }
         if (second != null)
         {
            foreach (T item in second)
               yield return item;
         }
      }

      /// <summary>
      /// The entries of first whose keys are also in second. A null dictionary does not restrict,
      /// so with one of them null the other is returned; with both null the result is empty.
      /// </summary>
      public static Dictionary<string, T> IntersectDictionaries<T>(Dictionary<string, T> first, Dictionary<string, T> second)
      {
         if (first == null)
            return second ?? new Dictionary<string, T>();
         if (second == null)
            return first;

         var result = new Dictionary<string, T>();
         foreach (var pair in first)
         {
            if (second.ContainsKey(pair.Key))
               result.Add(pair.Key, pair.Value);
         }
         return result;
      }

      /// <summary>
      /// Throws a CIException with the message when the API version of the client's session is
      /// not 1.5.
      /// </summary>
      public static void ThrowIfNotVersion15(CIClient client, string message)
      {
         if (!client.ConnectivityService.IsApiVersion(1, 5, null))
         {
            throw new CIException("Cloud_CommonUtil_ThrowIfNotVersion15_IllegalVersion", ErrorCategory.NotSupported, message,
                                  VimExceptionSeverity.Error, null, null, null, client.ConnectionId);
         }
      }

      /// <summary>
      /// Writes, as verbose output of the running cmdlet, that a value the server returned could
      /// not be parsed; the value is then left out.
      /// </summary>
      public static void WriteParseFailureVerboseError(string message, string connectionId)
      {
         ExceptionHelper.WriteVerbose("Cloud_CommonUtil_ParseFailure", string.Format("{0}: {1}", connectionId, message));
      }
   }
}
