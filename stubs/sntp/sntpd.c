/*
 * Stand-in for a network time server (SNTP, RFC 4330) for TimeBase.GetStandardTime.
 * Usage: sntpd PORT
 * Answers each request on 127.0.0.1:PORT with this machine's current time and exits after
 * 60 seconds without a request.
 */
#include <arpa/inet.h>
#include <netinet/in.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/time.h>

#define NTP_UNIX_OFFSET 2208988800UL /* seconds from 1900-01-01 to 1970-01-01 */

static void PutTimestamp(unsigned char *at, const struct timeval *tv)
{
    unsigned long seconds = (unsigned long)tv->tv_sec + NTP_UNIX_OFFSET;
    unsigned long fraction = (unsigned long)(((unsigned long long)tv->tv_usec << 32) / 1000000);
    int i;
    for (i = 0; i < 4; i++)
    {
        at[i] = (unsigned char)(seconds >> (24 - 8 * i));
        at[4 + i] = (unsigned char)(fraction >> (24 - 8 * i));
    }
}

int main(int argc, char **argv)
{
    struct sockaddr_in address, peer;
    struct timeval idle = { 60, 0 }, now;
    unsigned char packet[68];
    socklen_t peerLength;
    ssize_t length;
    int fd;

    if (argc < 2)
    {
        fprintf(stderr, "usage: sntpd PORT\n");
        return 2;
    }
    fd = socket(AF_INET, SOCK_DGRAM, 0);
    memset(&address, 0, sizeof(address));
    address.sin_family = AF_INET;
    address.sin_port = htons((unsigned short)atoi(argv[1]));
    address.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    if (fd < 0 || bind(fd, (struct sockaddr *)&address, sizeof(address)) < 0)
    {
        perror("sntpd");
        return 1;
    }
    setsockopt(fd, SOL_SOCKET, SO_RCVTIMEO, &idle, sizeof(idle));
    printf("sntpd listening on 127.0.0.1:%s\n", argv[1]);
    fflush(stdout);
    for (;;)
    {
        peerLength = sizeof(peer);
        length = recvfrom(fd, packet, sizeof(packet), 0, (struct sockaddr *)&peer, &peerLength);
        if (length < 0) break;
        if (length < 48) continue;
        gettimeofday(&now, NULL);
        memcpy(packet + 24, packet + 40, 8);      /* originate = client's transmit time */
        packet[0] = (packet[0] & 0x38) | 4;       /* LI 0, client's version, mode 4 (server) */
        packet[1] = 1;                            /* stratum 1 */
        packet[3] = 0xEC;                         /* precision about 2^-20 s */
        memset(packet + 4, 0, 8);                 /* root delay and dispersion */
        memcpy(packet + 12, "LOCL", 4);           /* reference id */
        PutTimestamp(packet + 16, &now);          /* reference */
        PutTimestamp(packet + 32, &now);          /* receive */
        PutTimestamp(packet + 40, &now);          /* transmit */
        sendto(fd, packet, 48, 0, (struct sockaddr *)&peer, peerLength);
    }
    return 0;
}
