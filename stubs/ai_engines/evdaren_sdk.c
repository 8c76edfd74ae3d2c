/* Stand-in for the YouTu recognition SDK evdaren_sdk_x86.dll (cdecl) that 008 YOYOAISerivce P/Invokes;
 * build.sh builds it as libevdaren_sdk_x86.so next to ComBusinessLayer.dll and the tests.
 * Codes: 1 success (Init again is a success too), 1001 parameter error, 1002 nothing to do, 1005 not activated,
 * 1006 activation refused, 1023 not initialised. Activation accepts only the key in EVDAREN_STUB_KEY and is
 * kept in the file EVDAREN_STUB_STATE (read at the first Init after load or UnInit).
 * The SDK version it reports is EVDAREN_STUB_VERSION (default 1.9.5.0: Active returns an int code).
 * PLUs come from SyncPluByPath/SyncPluByData ("name,code,0,1" lines); AIMark keeps (plu, weight) samples;
 * AIMatching answers the synced PLUs whose samples are nearest the weight (within 15 % or 10 g), nearest first.
 * CorrectStudyData adds samples at the weight of the last matching for the codes given. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { char *plu_code; char *plu_name; } PluItem;
typedef struct { int code; char *err_msg; int plu_total; PluItem *plu_list; } AIMatchingOutput;
typedef struct { int code; int is_demo; char *err_msg, *sn, *cd_key, *shop_code, *shop_name, *shop_contact, *shop_contact_phone; } SdkInfoOutput;
typedef struct { int code; char *err_msg, *sdk_version, *camera_version, *machine_version, *matching_version, *identify_version; } SdkVersionOutput;

#define MAX_PLU 2000
#define MAX_SAMPLE 20000
static char plu_code[MAX_PLU][64], plu_name[MAX_PLU][128];
static int plu_count;
static struct { int plu; int weight; } samples[MAX_SAMPLE];
static int sample_count, initialised, last_weight = -1;
static char cd_key[128], shop_name[256], shop_contact[128], shop_phone[64];
static char empty[] = "", ok_msg[] = "success", sn[] = "EVD-STANDIN-0001", shop_code[] = "S0001";
static AIMatchingOutput match_out;
static PluItem match_items[16];
static SdkInfoOutput info_out;
static SdkVersionOutput version_out;

static void copy(char *dst, size_t n, const char *src) { snprintf(dst, n, "%s", src ? src : ""); }

static int find_plu(const char *code)
{
    for (int i = 0; code && i < plu_count; i++)
        if (strcmp(plu_code[i], code) == 0) return i;
    return -1;
}

/* The activation is kept in the file EVDAREN_STUB_STATE (4 lines: key, shop, contact, phone), read at Init. */
static void load_state(void)
{
    const char *path = getenv("EVDAREN_STUB_STATE");
    char *fields[4] = { cd_key, shop_name, shop_contact, shop_phone };
    size_t sizes[4] = { sizeof cd_key, sizeof shop_name, sizeof shop_contact, sizeof shop_phone };
    FILE *f = path && *path ? fopen(path, "r") : NULL;
    for (int i = 0; i < 4; i++) {
        fields[i][0] = 0;
        if (f && fgets(fields[i], (int)sizes[i], f)) fields[i][strcspn(fields[i], "\r\n")] = 0;
    }
    if (f) fclose(f);
}

static void save_state(void)
{
    const char *path = getenv("EVDAREN_STUB_STATE");
    FILE *f = path && *path ? fopen(path, "w") : NULL;
    if (!f) return;
    fprintf(f, "%s\n%s\n%s\n%s\n", cd_key, shop_name, shop_contact, shop_phone);
    fclose(f);
}

int Init(int devActiveType, const char *vendorKey, const char *vendorCode)
{
    (void)devActiveType;
    if (!vendorKey || !*vendorKey || !vendorCode || !*vendorCode) return 1001;
    if (!initialised) load_state();
    initialised = 1;
    return 1;
}

void UnInit(void) { initialised = 0; }

int InitWebServer(void) { return initialised ? 1 : 1023; }

long Active(int branch, const char *key, const char *name, const char *contact, const char *phone)
{
    const char *accept = getenv("EVDAREN_STUB_KEY");
    (void)branch;
    if (!initialised) return 1023;
    if (!key || !*key) return 1001;
    if (!accept || strcmp(accept, key) != 0) return 1006;
    copy(cd_key, sizeof cd_key, key);
    copy(shop_name, sizeof shop_name, name);
    copy(shop_contact, sizeof shop_contact, contact);
    copy(shop_phone, sizeof shop_phone, phone);
    save_state();
    return 1;
}

int EditShop(const char *name, const char *contact, const char *phone)
{
    if (!*cd_key) return 1005;
    copy(shop_name, sizeof shop_name, name);
    copy(shop_contact, sizeof shop_contact, contact);
    copy(shop_phone, sizeof shop_phone, phone);
    return 1;
}

SdkInfoOutput *GetInfo(void)
{
    info_out.code = initialised ? 1 : 1023;
    info_out.is_demo = sample_count == 0;
    info_out.err_msg = initialised ? ok_msg : empty;
    info_out.sn = sn;
    info_out.cd_key = cd_key;
    info_out.shop_code = *cd_key ? shop_code : empty;
    info_out.shop_name = shop_name;
    info_out.shop_contact = shop_contact;
    info_out.shop_contact_phone = shop_phone;
    return &info_out;
}

SdkVersionOutput *GetSdkVersion(void)
{
    static char version[32];
    const char *v = getenv("EVDAREN_STUB_VERSION");
    copy(version, sizeof version, v && *v ? v : "1.9.5.0");
    version_out.code = initialised ? 1 : 1023;
    version_out.err_msg = initialised ? ok_msg : empty;
    version_out.sdk_version = version;
    version_out.camera_version = "cam-1.0";
    version_out.machine_version = "standin";
    version_out.matching_version = "m-2024.1";
    version_out.identify_version = "id-1.0";
    return &version_out;
}

static int sync_lines(const char *text)
{
    char line[512];
    const char *p = text;
    while (p && *p) {
        const char *end = strchr(p, '\n');
        size_t len = end ? (size_t)(end - p) : strlen(p);
        if (len >= sizeof line) len = sizeof line - 1;
        memcpy(line, p, len);
        line[len] = 0;
        char *comma = strchr(line, ',');
        if (comma) {
            *comma = 0;
            char *code = comma + 1, *rest = strchr(code, ',');
            if (rest) *rest = 0;
            int i = find_plu(code);
            if (i < 0 && plu_count < MAX_PLU) i = plu_count++;
            if (i >= 0) { copy(plu_code[i], sizeof plu_code[i], code); copy(plu_name[i], sizeof plu_name[i], line); }
        }
        p = end ? end + 1 : NULL;
    }
    return 1;
}

int SyncPluByData(const char *data)
{
    if (!initialised) return 1023;
    return data ? sync_lines(data) : 1001;
}

int SyncPluByPath(const char *path)
{
    if (!initialised) return 1023;
    FILE *f = path ? fopen(path, "rb") : NULL;
    if (!f) return 1018;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *buf = malloc(n + 1);
    size_t got = fread(buf, 1, n, f);
    buf[got] = 0;
    fclose(f);
    int r = sync_lines(buf);
    free(buf);
    return r;
}

static int add_sample(int plu, int weight)
{
    if (plu < 0 || weight <= 0 || sample_count >= MAX_SAMPLE) return 1001;
    samples[sample_count].plu = plu;
    samples[sample_count].weight = weight;
    sample_count++;
    return 1;
}

int AIMark(const char *code, int markType, int weight, int price, const char *deviceNo, const char *barCode, const char *operatorName)
{
    (void)markType; (void)price; (void)deviceNo; (void)barCode; (void)operatorName;
    if (!initialised) return 1023;
    if (!*cd_key) return 1005;
    return add_sample(find_plu(code), weight);
}

AIMatchingOutput *AIMatching(int maxNum, int weight, int forcibly, int stable)
{
    int best[MAX_PLU];
    (void)stable;
    memset(&match_out, 0, sizeof match_out);
    match_out.err_msg = empty;
    if (!initialised) { match_out.code = 1023; return &match_out; }
    if (!*cd_key) { match_out.code = 1005; return &match_out; }
    match_out.code = 1;
    match_out.err_msg = ok_msg;
    match_out.plu_list = match_items;
    if (weight <= 0 && !forcibly) return &match_out;
    last_weight = weight;
    for (int i = 0; i < plu_count; i++) best[i] = -1;
    int tol = weight * 15 / 100 > 10 ? weight * 15 / 100 : 10;
    for (int s = 0; s < sample_count; s++) {
        int d = abs(samples[s].weight - weight);
        if (d <= tol && (best[samples[s].plu] < 0 || d < best[samples[s].plu])) best[samples[s].plu] = d;
    }
    if (maxNum > 16) maxNum = 16;
    while (match_out.plu_total < maxNum) {
        int pick = -1;
        for (int i = 0; i < plu_count; i++)
            if (best[i] >= 0 && (pick < 0 || best[i] < best[pick])) pick = i;
        if (pick < 0) break;
        match_items[match_out.plu_total].plu_code = plu_code[pick];
        match_items[match_out.plu_total].plu_name = plu_name[pick];
        match_out.plu_total++;
        best[pick] = -1;
    }
    return &match_out;
}

int ResetDemo(void)
{
    if (!initialised) return 1023;
    sample_count = 0;
    return 1;
}

int CorrectStudyData(int size, const char **codes)
{
    if (!initialised) return 1023;
    if (size <= 0 || !codes) return 1001;
    if (last_weight <= 0) return 1002;
    for (int i = 0; i < size; i++)
        if (add_sample(find_plu(codes[i]), last_weight) != 1) return 1001;
    return 1;
}
