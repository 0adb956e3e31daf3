using System;
using System.Threading;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Srm
{
   /// <summary>
   /// Runs a server action at a fixed interval (milliseconds) between Start and Stop, so that an
   /// idle session does not expire. Start after Stop restarts the same timer.
   /// </summary>
   internal class SessionKeepAliveManager
   {
      private readonly Action _keepAliveAction;
      private readonly int _interval;
      private readonly object _lock = new object();
      private Timer _timer;

      public SessionKeepAliveManager(Action keepAliveAction, int interval)
      {
         _keepAliveAction = keepAliveAction;
         _interval = interval;
      }

      public void Start()
      {
         lock (_lock)
         {
            if (_timer == null)
            {
               _timer = new Timer(state => _keepAliveAction(), null, _interval, _interval);
            }
            else
            {
               _timer.Change(_interval, _interval);
            }
         }
      }

      public void Stop()
      {
         lock (_lock)
         {
            if (_timer != null)
            {
               _timer.Change(Timeout.Infinite, Timeout.Infinite);
            }
         }
      }
   }
}
