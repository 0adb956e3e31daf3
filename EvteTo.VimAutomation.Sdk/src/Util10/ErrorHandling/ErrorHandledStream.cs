/*
 * Wraps an enumerable so that an exception from getting its enumerator, moving it or reading
 * Current goes to the core error service instead of the caller. Enumeration then ends quietly, and
 * the consumer keeps the elements already yielded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1;

namespace EvteTo.VimAutomation.Sdk.Util10.ErrorHandling
{
   /// <summary>
   /// A stream whose failure is reported to the error service instead of thrown: the elements
   /// read before the failure are kept and the enumeration ends there.
   /// </summary>
   public class ErrorHandledStream<T> : IEnumerable<T>
   {
      private readonly IEnumerable<T> _stream;

      public ErrorHandledStream(IEnumerable<T> stream)
      {
         _stream = stream;
      }

      public IEnumerator<T> GetEnumerator()
      {
         // A null stream gives an empty sequence rather than an error.
         if (_stream == null)
            yield break;

         IEnumerator<T> enumerator;
         try
         {
            enumerator = _stream.GetEnumerator();
         }
         catch (Exception ex)
         {
            CoreServiceFactory.CoreService.ErrorService.ProcessError(ex);
            yield break;
         }

         using (enumerator)
         {
            while (true)
            {
               // The value is copied out inside the try because C# allows no yield return in a try
               // block that has a catch clause.
               T current;
               try
               {
                  if (!enumerator.MoveNext())
                     yield break;
                  current = enumerator.Current;
               }
               catch (Exception ex)
               {
                  CoreServiceFactory.CoreService.ErrorService.ProcessError(ex);
                  yield break;
               }
               yield return current;
            }
         }
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
         return GetEnumerator();
      }
   }
}
