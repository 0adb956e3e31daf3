using System;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Cloud ids have the form "urn:vcloud:&lt;type&gt;:&lt;uuid&gt;"; the uuid is the last segment of the
    /// entity's href.
    /// </summary>
    internal static class IdUtil
    {
        private const string CloudIdPrefix = "urn:vcloud:";

        /// <summary>
        /// Builds the id of the entity at href, idTypeName being e.g. "urn:vcloud:vm". Null for a
        /// null or empty href.
        /// </summary>
        public static string GetIdFromUrl(string href, string idTypeName)
        {
            if (string.IsNullOrEmpty(href))
            {
                return null;
            }
            string path = href.TrimEnd('/');
            return idTypeName + ":" + path.Substring(path.LastIndexOf('/') + 1);
        }

        /// <summary>
        /// True when id has the form of a cloud id (prefix, type and uuid, none empty).
        /// </summary>
        public static bool IsCloudId(string id)
        {
            if (id == null || !id.StartsWith(CloudIdPrefix, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            string[] rest = id.Substring(CloudIdPrefix.Length).Split(':');
            return rest.Length == 2 && rest[0].Length > 0 && rest[1].Length > 0;
        }
    }
}
