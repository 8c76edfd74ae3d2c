/* Pseudo-terminal shim for Mono's SerialPort (stand-in environment of the serial scale, see scale.c).
 * Mono opens a port and then sets DTR/RTS through TIOCMGET/TIOCMSET, which a pty rejects with ENOTTY, so
 * SerialPort.Open fails on /dev/pts/N. This library lets those modem-line calls succeed on a pty:
 *  - LD_PRELOAD=libttyshim.so mono ...   wraps ioctl();
 *  - or a dllmap of MonoPosixHelper's set_signal/get_signals to this library (the tests do this at run time);
 *    every other MonoPosixHelper entry point resolves through the library it links against. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

static int is_modem_request(unsigned long req)
{
    return req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC;
}

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    if (!real_ioctl) real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    va_list ap;
    va_start(ap, req);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    int r = real_ioctl(fd, req, arg);
    if (r == -1 && (errno == ENOTTY || errno == EINVAL) && is_modem_request(req)) {
        if (req == TIOCMGET) *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        errno = 0;
        return 0;
    }
    return r;
}

/* Mono SerialSignal: Cd=1 Cts=2 Dsr=4 Dtr=8 Rts=16 */
int set_signal(int fd, int signal, int value)
{
    static int (*real_set)(int, int, int);
    if (!real_set) real_set = (int (*)(int, int, int))dlsym(RTLD_NEXT, "set_signal");
    int r = real_set ? real_set(fd, signal, value) : -1;
    if (r == -1 && (errno == ENOTTY || errno == EINVAL || !real_set)) return 1;
    return r;
}

int get_signals(int fd, int *error)
{
    static int (*real_get)(int, int *);
    if (!real_get) real_get = (int (*)(int, int *))dlsym(RTLD_NEXT, "get_signals");
    int r = real_get ? real_get(fd, error) : 0;
    if (!real_get || (*error != 0 && (errno == ENOTTY || errno == EINVAL))) {
        *error = 0;
        return 1 | 2 | 4 | 8 | 16;
    }
    return r;
}
