/*
 * Registers a component that does nothing on initialize, on components-initialized or on
 * uninitialize, and provides no services; each read of ProvidedServices returns a new empty array.
 */
using EvteTo.VimAutomation.Sdk.Interop.V1.ComponentManagement;

namespace EvteTo.VimAutomation.License.Commands
{
    public class CommandsComponent : ComponentInterop
    {

        public void Initialize()
        {
        }

        public void OnComponentsInitialized(System.Collections.Generic.IDictionary<string, ComponentServiceInterop> requiredServiceList)
        {
        }

        public void Uninitialize()
        {
        }

        public ComponentServiceInterop[] ProvidedServices
        {
            get { return new ComponentServiceInterop[] { }; }
        }
    }
}
