using EvteTo.VimAutomation.ViCore.Interop.V1.Host;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host
{
   /// <summary>
   /// A power supply of a host as its CIM provider reports it: health and operational status as
   /// raw numbers and as text.
   /// </summary>
   public class VMHostPowerSupplyImpl : VMHostPowerSupplyInterop
   {
      public VMHostPowerSupplyImpl(string name, int healthState, string healthStateText, int operationalStatus, string operationalStatusText)
      {
         Name = name;
         HealthStateValue = healthState;
         HealthState = healthStateText;
         OperationalStatusValue = operationalStatus;
         OperationalStatus = operationalStatusText;
      }

      public string Name { get; private set; }
      public int HealthStateValue { get; private set; }
      public string HealthState { get; private set; }
      public int OperationalStatusValue { get; private set; }
      public string OperationalStatus { get; private set; }
   }
}
