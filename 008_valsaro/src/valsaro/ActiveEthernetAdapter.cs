/*
 * Wraps one NetworkInterface and reads its MAC address and first IPv4 address on demand. Each
 * property read queries the interface again instead of caching a value.
 */
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;
namespace valsaro
{
    public class ActiveEthernetAdapter
    {
        //TCP/IP-Configuration Info
        public NetworkInterface Interface;
        public ActiveEthernetAdapter(NetworkInterface ni)
        {
            this.Interface = ni;           
        }
        public PhysicalAddress MacAddress
        {
            get
            {
                return Interface.GetPhysicalAddress();
            }
        }

        public IPAddress IP_Address
        {
            get
            {
                // Returns the first unicast address in the IPv4 family, so an adapter with only
                // IPv6 addresses yields null, which callers must check.
                foreach (UnicastIPAddressInformation add in this.Interface.GetIPProperties().UnicastAddresses)
                {
                    if (add.Address.AddressFamily == AddressFamily.InterNetwork)
                        return add.Address;
                }
                return null;
            }
        }

    }
}
