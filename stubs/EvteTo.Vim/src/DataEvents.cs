// Stand-in for the VI server and its client binding (EvteTo.Vim): data objects (Events).

using System;
using System.Xml.Serialization;

namespace EvteTo.Vim
{
   /// <summary>Data object <c>Event</c>.</summary>
   public class Event
   {
      public DateTime CreatedTime { get; set; }
      public int Key { get; set; }
      public int ChainId { get; set; }
      public string UserName { get; set; }
      public string FullFormattedMessage { get; set; }
   }

   /// <summary>Data object <c>EventFilterSpec</c>.</summary>
   public class EventFilterSpec
   {
      public string[] Category { get; set; }
      public EventFilterSpecByEntity Entity { get; set; }
      public EventFilterSpecByTime Time { get; set; }
      public EventFilterSpecByUsername UserName { get; set; }
   }

   /// <summary>Data object <c>EventFilterSpecByEntity</c>.</summary>
   public class EventFilterSpecByEntity
   {
      public ManagedObjectReference Entity { get; set; }
      public EventFilterSpecRecursionOption Recursion { get; set; }
   }

   /// <summary>Data object <c>EventFilterSpecByTime</c>.</summary>
   public class EventFilterSpecByTime
   {
      public DateTime? BeginTime { get; set; }
      public DateTime? EndTime { get; set; }
   }

   /// <summary>Data object <c>EventFilterSpecByUsername</c>.</summary>
   public class EventFilterSpecByUsername
   {
      public string[] UserList { get; set; }
      public bool SystemUser { get; set; }
   }
}
