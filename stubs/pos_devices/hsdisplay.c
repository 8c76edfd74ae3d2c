/* Stand-in for HSDisplay.dll (Hisense customer display library; Windows only, not available here), which
 * 008 DevBusiness/DisplayBusiness calls for the "海信VC110" display. Like the vendor library it drives the
 * display on serial port COM<n>: the port is the path COM<n> in the folder named by $HSDISPLAY_DIR (default:
 * the working directory), e.g. a link to the pseudo-terminal of posdev. It sends the ESC commands of the
 * pole display: ESC @ (init / clear), ESC s <type> (indicator lamp: price, total, paid, change) and
 * ESC Q A <amount> CR (the amount). Each call returns 1 (TRUE) when the bytes were written. */
#include <fcntl.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <termios.h>
#include <unistd.h>

static int fd = -1;

static int send_bytes(const char *s, int n)
{
    return fd >= 0 && n >= 0 && write(fd, s, n) == n;
}

int HSOpenDComm(int nport, int nparity)
{
    char path[4096];
    const char *dir = getenv("HSDISPLAY_DIR");
    (void)nparity;
    if (fd >= 0) close(fd);
    snprintf(path, sizeof path, "%s/COM%d", dir && *dir ? dir : ".", nport);
    fd = open(path, O_RDWR | O_NOCTTY);
    if (fd >= 0 && isatty(fd)) {
        struct termios t;
        tcgetattr(fd, &t);
        cfmakeraw(&t);
        cfsetspeed(&t, B9600);
        tcsetattr(fd, TCSANOW, &t);
    }
    return fd >= 0;
}

int HSCloseDComm(void)
{
    if (fd >= 0) close(fd);
    fd = -1;
    return 1;
}

int HSSendStr(const char *pstr, int nlength)
{
    return pstr && send_bytes(pstr, nlength <= (int)strlen(pstr) ? nlength : (int)strlen(pstr));
}

int VC110_Init(void)
{
    return send_bytes("\x1b@", 2);
}

int VC110_Cls(void)
{
    return send_bytes("\x1b@", 2);
}

int VC110_Display(int ntranstype, const char *pamount, int namountlen)
{
    char buf[128];
    int n;
    if (!pamount) return 0;
    if (namountlen > (int)strlen(pamount)) namountlen = strlen(pamount);
    if (namountlen > 100) namountlen = 100;
    n = snprintf(buf, sizeof buf, "\x1bs%d\x1bQA%.*s\r", ntranstype, namountlen, pamount);
    return send_bytes(buf, n);
}
