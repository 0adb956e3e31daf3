/*
 * Holds one recommendation attached to an OM alert: its id and description, the alert and alert
 * definition it belongs to, and the raw view data it was built from.
 */
namespace EvteTo.VimAutomation.vROps.Impl.V1
{
   using Sdk.Types.V1;
   using Sdk.Types.V1.ErrorHandling.VimException;
   using Types.V1;
   using EvteTo.VimAutomation.vROps.Interop.V1;
    internal class OMRecommendationImpl : OMObjectCoreImpl, OMRecommendationInterop, OMRecommendation
   {
      #region Constructors

      /// <summary>
      /// The identity is a distinguished name formed by appending an OMAlertRecommendation RDN with
      /// the id to the connection id, so equal ids under different connections stay distinct.
      /// </summary>
      public OMRecommendationImpl(string id, string description, OMAlert alert, OMAlertDefinition alertDefinition, string connectionId, VROps.Views.Recommendation extensionData)
         : base(DistinguishedName.AppendRdn(connectionId, "OMAlertRecommendation", id), connectionId)
      {
         Id = id;
         Description = description;
         Alert = alert;
         AlertDefinition = alertDefinition;
         ExtensionData = extensionData;
      }

      #endregion

      #region Properties

      /// <summary>
      /// <para type="description">Definition of the alert.</para>
      /// </summary>
      public OMAlertDefinition AlertDefinition { get; internal set; }

      /// <summary>
      /// Typed as object, so callers receive the Recommendation view unchanged.
      /// </summary>
      public object ExtensionData { get; private set; }

      /// <summary>
      /// <para type="description">Recommendation Id.</para>
      /// </summary>
      public string Id { get; private set; }

      public string Description { get; private set; }

      /// <summary>
      /// Alert and AlertDefinition have internal setters, so code in this assembly can attach them
      /// after construction; the other properties are fixed by the constructor.
      /// </summary>
      public OMAlert Alert { get; internal set; }

      #endregion
   }
}
