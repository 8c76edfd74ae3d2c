/*
 * Stand-in for the ICBC palm/QR payment terminal library c:\ricom\trans.dll (entry MenuApp) that
 * 008 ICBCJJXFBusiness calls; ComBusinessLayer.dll.config maps that name to libtrans.so.
 * Request (fixed-width text): trans code 2 ("25" pay, "26" refund), amount 12 (fen), terminal 8, operator 8,
 * serial 16, original amount 12, original order 8, original serial 15, original date 6, time 6, reserve 2,
 * extension (pay code) 35, and for a refund the original ticket 35.
 * Reply (written to the caller's buffer, 204 bytes used): return code 2 at 0 ("00" ok), pay type 2 at 45
 * (R0 WeChat, R1 Alipay, R2 UnionPay, chosen by the pay code prefix), message 32 at 119, order / refund
 * number 35 at 169. A pay code ending in 9 is refused ("51", insufficient balance). Every payment is kept in a
 * journal file (ICBC_TRANS_JOURNAL, default trans_journal.txt in the working folder): a refund must name a paid
 * order of the journal and not exceed what is left of it.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

static const char *journal(void)
{
    const char *p = getenv("ICBC_TRANS_JOURNAL");
    return p && *p ? p : "trans_journal.txt";
}

static void field(const char *in, int off, int len, char *out)
{
    int n = (int)strlen(in);
    int i, j = 0;
    for (i = off; i < off + len && i < n; i++) out[j++] = in[i];
    out[j] = 0;
    while (j > 0 && out[j - 1] == ' ') out[--j] = 0;
}

static void put(unsigned char *out, int off, int len, const char *text)
{
    int n = (int)strlen(text);
    memset(out + off, ' ', len);
    memcpy(out + off, text, n < len ? n : len);
}

static void answer(unsigned char *out, const char *code, const char *type, const char *msg, const char *no)
{
    memset(out, ' ', 204);
    out[204] = 0;
    put(out, 0, 2, code);
    put(out, 45, 2, type);
    put(out, 119, 32, msg);
    put(out, 169, 35, no);
}

/* refunded total of an order, or -1 when the journal does not hold it as paid */
static long left_of(const char *order, long *paid)
{
    FILE *f = fopen(journal(), "r");
    char kind[8], no[64];
    long amt, refunded = 0;
    *paid = -1;
    if (!f) return -1;
    while (fscanf(f, "%7s %63s %ld", kind, no, &amt) == 3) {
        if (strcmp(no, order) != 0) continue;
        if (strcmp(kind, "PAY") == 0) *paid = amt;
        else refunded += amt;
    }
    fclose(f);
    return *paid < 0 ? -1 : *paid - refunded;
}

int MenuApp(const char *in, unsigned char *out)
{
    char code[3], amount[13], serial[17], paycode[36], ticket[36], no[40];
    long fen;
    FILE *f;
    field(in, 0, 2, code);
    field(in, 2, 12, amount);
    field(in, 30, 16, serial);
    field(in, 95, 35, paycode);
    fen = atol(amount);
    if (strcmp(code, "25") == 0) {
        const char *type = "R0";
        size_t n = strlen(paycode);
        int prefix;
        if (fen <= 0 || n == 0) { answer(out, "12", "", "invalid amount or code", ""); return 0; }
        if (paycode[n - 1] == '9') { answer(out, "51", "", "insufficient balance", ""); return 0; }
        prefix = (paycode[0] - '0') * 10 + (n > 1 ? paycode[1] - '0' : 0);
        if (prefix == 62) type = "R2";
        else if (prefix == 18 || (prefix >= 25 && prefix <= 30)) type = "R1";
        snprintf(no, sizeof no, "ICBC%s%ld", serial, (long)time(NULL) % 100000);
        f = fopen(journal(), "a");
        if (!f) { answer(out, "96", "", "journal not writable", ""); return 0; }
        fprintf(f, "PAY %s %ld\n", no, fen);
        fclose(f);
        answer(out, "00", type, "OK", no);
        return 0;
    }
    if (strcmp(code, "26") == 0) {
        long paid, left;
        field(in, 130, 35, ticket);
        left = left_of(ticket, &paid);
        if (left < 0) { answer(out, "25", "", "original order not found", ""); return 0; }
        if (fen <= 0 || fen > left) { answer(out, "13", "", "refund exceeds paid amount", ""); return 0; }
        f = fopen(journal(), "a");
        if (!f) { answer(out, "96", "", "journal not writable", ""); return 0; }
        fprintf(f, "REF %s %ld\n", ticket, fen);
        fclose(f);
        snprintf(no, sizeof no, "R%s", ticket);
        answer(out, "00", "", "OK", no);
        return 0;
    }
    answer(out, "40", "", "unsupported transaction", "");
    return 0;
}
