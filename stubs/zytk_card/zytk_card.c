/*
 * Stand-in for the ZhengYuan campus-card reader library ZYTKCardholderVerifyByThird.dll that 008
 * ZhengYuanPayBusiness imports (Mono finds it as libZYTKCardholderVerifyByThird.so next to the assembly).
 * Only the imported entry points: ztyktr_init / ztyktr_close / ztyktr_beep / ztyktr_getcardid (stdcall, ANSI)
 * and zytktr_QR_Read (default convention, LPStr buffer of 100 chars), each returning 0 on success.
 * The reader must be opened with ztyktr_init first (otherwise 1). The card on the reader is the decimal number in
 * the environment variable ZYTK_STUB_CARD, the code shown to the scanner is ZYTK_STUB_QR; unset, empty or (card)
 * not a number in 1..4294967295 means nothing there (2). A beep of no length is refused (3).
 */
#include <stdlib.h>
#include <string.h>
#include <errno.h>

#if defined(__i386__)
#define ZYAPI __attribute__((stdcall))
#else
#define ZYAPI
#endif

static int opened = 0;

ZYAPI short ztyktr_init(void)
{
    opened = 1;
    return 0;
}

ZYAPI short ztyktr_close(void)
{
    if (!opened) return 1;
    opened = 0;
    return 0;
}

ZYAPI short ztyktr_beep(int time)
{
    if (!opened) return 1;
    return time > 0 ? 0 : 3;
}

ZYAPI short ztyktr_getcardid(unsigned int *cardno)
{
    const char *s = getenv("ZYTK_STUB_CARD");
    char *end;
    unsigned long v;
    if (!opened) return 1;
    *cardno = 0;
    if (!s || !*s) return 2;
    errno = 0;
    v = strtoul(s, &end, 10);
    if (errno || *end || v == 0 || v > 0xFFFFFFFFUL) return 2;
    *cardno = (unsigned int)v;
    return 0;
}

short zytktr_QR_Read(char *qrinfo)
{
    const char *s = getenv("ZYTK_STUB_QR");
    if (!opened) return 1;
    qrinfo[0] = 0;
    if (!s || !*s) return 2;
    strncpy(qrinfo, s, 99);
    qrinfo[99] = 0;
    return 0;
}
