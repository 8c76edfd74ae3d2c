/*
 * Stand-in for the Alipay ABCP cashier service library that 008 AbcpNative loads (AbcpInvoke.SetAPIPathFile)
 * and calls through function pointers: bp_api_set_isv_lan, abcp_init, abcp_get_meta_info, abcp_start_service,
 * abcp_stop_service, abcp_call ("SubscribeEvent" / "UnsubscribeEvent") and abcp_zimid_init_for_test.
 * Every call answers through the finish callback (code 0 = ok, subCode/subMsg on failure, result JSON) and, for a
 * started service with subscribers, first through process with the event. State: the app id it was initialised
 * with, the services running and the events subscribed. Built as libabcp.so; libabcploader.so (loader.c) stands
 * in for the kernel32 LoadLibrary/GetProcAddress/FreeLibrary the code loads it with.
 */
#include <stdio.h>
#include <string.h>

typedef void (*response_cb)(int seed, int code, const char *sub_code, const char *sub_msg, const char *result);
typedef void (*string_cb)(int seed, const char *result);

static char app_id[128];
static int language;
static char services[8][64];
static int service_count;
static int subscribed;

static int running(const char *code)
{
    int i;
    for (i = 0; i < service_count; i++)
        if (strcmp(services[i], code) == 0) return i;
    return -1;
}

static int check_app(int seed, const char *app, response_cb finish)
{
    if (app_id[0] == 0) { finish(seed, 3, "E69002", "abcp not initialised", ""); return 0; }
    if (strcmp(app, app_id) != 0) { finish(seed, 3, "E69003", "unknown appId", ""); return 0; }
    return 1;
}

void bp_api_set_isv_lan(int type) { language = type; }

void abcp_init(int seed, const char *app, const char *version, const char *json, response_cb process, response_cb finish)
{
    char result[256];
    (void)json; (void)process;
    if (app == NULL || app[0] == 0) { finish(seed, 3, "E69004", "appId is empty", ""); return; }
    snprintf(app_id, sizeof app_id, "%s", app);
    service_count = 0;
    subscribed = 0;
    snprintf(result, sizeof result, "{\"appId\":\"%s\",\"appVersion\":\"%s\",\"lang\":%d}", app, version ? version : "", language);
    finish(seed, 0, "", "", result);
}

void abcp_get_meta_info(int seed, const char *app, const char *json, response_cb process, response_cb finish)
{
    char result[256];
    (void)json; (void)process;
    if (!check_app(seed, app, finish)) return;
    snprintf(result, sizeof result, "{\"appId\":\"%s\",\"deviceType\":\"POS\",\"services\":%d}", app_id, service_count);
    finish(seed, 0, "", "", result);
}

void abcp_start_service(int seed, const char *app, const char *code, const char *json, response_cb process, response_cb finish)
{
    char result[512];
    if (!check_app(seed, app, finish)) return;
    if (running(code) >= 0) { finish(seed, 3, "E69005", "service already started", ""); return; }
    if (service_count == 8) { finish(seed, 3, "E69006", "too many services", ""); return; }
    snprintf(services[service_count++], sizeof services[0], "%s", code);
    if (subscribed) {
        snprintf(result, sizeof result, "{\"event\":\"serviceStarted\",\"serviceCode\":\"%s\",\"request\":%s}", code,
                 json && json[0] ? json : "{}");
        process(seed, 0, "", "", result);
    }
    snprintf(result, sizeof result, "{\"serviceCode\":\"%s\",\"status\":\"started\"}", code);
    finish(seed, 0, "", "", result);
}

void abcp_stop_service(int seed, const char *app, const char *code, const char *json, response_cb process, response_cb finish)
{
    int i;
    (void)json; (void)process;
    if (!check_app(seed, app, finish)) return;
    i = running(code);
    if (i < 0) { finish(seed, 3, "E69007", "service not started", ""); return; }
    memmove(services[i], services[i + 1], (size_t)(service_count - i - 1) * sizeof services[0]);
    service_count--;
    finish(seed, 0, "", "", "{\"status\":\"stopped\"}");
}

void abcp_call(int seed, const char *app, const char *method, const char *json, response_cb process, response_cb finish)
{
    (void)json; (void)process;
    if (!check_app(seed, app, finish)) return;
    if (strcmp(method, "SubscribeEvent") == 0) { subscribed = 1; finish(seed, 0, "", "", "{\"subscribed\":true}"); return; }
    if (strcmp(method, "UnsubscribeEvent") == 0) { subscribed = 0; finish(seed, 0, "", "", "{\"subscribed\":false}"); return; }
    finish(seed, 3, "E69008", "unknown method", "");
}

void abcp_zimid_init_for_test(int seed, const char *meta, const char *smile_type, const char *smile_flag, string_cb callback)
{
    char result[256];
    snprintf(result, sizeof result, "{\"zimId\":\"zim-%d\",\"smileType\":\"%s\",\"smileFlag\":\"%s\",\"metaLength\":%d}",
             seed, smile_type ? smile_type : "", smile_flag ? smile_flag : "", meta ? (int)strlen(meta) : 0);
    callback(seed, result);
}
