using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace InternalVimApi_55
{
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "urn:internalvim25")]
    [GeneratedCode("wsdl", "2.0.50727.42")]
    public class VirtualMachineTargetInfo : DynamicData
    {
        public string name { get; set; }

        [XmlElement("configurationTag")]
        public string[] configurationTag { get; set; }
    }
}
