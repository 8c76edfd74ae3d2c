/* Stand-in for the scale POS libraries pos_ad_dll.dll, pos_ad_dll_tld.dll and pos_ad_dll_uan.dll (same exports;
 * build.sh builds this file under each name with -DLIBNAME). The scale's printer: PrintText* queues text,
 * BeginPrint* prints the queue (appends it to the log, see stub_common.h) and empties it; the cash drawer
 * pulse is a logged line. Weight reads hand out ELEC_STUB_WEIGHT once the port is open. */
#include "stub_common.h"

#ifndef LIBNAME
#define LIBNAME "pos_ad_dll"
#endif

static int opened;
static char queue[65536];
static int queued;

static void enqueue(const char *text, int len, int fontSize)
{
    if (len < 0) len = text ? (int)strlen(text) : 0;
    if (queued + len >= (int)sizeof(queue)) len = (int)sizeof(queue) - 1 - queued;
    memcpy(queue + queued, text, len);
    queued += len;
    queue[queued] = 0;
    stub_log(LIBNAME " PrintText font=%d len=%d", fontSize, len);
}

static int print_queue(int printerType)
{
    int n = queued;
    stub_log(LIBNAME " BeginPrint type=%d\n%s" LIBNAME " END PRINT", printerType, queue);
    queued = 0;
    queue[0] = 0;
    return n;
}

int OpenADCom(int port, int baud) { opened = port >= 0; stub_log(LIBNAME " OpenADCom %d %d", port, baud); return opened; }
void CloseADCom(void) { opened = 0; stub_log(LIBNAME " CloseADCom"); }
int OpenADCom_stdcall(unsigned port, unsigned baud) { opened = 1; stub_log(LIBNAME " OpenADCom_stdcall %u %u", port, baud); return opened; }
void CloseADCom_stdcall(void) { opened = 0; stub_log(LIBNAME " CloseADCom_stdcall"); }

/* 读重量：把 ELEC_STUB_WEIGHT 写入调用者的缓冲区 */
int read_standard(char *buf, int size) { if (buf && size > 0) { snprintf(buf, size, "%s", stub_weight()); } stub_log(LIBNAME " read_standard"); return opened ? 1 : 0; }
int read_standard_stdcall(char *buf) { strcpy(buf, stub_weight()); stub_log(LIBNAME " read_standard_stdcall %s", buf); return opened ? 1 : 0; }
int read_baseinfo_stdcall(char *buf) { strcpy(buf, stub_weight()); return opened ? 1 : 0; }
int set_tare_bykey_stdcall(char *buf) { strcpy(buf, stub_weight()); stub_log(LIBNAME " set_tare_bykey_stdcall"); return opened ? 1 : 0; }
int send_zero_stdcall(void) { stub_log(LIBNAME " send_zero_stdcall"); return opened ? 1 : 0; }
int send_tare_stdcall(void) { stub_log(LIBNAME " send_tare_stdcall"); return opened ? 1 : 0; }
int send_zero(void) { stub_log(LIBNAME " send_zero"); return opened ? 1 : 0; }

int PrintText(const unsigned char *bytes, int fontSize) { enqueue((const char *)bytes, -1, fontSize); return 1; }
int BeginPrint(int printerType) { return print_queue(printerType); }
int PrintText_stdcall(const char *text, int fontSize) { enqueue(text, -1, fontSize); return 1; }
int BeginPrint_stdcall(int printerType) { return print_queue(printerType); }
int OpenCashDrawerEx_stdcall(void) { stub_log(LIBNAME " OpenCashDrawerEx_stdcall DRAWER PULSE"); return 1; }
