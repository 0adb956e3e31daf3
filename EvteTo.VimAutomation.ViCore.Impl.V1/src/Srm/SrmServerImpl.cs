/*
 * Represents one connected SRM server as a registered connection object. ConstructSrmServer reads
 * the server's about information through RetrieveContent and wraps the SrmClient in an
 * SrmClientImpl that carries the connection id. It stores the host, version and build data in this
 * read-only object, registers it with the connection service and starts the session keep-alive.
 * Live state such as IsConnected, ServiceUri and SessionSecret is read through the wrapped client,
 * not stored. A lock-guarded reference count records how many operations are using the connection.
 */
using System;
using System.Security;
using EvteTo.VimAutomation.Sdk.Interop.V1;
using EvteTo.VimAutomation.Sdk.Util10;
using EvteTo.VimAutomation.ViCore.Interop.V1.Srm;
using EvteTo.VimAutomation.ViCore.Util10;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Srm
{
    internal class SrmServerImpl : VersionedObjectImpl, SrmServerInterop
    {
        private readonly string _user;
        private readonly int _port;
        private readonly string _version;
        private readonly string _build;
        private readonly string _productLine;
        private readonly string _name;
        private readonly string _instanceUuid;
        /// <summary>
        /// The SRM service instance the about data was read from, exposed as ExtensionData.
        /// </summary>
        private readonly SrmServiceInstance _extensionData;

        private readonly SrmClientImpl _srmClientInterop;

        private readonly string _uid;
        /// <summary>
        /// Never goes below zero, because EndConnectionUse decrements only a positive count.
        /// </summary>
        private int _refCount;
        private readonly object _refCountLock = new object();
        
        /// <summary>
        /// RetrieveContent runs before anything is registered, so a failure there leaves no
        /// connection behind and reaches ConnectSrm's WebException handler.
        /// </summary>
        public static SrmServerImpl ConstructSrmServer(string srmServerId, SrmClient srmClient, string loggedInUser)
        {
            var srmServiceInstance = srmClient.GetSrmServiceInstance();
            var srmServiceInstanceContent = srmServiceInstance.RetrieveContent();

            SrmClientImpl vmdirClientImpl = new SrmClientImpl(srmClient, loggedInUser, srmServerId);

            SrmServerImpl server = new SrmServerImpl(
                srmClient.ServiceUri.Host, 
                srmServiceInstanceContent.About.InstanceUuid, 
                srmServiceInstanceContent.About.ProductLineId,
                srmServiceInstanceContent.About.Build, 
                srmServiceInstanceContent.About.Version, 
                loggedInUser, 
                srmClient.Port,
                vmdirClientImpl,
                srmServiceInstance
                );
            // Registered under the client's connection id, which is the id ConnectSrm looks up, so
            // later connects with the same host, port and user find this object.
            CoreServiceFactory.CoreService.ConnectionService.RegisterConnection(server);
             vmdirClientImpl.ConnectivityService.StartSessionKeepAlive();

            return server;
        }

        internal SrmServerImpl(string name, string instanceUuid, string productLine, string build, string version, string user, int port,
            SrmClientImpl srmClient, SrmServiceInstance extensionData)
        {
            // Uid and Id both come from the client's connection id, the DN built by
            // GetSrmConnectionId.
            _uid = srmClient.ConnectionId;
            _name = name;
            _instanceUuid = instanceUuid;
            _productLine = productLine;
            _build = build;
            _version = version;
            _user = user;
            _port = port;
            _extensionData = extensionData;
            _srmClientInterop = srmClient;
        }

        public Uri ServiceUri
        {
            get
            {
                return this._srmClientInterop.SrmClient.ServiceUri;
            }
        }

        public string SessionSecret
        {
            get
            {
                return this._srmClientInterop.SrmClient.SessionSecret;
            }
        }

        public string User
        {
            get { return _user; }
        }

        public bool IsConnected
        {
            get
            {
                return _srmClientInterop.ConnectivityService.IsConnected;
            }
        }

        public int Port
        {
            get { return _port; }
        }

        public string Version
        {
            get { return this._version; }
        }

        public string Build
        {
            get { return this._build; }
        }

        public string ProductLine
        {
            get { return this._productLine; }
        }

        public string InstanceUuid
        {
            get { return this._instanceUuid; }
        }

        public int RefCount
        {
            get { return this._refCount; }
        }

        void ViCore.Types.V1.ExtensionData.LockUpdates()
        {
        }

        void ViCore.Types.V1.ExtensionData.UnlockUpdates()
        {
        }

        /// <summary>
        /// Returns this object itself; asking for a type it does not implement throws
        /// InvalidCastException.
        /// </summary>
        T Sdk.Interop.VersionedObjectInterop.ConvertToVersion<T>()
        {
            return (T) (object) this;
        }

        /// <summary>
        /// True for any interface or base type this instance has.
        /// </summary>
        bool Sdk.Interop.VersionedObjectInterop.IsConvertableTo(Type toType)
        {
            return toType.IsInstanceOfType(this);
        }

        SrmClientInterop SrmServerInterop.GetClient()
        {
            return _srmClientInterop;
        }

        /// <summary>
        /// Each use adds one to the count; pair it with EndConnectionUse.
        /// </summary>
        void SrmServerInterop.BeginConnectionUse()
        {
            lock(this._refCountLock)
            {
                this._refCount++;
            }
        }

        /// <summary>
        /// force drops every outstanding use at once. Otherwise the count goes down by one but not
        /// below zero, so an extra end call at 0 leaves it at 0.
        /// </summary>
        void SrmServerInterop.EndConnectionUse(bool force)
        {
            lock(this._refCountLock)
            {
                if (force)
                {
                    this._refCount = 0;
                }
                else
                {
                    if (this._refCount > 0)
                        this._refCount--;
                }
            }
        }

        /// <summary>
        /// Specifies whether the connection is referenced by the client, 
        /// i.e. used for the purpose of operation execution.
        /// </summary>
        bool SrmServerInterop.IsInUse
        {
            get 
            {
                lock (this._refCountLock)
                {
                    return this._refCount > 0;
                }
            }
        }

        public void GetClient()
        {
            throw new ApplicationException();
        }

        #region ObjectInterop

        public string Uid { get { return this._uid; } }
        public string Id { get { return this._uid; } }

        #endregion

        #region NamedObjectInterop Members

        public string Name { get { return this._name; } }

        string Sdk.Types.V1.NamedObject.Name
        {
            get { return this._name; }
        }

        #endregion

        #region ExtensionData Members

        /// <summary>
        /// Exposes the SrmServiceInstance captured at construction.
        /// </summary>
        public object ExtensionData
        {
            get { return this._extensionData; }
        }

        #endregion

        /// <summary>
        /// Returns the host name, the same value as Name.
        /// </summary>
        public override String ToString()
        {
            return this._name;
        }
    }
}
