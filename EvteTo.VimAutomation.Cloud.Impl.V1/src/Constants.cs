namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// The relations of links that the implementation follows.
    /// </summary>
    internal static class RelationType
    {
        /// <summary>
        /// From an entity to the views of the same object.
        /// </summary>
        public const string Alternate = CIRelationList.Alternative;
    }

    /// <summary>
    /// Constants of the cloud API.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Media types of the API.
        /// </summary>
        internal static class MediaTypes
        {
            /// <summary>
            /// Any view, in XML.
            /// </summary>
            public const string XML = "application/*+xml";
        }
    }
}
