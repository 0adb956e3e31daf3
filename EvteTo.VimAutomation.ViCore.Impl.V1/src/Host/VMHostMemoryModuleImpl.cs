/*
 * Holds the details of one memory module: its name, capacity in gigabytes, manufacturer, model and
 * serial number. The constructor sets every value once, and callers can only read them.
 */
using System;
using EvteTo.VimAutomation.ViCore.Interop.V1.Host;
using EvteTo.VimAutomation.ViCore.Types.V1.Host;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Host
{
    /// <summary>
    /// Data about a single memory module, including capacity and labels.
    /// </summary>
    public class VMHostMemoryModuleImpl : VMHostMemoryModuleInterop
    {
        /// <summary>
        /// Values are stored exactly as given, with no checks, so null strings or any capacity pass
        /// through.
        /// </summary>
        public VMHostMemoryModuleImpl(string name, Decimal capacityGb, string manufacturer, string model, string serialNumber)
        {
            SerialNumber = serialNumber;
            Model = model;
            Manufacturer = manufacturer;
            CapacityGB = capacityGb;
            Name = name;
        }

        public string Name { get; private set; }
        public decimal CapacityGB { get; private set; }
        public string Manufacturer { get; private set; }
        public string Model { get; private set; }
        public string SerialNumber { get; private set; }
    }
}
