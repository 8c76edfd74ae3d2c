/* Stand-in for the label-scale download DLLs that the ElecGetWeightUnit DownTo* routines call (TransferEth,
 * MTScaleAPI, Pethnet, msvcr71, ACS_FBd200, FBx, FBx2, rtscaledrv, pbusdrv, MBLSDRV, AclasSDK,
 * AclasSDK_Three, SyncSDK, FileTrans, TransferScale). build.sh builds it once per library with -DLIB_<NAME>.
 * A scale is reachable when its IP is listed in ELEC_STUB_SCALES (or that variable is unset); a transfer
 * reads the PLU file/records it is given and logs what reached which scale (stub_common.h). */
#include "stub_common.h"
#include <stdint.h>

static char current_ip[64];

#if defined(LIB_ACS_FBD200) || defined(LIB_FBX) || defined(LIB_FBX2)
#if defined(LIB_ACS_FBD200)
#define FB_NAME "ACS_FBd200"
#elif defined(LIB_FBX)
#define FB_NAME "FBx"
#else
#define FB_NAME "FBx2"
#endif
/* 返回下载的记录数，连接不上 -2，文件打不开 -6 */
static int fb_down(const char *fn, int chenhao, const char *addr, const char *file, int comStyle, char flag)
{
    if (!stub_scale_online(addr)) { stub_log(FB_NAME " %s %d %s offline", fn, chenhao, addr ? addr : ""); return -2; }
    int n = stub_count_lines(file);
    stub_log(FB_NAME " %s scale=%d addr=%s file=%s com=%d flag=%c records=%d", fn, chenhao, addr, file ? file : "", comStyle, flag, n);
    return n < 0 ? -6 : n;
}
int DownAllPLU(void *hWnd, int chenhao, const char *addr, const char *file, int comStyle, char flag, int sm, int iFB) { return fb_down("DownAllPLU", chenhao, addr, file, comStyle, flag); }
int DownAddPLU(void *hWnd, int chenhao, const char *addr, const char *file, int comStyle, char flag, int sm, int iFB) { return fb_down("DownAddPLU", chenhao, addr, file, comStyle, flag); }
int DownDateTime(void *hWnd, int chenhao, const char *addr, int comStyle, int p4) { stub_log(FB_NAME " DownDateTime scale=%d addr=%s", chenhao, addr ? addr : ""); return stub_scale_online(addr) ? 1 : -2; }
#endif

#ifdef LIB_TRANSFERETH
/* ElectronicScale.txt：第一行是PLU文件名（与它同目录），第二行是逗号分隔的秤号 */
int Transfer_Ethernet(const char *listFile)
{
    FILE *f = fopen(listFile, "r");
    if (!f) { stub_log("TransferEth Transfer_Ethernet %s missing", listFile); return -1; }
    char name[512] = "", scales[512] = "";
    if (!fgets(name, sizeof name, f)) name[0] = 0;
    if (!fgets(scales, sizeof scales, f)) scales[0] = 0;
    fclose(f);
    name[strcspn(name, "\r\n")] = 0;
    char dir[1024], plu[1600];
    snprintf(dir, sizeof dir, "%s", listFile);
    char *slash = strrchr(dir, '/');
    if (slash) slash[1] = 0; else dir[0] = 0;
    snprintf(plu, sizeof plu, "%s%s", dir, name);
    int n = stub_count_lines(plu);
    stub_log("TransferEth Transfer_Ethernet file=%s scales=%s records=%d", name, scales, n);
    return n < 0 ? -1 : 0;
}
#endif

#ifdef LIB_MTSCALEAPI
int ExecuteTaskInFile(const char *task, const char *ini, const char *result, int show)
{
    int n = stub_count_lines(ini);
    stub_log("MTScaleAPI ExecuteTaskInFile task=%s ini=%s lines=%d", task, ini, n);
    return n > 0;
}
#endif

#ifdef LIB_PETHNET
int dnallprice(void *hWnd, const char *ip, const char *file)
{
    if (!stub_scale_online(ip)) { stub_log("Pethnet dnallprice %s offline", ip ? ip : ""); return -3; }
    int n = stub_count_lines(file);
    stub_log("Pethnet dnallprice ip=%s file=%s records=%d", ip, file ? file : "", n);
    return n < 0 ? -8 : n;
}
int addprice(int index, const char *ip, const char *file) { return dnallprice(0, ip, file); }
#endif

#ifdef LIB_MSVCR71
static unsigned int control_word = 0x9001F;
unsigned int _controlfp(unsigned int n, unsigned int mask)
{
    control_word = (control_word & ~mask) | (n & mask);
    stub_log("msvcr71 _controlfp %u %u -> %u", n, mask, control_word);
    return control_word;
}
#endif

#ifdef LIB_RTSCALEDRV
#pragma pack(push, 1)
typedef struct { char Name[60]; char Code[10]; int LFcode, BarCode, UnitPrice, WeightUnit, Deptment, Tare, ShlefTime, PackageType, PackageWeight, Tolerance; unsigned char Rebate; } PLU_RLS1000;
#pragma pack(pop)
int rtscaleConnectEx(const char *lfzk, const char *cfg, const char *ip)
{
    if (!stub_scale_online(ip)) { stub_log("rtscaledrv rtscaleConnectEx %s offline", ip ? ip : ""); return -1; }
    snprintf(current_ip, sizeof current_ip, "%s", ip);
    stub_log("rtscaledrv rtscaleConnectEx %s", ip);
    return 0;
}
int rtscaleTransferPLUCluster(PLU_RLS1000 *plu)
{
    if (!current_ip[0]) return -1;
    for (int i = 0; i < 4; i++)
        if (plu[i].Code[0]) stub_log("rtscaledrv PLU %s lfcode=%d code=%.10s name=%.60s price=%d unit=%d shelf=%d", current_ip, plu[i].LFcode, plu[i].Code, plu[i].Name, plu[i].UnitPrice, plu[i].WeightUnit, plu[i].ShlefTime);
    return 0;
}
int rtscaleTransferHotkey(int *table, int index)
{
    if (!current_ip[0]) return -1;
    int used = 0;
    for (int i = 0; i < 84; i++) if (table[i]) used++;
    stub_log("rtscaledrv HOTKEY %s table=%d keys=%d first=%d", current_ip, index, used, table[0]);
    return 0;
}
int rtscaleDisConnectEx(const char *ip) { stub_log("rtscaledrv rtscaleDisConnectEx %s", ip ? ip : ""); current_ip[0] = 0; return 0; }
int rtscaleClearPLUData(void) { stub_log("rtscaledrv rtscaleClearPLUData"); return 0; }
#endif

#ifdef LIB_PBUSDRV
#pragma pack(push, 1)
typedef struct { char Name[60]; char Code[10]; int LFCode, UnitPrice, WeightUnit, Deptment; } PLU;
#pragma pack(pop)
int PBusConnectEx(const char *lfzk, const char *cfg, const char *ip)
{
    if (!stub_scale_online(ip)) { stub_log("pbusdrv PBusConnectEx %s offline", ip ? ip : ""); return -1; }
    snprintf(current_ip, sizeof current_ip, "%s", ip);
    stub_log("pbusdrv PBusConnectEx %s", ip);
    return 0;
}
int PBusTransferPLUCluster(PLU *plu)
{
    if (!current_ip[0]) return -1;
    for (int i = 0; i < 4; i++)
        if (plu[i].Code[0]) stub_log("pbusdrv PLU %s lfcode=%d name=%.60s price=%d", current_ip, plu[i].LFCode, plu[i].Name, plu[i].UnitPrice);
    return 0;
}
int PBusDisConnectEx(const char *ip) { stub_log("pbusdrv PBusDisConnectEx %s", ip ? ip : ""); current_ip[0] = 0; return 0; }
#endif

#ifdef LIB_MBLSDRV
#pragma pack(push, 1)
typedef struct { unsigned char Name[60]; unsigned char Code[10]; int LFCode, BarCode, UnitPrice, WeightUnit, Deptment, Tare, ShlefTime, PackageType, PackageWeight, Overprice, Tolerance; unsigned char Message1, Reserved, Reserved1, Message2, Reserved2, MultiLabel; int Rebate, Account; } TPlu;
#pragma pack(pop)
typedef struct { char ip[64]; } Scale;
void *PMbsConnectEx(const char *ip)
{
    if (!stub_scale_online(ip)) { stub_log("MBLSDRV PMbsConnectEx %s offline", ip ? ip : ""); return NULL; }
    Scale *s = calloc(1, sizeof(Scale));
    snprintf(s->ip, sizeof s->ip, "%s", ip);
    stub_log("MBLSDRV PMbsConnectEx %s", ip);
    return s;
}
int PMbsDisConnectEx(Scale *s) { if (!s) return -1; stub_log("MBLSDRV PMbsDisConnectEx %s", s->ip); free(s); return 0; }
int PMbsTransferPLUCluster(Scale *s, TPlu *plu)
{
    if (!s) return -1;
    for (int i = 0; i < 4; i++)
        if (plu[i].Code[0]) stub_log("MBLSDRV PLU %s lfcode=%d code=%.10s price=%d unit=%d", s->ip, plu[i].LFCode, plu[i].Code, plu[i].UnitPrice, plu[i].WeightUnit);
    return 0;
}
int PMbsTransferHotkey(Scale *s, int *table) { if (!s) return -1; stub_log("MBLSDRV HOTKEY %s first=%d", s->ip, table[0]); return 0; }
int PMbsClearPLUData(Scale *s) { if (!s) return -1; stub_log("MBLSDRV PMbsClearPLUData %s", s->ip); return 0; }
#endif

#if defined(LIB_ACLASSDK) || defined(LIB_SYNCSDK)
#if defined(LIB_ACLASSDK)
#define SDK_NAME "AclasSDK"
#else
#define SDK_NAME "SyncSDK"
#endif
typedef void (*OnProgress)(unsigned int err, unsigned int index, unsigned int total, void *user);
static void addr_text(unsigned int addr, char *buf)
{
    unsigned char *b = (unsigned char *)&addr;
    sprintf(buf, "%u.%u.%u.%u", b[0], b[1], b[2], b[3]);
}
/* 按文件行数逐条回报进度：1 = 下发中，0 = 完成，文件打不开 = 3 */
static void *exec_task(unsigned int addr, unsigned int dataType, const char *file, OnProgress cb, void *user)
{
    char ip[32];
    addr_text(addr, ip);
    int n = stub_count_lines(file);
    stub_log(SDK_NAME " ExecTask %s type=%u file=%s records=%d", ip, dataType, file ? file : "", n);
    if (n < 0) { if (cb) cb(3, 0, 0, user); }
    else {
        for (int i = 1; i <= n; i++) if (cb) cb(1, i, n, user);
        if (cb) cb(0, n, n, user);
    }
    int *h = malloc(sizeof(int));
    *h = n;
    return h;
}
static void wait_task(void *h) { if (h) { stub_log(SDK_NAME " WaitForTask %d", *(int *)h); free(h); } }
#endif

#ifdef LIB_ACLASSDK
typedef struct {
    unsigned int ProtocolType, Addr, Port; unsigned char Name[16]; unsigned int ID, Version;
    unsigned char Country, DepartmentID, KeyType; uint64_t PrinterDot; int64_t PrnStartDate; unsigned int LabelPage, PrinterNo;
    uint16_t PLUStorage, HotKeyCount, NutritionStorage, DiscountStorage, Note1Storage, Note2Storage, Note3Storage, Note4Storage;
    unsigned char Adjunct[177];
} TASSDKDeviceInfo;
int AclasSDK_Initialize(void *adjunct) { stub_log("AclasSDK Initialize"); return 1; }
void AclasSDK_Finalize(void) { stub_log("AclasSDK Finalize"); }
int AclasSDK_GetDevicesInfo(unsigned int addr, unsigned int port, unsigned int proto, TASSDKDeviceInfo *info)
{
    char ip[32];
    addr_text(addr, ip);
    if (!stub_scale_online(ip)) { stub_log("AclasSDK GetDevicesInfo %s offline", ip); return 0; }
    memset(info, 0, sizeof *info);
    info->ProtocolType = 1; info->Addr = addr; info->Port = 5002; strcpy((char *)info->Name, "LS2");
    stub_log("AclasSDK GetDevicesInfo %s", ip);
    return 1;
}
void *AclasSDK_ExecTaskA(unsigned int addr, unsigned int port, unsigned int proto, unsigned int procType, unsigned int dataType, const char *file, OnProgress cb, void *user) { return exec_task(addr, dataType, file, cb, user); }
void *AclasSDK_ExecTask(unsigned int addr, unsigned int port, unsigned int proto, unsigned int procType, unsigned int dataType, const char *file, OnProgress cb, void *user) { return exec_task(addr, dataType, file, cb, user); }
void AclasSDK_WaitForTask(void *h) { wait_task(h); }
int AclasSDK_GetLastTaskError(void) { return 0; }
void AclasSDK_StopTask(void *h) { wait_task(h); }
#endif

#ifdef LIB_SYNCSDK
typedef struct { unsigned int ProtocolType, Addr, Port; unsigned char Name[16]; unsigned int ID, Version; } TASSDKDeviceInfoYiJia;
int SDK_Initialize(void *adjunct) { stub_log("SyncSDK Initialize"); return 1; }
void SDK_Finalize(void) { stub_log("SyncSDK Finalize"); }
int SDK_GetDevicesInfo(unsigned int addr, TASSDKDeviceInfoYiJia *info)
{
    char ip[32];
    addr_text(addr, ip);
    if (!stub_scale_online(ip)) { stub_log("SyncSDK GetDevicesInfo %s offline", ip); return 0; }
    memset(info, 0, sizeof *info);
    info->ProtocolType = 1; info->Addr = addr; info->Port = 5002;
    return 1;
}
void *SDK_ExecTaskA(unsigned int addr, unsigned int procType, unsigned int dataType, const char *file, OnProgress cb, void *user) { return exec_task(addr, dataType, file, cb, user); }
void SDK_WaitForTask(void *h) { wait_task(h); }
#endif

#ifdef LIB_FILETRANS
static int added;
int ConnectionEx(const char *ip, int port, int scaleId, int model, const char *version)
{
    if (!stub_scale_online(ip)) { stub_log("FileTrans ConnectionEx %s offline", ip ? ip : ""); return 0; }
    snprintf(current_ip, sizeof current_ip, "%s", ip);
    stub_log("FileTrans ConnectionEx %s:%d scale=%d model=%d", ip, port, scaleId, model);
    return 1;
}
int Open(const char *ip, int port, int scaleId, int model, const char *version) { return ConnectionEx(ip, port, scaleId, model, version); }
int ClearAddData(void) { added = 0; return 1; }
int AddScaleData(int type, const char *data) { added++; stub_log("FileTrans AddScaleData %d %s", type, data ? data : ""); return added; }
int StartSendData(int type) { stub_log("FileTrans StartSendData %s type=%d records=%d", current_ip, type, added); return current_ip[0] && added > 0 ? 1 : 0; }
int SetRecvEvent(void *cb) { return 1; }
int SetStateEvent(void *cb) { return 1; }
#endif

#ifdef LIB_TRANSFERSCALE
int SendDataToScale(const char *scaleNoList, int dataType, const char *file, int dataFormat)
{
    int n = stub_count_lines(file);
    stub_log("TransferScale SendDataToScale scales=%s type=%d file=%s format=%d records=%d", scaleNoList ? scaleNoList : "", dataType, file ? file : "", dataFormat, n);
    return n < 0 ? -1 : n;
}
#endif
