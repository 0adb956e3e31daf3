using System;
using System.Collections.Generic;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Finds links of a view by relation and media type (both compared case-insensitively).
    /// </summary>
    internal static class LinkUtil
    {
        /// <summary>
        /// The first link with the relation and the media type, or null.
        /// </summary>
        public static Link GetLink(IEnumerable<Link> links, string relationId, string type)
        {
            if (links == null)
            {
                return null;
            }
            foreach (Link link in links)
            {
                if (link != null &&
                     string.Equals(link.Rel, relationId, StringComparison.OrdinalIgnoreCase) &&
                     string.Equals(link.Type, type, StringComparison.OrdinalIgnoreCase))
                {
                    return link;
                }
            }
            return null;
        }

        /// <summary>
        /// The first link with the relation, whatever its media type, or null.
        /// </summary>
        public static Link GetLinkByRelation(IEnumerable<Link> links, string relationId)
        {
            if (links == null)
            {
                return null;
            }
            foreach (Link link in links)
            {
                if (link != null && string.Equals(link.Rel, relationId, StringComparison.OrdinalIgnoreCase))
                {
                    return link;
                }
            }
            return null;
        }
    }
}
