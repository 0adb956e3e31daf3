/*
 * Wraps a plain string in objects that also implement the distributed switch and port group
 * interfaces, so a bare string value can be carried where those types are declared.
 * StringWrapperImpl holds the string and supplies the members all wrappers share: the String
 * getter, a settable ExtendedInfo slot and two version helpers that only return or test this same
 * object. Each subclass adds one interface, and every member it declares throws
 * NotImplementedException. Callers must therefore read only String and the base members, because
 * reaching Name, Key or any other interface property raises at once. No state is kept beyond the
 * string and ExtendedInfo.
 */
using System;

using EvteTo.VimAutomation.ViCore.Types.V1.Host.Networking;
using EvteTo.VimAutomation.ViCore.Types.V1.Inventory;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Interop;

namespace EvteTo.VimAutomation.Vds.Types.V1.StringWrapper
{
    /// <summary>
    /// Base for every wrapper; the constructor does no check, so a null argument is stored as is.
    /// </summary>
    public class StringWrapperImpl : Sdk.Interop.V1.StringWrapper, VersionedObjectInterop
    {
        /// <summary>
        /// Set once in the constructor and readonly, so String returns the same reference for the
        /// object's whole lifetime.
        /// </summary>
        private readonly string _str;
        public StringWrapperImpl(string str)
        {
            this._str = str;
        }

        public string String
        {
            get { return this._str; }
        }

        /// <summary>
        /// A plain auto-property: nothing in these classes reads or sets it, so it holds whatever a
        /// caller assigns.
        /// </summary>
        public object ExtendedInfo { get; set; }
        /// <summary>
        /// Does no conversion; it casts this same object to T, going through object because C#
        /// rejects a direct cast from a class to an unconstrained type parameter. If the runtime
        /// type does not implement T, the cast throws InvalidCastException, e.g.
        /// ConvertToVersion&lt;VDPortgroup&gt;() on a StringWrapperVDSwitch.
        /// </summary>
        public T ConvertToVersion<T>()
        {
            return (T) (object) this;
        }
        /// <summary>
        /// Answers whether this object is an instance of toType, counting base classes and
        /// interfaces; a StringWrapperVDSwitch returns true for VDSwitch even though its VDSwitch
        /// members throw. A null toType throws NullReferenceException.
        /// </summary>
        public bool IsConvertableTo(Type toType)
        {
            return toType.IsInstanceOfType(this);
        }
    }

    /// <summary>
    /// Carries a string as an EvtetoVDSwitch; every member declared in this class throws, including
    /// those that come from VDSwitch.
    /// </summary>
    public class StringWrapperEvtetoVDSwitch : StringWrapperImpl, EvtetoVDSwitch
    {
        public StringWrapperEvtetoVDSwitch(string str) : base(str)
        {
        }

        public string Uid
        {
            get { throw new System.NotImplementedException(); }
        }

        public string Id
        {
            get { throw new System.NotImplementedException(); }
        }

        public string Name
        {
            get { throw new System.NotImplementedException(); }
        }

        public object ExtensionData
        {
            get { throw new System.NotImplementedException(); }
        }

        /// <summary>
        /// LockUpdates and UnlockUpdates throw as well, so no lock and unlock sequence can be run
        /// on this wrapper.
        /// </summary>
        public void LockUpdates()
        {
            throw new System.NotImplementedException();
        }

        public void UnlockUpdates()
        {
            throw new System.NotImplementedException();
        }

        public int NumPorts
        {
            get { throw new System.NotImplementedException(); }
        }

        public string Key
        {
            get { throw new System.NotImplementedException(); }
        }

        public int? Mtu
        {
            get { throw new System.NotImplementedException(); }
        }

        public string Notes
        {
            get { throw new System.NotImplementedException(); }
        }

        public Datacenter Datacenter
        {
            get { throw new System.NotImplementedException(); }
        }

        public int NumUplinkPorts
        {
            get { throw new System.NotImplementedException(); }
        }

        public string ContactName
        {
            get { throw new System.NotImplementedException(); }
        }

        public string ContactDetails
        {
            get { throw new System.NotImplementedException(); }
        }

        public string Version
        {
            get { throw new System.NotImplementedException(); }
        }

        public string Vendor
        {
            get { throw new System.NotImplementedException(); }
        }

        public Folder Folder
        {
            get { throw new System.NotImplementedException(); }
        }

        public int MaxPorts
        {
            get { throw new System.NotImplementedException(); }
        }

        public LinkDiscoveryProtocol LinkDiscoveryProtocol
        {
            get { throw new System.NotImplementedException(); }
        }

        public LinkDiscoveryOperation LinkDiscoveryProtocolOperation
        {
            get { throw new System.NotImplementedException(); }
        }

        /// <summary>
        /// Throws like the rest, so a VlanConfiguration cannot be read from a wrapped switch.
        /// </summary>
        public VlanConfiguration VlanConfiguration
        {
            get { throw new System.NotImplementedException(); }
        }
    }

    /// <summary>
    /// Carries a string as a VDSwitch; it has the same members as StringWrapperEvtetoVDSwitch minus
    /// the two link discovery properties and VlanConfiguration, and all of them throw.
    /// </summary>
    public class StringWrapperVDSwitch : StringWrapperImpl, VDSwitch
    {
        public StringWrapperVDSwitch(string str) : base(str)
        {
        }

        public int NumUplinkPorts
        {
            get { throw new System.NotImplementedException(); }
        }

        public string ContactName
        {
            get { throw new System.NotImplementedException(); }
        }

        public string ContactDetails
        {
            get { throw new System.NotImplementedException(); }
        }

        public string Version
        {
            get { throw new System.NotImplementedException(); }
        }

        public string Vendor
        {
            get { throw new System.NotImplementedException(); }
        }

        public Folder Folder
        {
            get { throw new System.NotImplementedException(); }
        }

        public int MaxPorts
        {
            get { throw new System.NotImplementedException(); }
        }

        public string Uid
        {
            get { throw new System.NotImplementedException(); }
        }

        public string Id
        {
            get { throw new System.NotImplementedException(); }
        }

        public string Name
        {
            get { throw new System.NotImplementedException(); }
        }

        public string Notes
        {
            get { throw new System.NotImplementedException(); }
        }

        public Datacenter Datacenter
        {
            get { throw new System.NotImplementedException(); }
        }

        public int NumPorts
        {
            get { throw new System.NotImplementedException(); }
        }

        public string Key
        {
            get { throw new System.NotImplementedException(); }
        }

        public int? Mtu
        {
            get { throw new System.NotImplementedException(); }
        }

        public object ExtensionData
        {
            get { throw new System.NotImplementedException(); }
        }

        public void LockUpdates()
        {
            throw new System.NotImplementedException();
        }

        public void UnlockUpdates()
        {
            throw new System.NotImplementedException();
        }
    }

    /// <summary>
    /// Carries a string as a VDPortgroup; all its members throw, so the only readable value is the
    /// base String.
    /// </summary>
    public class StringWrapperVDPortgroup : StringWrapperImpl, VDPortgroup
    {
        public StringWrapperVDPortgroup(string str) : base(str)
        {
        }

        public string Uid
        {
            get { throw new System.NotImplementedException(); }
        }

        public string Id
        {
            get { throw new System.NotImplementedException(); }
        }

        public string Name
        {
            get { throw new System.NotImplementedException(); }
        }

        public object ExtensionData
        {
            get { throw new System.NotImplementedException(); }
        }

        public void LockUpdates()
        {
            throw new System.NotImplementedException();
        }

        public void UnlockUpdates()
        {
            throw new System.NotImplementedException();
        }

        public string Key
        {
            get { throw new System.NotImplementedException(); }
        }

        /// <summary>
        /// Throws, as does VDSwitch below, so a wrapped port group cannot lead to its switch.
        /// </summary>
        public VirtualSwitchBase VirtualSwitch
        {
            get { throw new System.NotImplementedException(); }
        }

        public string Notes
        {
            get { throw new System.NotImplementedException(); }
        }

        public Datacenter Datacenter
        {
            get { throw new System.NotImplementedException(); }
        }

        public DistributedPortGroupPortBinding PortBinding
        {
            get { throw new System.NotImplementedException(); }
        }

        public int NumPorts
        {
            get { throw new System.NotImplementedException(); }
        }

        public VDSwitch VDSwitch
        {
            get { throw new System.NotImplementedException(); }
        }

        public bool IsUplink
        {
            get { throw new System.NotImplementedException(); }
        }
    }

    /// <summary>
    /// Carries a string as an EvtetoVDPortgroup; it has the StringWrapperVDPortgroup members plus
    /// IsElastic and VlanConfiguration, all of which throw.
    /// </summary>
    public class StringWrapperEvtetoVDPortgroup : StringWrapperImpl, EvtetoVDPortgroup
    {
        public StringWrapperEvtetoVDPortgroup(string str) : base(str)
        {
        }

        public string Uid
        {
            get { throw new System.NotImplementedException(); }
        }

        public string Id
        {
            get { throw new System.NotImplementedException(); }
        }

        public string Name
        {
            get { throw new System.NotImplementedException(); }
        }

        public object ExtensionData
        {
            get { throw new System.NotImplementedException(); }
        }

        public void LockUpdates()
        {
            throw new System.NotImplementedException();
        }

        public void UnlockUpdates()
        {
            throw new System.NotImplementedException();
        }

        public string Key
        {
            get { throw new System.NotImplementedException(); }
        }

        public VirtualSwitchBase VirtualSwitch
        {
            get { throw new System.NotImplementedException(); }
        }

        public string Notes
        {
            get { throw new System.NotImplementedException(); }
        }

        public Datacenter Datacenter
        {
            get { throw new System.NotImplementedException(); }
        }

        public DistributedPortGroupPortBinding PortBinding
        {
            get { throw new System.NotImplementedException(); }
        }

        public int NumPorts
        {
            get { throw new System.NotImplementedException(); }
        }

        public VDSwitch VDSwitch
        {
            get { throw new System.NotImplementedException(); }
        }

        public bool IsUplink
        {
            get { throw new System.NotImplementedException(); }
        }

        /// <summary>
        /// Nullable in its type, yet the getter never returns: it throws before any value, null or
        /// not, is produced.
        /// </summary>
        public bool? IsElastic
        {
            get { throw new System.NotImplementedException(); }
        }

        /// <summary>
        /// Throws like every other member of this class, so code that needs VLAN data cannot take
        /// it from this wrapper.
        /// </summary>
        public VlanConfiguration VlanConfiguration
        {
            get { throw new System.NotImplementedException(); }
        }
    }
}
