// Stand-in for NI VeriStand's NationalInstruments.VeriStand.Internal assembly (not available here); written from its callers in src/.
using System.Collections.Generic;

namespace NationalInstruments.VeriStand.Internal
{
    /// <summary>
    /// Keeps one client object of type T per server address.
    /// </summary>
    public class ClientServerManager<T> where T : new()
    {
        private static readonly ClientServerManager<T> _instance = new ClientServerManager<T>();

        private readonly Dictionary<string, T> _clients = new Dictionary<string, T>();
        private readonly object _lock = new object();

        private ClientServerManager()
        {
        }

        public static ClientServerManager<T> TheInstance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Returns the client for an address (null is the same as the empty string), creating it on first use.
        /// </summary>
        public T GetClientServer(string address)
        {
            string key = address ?? string.Empty;
            lock (_lock)
            {
                T client;
                if (!_clients.TryGetValue(key, out client))
                {
                    client = new T();
                    _clients.Add(key, client);
                }
                return client;
            }
        }
    }
}
