/* Stand-in for the till's devices (receipt and kitchen printers, cash drawer, customer display, card terminal),
 * which 008 PrnModelBusiness / DevBusiness reach over TCP (network printer, port 9100 style) or a serial/parallel
 * port; "net" is also the VDM display that CommBusiness.VDMUtilSendInfo sends 004's checkout lines to. What the program sends is written to a transcript file as readable lines:
 *   text lines (GB2312 decoded to UTF-8), prefixed "[2x]" when printed double size and "[b]" when bold;
 *   "[INIT]" ESC @, "[CUT]" GS V, "[FEED n]" ESC d n, "[DRAWER m]" ESC p m t1 t2,
 *   customer display: "[SHOW text]" ESC Q A text CR, "[LAMP n]" ESC s n; other ESC/GS commands as "[ESC xx]"/"[GS xx]".
 *   posdev net <portfile> <transcript>            listens on 127.0.0.1 (free port written to <portfile>), every
 *                                                 connection appended to the transcript
 *   posdev tty <link> <transcript>                a pseudo-terminal linked at <link> (COMn / LPTn path)
 *   posdev tty <link> <transcript> lannedex <fen> a canteen card terminal (consumption machine) holding one card
 *                                                 with <fen> balance: answers the charge (FA 50 12 0A), cancel (0C)
 *                                                 and refund (0D) frames with the FA 50 16 .. reply frames; frames
 *                                                 are logged as "<< hex" and ">> hex".
 *   posdev tty <link> <transcript> juyun <fen>    the same for the JuYun keypad terminal: charge frame 02 02 02 01 06
 *                                                 <amount BCD> 00 00 XOR, answered 01 04 <balance BCD> 00 XOR when
 *                                                 paid, 02 04 ... when the balance is short.
 *   posdev tty <link> <transcript> haiputian <fen> the HaiPuTian T12 face consumption machine: charge frame AA 5A 00 0F
 *                                                 00 02 <packet BCD> <amount BCD> <timeout> XOR, answered with
 *                                                 result 01 (paid) or 02 (balance short).
 *   posdev tty <link> <transcript> haikang <fen>   the HaiKang consumption machine: a heartbeat (function 10) whenever
 *                                                 the line is quiet for 200 ms; the charge frame (function 14) is
 *                                                 answered, in one write, by a heartbeat and the charge result
 *                                                 (function 21, event 05).
 * Runs until terminated, or until the process that started it ends. */
#include <arpa/inet.h>
#include <fcntl.h>
#include <iconv.h>
#include <netinet/in.h>
#include <poll.h>
#include <pty.h>
#include <sys/prctl.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <termios.h>
#include <unistd.h>

static volatile sig_atomic_t stop;
static void on_term(int sig) { (void)sig; stop = 1; }

static FILE *out;

/* ---- ESC/POS and display decoding ---- */
static unsigned char line[8192];
static int line_len, big, bold;
static unsigned char pend[300];
static int pend_len;

static void put_text(const unsigned char *s, int n)
{
    char buf[32768];
    char *in = (char *)s, *o = buf;
    size_t inleft = n, outleft = sizeof buf - 1;
    iconv_t cd = iconv_open("UTF-8", "GB18030");
    if (cd == (iconv_t)-1 || iconv(cd, &in, &inleft, &o, &outleft) == (size_t)-1) {
        fwrite(s, 1, n, out);
    } else {
        fwrite(buf, 1, o - buf, out);
    }
    if (cd != (iconv_t)-1) iconv_close(cd);
}

static void end_line(void)
{
    if (big) fputs("[2x]", out);
    if (bold) fputs("[b]", out);
    put_text(line, line_len);
    fputc('\n', out);
    line_len = 0;
}

static void tag(const char *t)
{
    if (line_len > 0) end_line();
    fputs(t, out);
    fputc('\n', out);
}

/* returns the length of a complete command at p (n bytes available), 0 if more bytes are needed */
static int command(const unsigned char *p, int n)
{
    char t[300];
    if (n < 2) return 0;
    if (p[0] == 0x1B) {
        switch (p[1]) {
        case '@': tag("[INIT]"); return 2;
        case 'E': if (n < 3) return 0; bold = p[2] & 1; return 3;
        case '-': case 'a': case 'M': case 't': case '!': case 'J':
            if (n < 3) return 0;
            if (p[1] == '!') big = (p[2] & 0x30) != 0;
            return 3;
        case 'd': if (n < 3) return 0; snprintf(t, sizeof t, "[FEED %d]", p[2]); tag(t); return 3;
        case 'p': if (n < 5) return 0; snprintf(t, sizeof t, "[DRAWER %d]", p[2]); tag(t); return 5;
        case 's': if (n < 3) return 0; snprintf(t, sizeof t, "[LAMP %c]", p[2]); tag(t); return 3;
        case 'Q': {
            int i;
            if (n < 3) return 0;
            for (i = 3; i < n && p[i] != 0x0D; i++) {}
            if (i >= n) return i > 260 ? n : 0;
            snprintf(t, sizeof t, "[SHOW %.*s]", i - 3, (const char *)p + 3);
            tag(t);
            return i + 1;
        }
        default: snprintf(t, sizeof t, "[ESC %02X]", p[1]); tag(t); return 2;
        }
    }
    /* GS */
    switch (p[1]) {
    case '!': if (n < 3) return 0; big = p[2] != 0; return 3;
    case 'V':
        if (n < 3) return 0;
        if (p[2] == 'A' || p[2] == 'B' || p[2] == 65 || p[2] == 66) { if (n < 4) return 0; tag("[CUT]"); return 4; }
        tag("[CUT]");
        return 3;
    default: snprintf(t, sizeof t, "[GS %02X]", p[1]); tag(t); return 2;
    }
}

static void decode(const unsigned char *buf, int n)
{
    int i = 0;
    while (i < n) {
        if (pend_len > 0 || buf[i] == 0x1B || buf[i] == 0x1D) {
            int used;
            if (pend_len < (int)sizeof pend) pend[pend_len++] = buf[i];
            i++;
            used = command(pend, pend_len);
            if (used > 0 || pend_len >= (int)sizeof pend) pend_len = 0;
            continue;
        }
        if (buf[i] == 0x0A) end_line();
        else if (buf[i] != 0x0D && line_len < (int)sizeof line) line[line_len++] = buf[i];
        i++;
    }
    fflush(out);
}

/* ---- card terminal (lannedex) ---- */
static long balance, seqno = 100;
static unsigned char frame[64];
static int frame_len;

static void hexlog(const char *dir, const unsigned char *p, int n)
{
    fputs(dir, out);
    for (int i = 0; i < n; i++) fprintf(out, "%02X", p[i]);
    fputc('\n', out);
    fflush(out);
}

static void put_le(unsigned char *p, unsigned long v)
{
    p[0] = v & 0xFF; p[1] = (v >> 8) & 0xFF; p[2] = (v >> 16) & 0xFF; p[3] = (v >> 24) & 0xFF;
}

static void answer(int fd, const unsigned char *req)
{
    unsigned char r[27];
    unsigned char sum = 0;
    unsigned long amount = req[17] | (req[18] << 8) | (req[19] << 16) | ((unsigned long)req[20] << 24);
    memset(r, 0, sizeof r);
    r[0] = 0xFA; r[1] = 0x50; r[2] = 0x16; r[3] = req[3]; r[26] = 0xEB;
    if (req[3] == 0x0A) {            /* charge */
        if ((long)amount > balance) {
            r[4] = 0x0E;             /* 余额不足 */
        } else {
            balance -= amount;
            r[4] = 0x00;
        }
    } else if (req[3] == 0x0D) {     /* refund */
        balance += amount;
        r[4] = 0x00;
    }
    put_le(r + 13, amount);
    put_le(r + 17, (unsigned long)balance);
    put_le(r + 21, (unsigned long)++seqno);
    for (int i = 3; i < 25; i++) sum += r[i];
    r[25] = req[3] == 0x0C ? 0x0C : sum;
    hexlog(">> ", r, 27);
    /* header first, the rest after a pause, as the terminal sends it */
    write(fd, r, 5);
    usleep(30000);
    write(fd, r + 5, 22);
}

static void terminal(int fd, const unsigned char *buf, int n)
{
    for (int i = 0; i < n; i++) {
        if (frame_len == 0 && buf[i] != 0xFA) continue;
        frame[frame_len++] = buf[i];
        if (frame_len == 23) {
            hexlog("<< ", frame, 23);
            if (frame[1] == 0x50 && frame[2] == 0x12 && frame[22] == 0xEB) answer(fd, frame);
            frame_len = 0;
        }
    }
}

/* ---- card terminal (juyun): 02 02 02 01 06 <amount BCD 4> 00 00 XOR; answers 01 04 (paid) or 02 04 (balance short) ---- */
static unsigned long from_bcd(const unsigned char *p, int n)
{
    unsigned long v = 0;
    for (int i = 0; i < n; i++) v = v * 100 + (p[i] >> 4) * 10 + (p[i] & 0x0F);
    return v;
}

static void to_bcd(unsigned char *p, int n, unsigned long v)
{
    for (int i = n - 1; i >= 0; i--, v /= 100) p[i] = (unsigned char)(((v % 100) / 10) << 4 | (v % 10));
}

static void juyun(int fd, const unsigned char *buf, int n)
{
    for (int i = 0; i < n; i++) {
        if (frame_len < 3 && buf[i] != 0x02) { frame_len = 0; continue; }
        frame[frame_len++] = buf[i];
        int need = frame_len > 3 && frame[3] == 0x02 ? 6 : 12;
        if (frame_len < need) continue;
        hexlog("<< ", frame, need);
        if (frame[3] == 0x01) {
            unsigned char r[8];
            unsigned long amount = from_bcd(frame + 5, 4);
            r[0] = (long)amount > balance ? 0x02 : 0x01;
            r[1] = 0x04;
            if (r[0] == 0x01) balance -= amount;
            to_bcd(r + 2, 4, (unsigned long)balance);
            r[6] = 0x00;
            r[7] = 0;
            for (int k = 0; k < 7; k++) r[7] ^= r[k];
            hexlog(">> ", r, 8);
            write(fd, r, 8);
        }
        frame_len = 0;
    }
}

/* ---- face consumption machine (HaiPuTian T12): AA 5A <len 2> <ctrl 2> ... XOR(from byte 2); charge ctrl 00 02 carries
 * the packet number and the amount in BCD; answered AA 5A 00 10 00 02 <01 paid | 02 refused> <packet> <amount> <balance> XOR ---- */
static void haiputian(int fd, const unsigned char *buf, int n)
{
    for (int i = 0; i < n; i++) {
        if ((frame_len == 0 && buf[i] != 0xAA) || (frame_len == 1 && buf[i] != 0x5A)) { frame_len = 0; continue; }
        frame[frame_len++] = buf[i];
        if (frame_len < 4) continue;
        int need = 4 + (frame[2] << 8 | frame[3]);
        if (need > (int)sizeof frame) { frame_len = 0; continue; }
        if (frame_len < need) continue;
        hexlog("<< ", frame, need);
        if (frame[4] == 0x00 && frame[5] == 0x02 && need >= 14) {
            unsigned char r[20];
            unsigned long amount = from_bcd(frame + 10, 4);
            r[0] = 0xAA; r[1] = 0x5A; r[2] = 0x00; r[3] = 0x10; r[4] = 0x00; r[5] = 0x02;
            r[6] = (long)amount > balance ? 0x02 : 0x01;
            if (r[6] == 0x01) balance -= amount;
            memcpy(r + 7, frame + 6, 4);
            to_bcd(r + 11, 4, amount);
            to_bcd(r + 15, 4, (unsigned long)balance);
            r[19] = 0;
            for (int k = 2; k < 19; k++) r[19] ^= r[k];
            hexlog(">> ", r, 20);
            write(fd, r, 20);
        }
        frame_len = 0;
    }
}

/* ---- consumption machine (HaiKang): AA <addr> <len> <seq 2> <function> [event] BB <sum>, len the whole frame in
 * bytes, sum the two's complement of the byte sum ---- */
static unsigned char hk_seq;

static int hk_frame(unsigned char *p, unsigned char function, int event)
{
    int n = 0;
    unsigned char sum = 0;
    p[n++] = 0xAA; p[n++] = 0x01; p[n++] = 0; p[n++] = 0x00; p[n++] = ++hk_seq; p[n++] = function;
    if (event >= 0) p[n++] = (unsigned char)event;
    p[n++] = 0xBB;
    p[2] = (unsigned char)(n + 1);
    for (int k = 0; k < n; k++) sum += p[k];
    p[n++] = (unsigned char)(0 - sum);
    return n;
}

static void haikang_beat(int fd)
{
    unsigned char r[16];
    write(fd, r, hk_frame(r, 0x10, -1));
}

static void haikang(int fd, const unsigned char *buf, int n)
{
    for (int i = 0; i < n; i++) {
        if (frame_len == 0 && buf[i] != 0xAA) continue;
        frame[frame_len++] = buf[i];
        if (frame_len < 3) continue;
        if (frame[2] < 8 || frame[2] > sizeof frame) { frame_len = 0; continue; }
        if (frame_len < frame[2]) continue;
        hexlog("<< ", frame, frame[2]);
        if (frame[5] == 0x14) {
            unsigned char r[32];
            int m = hk_frame(r, 0x10, -1);
            m += hk_frame(r + m, 0x21, 0x05);
            hexlog(">> ", r, m);
            write(fd, r, m);
        }
        frame_len = 0;
    }
}

static int listen_loopback(int *port)
{
    struct sockaddr_in a;
    socklen_t len = sizeof a;
    int s = socket(AF_INET, SOCK_STREAM, 0), one = 1;
    setsockopt(s, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
    memset(&a, 0, sizeof a);
    a.sin_family = AF_INET;
    a.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    if (bind(s, (struct sockaddr *)&a, sizeof a) < 0 || listen(s, 8) < 0) { perror("listen"); exit(1); }
    getsockname(s, (struct sockaddr *)&a, &len);
    *port = ntohs(a.sin_port);
    return s;
}

int main(int argc, char **argv)
{
    unsigned char buf[4096];
    int lannedex, juyun_mode, haiputian_mode, haikang_mode;
    if (argc < 4 || (strcmp(argv[1], "net") && strcmp(argv[1], "tty"))) {
        fprintf(stderr, "usage: posdev net <portfile> <transcript> | posdev tty <link> <transcript> [lannedex|juyun|haiputian|haikang <fen>]\n");
        return 2;
    }
    lannedex = argc > 5 && strcmp(argv[4], "lannedex") == 0;
    juyun_mode = argc > 5 && strcmp(argv[4], "juyun") == 0;
    haiputian_mode = argc > 5 && strcmp(argv[4], "haiputian") == 0;
    haikang_mode = argc > 5 && strcmp(argv[4], "haikang") == 0;
    if (lannedex || juyun_mode || haiputian_mode || haikang_mode) balance = atol(argv[5]);
    out = fopen(argv[3], "a");
    if (!out) { perror(argv[3]); return 1; }
    signal(SIGTERM, on_term);
    signal(SIGINT, on_term);
    signal(SIGPIPE, SIG_IGN);
    prctl(PR_SET_PDEATHSIG, SIGTERM);   /* ends with the program that started it */

    if (strcmp(argv[1], "net") == 0) {
        int port, s = listen_loopback(&port);
        FILE *pf;
        char tmp[4096];
        snprintf(tmp, sizeof tmp, "%s.tmp", argv[2]);
        pf = fopen(tmp, "w");
        fprintf(pf, "%d\n", port);
        fclose(pf);
        rename(tmp, argv[2]);
        while (!stop) {
            struct pollfd p = { s, POLLIN, 0 };
            if (poll(&p, 1, 200) <= 0) continue;
            int c = accept(s, NULL, NULL);
            if (c < 0) continue;
            int r;
            while ((r = read(c, buf, sizeof buf)) > 0) decode(buf, r);
            if (line_len > 0) end_line();
            pend_len = 0;
            fflush(out);
            close(c);
        }
        return 0;
    }

    int master, slave;
    char name[128];
    struct termios raw;
    if (openpty(&master, &slave, name, NULL, NULL) < 0) { perror("openpty"); return 1; }
    cfmakeraw(&raw);
    tcsetattr(slave, TCSANOW, &raw);
    unlink(argv[2]);
    if (symlink(name, argv[2]) < 0) { perror("symlink"); return 1; }
    while (!stop) {
        struct pollfd p = { master, POLLIN, 0 };
        if (poll(&p, 1, 200) <= 0) {
            if (haikang_mode) haikang_beat(master);
            continue;
        }
        int r = read(master, buf, sizeof buf);
        if (r <= 0) { usleep(20000); continue; }
        if (lannedex) terminal(master, buf, r);
        else if (juyun_mode) juyun(master, buf, r);
        else if (haiputian_mode) haiputian(master, buf, r);
        else if (haikang_mode) haikang(master, buf, r);
        else decode(buf, r);
    }
    if (line_len > 0) end_line();
    fclose(out);
    unlink(argv[2]);
    return 0;
}
