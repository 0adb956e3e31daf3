/*
 * Turns the raw XML elements kept in views' extension sections into VmVimInfo objects.
 * GetVmVimInfo walks every extension and keeps each element whose local name is VmVimInfo;
 * ReadVimObjectRef fills a VimObjectRef from its VmVimObjectRef child, and FindChild does each
 * child lookup. Missing elements give null fields rather than errors.
 */
using System.Collections.Generic;
using System.Xml;
using EvteTo.VimAutomation.Cloud.Views;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// Reads the extension sections of views.
    /// </summary>
    internal static class VCloudExtensionUtil
    {
        /// <summary>
        /// The VmVimInfo elements of the extensions (none when there are no extensions).
        /// </summary>
        public static IList<VmVimInfo> GetVmVimInfo(VCloudExtension[] extensions, CloudClient client)
        {
            var result = new List<VmVimInfo>();
            if (extensions == null)
            {
                return result;
            }
            foreach (VCloudExtension extension in extensions)
            {
                // A null extension or one with no elements is skipped, so the scan goes on to the
                // rest.
                if (extension == null || extension.Any == null)
                {
                    continue;
                }
                foreach (XmlElement element in extension.Any)
                {
                    if (element.LocalName == "VmVimInfo")
                    {
                        // With no VmVimObjectRef child, FindChild returns null and
                        // ReadVimObjectRef passes it through, so the entry is still added, with a
                        // null reference.
                        result.Add(new VmVimInfo { VmVimObjectRef = ReadVimObjectRef(FindChild(element, "VmVimObjectRef")) });
                    }
                }
            }
            return result;
        }

        private static VimObjectRef ReadVimObjectRef(XmlElement element)
        {
            if (element == null)
            {
                return null;
            }
            var result = new VimObjectRef();
            XmlElement serverRef = FindChild(element, "VimServerRef");
            if (serverRef != null)
            {
                result.VimServerRef = new Reference
                {
                    Href = serverRef.GetAttribute("href"),
                    Name = serverRef.GetAttribute("name"),
                    Type = serverRef.GetAttribute("type")
                };
            }
            XmlElement moRef = FindChild(element, "MoRef");
            // InnerText joins the text of all descendants, so the whole content is kept.
            result.MoRef = moRef == null ? null : moRef.InnerText;
            XmlElement objectType = FindChild(element, "VimObjectType");
            result.VimObjectType = objectType == null ? null : objectType.InnerText;
            return result;
        }

        private static XmlElement FindChild(XmlElement parent, string localName)
        {
            if (parent == null)
            {
                return null;
            }
            // Only elements count; text and comment nodes fail the cast. Names match on local name
            // alone, whatever the namespace, and the first match wins.
            foreach (XmlNode child in parent.ChildNodes)
            {
                var element = child as XmlElement;
                if (element != null && element.LocalName == localName)
                {
                    return element;
                }
            }
            return null;
        }
    }
}
