/*
 * Stand-in for the state server's management library (namespace Soss.ClientMgt), which no
 * registry serves. It holds only the members that the program calls and reads the hosts and the
 * client's mode from the store file of the Soss.Client stand-in.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Soss.Client;

namespace Soss.ClientMgt
{
    public enum HostStatus
    {
        Ok,
        Down
    }

    public interface IHost
    {
        HostStatus Status { get; }
        bool IsLocal { get; }
        bool ManagementPackEnabled { get; }
        void Refresh();
    }

    public interface IHostCollection : IEnumerable
    {
        int Count { get; }
        IHost this[int index] { get; }
        void Refresh();
    }

    public interface IStore
    {
        IHostCollection Hosts { get; }
    }

    public sealed class SossRoot : IStore
    {
        private readonly HostCollection _hosts = new HostCollection();

        /// <summary>
        /// Throws LocalServiceUnavailableException when the local service is not running.
        /// </summary>
        public SossRoot()
        {
            Store.Open();
        }

        public void SetClientRetryParameters(int retries, int retryInterval)
        {
        }

        /// <summary>
        /// The store's remote client setting in the remote client mode, else null (standalone).
        /// </summary>
        public object RemoteClientConfig
        {
            get { return Store.Text(Store.Open().DocumentElement, "remote"); }
        }

        public IStore LocalStore
        {
            get { return this; }
        }

        public IHostCollection Hosts
        {
            get { return _hosts; }
        }
    }

    sealed class HostCollection : IHostCollection
    {
        private readonly List<IHost> _hosts = new List<IHost>();

        public int Count
        {
            get { return _hosts.Count; }
        }

        public IHost this[int index]
        {
            get { return _hosts[index]; }
        }

        public void Refresh()
        {
            _hosts.Clear();
            int count = Store.Elements("host").Count;
            for (int i = 0; i < count; ++i)
            {
                Host host = new Host(i);
                host.Refresh();
                _hosts.Add(host);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return _hosts.GetEnumerator();
        }
    }

    sealed class Host : IHost
    {
        private readonly int _index;

        public Host(int index)
        {
            _index = index;
        }

        public HostStatus Status { get; private set; }
        public bool IsLocal { get; private set; }
        public bool ManagementPackEnabled { get; private set; }

        public void Refresh()
        {
            XmlElement e = Store.Elements("host")[_index];
            Status = Store.Value<HostStatus>(e, "status");
            IsLocal = Store.Value<bool>(e, "local");
            ManagementPackEnabled = Store.Value<bool>(e, "managementPack");
        }
    }
}
