using System;

namespace EvteTo.VimAutomation.VROps.Views
{
    /// <summary>
    /// Names the schema (wire) type a view type is built from. Each schema type may be named by one
    /// view only; derived views do not inherit it, so a base view that is only a base adds no entry.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class SchemaTypeAttribute : Attribute
    {
        public Type SchemaType { get; private set; }

        public SchemaTypeAttribute(Type schemaType)
        {
            SchemaType = schemaType;
        }
    }
}
