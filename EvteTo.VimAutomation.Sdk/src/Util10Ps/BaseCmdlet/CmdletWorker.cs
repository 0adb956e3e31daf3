using System.Collections;
using System.Collections.Generic;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop.V1.Task;
using EvteTo.VimAutomation.Sdk.Util10;

namespace EvteTo.VimAutomation.Sdk.Util10Ps.BaseCmdlet
{
   /// <summary>
   /// The work of a cmdlet on one connection, run on its own thread. What it writes goes to the
   /// output sink, which the cmdlet writes from the pipeline thread.
   /// </summary>
   public abstract class CmdletWorker
   {
      private readonly ThreadSafeList _outputSink;
      private readonly string _connectionId;
      private readonly List<VIObjectCoreInterop> _moList;

      protected CmdletWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList)
      {
         _outputSink = outputSink;
         _connectionId = connectionId;
         _moList = moList;
      }

      public string ConnectionId
      {
         get { return _connectionId; }
      }

      /// <summary>
      /// The work on the objects of this connection (null when the cmdlet takes no objects);
      /// returns the tasks to wait on, or null.
      /// </summary>
      protected abstract List<TaskInterop> DoWork(List<VIObjectCoreInterop> moList);

      protected void WriteOutput(object obj)
      {
         _outputSink.Add(obj);
      }

      /// <summary>
      /// With enumerateCollection, each element of a collection is written on its own.
      /// </summary>
      protected void WriteOutput(object obj, bool enumerateCollection)
      {
         var collection = obj as IEnumerable;
         if (enumerateCollection && collection != null && !(obj is string))
         {
            foreach (object item in collection)
               _outputSink.Add(item);
         }
         else
         {
            _outputSink.Add(obj);
         }
      }

      internal List<TaskInterop> Run()
      {
         return DoWork(_moList);
      }
   }

   /// <summary>
   /// A cmdlet that works on its connections in parallel, one worker each.
   /// </summary>
   public interface ParallelConnectionExecutor
   {
      CmdletWorker CreateWorker(ThreadSafeList outputSink, string connectionId, List<VIObjectCoreInterop> moList);

      /// <summary>
      /// Writes an object of a worker; called on the pipeline thread.
      /// </summary>
      void WriteOutput(object obj);
   }
}
