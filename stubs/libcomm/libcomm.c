/*
 * Stand-in for libcomm.so, the tester's on-board DMA communication library that DMAAdapter
 * (006_Connection/src/Connection/DMAAdapter.cs) loads. It forwards each command to the tester
 * stand-in (stubs/TesterStandIn) over TCP: address TESTER_IP (default 127.0.0.1), port 5002.
 * Frames follow FirmwareFrame (007_FwCore/src/FwCore/APIController/FirmwareFrame.cs):
 *   request [GetSet][command][payload length LE16][payload]
 *   reply   [command][payload length LE16][13 more header bytes][payload]   (16-byte header)
 * Built by 007_FwCore/FwCore.csproj (target BuildLibComm) with cc.
 */
#include <arpa/inet.h>
#include <netinet/in.h>
#include <netinet/tcp.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

#define TESTER_PORT 5002
#define REQUEST_HEADER 4
#define REPLY_HEADER 16

static int tester_fd = -1;

static int write_all(const unsigned char *data, int length)
{
    int sent = 0;
    while (sent < length) {
        ssize_t n = send(tester_fd, data + sent, (size_t)(length - sent), MSG_NOSIGNAL);
        if (n <= 0)
            return -1;
        sent += (int)n;
    }
    return sent;
}

static int read_all(unsigned char *data, int length)
{
    int got = 0;
    while (got < length) {
        ssize_t n = recv(tester_fd, data + got, (size_t)(length - got), 0);
        if (n <= 0)
            return -1;
        got += (int)n;
    }
    return got;
}

static void drop_link(void)
{
    if (tester_fd >= 0) {
        close(tester_fd);
        tester_fd = -1;
    }
}

/* Opens a new link to the tester; 0 on success, -1 if it cannot be reached. */
static int open_link(void)
{
    const char *ip = getenv("TESTER_IP");
    struct sockaddr_in address;
    int one = 1;

    drop_link();
    memset(&address, 0, sizeof(address));
    address.sin_family = AF_INET;
    address.sin_port = htons(TESTER_PORT);
    if (inet_pton(AF_INET, ip != NULL ? ip : "127.0.0.1", &address.sin_addr) != 1)
        return -1;
    tester_fd = socket(AF_INET, SOCK_STREAM, 0);
    if (tester_fd < 0)
        return -1;
    setsockopt(tester_fd, IPPROTO_TCP, TCP_NODELAY, &one, sizeof(one));
    if (connect(tester_fd, (struct sockaddr *)&address, sizeof(address)) != 0) {
        drop_link();
        return -1;
    }
    return 0;
}

/* Library initialisation: (re)opens the link to the tester; 0 on success, -1 if it cannot be reached. */
int lib_init(void)
{
    return open_link();
}

/* Connects to the tester unless the link is open; 0 on success, -1 if it cannot be reached. */
int connect_sys(void)
{
    return tester_fd >= 0 ? 0 : open_link();
}

/* Sends a write-only command; returns the bytes sent or -1 (the link is then dropped). */
int send_command(unsigned char *tx)
{
    int sent;
    if (tester_fd < 0 || tx == NULL)
        return -1;
    sent = write_all(tx, REQUEST_HEADER + (tx[2] | (tx[3] << 8)));
    if (sent < 0)
        drop_link();
    return sent;
}

/* Sends a read-type command and receives its whole reply into rx (65536 bytes); returns the reply size or -1. */
int recv_command(unsigned char *tx, unsigned char *rx)
{
    int length;
    if (send_command(tx) < 0 || rx == NULL)
        return -1;
    if (read_all(rx, REPLY_HEADER) < 0) {
        drop_link();
        return -1;
    }
    length = rx[1] | (rx[2] << 8);
    if (length > 0 && read_all(rx + REPLY_HEADER, length) < 0) {
        drop_link();
        return -1;
    }
    return REPLY_HEADER + length;
}
