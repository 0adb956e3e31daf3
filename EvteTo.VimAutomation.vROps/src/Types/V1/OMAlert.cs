/*
 * Declares the read-only shapes of alerts and their related objects: an alert points to its
 * resource, subtype, type, assigned user and definition; a subtype points to its type; a
 * recommendation points to an alert and an alert definition. Every type except OMRecommendation is
 * also a NamedObject, and each carries ExtensionData.
 */
using System;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.vROps.Types.V1
{
   public interface OMAlert : OMObjectCore, NamedObject, ExtensionData
   {
      string Id { get; }

      OMResource Resource { get; }

      OMAlertSubtype Subtype { get; }

      OMUser AssignedUser { get; }

      /// <summary>
      /// The enum-typed properties are nullable, so a reader must handle null before comparing
      /// against a value such as OMAlertStatus.Active.
      /// </summary>
      OMAlertControlState? ControlState { get; }

      OMAlertType Type { get; }

      OMAlertStatus? Status { get; }

      OMImpact? Impact { get; }

      OMCriticality? Criticality { get; }

      DateTime? StartTime { get; }

      DateTime? UpdateTime { get; }

      DateTime? CancelTime { get; }

      DateTime? SuspendedUntil { get; }

      OMAlertDefinition AlertDefinition { get; }
   }

   public interface OMAlertDefinition : OMObjectCore, NamedObject, ExtensionData
   {
      string Id { get; }

      string Description { get; }

      string AdapterKind { get; }

      string ResourceKind { get; }

      OMAlertType Type { get; }

      /// <summary>
      /// Spelled SubType here but Subtype on OMAlert, so code that reads both must use each
      /// spelling.
      /// </summary>
      OMAlertSubtype SubType { get; }

      OMCriticality? Criticality { get; }

      OMImpact? Impact { get; }

      /// <summary>
      /// Collection cycles the condition must hold before the alert is raised.
      /// </summary>
      int WaitCycle { get; }

      /// <summary>
      /// Collection cycles the condition must be gone before the alert is cancelled.
      /// </summary>
      int CancelCycle { get; }
   }

   public interface OMAlertType : OMObjectCore, NamedObject, ExtensionData
   {
      string Id { get; }

      string Description { get; }
   }

   public interface OMAlertSubtype : OMObjectCore, NamedObject, ExtensionData
   {
      string Id { get; }

      string Description { get; }

      OMAlertType AlertType { get; }
   }

   public interface OMRecommendation : OMObjectCore, ExtensionData
   {
      string Id { get; }

      string Description { get; }

      OMAlert Alert { get; }

      OMAlertDefinition AlertDefinition { get; }
   }
}
