/*
 * Stand-in for the Windows IP Helper library (iphlpapi.dll) under Mono on Linux: the four calls
 * that MibeNo.Foundation.IPHelper makes (GetExtendedTcpTable, GetExtendedUdpTable, GetTcpTable,
 * GetUdpTable), answered from /proc/net/{tcp,tcp6,udp,udp6}, with the owning process found
 * through the socket:[inode] links in /proc/<pid>/fd. Tables use the Windows layouts
 * (MIB_TCPROW, MIB_TCPROW_OWNER_PID, MIB_TCP6ROW_OWNER_PID, MIB_UDPROW, MIB_UDPROW_OWNER_PID,
 * MIB_UDP6ROW_OWNER_PID): a DWORD count followed by the rows, addresses and ports in network
 * byte order, TCP states as MIB_TCP_STATE. Rows come in /proc order whatever bOrder says.
 * Mapped by <dllmap dll="iphlpapi.dll" target="libiphlpapi.so" os="!windows"/>.
 */
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <arpa/inet.h>

#define NO_ERROR 0
#define ERROR_NOT_SUPPORTED 50
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122
#define WIN_AF_INET 2
#define WIN_AF_INET6 23

typedef uint32_t DWORD;
struct ent { unsigned char laddr[16], raddr[16]; DWORD lport, rport, state, pid; unsigned long inode; };
enum layout { TCP4, TCP4_PID, TCP6_PID, UDP4, UDP4_PID, UDP6_PID };
static const int row_size[] = { 20, 24, 56, 8, 12, 28 };

/* Linux TCP states (1..12) to MIB_TCP_STATE. */
static const DWORD tcp_state[] = { 0, 5, 3, 4, 6, 7, 11, 1, 8, 10, 2, 9, 4 };

static void hex_addr(const char *hex, unsigned char *out)
{
	/* /proc prints each 32-bit word of the address as the CPU holds it; copying the parsed
	   words back gives the bytes in network order. */
	size_t words = strlen(hex) / 8;
	for (size_t i = 0; i < words && i < 4; i++) {
		char w[9];
		memcpy(w, hex + 8 * i, 8);
		w[8] = 0;
		uint32_t v = (uint32_t)strtoul(w, NULL, 16);
		memcpy(out + 4 * i, &v, 4);
	}
}

/* Sets the owning pid of each row from the socket:[inode] links in /proc/<pid>/fd. */
static void owners(struct ent *e, int n)
{
	char path[600], link[64];
	DIR *proc = opendir("/proc");
	if (!proc)
		return;
	struct dirent *p;
	while ((p = readdir(proc))) {
		if (p->d_name[0] < '0' || p->d_name[0] > '9')
			continue;
		snprintf(path, sizeof path, "/proc/%s/fd", p->d_name);
		DIR *fds = opendir(path);
		if (!fds)
			continue;
		struct dirent *f;
		while ((f = readdir(fds))) {
			snprintf(path, sizeof path, "/proc/%s/fd/%s", p->d_name, f->d_name);
			ssize_t len = readlink(path, link, sizeof link - 1);
			unsigned long inode;
			if (len <= 0)
				continue;
			link[len] = 0;
			if (sscanf(link, "socket:[%lu]", &inode) != 1 || inode == 0)
				continue;
			for (int i = 0; i < n; i++)
				if (e[i].inode == inode)
					e[i].pid = (DWORD)strtoul(p->d_name, NULL, 10);
		}
		closedir(fds);
	}
	closedir(proc);
}

/* Reads one /proc/net table; returns the number of rows, or -1 when it cannot be read. */
static int collect(const char *file, int tcp, struct ent **out)
{
	FILE *f = fopen(file, "r");
	*out = NULL;
	if (!f)
		return -1;
	char line[512], la[64], ra[64];
	int n = 0, cap = 0;
	struct ent *e = NULL;
	fgets(line, sizeof line, f); /* header */
	while (fgets(line, sizeof line, f)) {
		struct ent r;
		unsigned st;
		memset(&r, 0, sizeof r);
		if (sscanf(line, " %*d: %63[0-9A-Fa-f]:%x %63[0-9A-Fa-f]:%x %x %*s %*s %*s %*u %*u %lu",
				la, &r.lport, ra, &r.rport, &st, &r.inode) != 6)
			continue;
		hex_addr(la, r.laddr);
		hex_addr(ra, r.raddr);
		r.state = tcp && st < sizeof tcp_state / sizeof *tcp_state ? tcp_state[st] : 0;
		if (n == cap) {
			cap = cap ? cap * 2 : 32;
			struct ent *g = realloc(e, cap * sizeof *e);
			if (!g)
				break;
			e = g;
		}
		e[n++] = r;
	}
	fclose(f);
	*out = e;
	return n;
}

static void put(unsigned char **p, const void *v, size_t n)
{
	memcpy(*p, v, n);
	*p += n;
}

static void put32(unsigned char **p, DWORD v)
{
	put(p, &v, 4);
}

static DWORD fill(void *table, DWORD *size, const char *file, enum layout lay, int filter)
{
	/* filter: 0 all rows, 1 listeners only, 2 everything but listeners */
	if (!size)
		return ERROR_INVALID_PARAMETER;
	int tcp = lay <= TCP6_PID;
	int with_pid = lay == TCP4_PID || lay == TCP6_PID || lay == UDP4_PID || lay == UDP6_PID;
	struct ent *e;
	int n = collect(file, tcp, &e);
	if (n < 0)
		n = 0; /* no such table: that family has no rows */
	int kept = 0;
	for (int i = 0; i < n; i++)
		if (!filter || (filter == 1) == (e[i].state == 2))
			e[kept++] = e[i];
	DWORD needed = 4 + (DWORD)kept * row_size[lay];
	if (!table || *size < needed) {
		*size = needed;
		free(e);
		return ERROR_INSUFFICIENT_BUFFER;
	}
	if (with_pid)
		owners(e, kept);
	unsigned char *p = table;
	put32(&p, (DWORD)kept);
	for (int i = 0; i < kept; i++) {
		struct ent *r = &e[i];
		DWORD l4, r4, lp = htons((uint16_t)r->lport), rp = htons((uint16_t)r->rport);
		memcpy(&l4, r->laddr, 4);
		memcpy(&r4, r->raddr, 4);
		switch (lay) {
		case TCP4: case TCP4_PID:
			put32(&p, r->state); put32(&p, l4); put32(&p, lp); put32(&p, r4); put32(&p, rp);
			if (lay == TCP4_PID) put32(&p, r->pid);
			break;
		case TCP6_PID:
			put(&p, r->laddr, 16); put32(&p, 0); put32(&p, lp);
			put(&p, r->raddr, 16); put32(&p, 0); put32(&p, rp);
			put32(&p, r->state); put32(&p, r->pid);
			break;
		case UDP4: case UDP4_PID:
			put32(&p, l4); put32(&p, lp);
			if (lay == UDP4_PID) put32(&p, r->pid);
			break;
		case UDP6_PID:
			put(&p, r->laddr, 16); put32(&p, 0); put32(&p, lp); put32(&p, r->pid);
			break;
		}
	}
	free(e);
	return NO_ERROR;
}

/* TCP_TABLE_CLASS: 0..2 basic (listeners, connections, all), 3..5 the same with owning pid. */
DWORD GetExtendedTcpTable(void *table, DWORD *size, int order, DWORD af, int cls, DWORD reserved)
{
	if (cls < 0 || cls > 5 || reserved)
		return cls > 5 ? ERROR_NOT_SUPPORTED : ERROR_INVALID_PARAMETER;
	if (af == WIN_AF_INET)
		return fill(table, size, "/proc/net/tcp", cls >= 3 ? TCP4_PID : TCP4, cls % 3 == 2 ? 0 : cls % 3 + 1);
	if (af == WIN_AF_INET6 && cls >= 3)
		return fill(table, size, "/proc/net/tcp6", TCP6_PID, cls % 3 == 2 ? 0 : cls % 3 + 1);
	return af == WIN_AF_INET6 ? ERROR_NOT_SUPPORTED : ERROR_INVALID_PARAMETER;
}

/* UDP_TABLE_CLASS: 0 basic, 1 with owning pid. */
DWORD GetExtendedUdpTable(void *table, DWORD *size, int order, DWORD af, int cls, DWORD reserved)
{
	if (cls < 0 || cls > 1 || reserved)
		return cls > 1 ? ERROR_NOT_SUPPORTED : ERROR_INVALID_PARAMETER;
	if (af == WIN_AF_INET)
		return fill(table, size, "/proc/net/udp", cls ? UDP4_PID : UDP4, 0);
	if (af == WIN_AF_INET6 && cls)
		return fill(table, size, "/proc/net/udp6", UDP6_PID, 0);
	return af == WIN_AF_INET6 ? ERROR_NOT_SUPPORTED : ERROR_INVALID_PARAMETER;
}

DWORD GetTcpTable(void *table, DWORD *size, int order)
{
	return fill(table, size, "/proc/net/tcp", TCP4, 0);
}

DWORD GetUdpTable(void *table, DWORD *size, int order)
{
	return fill(table, size, "/proc/net/udp", UDP4, 0);
}
