/* Stand-in serial scale on a pseudo-terminal. It creates a pty, links its slave side to the given path
 * (e.g. ./COM3, which Mono's SerialPort opens as "COM3" relative to the working directory) and sends weight
 * frames of one scale model until it is terminated; bytes the program sends (the poll command) are printed
 * as hex on stdout. Each frame is written in two pieces, as a real port delivers it in chunks.
 *   scale <link> BaoYingDa <weight>[,<weight>...] [unstable]   text: SOH STX ' ' 7-char weight "ST,NT" ETX EOT
 *   scale <link> LiHeng    <weight>[,<weight>...] [badbcc]     hex:  01 01 07 82 00 sign w2 w1 w0 BCC (XOR)
 */
#include <fcntl.h>
#include <math.h>
#include <poll.h>
#include <pty.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <termios.h>
#include <unistd.h>

static volatile sig_atomic_t stop;
static void on_term(int sig) { stop = 1; }

static int text_frame(unsigned char *buf, double w, int unstable)
{
    return sprintf((char *)buf, "\x01\x02 %07.2f%s\x03\x04", w, unstable ? "US,NT" : "ST,NT");
}

static int hex_frame(unsigned char *buf, double w, int badbcc)
{
    long g = lround(fabs(w) * 1000);
    unsigned char f[10] = { 0x01, 0x01, 0x07, 0x82, 0x00, (unsigned char)(w < 0 ? 1 : 0),
                            (unsigned char)(g >> 16), (unsigned char)(g >> 8), (unsigned char)g, 0 };
    for (int i = 2; i <= 8; i++) f[9] ^= f[i];
    if (badbcc) f[9] ^= 0xFF;
    memcpy(buf, f, 10);
    return 10;
}

int main(int argc, char **argv)
{
    if (argc < 4) { fprintf(stderr, "usage: scale <link> BaoYingDa|LiHeng <w>[,<w>...] [unstable|badbcc]\n"); return 2; }
    const char *link_path = argv[1];
    int hex = strcmp(argv[2], "LiHeng") == 0;
    int flag = argc > 4;
    double weights[64];
    int nw = 0;
    for (char *t = strtok(argv[3], ","); t && nw < 64; t = strtok(NULL, ",")) weights[nw++] = atof(t);

    int master, slave;
    char name[128];
    struct termios raw;
    if (openpty(&master, &slave, name, NULL, NULL) < 0) { perror("openpty"); return 1; }
    cfmakeraw(&raw);
    tcsetattr(slave, TCSANOW, &raw);
    unlink(link_path);
    if (symlink(name, link_path) < 0) { perror("symlink"); return 1; }
    signal(SIGTERM, on_term);
    signal(SIGINT, on_term);
    printf("pty %s\n", name);
    fflush(stdout);

    unsigned char frame[64], in[256];
    for (int i = 0; !stop; i++) {
        int n = hex ? hex_frame(frame, weights[i % nw], flag) : text_frame(frame, weights[i % nw], flag);
        int half = n / 2;
        write(master, frame, half);
        usleep(15000);
        write(master, frame + half, n - half);
        struct pollfd p = { master, POLLIN, 0 };
        if (poll(&p, 1, 60) > 0 && (p.revents & POLLIN)) {
            int r = read(master, in, sizeof in);
            for (int k = 0; k < r; k++) printf("%02X", in[k]);
            if (r > 0) { printf("\n"); fflush(stdout); }
        }
    }
    unlink(link_path);
    return 0;
}
