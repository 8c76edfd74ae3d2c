/* Stand-in for the weighing DLLs that ElecGetWeightUnit.AutoInitElecDev / closeElecDev open and close
 * (PS1DLL, pcboxdllv1, ZQEBSDK, ElectronBalance, ScalesSDK, sdm-ai-sdk). Built once per library name by
 * build.sh with -DLIB_<NAME>. Open/connect succeeds for a non-empty port, reads hand out ELEC_STUB_WEIGHT,
 * every call is logged (stub_common.h). */
#include "stub_common.h"

static int opened;

#ifdef LIB_PS1DLL
void CreateComm(void) { stub_log("PS1DLL CreateComm"); }
int openport(const char *com, int baud) { opened = com && *com; stub_log("PS1DLL openport %s %d -> %d", com ? com : "", baud, opened); return opened; }
void closeport(void) { stub_log("PS1DLL closeport"); opened = 0; }
void destoryComm(void) { stub_log("PS1DLL destoryComm"); }
char *GetAllValue(void) { stub_log("PS1DLL GetAllValue"); return strdup(opened ? stub_weight() : ""); }
char *GetWeight(void) { stub_log("PS1DLL GetWeight"); return strdup(opened ? stub_weight() : ""); }
#endif

#ifdef LIB_PCBOX
int pcbox_OpenComm(int comn, int baud) { opened = comn >= 0; stub_log("pcboxdllv1 pcbox_OpenComm %d %d", comn, baud); return opened ? 1 : 0; }
int pcbox_InitAndOpenComm(int comn) { return pcbox_OpenComm(comn, 9600); }
int pcbox_CloseComm(void) { stub_log("pcboxdllv1 pcbox_CloseComm"); opened = 0; return 1; }
void pcbox_tare(void) { stub_log("pcboxdllv1 pcbox_tare"); }
void pcbox_zero(void) { stub_log("pcboxdllv1 pcbox_zero"); }
void pcbox_reset(void) { stub_log("pcboxdllv1 pcbox_reset"); }
int pcbox_GetWeight(int *net, int *tare, int *stable, int *atZero, int *atTare)
{
    /* 重量以克为单位的整数 */
    *net = (int)(atof(stub_weight()) * 1000 + 0.5); *tare = 0; *stable = 1; *atZero = *net == 0; *atTare = 0;
    stub_log("pcboxdllv1 pcbox_GetWeight %d", *net);
    return opened ? 1 : 0;
}
#endif

#ifdef LIB_ZQEBSDK
int Connect(const char *port, int baud) { opened = port && *port; stub_log("ZQEBSDK Connect %s %d", port ? port : "", baud); return opened; }
int Disconnect(void) { stub_log("ZQEBSDK Disconnect"); opened = 0; return 1; }
int EB_Connect(const char *port, int baud) { opened = port && *port; stub_log("ZQEBSDK EB_Connect %s %d", port ? port : "", baud); return opened; }
int EB_Disconnect(void) { stub_log("ZQEBSDK EB_Disconnect"); opened = 0; return 1; }
int GetWeight(int isAuto, char *buf) { strcpy(buf, stub_weight()); stub_log("ZQEBSDK GetWeight %s", buf); return opened ? 1 : 0; }
int EB_GetWeight(int isAuto, char *buf) { strcpy(buf, stub_weight()); stub_log("ZQEBSDK EB_GetWeight %s", buf); return opened ? 1 : 0; }
int SetNetWeight(void) { stub_log("ZQEBSDK SetNetWeight"); return opened; }
int SetZero(void) { stub_log("ZQEBSDK SetZero"); return opened; }
int EB_SetNetWeight(void) { stub_log("ZQEBSDK EB_SetNetWeight"); return opened; }
int EB_SetZero(void) { stub_log("ZQEBSDK EB_SetZero"); return opened; }
#endif

#ifdef LIB_ELECTRONBALANCE
int OpenDevice(int port, int baud) { opened = port >= 0; stub_log("ElectronBalance OpenDevice %d %d", port, baud); return opened; }
int CloseDevice(void) { stub_log("ElectronBalance CloseDevice"); opened = 0; return 1; }
int InitImplement(void) { stub_log("ElectronBalance InitImplement"); return 1; }
int ForceInitImplement(void) { stub_log("ElectronBalance ForceInitImplement"); return 1; }
int ReadWeight(double *w, int *light) { *w = atof(stub_weight()); *light = 0; stub_log("ElectronBalance ReadWeight %f", *w); return opened ? 1 : 0; }
#endif

#ifdef LIB_SCALESSDK
int OPO_Open(const char *conn) { opened = conn && *conn; stub_log("ScalesSDK OPO_Open %s", conn ? conn : ""); return opened; }
int OPO_Close(void) { stub_log("ScalesSDK OPO_Close"); opened = 0; return 1; }
int OPO_GetResult(char *buf) { strcpy(buf, stub_weight()); stub_log("ScalesSDK OPO_GetResult %s", buf); return opened; }
int OPO_Zero(void) { stub_log("ScalesSDK OPO_Zero"); return opened; }
int OPO_Tare(void) { stub_log("ScalesSDK OPO_Tare"); return opened; }
#endif

#ifdef LIB_SDMAISDK
int term_init(char *err) { opened = 1; if (err) err[0] = 0; stub_log("sdm-ai-sdk term_init"); return 0; }
int close_term_init(char *err) { opened = 0; if (err) err[0] = 0; stub_log("sdm-ai-sdk close_term_init"); return 0; }
#endif
