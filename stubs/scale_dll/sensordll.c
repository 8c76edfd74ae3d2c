/* Stand-in for SensorDll.dll (顶尖 OS2 weighing module, 013 DingJianOS2New). __Open starts a reader thread
 * that hands ELEC_STUB_WEIGHT to the registered callback every 20 ms until __Close, the way the module
 * pushes readings; every call is logged (stub_common.h). */
#include "stub_common.h"
#include <pthread.h>
#include <unistd.h>

typedef void (*IS1Info)(const char *status, const char *sign, const char *weight, const char *unit, int flag);

static IS1Info callback;
static volatile int running;
static pthread_t reader;

static void *read_loop(void *arg)
{
    while (running) {
        if (callback) callback("stable", "", stub_weight(), "kg", 0);
        usleep(20000);
    }
    return NULL;
}

void __SetCallBackFunc(const char *funcId, IS1Info cb) { callback = cb; stub_log("SensorDll __SetCallBackFunc %s", funcId ? funcId : ""); }

int __Open(const char *comm, int baud)
{
    stub_log("SensorDll __Open %s %d", comm ? comm : "", baud);
    if (!comm || !*comm) return 0;
    if (!running) { running = 1; pthread_create(&reader, NULL, read_loop, NULL); }
    return 1;
}

int __Close(void)
{
    stub_log("SensorDll __Close");
    if (running) { running = 0; pthread_join(reader, NULL); }
    return 1;
}

int __Zero(const char *id) { stub_log("SensorDll __Zero"); return running; }
int __Tare(const char *id) { stub_log("SensorDll __Tare"); return running; }
