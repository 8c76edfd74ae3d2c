/* 电子秤厂商驱动库 stand-in 的公用部分：日志与重量来源。
 * 日志：环境变量 ELEC_STUB_LOG 指定的文件（默认当前目录 elec_stub.log），每次调用追加一行。
 * 重量：环境变量 ELEC_STUB_WEIGHT（如 "1.250"），没有设时为 "0.000"。 */
#ifndef STUB_COMMON_H
#define STUB_COMMON_H
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdarg.h>
#include <sys/stat.h>

static void stub_log(const char *fmt, ...)
{
    const char *path = getenv("ELEC_STUB_LOG");
    FILE *f = fopen(path && *path ? path : "elec_stub.log", "a");
    if (!f) return;
    va_list ap;
    va_start(ap, fmt);
    vfprintf(f, fmt, ap);
    va_end(ap);
    fputc('\n', f);
    fclose(f);
}

static const char *stub_weight(void)
{
    const char *w = getenv("ELEC_STUB_WEIGHT");
    return (w && *w) ? w : "0.000";
}

/* 文件存在时返回行数（至少 1），不存在返回 -1 */
static int stub_count_lines(const char *path)
{
    FILE *f = path ? fopen(path, "rb") : NULL;
    if (!f) return -1;
    int c, lines = 0, last = '\n';
    while ((c = fgetc(f)) != EOF) { if (c == '\n') lines++; last = c; }
    if (last != '\n') lines++;
    fclose(f);
    return lines > 0 ? lines : 1;
}

/* 网口秤是否在线：ELEC_STUB_SCALES（逗号分隔的IP）设了时只有其中的IP在线，没设时都在线 */
static int stub_scale_online(const char *ip)
{
    const char *list = getenv("ELEC_STUB_SCALES");
    if (!ip || !*ip) return 0;
    if (!list || !*list) return 1;
    size_t n = strlen(ip);
    const char *p = list;
    while ((p = strstr(p, ip)) != NULL) {
        if ((p == list || p[-1] == ',') && (p[n] == 0 || p[n] == ',')) return 1;
        p += n;
    }
    return 0;
}
#endif
