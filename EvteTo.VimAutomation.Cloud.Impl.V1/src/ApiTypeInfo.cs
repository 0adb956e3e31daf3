using System;

namespace EvteTo.VimAutomation.Cloud.Impl.V1
{
    /// <summary>
    /// What the API calls a type of entity: the Impl class and the prefix of its ids
    /// (e.g. "urn:vcloud:user", to which the last segment of an href is appended).
    /// </summary>
    internal class ApiTypeInfo
    {
        public ApiTypeInfo(Type implType, string idTypeName)
        {
            ImplType = implType;
            IdTypeName = idTypeName;
        }

        public Type ImplType { get; private set; }

        public string IdTypeName { get; private set; }
    }
}
