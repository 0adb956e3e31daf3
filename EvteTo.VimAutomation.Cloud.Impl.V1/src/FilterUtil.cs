using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Text;
using EvteTo.VimAutomation.Cloud.Interop.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Builds the filters of the query service and applies the cmdlet filters on the client.
    /// A query filter is "field==value" terms joined by ';' (and) or ',' (or); the values may hold
    /// '*' as wildcard and have the characters of the filter syntax percent-encoded.
    /// </summary>
    internal static class FilterUtil
    {
        private const string QueryServiceChars = "%;,()=\\";

        /// <summary>
        /// Percent-encodes in value the characters that have a meaning in a query filter.
        /// </summary>
        public static string ExpandQueryServiceChars(string value)
        {
            if (value == null)
            {
                return null;
            }
            var result = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (QueryServiceChars.IndexOf(c) >= 0)
                {
                    result.AppendFormat("%{0:X2}", (int)c);
                }
                else
                {
                    result.Append(c);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Turns a PowerShell wildcard into the wildcard of the query service, which knows only '*':
        /// '?' and '[...]' become '*', so the server returns a superset that CheckNameFilter narrows.
        /// </summary>
        public static string ExpandToCloudWildcard(string name)
        {
            if (name == null)
            {
                return null;
            }
            var result = new StringBuilder(name.Length);
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                if (c == '`' && i + 1 < name.Length)
                {
                    result.Append(name[++i]);
                }
                else if (c == '?')
                {
                    result.Append('*');
                }
                else if (c == '[')
                {
                    int end = name.IndexOf(']', i + 1);
                    i = end < 0 ? name.Length : end;
                    result.Append('*');
                }
                else
                {
                    result.Append(c);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// True when nameFilter is empty or one of its wildcards matches name (case-insensitive).
        /// </summary>
        public static bool CheckNameFilter(string name, string[] nameFilter)
        {
            if (nameFilter == null || nameFilter.Length == 0)
            {
                return true;
            }
            foreach (string filter in nameFilter)
            {
                if (name != null && new WildcardPattern(filter, WildcardOptions.IgnoreCase).IsMatch(name))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when filter is empty or holds an object with the given id.
        /// </summary>
        public static bool FilterContainsEntry(string id, IEnumerable<VIObject> filter)
        {
            if (filter == null)
            {
                return true;
            }
            bool isEmpty = true;
            foreach (VIObject entry in filter)
            {
                isEmpty = false;
                if (entry != null && string.Equals(entry.Id, id, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return isEmpty;
        }

        /// <summary>
        /// One "fieldName==id" filter per object.
        /// </summary>
        public static List<string> CreateQueryServiceFilterById(string fieldName, IEnumerable<VIObject> entities)
        {
            var filters = new List<string>();
            foreach (VIObject entity in entities)
            {
                filters.Add(string.Format("{0}=={1}", fieldName, ExpandQueryServiceChars(entity.Id)));
            }
            return filters;
        }

        /// <summary>
        /// True when owner is empty or holds a user with that name in the given organization (a
        /// user without organization matches in any).
        /// </summary>
        public static bool UserFilter(string ownerName, string organizationId, CIUserInterop[] owner)
        {
            if (owner == null || owner.Length == 0)
            {
                return true;
            }
            foreach (CIUserInterop user in owner)
            {
                if (string.Equals(user.Name, ownerName, StringComparison.OrdinalIgnoreCase) &&
                     (user.Org == null || string.Equals(user.Org.Id, organizationId, StringComparison.OrdinalIgnoreCase)))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
