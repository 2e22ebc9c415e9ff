/* Stand-in for Iphlpapi.dll's SendARP, which ARP.GetPhysicalAddress calls for every discovered
 * device. Built on non-Windows into libIphlpapi.so beside the exe. It answers from the kernel's
 * ARP table (/proc/net/arp), and for an address that one of this machine's interfaces owns, or
 * that lies on a loopback interface's network, with that interface's hardware address. Otherwise
 * it fails with ERROR_GEN_FAILURE (31), as SendARP does when no reply comes. */
#include <arpa/inet.h>
#include <ifaddrs.h>
#include <linux/if_packet.h>
#include <net/if.h>
#include <netinet/in.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>

#define NO_ERROR 0
#define ERROR_GEN_FAILURE 31
#define ERROR_BAD_ARGUMENTS 160

static int from_arp_table(uint32_t dest, unsigned char mac[6])
{
    char line[256], ip[64];
    unsigned int b[6], flags;
    int found = 0;
    FILE *table = fopen("/proc/net/arp", "r");
    if (!table)
        return 0;
    while (!found && fgets(line, sizeof line, table))
    {
        struct in_addr addr;
        /* IP address, HW type, Flags, HW address, Mask, Device; flag 0x2 marks a complete entry */
        if (sscanf(line, "%63s %*s %x %x:%x:%x:%x:%x:%x", ip, &flags, &b[0], &b[1], &b[2], &b[3], &b[4], &b[5]) == 8
            && (flags & 0x2) && inet_pton(AF_INET, ip, &addr) == 1 && addr.s_addr == dest)
        {
            for (int i = 0; i < 6; i++)
                mac[i] = (unsigned char)b[i];
            found = 1;
        }
    }
    fclose(table);
    return found;
}

static int hardware_address(struct ifaddrs *all, const char *name, unsigned char mac[6])
{
    for (struct ifaddrs *i = all; i; i = i->ifa_next)
    {
        if (i->ifa_addr && i->ifa_addr->sa_family == AF_PACKET && strcmp(i->ifa_name, name) == 0)
        {
            struct sockaddr_ll *link = (struct sockaddr_ll *)i->ifa_addr;
            memset(mac, 0, 6);
            memcpy(mac, link->sll_addr, link->sll_halen < 6 ? link->sll_halen : 6);
            return 1;
        }
    }
    /* loopback has no link-layer entry on some kernels: its address is all zeros */
    memset(mac, 0, 6);
    return 1;
}

static int from_interfaces(uint32_t dest, unsigned char mac[6])
{
    struct ifaddrs *all;
    int found = 0;
    if (getifaddrs(&all) != 0)
        return 0;
    for (struct ifaddrs *i = all; i && !found; i = i->ifa_next)
    {
        if (!i->ifa_addr || i->ifa_addr->sa_family != AF_INET || !i->ifa_netmask)
            continue;
        uint32_t own = ((struct sockaddr_in *)i->ifa_addr)->sin_addr.s_addr;
        uint32_t mask = ((struct sockaddr_in *)i->ifa_netmask)->sin_addr.s_addr;
        if (own == dest || ((i->ifa_flags & IFF_LOOPBACK) && (own & mask) == (dest & mask)))
            found = hardware_address(all, i->ifa_name, mac);
    }
    freeifaddrs(all);
    return found;
}

/* DestIP and SrcIP hold the address bytes in network order; SrcIP is not needed here. */
unsigned int SendARP(uint32_t DestIP, uint32_t SrcIP, void *pMacAddr, uint32_t *PhyAddrLen)
{
    unsigned char mac[6];
    (void)SrcIP;
    if (!pMacAddr || !PhyAddrLen || *PhyAddrLen < 6)
        return ERROR_BAD_ARGUMENTS;
    if (!from_arp_table(DestIP, mac) && !from_interfaces(DestIP, mac))
        return ERROR_GEN_FAILURE;
    memcpy(pMacAddr, mac, 6);
    *PhyAddrLen = 6;
    return NO_ERROR;
}
