using System;
using System.Collections.Generic;
using System.Threading;
using EvteTo.VimAutomation.Sdk.Types.V1.ErrorHandling.VimException;
using EvteTo.VimAutomation.Sdk.Util10.ErrorHandling;

namespace EvteTo.VimAutomation.Sdk.Util10
{
   /// <summary>
   /// Work run on its own thread. Exceptions of the work are collected in
   /// <see cref="ExceptionList"/> instead of escaping the thread (one that is not a VimException
   /// is wrapped in one).
   /// </summary>
   public abstract class ThreadWorker<T>
   {
      private readonly string _name;
      private readonly List<VimException> _exceptionList = new List<VimException>();
      private Thread _thread;
      private T _result;

      protected ThreadWorker(string name)
      {
         _name = name;
      }

      public string Name
      {
         get { return _name; }
      }

      /// <summary>
      /// The result of the work; default(T) until it has completed, or when it failed.
      /// </summary>
      public T Result
      {
         get { return _result; }
      }

      public List<VimException> ExceptionList
      {
         get { return _exceptionList; }
      }

      /// <summary>
      /// Starts the work on a background thread that keeps the caller's culture.
      /// </summary>
      public void Start()
      {
         if (_thread != null)
            throw new InvalidOperationException(string.Format("The worker '{0}' has already been started.", _name));
         var culture = Thread.CurrentThread.CurrentCulture;
         var uiCulture = Thread.CurrentThread.CurrentUICulture;
         _thread = new Thread(() =>
         {
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = uiCulture;
            Run();
         });
         _thread.Name = _name;
         _thread.IsBackground = true;
         _thread.Start();
      }

      /// <summary>
      /// Blocks until the work has completed. Returns at once for a worker never started.
      /// </summary>
      public void Wait()
      {
         if (_thread != null)
            _thread.Join();
      }

      /// <summary>
      /// The work itself.
      /// </summary>
      protected abstract T DoWork();

      private void Run()
      {
         try
         {
            _result = DoWork();
         }
         catch (Exception ex)
         {
            lock (_exceptionList)
            {
               _exceptionList.Add(ExceptionHelper.ToVimException(ex, null));
            }
         }
      }
   }

   /// <summary>
   /// A worker whose work is a delegate.
   /// </summary>
   public class BasicThreadWorker<T> : ThreadWorker<T>
   {
      public delegate TResult DoWorkDelegate<TResult>();

      private readonly DoWorkDelegate<T> _work;

      public BasicThreadWorker(DoWorkDelegate<T> work, string name)
         : base(name)
      {
         if (work == null)
            throw new ArgumentNullException("work");
         _work = work;
      }

      protected override T DoWork()
      {
         return _work();
      }
   }
}
