// SMO stand-in, Smo.Wmi part: a plain stand-in of SQL Server's Windows service and network (TCP) configuration,
// which don't exist here — only the members the Melvalix Core calls (SqlServerSetup.EnableTcpIp). The machine's
// state (the SQLEXPRESS service, its TCP protocol and IP settings) is kept in memory for the life of the process:
// Stop/Start change the service's state, Alter stores the protocol settings. Nothing is sent to any server.
using System;
using System.Collections.Generic;

namespace Microsoft.SqlServer.Management.Smo.Wmi
{
    public enum ProviderArchitecture
    {
        Default,
        Use32bit,
        Use64bit,
    }

    public enum ServiceState
    {
        Stopped = 1,
        Running = 4,
    }

    /// <summary>The machine's state, shared by every ManagedComputer of this process.</summary>
    internal static class LocalMachine
    {
        internal const string InstanceName = "SQLEXPRESS";
        internal const string ProtocolName = "Tcp";
        internal static readonly object Gate = new object();

        internal static readonly Dictionary<string, ServiceState> Services =
            new Dictionary<string, ServiceState>(StringComparer.OrdinalIgnoreCase) { ["MSSQL$SQLEXPRESS"] = ServiceState.Running };

        internal static bool TcpEnabled;

        /// <summary>IP1..IP10, then IPAll; each with TcpDynamicPorts and TcpPort.</summary>
        internal static readonly string[] IPAddressNames =
            { "IP1", "IP2", "IP3", "IP4", "IP5", "IP6", "IP7", "IP8", "IP9", "IP10", "IPAll" };

        internal static readonly string[] IPPropertyNames = { "TcpDynamicPorts", "TcpPort" };

        /// <summary>Keyed "IPAll/TcpPort".</summary>
        internal static readonly Dictionary<string, object> IPProperties = CreateIPProperties();

        private static Dictionary<string, object> CreateIPProperties()
        {
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (string address in IPAddressNames)
            {
                values[address + "/TcpDynamicPorts"] = "0";
                values[address + "/TcpPort"] = "";
            }
            return values;
        }
    }

    /// <summary>Items found by name (any case; null when absent) or by position.</summary>
    public sealed class WmiCollection<T> where T : class
    {
        private readonly List<KeyValuePair<string, T>> items = new List<KeyValuePair<string, T>>();

        internal void Add(string name, T item) => items.Add(new KeyValuePair<string, T>(name, item));

        public T this[string name]
        {
            get
            {
                foreach (KeyValuePair<string, T> pair in items)
                    if (string.Equals(pair.Key, name, StringComparison.OrdinalIgnoreCase))
                        return pair.Value;
                return null;
            }
        }

        internal T this[int index] => items[index].Value;
    }

    public sealed class WmiConnectionInfo
    {
        public ProviderArchitecture ProviderArchitecture { get; set; }
    }

    public sealed class ManagedComputer
    {
        public ManagedComputer()
        {
            lock (LocalMachine.Gate)
            {
                foreach (string name in LocalMachine.Services.Keys)
                    Services.Add(name, new Service(name));
            }
            var instance = new ServerInstance();
            instance.ServerProtocols.Add(LocalMachine.ProtocolName, new ServerProtocol());
            ServerInstances.Add(LocalMachine.InstanceName, instance);
        }

        public WmiConnectionInfo ConnectionSettings { get; } = new WmiConnectionInfo();

        public WmiCollection<Service> Services { get; } = new WmiCollection<Service>();

        public WmiCollection<ServerInstance> ServerInstances { get; } = new WmiCollection<ServerInstance>();
    }

    public sealed class Service
    {
        private readonly string name;

        internal Service(string name)
        {
            this.name = name;
            Refresh();
        }

        /// <summary>The state as last read (Refresh) or changed (Stop, Start) through this object.</summary>
        public ServiceState ServiceState { get; private set; }

        public void Stop() => Change(ServiceState.Running, ServiceState.Stopped);

        public void Start() => Change(ServiceState.Stopped, ServiceState.Running);

        /// <summary>Nothing to store: this stand-in's service has no settable properties.</summary>
        public void Alter()
        {
        }

        public void Refresh()
        {
            lock (LocalMachine.Gate)
                ServiceState = LocalMachine.Services[name];
        }

        private void Change(ServiceState from, ServiceState to)
        {
            lock (LocalMachine.Gate)
            {
                if (LocalMachine.Services[name] != from)
                    throw new InvalidOperationException("The service " + name + " is not " + from + ".");
                LocalMachine.Services[name] = to;
                ServiceState = to;
            }
        }
    }

    public sealed class ServerInstance
    {
        public WmiCollection<ServerProtocol> ServerProtocols { get; } = new WmiCollection<ServerProtocol>();
    }

    /// <summary>The instance's TCP/IP protocol; changes are stored by Alter.</summary>
    public sealed class ServerProtocol
    {
        internal ServerProtocol()
        {
            lock (LocalMachine.Gate)
            {
                IsEnabled = LocalMachine.TcpEnabled;
                foreach (string address in LocalMachine.IPAddressNames)
                {
                    var ip = new ServerIPAddress();
                    foreach (string property in LocalMachine.IPPropertyNames)
                        ip.IPAddressProperties.Add(property, new IPAddressProperty(LocalMachine.IPProperties[address + "/" + property]));
                    IPAddresses.Add(address, ip);
                }
            }
        }

        public bool IsEnabled { get; set; }

        public WmiCollection<ServerIPAddress> IPAddresses { get; } = new WmiCollection<ServerIPAddress>();

        public void Alter()
        {
            lock (LocalMachine.Gate)
            {
                LocalMachine.TcpEnabled = IsEnabled;
                for (int i = 0; i < LocalMachine.IPAddressNames.Length; i++)
                    foreach (string property in LocalMachine.IPPropertyNames)
                        LocalMachine.IPProperties[LocalMachine.IPAddressNames[i] + "/" + property] =
                            IPAddresses[i].IPAddressProperties[property].Value;
            }
        }
    }

    public sealed class ServerIPAddress
    {
        public WmiCollection<IPAddressProperty> IPAddressProperties { get; } = new WmiCollection<IPAddressProperty>();
    }

    public sealed class IPAddressProperty
    {
        internal IPAddressProperty(object value) => Value = value;

        public object Value { get; set; }
    }
}
