/*
 * Loads the CIS core implementation at runtime. The static constructor finds the Impl assembly in
 * the same directory as this one, creates the named service type by reflection, and casts it to
 * the interop interface. The result is reached only through CisCoreService.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace EvteTo.VimAutomation.Cis.Core.Interop.V1
{
    public static class CisServiceFactory
    {
        private static readonly CisCoreComponentServiceInterop _cisCoreService;

        static CisServiceFactory()
        {
            string executingPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            string path = Path.Combine(executingPath, "EvteTo.VimAutomation.Cis.Core.Impl.dll");

            // If the dll or type is missing, or the cast fails, the static constructor throws, and
            // every later use of this class fails with a TypeInitializationException.
            _cisCoreService = (CisCoreComponentServiceInterop) Activator.CreateInstanceFrom(path, @"EvteTo.VimAutomation.Cis.Core.Impl.V1.Service.CisCoreComponentServiceImpl").Unwrap();
        }

        /// <summary>
        /// Glue service between the module and the Implementation assembly of the CisServices.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "The object is disposed by the service component itself.")]
        public static CisCoreComponentServiceInterop CisCoreService { [DebuggerStepThrough] get { return _cisCoreService; } }
    }
}
