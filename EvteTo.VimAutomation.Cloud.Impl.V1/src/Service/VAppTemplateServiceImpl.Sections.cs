namespace EvteTo.VimAutomation.Cloud.Impl.V1.Service
{
    using System;
    using EvteTo.VimAutomation.Cloud.Views;

    internal partial class VAppTemplateServiceImpl
    {
        /// <summary>
        /// The first section of type T, or null when there is none (or no sections at all).
        /// </summary>
        internal static T GetSection<T>(OvfEnvelopeSection[] sections)
            where T : OvfEnvelopeSection
        {
            return sections == null ? null : (T)Array.Find(sections, section => section is T);
        }
    }
}
