/*
 * Attribute holding optional Key, Value, Operation and Href strings; it can be put on any target,
 * repeated on one target, and is not inherited by derived types.
 */
using System;
using System.Linq;

namespace EvteTo.VimAutomation.VROps.Views
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public class EmitterInfoAttribute : Attribute
    {
        public String Key { get; set; }

        public String Value { get; set; }

        public String Operation { get; set; }

        public String Href { get; set; }

        public EmitterInfoAttribute()
        {
        }


        /// <summary>
        /// Sets only Key and Value; Operation and Href stay null unless set by name in the
        /// attribute usage.
        /// </summary>
        public EmitterInfoAttribute(String key, String value)
        {
            Key = key;
            Value = value;
        }
    }
}
