using System;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.VROps.Views;

namespace EvteTo.VimAutomation.vROps.Impl.V1.Util
{
   /// <summary>
   /// Callers pass a zero-based page number and a page size; returning null tells the paging loops
   /// below to stop.
   /// </summary>
   public delegate T[] PagingMethod<T>(
      int page,
      int pageSize);

   public static class CommonUtil
   {
      #region Constants
      private const short PAGE_SIZE = 1000;
      /// <summary>
      /// Higher values can give 414 error.
      /// </summary>
      public const int MAX_URI_PARAM_LENGTH = 32768;
      #endregion

      /// <summary>
      /// Split the strings into smaller batches (each batch contain at least 1 string) where the total length of the strings in them is less than the specified max value and and return the batches. 
      /// This is used in order to fix http 414 error on some machines which reject a get uri if the params are too long.
      /// </summary>
      /// <param name="strings">The strings input</param>
      /// <param name="maxTotalBatchLength">The maximal total length of the strings in the batch</param>
      /// <returns>IEnumerable<string[]> with the batches with strings</returns>
      public static IEnumerable<string[]> GetStringsInBatches(string[] strings, int maxTotalBatchLength = MAX_URI_PARAM_LENGTH)
      {
         // Null or empty input yields no batches.
         if (!strings.IsEmpty())
         {
            for (int i = 0; i < strings.Length;)
            {
               int batchStartIndex = i;
               int batchCount = 0;
               int currBatchLength = 0;

               // The batchCount == 0 test always admits the first string, so a single string
               // longer than the limit still gets a batch of its own rather than looping forever.
               while ((i < strings.Length) && (batchCount == 0 || currBatchLength + strings[i].Length <= maxTotalBatchLength))
               {
                  currBatchLength += strings[i].Length;
                  batchCount++;
                  i++;
               }

               // Example with limit 10 and lengths 4, 5, 3: 4+5=9 fits and adding 3 would make 12,
               // so the batches are [4,5] and [3].
               yield return new ArraySegment<string>(strings, batchStartIndex, batchCount).ToArray();
            }
         }
      }

      public static DateTime? ApiTimeToLocalDateTime(long? input, bool treatZeroAsNull = true)
      {
         // The server reports 0 for unset times, so by default 0 maps to null instead of midnight
         // on 1 January 1970.
         if (input == null || (input == 0 && treatZeroAsNull))
            return null;

         return input.Value.UnixMillisecondsToLocalDateTime();
      }

      public static Nullable<long> DateTimeToApiTime(Nullable<DateTime> input)
      {
         return input.HasValue ? input.Value.ToUnixMilliseconds() : (Nullable<long>)null;
      }

      public static T? TryParse<T>(string value) where T : struct
      {
         if (!typeof(T).IsEnum)
            throw new ArgumentException("Type argument must be enum.");

         if (!string.IsNullOrEmpty(value))
         {
            T result;
            // Matching ignores case; text that names no member becomes default(T), so callers
            // cannot tell it apart from the first member, while null or empty text gives null.
            if (!Enum.TryParse(value, true, out result))
            {
               result = default(T);
            }

            return result;
         }

         return null;
      }

      /// <summary>
      /// Gets objects from vROps API. 
      /// </summary>
      /// <typeparam name="ObjectType">Object type - can be one of the following:
      /// AdapterViewDto
      /// DashboardDto
      /// DashboardSummaryDto
      /// SuperMetricViewDto
      /// WidgetDto
      /// </typeparam>
      /// <param name="pagingMethod">One of the vROps services' methods which retrieves list of objects of <paramref name="ObjectType"/></param>
      /// <returns>IEnumerable<<paramref name="ObjectType"/>></returns>
      public static IEnumerable<ObjectType> GetApiObjectsPaged<ObjectType>(PagingMethod<ObjectType> pagingMethod) where ObjectType : ViewBase
      {
         int pageNumber = 0;
         bool continueGettingViewObjsFlag = false;

         do
         {
            ObjectType[] viewObjs = null;
            try
            {
               // The page number advances even when the call throws, so the next request asks for
               // the next page.
               viewObjs = pagingMethod(pageNumber++, PAGE_SIZE);
            }
            catch (Types.V1.OMException e)
            {
               //In case of a missing vROps privilege OMException is thrown
               //Then no exception is thrown but an error is set in the error pipeline which is accessable with Dump-Error
               //Otherwise the pipeline is stopped with the OMException
               EvteTo.VimAutomation.Sdk.Interop.V1.CoreServiceFactory.CoreService.ErrorService.ProcessError(e);
            }

            // After a caught error viewObjs stays null, which ends paging; only a null page stops
            // the loop, so an empty array triggers another request.
            continueGettingViewObjsFlag = viewObjs != null;
            if (continueGettingViewObjsFlag)
            {

               foreach (var viewObj in viewObjs)
               {
                  yield return viewObj;
               }
            }
         } while (continueGettingViewObjsFlag);
      }

      /// <summary>
      /// Gets objects from vROps API. 
      /// </summary>
      /// <typeparam name="ObjectType">Object type - can be one of the following:
      /// AdapterViewDto
      /// DashboardDto
      /// DashboardSummaryDto
      /// SuperMetricViewDto
      /// WidgetDto
      /// </typeparam>
      /// <param name="pagingMethod">One of the vROps services' methods which retrieves list of objects of <paramref name="ObjectType"/></param>
      /// <returns>IEnumerable<<paramref name="ObjectType"/>></returns>
      public static IEnumerable<ObjectType[]> GetApiObjectPages<ObjectType>(PagingMethod<ObjectType> pagingMethod) where ObjectType : ViewBase
      {
         int pageNumber = 0;
         bool continueGettingViewObjsFlag = false;

         do
         {
            // Unlike GetApiObjectsPaged, errors here are not caught and end the enumeration with
            // the exception.
            var viewObjs = pagingMethod(pageNumber++, PAGE_SIZE);
            continueGettingViewObjsFlag = viewObjs != null;
            if (continueGettingViewObjsFlag)
            {
               yield return viewObjs;
            }
         } while (continueGettingViewObjsFlag);
      }
   }
}
