/*
 * Stand-in for the two User32.dll calls of the label tool (005 Common/UserSendMessage.cs):
 * FindWindow(class, title) and SendMessage(hWnd, WM_COPYDATA, 0, &COPYDATASTRUCT).
 * There are no windows under Mono/Linux, so both calls go to the main-POS stand-in
 * (stubs/mainpos/mainpos.py) over TCP on loopback; the setting MAKELABELS_MAINPOS
 * ("127.0.0.1:port", environment) says where it listens. Without it, or when nothing
 * listens there, FindWindow answers 0 (no such window), as Windows does.
 * Protocol, one request per connection, one line back:
 *   "FIND\t<title>\n"                          -> "<handle>\n"  (0 = not found)
 *   "COPYDATA\t<hwnd>\t<dwData>\t<len>\n<len bytes>" -> "<LRESULT>\n" (0 = handled)
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <arpa/inet.h>
#include <sys/socket.h>

#define WM_COPYDATA 0x004A

typedef struct {
    void *dwData;
    int cbData;
    const char *lpData;
} COPYDATASTRUCT;

static int connect_mainpos(void)
{
    const char *addr = getenv("MAKELABELS_MAINPOS");
    char host[64];
    int port;
    struct sockaddr_in sa;
    int fd;
    if (addr == NULL || sscanf(addr, "%63[^:]:%d", host, &port) != 2)
        return -1;
    memset(&sa, 0, sizeof(sa));
    sa.sin_family = AF_INET;
    sa.sin_port = htons((unsigned short)port);
    if (inet_pton(AF_INET, host, &sa.sin_addr) != 1)
        return -1;
    fd = socket(AF_INET, SOCK_STREAM, 0);
    if (fd < 0)
        return -1;
    if (connect(fd, (struct sockaddr *)&sa, sizeof(sa)) != 0) {
        close(fd);
        return -1;
    }
    return fd;
}

static int send_all(int fd, const char *buf, size_t len)
{
    while (len > 0) {
        ssize_t n = write(fd, buf, len);
        if (n <= 0)
            return -1;
        buf += n;
        len -= (size_t)n;
    }
    return 0;
}

/* Sends the request and reads the one-line integer answer; -1 when the stand-in can't be reached. */
static long ask(const char *head, const char *body, size_t body_len)
{
    char line[64];
    size_t got = 0;
    long result = -1;
    int fd = connect_mainpos();
    if (fd < 0)
        return -1;
    if (send_all(fd, head, strlen(head)) == 0 && (body_len == 0 || send_all(fd, body, body_len) == 0)) {
        shutdown(fd, SHUT_WR);
        while (got < sizeof(line) - 1) {
            ssize_t n = read(fd, line + got, sizeof(line) - 1 - got);
            if (n <= 0)
                break;
            got += (size_t)n;
        }
        line[got] = '\0';
        if (got > 0)
            result = strtol(line, NULL, 10);
    }
    close(fd);
    return result;
}

int FindWindow(const char *lpClassName, const char *lpWindowName)
{
    char head[1024];
    long h;
    (void)lpClassName;
    if (lpWindowName == NULL)
        return 0;
    snprintf(head, sizeof(head), "FIND\t%s\n", lpWindowName);
    h = ask(head, NULL, 0);
    return h > 0 ? (int)h : 0;
}

int SendMessage(int hWnd, int Msg, int wParam, COPYDATASTRUCT *lParam)
{
    char head[128];
    size_t len;
    long r;
    (void)wParam;
    if (Msg != WM_COPYDATA || lParam == NULL)
        return 1;
    /* cbData counts the terminating zero; the text itself is sent */
    len = lParam->lpData == NULL ? 0 : strlen(lParam->lpData);
    snprintf(head, sizeof(head), "COPYDATA\t%d\t%ld\t%zu\n", hWnd, (long)(size_t)lParam->dwData, len);
    r = ask(head, lParam->lpData, len);
    return r < 0 ? 1 : (int)r;
}
