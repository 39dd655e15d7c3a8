/* Stand-in for the native networkAdaptor plug-in (class NetworkAdaptor's [DllImport]s): one TCP link to the game server, each Lotus message framed by a 4-byte big-endian length. */
/*
 * Wire: every Lotus message (14-byte MsgHead + body) goes out and comes in as a 4-byte big-endian
 * length (of the message, not counting these 4 bytes) followed by the message.
 * Link: InitializeHallPlugin asks for a connection; it is made (non-blocking) at the next
 * UpdateGALSATORWrap to POCKET_SERVER ("host:port", default 127.0.0.1:18088). All callbacks run
 * inside UpdateGALSATORWrap, on the caller's thread, with connect id 0. After a failed connect or
 * a lost link nothing happens until ReConnectLotusSvr; DisconnectLotus closes without a callback.
 * SendLotusMessag queues one message and answers its length, or -1 while not connected.
 */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <netdb.h>
#include <poll.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include <sys/socket.h>
#include <sys/types.h>
#include <netinet/in.h>
#include <netinet/tcp.h>

/* The server address comes from POCKET_SERVER ("host:port"); the host name the client passes is only logged. */
#define DEFAULT_HOST "127.0.0.1"
#define DEFAULT_PORT "18088"
#define CONNECT_TIMEOUT_MS 5000
#define MAX_FRAME (1024 * 1024)
#define LOG_SLOTS 32
#define LOG_LEN 256

typedef int (*recv_fn)(void *ptr, int length);
typedef void (*conn_fn)(int connectId);
typedef void (*disconn_fn)(int connectId, const char *reason);
typedef void (*log_fn)(const char *text);

enum link_state { LINK_IDLE, LINK_WANTED, LINK_CONNECTING, LINK_UP };

static recv_fn on_message;
static conn_fn on_connected;
static conn_fn on_connect_failed;
static disconn_fn on_disconnected;
static log_fn on_log;

static int inited;
static int state = LINK_IDLE;
static int fd = -1;
static unsigned generation;
static long long connect_start;
static unsigned player_uin;

static unsigned char *rx;
static int rx_len, rx_cap;
static unsigned char *tx;
static int tx_len, tx_cap;
static unsigned char *msg;
static int msg_cap;

/* Log lines made outside the pump wait here until UpdateGALSATORWrap hands them to the log callback. */
static char log_queue[LOG_SLOTS][LOG_LEN];
static int log_count;

static void note(const char *fmt, ...)
{
	va_list ap;
	if (log_count >= LOG_SLOTS)
		return;
	va_start(ap, fmt);
	vsnprintf(log_queue[log_count], LOG_LEN, fmt, ap);
	va_end(ap);
	log_count++;
}

static void flush_log(void)
{
	int i, n = log_count;
	char line[LOG_LEN];
	log_count = 0;
	for (i = 0; i < n; i++) {
		log_fn fn = on_log;
		if (fn) {
			memcpy(line, log_queue[i], LOG_LEN);
			fn(line);
		}
	}
}

static long long now_ms(void)
{
	struct timespec ts;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	return (long long)ts.tv_sec * 1000 + ts.tv_nsec / 1000000;
}

static int grow(unsigned char **buf, int *cap, int need)
{
	int n = *cap ? *cap : 65536;
	unsigned char *p;
	if (need <= *cap)
		return 0;
	while (n < need)
		n *= 2;
	p = realloc(*buf, n);
	if (!p)
		return -1;
	*buf = p;
	*cap = n;
	return 0;
}

static void close_link(void)
{
	if (fd >= 0)
		close(fd);
	fd = -1;
	rx_len = 0;
	tx_len = 0;
	generation++;
}

/* Starts a non-blocking connect to POCKET_SERVER; returns 0 when under way, -1 on failure. */
static int start_connect(void)
{
	char addr[256], *port;
	const char *env = getenv("POCKET_SERVER");
	struct addrinfo hints, *res = NULL;
	int rc;

	snprintf(addr, sizeof addr, "%s", (env && *env) ? env : DEFAULT_HOST ":" DEFAULT_PORT);
	port = strrchr(addr, ':');
	if (port) {
		*port++ = '\0';
	} else {
		port = DEFAULT_PORT;
	}
	if (addr[0] == '[') {
		memmove(addr, addr + 1, strlen(addr));
		if (addr[0] && addr[strlen(addr) - 1] == ']')
			addr[strlen(addr) - 1] = '\0';
	}
	memset(&hints, 0, sizeof hints);
	hints.ai_family = AF_UNSPEC;
	hints.ai_socktype = SOCK_STREAM;
	rc = getaddrinfo(addr[0] ? addr : DEFAULT_HOST, port, &hints, &res);
	if (rc != 0 || !res) {
		note("networkAdaptor: cannot resolve %s:%s (%s)", addr, port, gai_strerror(rc));
		return -1;
	}
	fd = socket(res->ai_family, SOCK_STREAM, 0);
	if (fd < 0) {
		freeaddrinfo(res);
		return -1;
	}
	fcntl(fd, F_SETFL, fcntl(fd, F_GETFL, 0) | O_NONBLOCK);
	rc = 1;
	setsockopt(fd, IPPROTO_TCP, TCP_NODELAY, &rc, sizeof rc);
	rc = connect(fd, res->ai_addr, res->ai_addrlen);
	freeaddrinfo(res);
	if (rc < 0 && errno != EINPROGRESS) {
		note("networkAdaptor: connect to %s:%s failed: %s", addr, port, strerror(errno));
		close_link();
		return -1;
	}
	note("networkAdaptor: connecting to %s:%s", addr, port);
	connect_start = now_ms();
	state = LINK_CONNECTING;
	return 0;
}

static void link_failed(void)
{
	close_link();
	state = LINK_IDLE;
	flush_log();
	if (on_connect_failed)
		on_connect_failed(0);
}

static void link_lost(const char *reason)
{
	close_link();
	state = LINK_IDLE;
	note("networkAdaptor: disconnected: %s", reason);
	flush_log();
	if (on_disconnected)
		on_disconnected(0, reason);
}

static int flush_tx(void)
{
	while (tx_len > 0) {
		ssize_t n = send(fd, tx, tx_len, MSG_NOSIGNAL);
		if (n < 0) {
			if (errno == EAGAIN || errno == EWOULDBLOCK || errno == EINTR)
				return 0;
			return -1;
		}
		memmove(tx, tx + n, tx_len - n);
		tx_len -= (int)n;
	}
	return 0;
}

/* Reads what the socket holds into rx; returns -1 once the peer has closed or the link broke. */
static int fill_rx(void)
{
	for (;;) {
		ssize_t n;
		if (grow(&rx, &rx_cap, rx_len + 65536) < 0)
			return -1;
		n = recv(fd, rx + rx_len, rx_cap - rx_len, 0);
		if (n > 0) {
			rx_len += (int)n;
			continue;
		}
		if (n == 0)
			return -1;
		if (errno == EAGAIN || errno == EWOULDBLOCK)
			return 0;
		if (errno != EINTR)
			return -1;
	}
}

/* Hands each whole message in rx to the message callback; stops if a callback changed the link. */
static int deliver(void)
{
	unsigned gen = generation;
	int off = 0;
	while (rx_len - off >= 4) {
		unsigned len = ((unsigned)rx[off] << 24) | ((unsigned)rx[off + 1] << 16) | ((unsigned)rx[off + 2] << 8) | rx[off + 3];
		if (len > MAX_FRAME)
			return -1;
		if (rx_len - off - 4 < (int)len)
			break;
		if (grow(&msg, &msg_cap, (int)len + 1) < 0)
			return -1;
		memcpy(msg, rx + off + 4, len);
		off += 4 + (int)len;
		if (on_message)
			on_message(msg, (int)len);
		if (gen != generation)
			return 0;
	}
	memmove(rx, rx + off, rx_len - off);
	rx_len -= off;
	return 0;
}

int InitializeHallPlugin(short gameId, int openCmd, const char *str, int useDebugAuth)
{
	(void)openCmd;
	(void)str;
	(void)useDebugAuth;
	close_link();
	inited = 1;
	state = LINK_WANTED;
	note("networkAdaptor: initialized, game id %d", gameId);
	return 1;
}

int FinalizeHallPlugin(void)
{
	close_link();
	state = LINK_IDLE;
	inited = 0;
	return 1;
}

void SetGameHallDefaultAddr(const char *domain)
{
	note("networkAdaptor: hall address %s (ignored; POCKET_SERVER gives the server)", domain ? domain : "(null)");
}

void IsUseGameHalSvrDns(int useDns)
{
	(void)useDns;
}

void UpdateGALSATORWrap(void)
{
	if (!inited) {
		flush_log();
		return;
	}
	if (state == LINK_WANTED) {
		if (start_connect() < 0) {
			link_failed();
			return;
		}
	}
	if (state == LINK_CONNECTING) {
		struct pollfd p;
		p.fd = fd;
		p.events = POLLOUT;
		p.revents = 0;
		if (poll(&p, 1, 0) > 0) {
			int err = 0;
			socklen_t el = sizeof err;
			getsockopt(fd, SOL_SOCKET, SO_ERROR, &err, &el);
			if (err != 0) {
				note("networkAdaptor: connect failed: %s", strerror(err));
				link_failed();
				return;
			}
			state = LINK_UP;
			note("networkAdaptor: connected, uin %u", player_uin);
			flush_log();
			if (on_connected)
				on_connected(0);
		} else if (now_ms() - connect_start > CONNECT_TIMEOUT_MS) {
			note("networkAdaptor: connect timed out");
			link_failed();
			return;
		}
	}
	if (state == LINK_UP) {
		int lost = 0;
		if (flush_tx() < 0)
			lost = 1;
		if (!lost && fill_rx() < 0)
			lost = 2;
		if (deliver() < 0) {
			link_lost("bad frame length");
			return;
		}
		if (lost && state == LINK_UP && fd >= 0) {
			link_lost(lost == 1 ? "send failed" : "closed by server");
			return;
		}
	}
	flush_log();
}

int SendLotusMessag(void *ptr, int length, unsigned flag, int carryOptionalField)
{
	(void)flag;
	(void)carryOptionalField;
	if (state != LINK_UP || !ptr || length < 0)
		return -1;
	if (grow(&tx, &tx_cap, tx_len + 4 + length) < 0)
		return -1;
	tx[tx_len] = (unsigned char)(length >> 24);
	tx[tx_len + 1] = (unsigned char)(length >> 16);
	tx[tx_len + 2] = (unsigned char)(length >> 8);
	tx[tx_len + 3] = (unsigned char)length;
	memcpy(tx + tx_len + 4, ptr, length);
	tx_len += 4 + length;
	flush_tx();
	return length;
}

void SetLotusMessageHandle(recv_fn fn)
{
	on_message = fn;
}

void SetDisConnectedCallback(disconn_fn fn)
{
	on_disconnected = fn;
}

void SetConnectFailedCallback(conn_fn fn)
{
	on_connect_failed = fn;
}

void SetConnectedCallback(conn_fn fn)
{
	on_connected = fn;
}

void SetLogCallback(log_fn fn)
{
	on_log = fn;
}

void SetUserAccoutKey(unsigned char *buf1, int len1, unsigned char *buf2, int len2, unsigned char *encKey)
{
	(void)buf1;
	(void)buf2;
	(void)encKey;
	note("networkAdaptor: account key set (%d, %d bytes)", len1, len2);
}

void SetPlayerUin(unsigned uin)
{
	player_uin = uin;
}

/* Drops the link without a disconnected callback and connects again at the next pump; a connect already under way goes on. */
void ReConnectLotusSvr(void)
{
	if (!inited || state == LINK_CONNECTING || state == LINK_WANTED)
		return;
	close_link();
	state = LINK_WANTED;
}

void DisconnectLotus(void)
{
	close_link();
	state = LINK_IDLE;
}
