/*
 * Holds one alert as read from the server. Its fields are set once at construction and are
 * read-only afterwards. The short constructor passes a null first argument, the "OMAlert" label,
 * the id and the connection id to the base and assigns nothing else, so every property keeps its
 * default. The full constructor chains to it first and then fills every value. Impact is not
 * stored; it is read from the alert definition on each access.
 */
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.vROps.Interop.V1;
using EvteTo.VimAutomation.vROps.Interop.V1.Service;
using EvteTo.VimAutomation.vROps.Types.V1;

using System;

namespace EvteTo.VimAutomation.vROps.Impl.V1
{
   /// <summary>
   /// A reference to a vROps Environment alert
   /// </summary>
   internal class OMAlertImpl : OMObjectImpl
      , OMAlertInterop, OMAlert
   {
      #region Constructor(s)
      /// <summary>
      /// The constructor for the OMAlert impl.
      /// </summary>
      /// <param name="id">
      /// The id this alert can be referenced by.
      /// </param>
      /// <param name="connectionId">
      /// The connection Id that this object is associated with.
      /// </param>
      public OMAlertImpl(
          string id,
          string connectionId)
          : base(null,
          "OMAlert", id, connectionId)
      {
      }

      /// <summary>
      /// The alert with all its values as read from the server; the name is the name of its
      /// definition.
      /// </summary>
      public OMAlertImpl(
          string id,
          string name,
          OMResource resource,
          OMAlertSubtype subtype,
          OMUser assignedUser,
          OMAlertControlState? controlState,
          OMAlertType type,
          OMAlertStatus? status,
          OMCriticality? criticality,
          DateTime? startTime,
          DateTime? updateTime,
          DateTime? cancelTime,
          DateTime? suspendedUntil,
          OMAlertDefinition alertDefinition,
          object extensionData,
          string connectionId)
          : this(id, connectionId)
      {
         // The name is stored as a closure that returns the argument, while every other value
         // below goes into an auto-property.
         _name = () => name;
         Resource = resource;
         Subtype = subtype;
         AssignedUser = assignedUser;
         ControlState = controlState;
         Type = type;
         Status = status;
         Criticality = criticality;
         StartTime = startTime;
         UpdateTime = updateTime;
         CancelTime = cancelTime;
         SuspendedUntil = suspendedUntil;
         // Impact depends on this value. When it is null, as after the short constructor, reading
         // Impact throws a NullReferenceException.
         AlertDefinition = alertDefinition;
         ExtensionData = extensionData;
      }
      #endregion

      #region ExtensionData implementation
      /// <summary>
      /// Typed as object rather than a specific view, and assigned only by the full constructor.
      /// </summary>
      public object ExtensionData
      {
         get;
         private set;
      }
      #endregion

      #region OMPAlert implementation
      /// <summary>
      /// The private setters mean these values can change only inside this class, and the full
      /// constructor is the only place that assigns them.
      /// </summary>
      public OMResource Resource
      {
         get;
         private set;
      }

      public OMAlertSubtype Subtype
      {
         get;
         private set;
      }

      public OMUser AssignedUser
      {
         get;
         private set;
      }

      public OMAlertControlState? ControlState
      {
         get;
         private set;
      }

      public OMAlertType Type
      {
         get;
         private set;
      }

      public OMAlertStatus? Status
      {
         get;
         private set;
      }

      /// <summary>
      /// Derived, not stored: Impact returns the definition's Impact each time, so it follows
      /// whatever that definition object returns.
      /// </summary>
      public OMImpact? Impact { get { return AlertDefinition.Impact; } }

      /// <summary>
      /// This is the alert's own criticality, kept separately from the Criticality of its
      /// definition.
      /// </summary>
      public OMCriticality? Criticality
      {
         get;
         private set;
      }

      /// <summary>
      /// Each of the four timestamps is nullable and stored as passed, so an unset time reads as
      /// null.
      /// </summary>
      public DateTime? StartTime { get; private set; }

      public DateTime? UpdateTime { get; private set; }

      public DateTime? CancelTime { get; private set; }

      public OMAlertDefinition AlertDefinition { get; private set; }

      public DateTime? SuspendedUntil { get; private set; }

      #endregion
   }
}
