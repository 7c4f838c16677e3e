/*
 * Produces IP addresses as text and falls back to a resource-defined default when nothing matches
 * or a call throws. GetHostAddress takes the first address of one family from the list built from
 * InstanceHolder99's value. GetOutboundAddress creates a socket, applies InstanceHolder95 with a
 * resource string and a constant, and then reads the socket's endpoint. TryResolveAddress first
 * tries InstanceHolder29 on the host and otherwise looks it up. Each method logs exceptions
 * through InstanceHolder1213 instead of rethrowing, and the family filters are cached delegates on
 * CachedPredicates.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace ApiClient
{
    public static class NetworkHelper
    {
        /// <summary>
        /// This value is the starting result of the two address getters and is what they return on
        /// failure.
        /// </summary>
        private static string
            defaultAddress = StringResources.GetString(380);
        
        public static string GetHostAddress()
        {
            string str = defaultAddress;
            try
            {
                IPAddress[] addresses = InstanceHolder97.Invoke(
                    SingletonHolder15.Call(
                        InstanceHolder99.Call()));
                Func<IPAddress, bool> filter = NetworkHelper.CachedPredicates.hostAddressFilter;
                if (filter == null)
                {
                    filter = new Func<IPAddress, bool>(NetworkHelper.CachedPredicates.Instance.MatchesHostFamily);
                    NetworkHelper.CachedPredicates.hostAddressFilter = filter;
                }
                // FirstOrDefault yields null when no address has the wanted family. In that case
                // the method returns the default directly.
                IPAddress address = addresses.Where(filter).FirstOrDefault();
                if (address == null)
                {
                    return defaultAddress;
                }
                str = DefaultHolder20.Invoke(address);
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, and str was not yet reassigned, so the
                // caller receives the default address.
                InstanceHolder1213.Invoke(InstanceHolder78.Call(), ex);
            }
            return str;
        }
        public static string GetOutboundAddress()
        {
            string str = defaultAddress;
            try
            {
                // The address family, socket type and protocol are cast from ConstantPool
                // integers, so the blob decides what kind of socket this is.
                Socket socket = SingletonHolder106.Call(
                    (AddressFamily)ConstantPool.ReadInt32(228),
                    (SocketType)ConstantPool.ReadInt32(232),
                    (ProtocolType)ConstantPool.ReadInt32(236));
                try
                {
                    InstanceHolder95.Invoke(socket, StringResources.GetString(365), ConstantPool.ReadInt32(240));
                    // The endpoint goes through IPEndPointSafeCaster before its address is read
                    // and converted to text by DefaultHolder20.
                    str = DefaultHolder20.Invoke(EndPointAddressReader.Invoke(IPEndPointSafeCaster.AsIPEndPoint(InstanceHolder59.Invoke(socket))));
                }
                finally
                {
                    // The finally passes the socket to InstanceHolder692 even when the
                    // InstanceHolder95 step or reading the endpoint throws.
                    if (socket != null)
                    {
                        InstanceHolder692.Invoke(socket);
                    }
                }
            }
            catch (Exception ex)
            {
                InstanceHolder1213.Invoke(InstanceHolder78.Call(), ex);
            }
            return str;
        }
        public static bool TryResolveAddress(string host, out string address)
        {
            try
            {
                // Assigning address first means the out parameter is set on every path, including
                // the early return below.
                address = "";
                // When InstanceHolder1162 holds for host, the method returns with an empty
                // address. The boolean result comes from the value at offset 244.
                if (InstanceHolder1162.Call(host))
                {
                    return ConstantPool.ReadInt32(244) != 0;
                }
                // resolved starts as AddressHolder115.LocalAddress and is overwritten through ref
                // by InstanceHolder29. A lookup filtered by MatchesResolvedFamily runs only when
                // that call returns false.
                IPAddress resolved = AddressHolder115.LocalAddress;
                if (!InstanceHolder29.Call(host, ref resolved))
                {
                    Func<IPAddress, bool> filter = NetworkHelper.CachedPredicates.resolvedAddressFilter ??
                                               (NetworkHelper.CachedPredicates.resolvedAddressFilter =
                                                   new Func<IPAddress, bool>(NetworkHelper.CachedPredicates.Instance.MatchesResolvedFamily));
                    resolved = InstanceHolder97.Invoke(
                        SingletonHolder15.Call(host)).Where(filter).FirstOrDefault();
                }
                // If the lookup found no address of the wanted family, resolved is null at this
                // point.
                address = DefaultHolder20.Invoke(resolved);
            }
            catch (Exception ex)
            {
                InstanceHolder1213.Invoke(InstanceHolder78.Call(), ex);
                address = "";
                // All three exits take their boolean from ConstantPool offsets 244, 248 and 252,
                // so the blob decides what each outcome reports.
                return ConstantPool.ReadInt32(248) != 0;
            }
            return ConstantPool.ReadInt32(252) != 0;
        }
        
        [Serializable]
        internal sealed class CachedPredicates
        {
            
            public static readonly NetworkHelper.CachedPredicates Instance = SingletonHolder48.Call();
            
            public static Func<IPAddress, bool> hostAddressFilter;
            
            public static Func<IPAddress, bool> resolvedAddressFilter;

            public CachedPredicates()
            {
            }

            internal bool MatchesHostFamily(IPAddress address)
            {
                // Compares the address family, as an integer, with a ConstantPool value.
                // MatchesResolvedFamily reads a different offset, so the two searches can prefer
                // different families.
                return (int)AddressFamilyReader.Invoke(address) ==
                       ConstantPool.ReadInt32(6700);
            }

            internal bool MatchesResolvedFamily(IPAddress address)
            {
                return (int)AddressFamilyReader.Invoke(address) ==
                       ConstantPool.ReadInt32(6704);
            }
        }
    }
}
