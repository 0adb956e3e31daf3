using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1.ErrorHandling;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;

namespace EvteTo.VimAutomation.Sdk.Util10.ErrorHandling
{
   /// <summary>
   /// An error callback set up by exception type (an error matches a type it is an instance of):
   /// <list type="bullet">
   /// <item>transformation: the severity of the error is changed first;</item>
   /// <item>terminating: the error is thrown;</item>
   /// <item>collected (by type or by error id): the error is kept in <see cref="CollectedErrors"/>
   /// and is handled, unless it is also pass-through;</item>
   /// <item>anything else (and pass-through) goes to the next callback, then to the outer scope.</item>
   /// </list>
   /// </summary>
   public class StandardErrorCallback : ErrorCallback
   {
      private readonly ErrorCallback _next;
      private readonly List<Type> _terminatingTypes = new List<Type>();
      private readonly List<Type> _collectedTypes = new List<Type>();
      private readonly List<Type> _passThroughTypes = new List<Type>();
      private readonly List<string> _collectedErrorIds = new List<string>();
      private readonly List<KeyValuePair<Type, VimExceptionSeverity>> _transformations = new List<KeyValuePair<Type, VimExceptionSeverity>>();
      private readonly List<VimException> _collectedErrors = new List<VimException>();

      public StandardErrorCallback()
         : this(null)
      {
      }

      public StandardErrorCallback(ErrorCallback next)
      {
         _next = next;
      }

      public StandardErrorCallback SetTerminatingType(Type type)
      {
         _terminatingTypes.Add(type);
         return this;
      }

      public StandardErrorCallback SetTerminatingType(Type[] types)
      {
         _terminatingTypes.AddRange(types);
         return this;
      }

      public StandardErrorCallback SetCollectedType(Type type)
      {
         _collectedTypes.Add(type);
         return this;
      }

      public StandardErrorCallback SetPassThroughType(Type type)
      {
         _passThroughTypes.Add(type);
         return this;
      }

      public StandardErrorCallback SetCollectedVimType(string errorId)
      {
         _collectedErrorIds.Add(errorId);
         return this;
      }

      public StandardErrorCallback SetTransformation(Type type, VimExceptionSeverity severity)
      {
         _transformations.Add(new KeyValuePair<Type, VimExceptionSeverity>(type, severity));
         return this;
      }

      /// <summary>
      /// The errors collected so far, in the order they were raised.
      /// </summary>
      public IEnumerable<VimException> CollectedErrors
      {
         get
         {
            lock (_collectedErrors)
            {
               return _collectedErrors.ToArray();
            }
         }
      }

      public bool ProcessError(VimException ex)
      {
         foreach (KeyValuePair<Type, VimExceptionSeverity> transformation in _transformations)
         {
            if (transformation.Key.IsInstanceOfType(ex))
            {
               ex.Severity = transformation.Value;
               break;
            }
         }

         if (Matches(_terminatingTypes, ex))
            throw ex;

         bool collected = _collectedErrorIds.Contains(ex.ErrorId) || Matches(_collectedTypes, ex);
         if (collected)
         {
            lock (_collectedErrors)
            {
               _collectedErrors.Add(ex);
            }
            if (!Matches(_passThroughTypes, ex))
               return true;
         }

         return _next != null && _next.ProcessError(ex);
      }

      private static bool Matches(List<Type> types, Exception ex)
      {
         return types.Exists(type => type.IsInstanceOfType(ex));
      }
   }

   /// <summary>
   /// An error callback that is a function: true means handled.
   /// </summary>
   public class CustomErrorCallback : ErrorCallback
   {
      private readonly Func<VimException, bool> _callback;

      public CustomErrorCallback(Func<VimException, bool> callback)
      {
         if (callback == null)
            throw new ArgumentNullException("callback");
         _callback = callback;
      }

      public bool ProcessError(VimException ex)
      {
         return _callback(ex);
      }
   }
}
