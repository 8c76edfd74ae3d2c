/*
 * Stand-in for the vendor print libraries ZMPrnSaleDLL.dll and ZMPrnSaleBillDLL.dll (Windows/Delphi,
 * not available here), which SeviceLayer.InterfaceService.DelphiCallDll calls. It implements the
 * entry points the code reaches: LoadDataAndLabelPrint, LoadDataAndElecLabelPrint,
 * LoadDataAndSaleLabelPrint (label from the key=value file the caller writes) and PrintSaleBill
 * (receipt from the item file the caller writes). The job is the report name, the product id and the
 * file's text, sent to the named printer with `lp -d <printer>` (CUPS), or, when the environment
 * variable ZMPRN_SPOOL names a folder, written there as one file per job.
 * Mono passes the strings as UTF-8; the header lines are converted to GB2312, the code page of the
 * data files the callers write, so a job is one code page.
 * Returns 1 when the job was handed over, 0 when the data file cannot be read or printing fails.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include <iconv.h>

static void to_unix_path(char *dst, size_t size, const char *src)
{
    size_t i;
    for (i = 0; src && src[i] && i + 1 < size; i++)
        dst[i] = src[i] == '\\' ? '/' : src[i];
    dst[i] = 0;
}

static char *read_file(const char *win_path, long *len)
{
    char path[4096];
    FILE *f;
    char *buf;
    to_unix_path(path, sizeof path, win_path);
    f = fopen(path, "rb");
    if (!f)
        return NULL;
    fseek(f, 0, SEEK_END);
    *len = ftell(f);
    fseek(f, 0, SEEK_SET);
    buf = malloc(*len + 1);
    if (buf && fread(buf, 1, *len, f) != (size_t)*len) {
        free(buf);
        buf = NULL;
    }
    fclose(f);
    return buf;
}

/* UTF-8 -> GB2312 in place (text that does not convert stays as it was) */
static void header_to_gb2312(char *header, size_t size)
{
    char out[4096];
    char *in = header, *o = out;
    size_t inleft = strlen(header), outleft = sizeof out - 1;
    iconv_t cd = iconv_open("GB2312", "UTF-8");
    if (cd == (iconv_t)-1)
        return;
    if (iconv(cd, &in, &inleft, &o, &outleft) != (size_t)-1 && (size_t)(o - out) < size) {
        *o = 0;
        strcpy(header, out);
    }
    iconv_close(cd);
}

static int submit(const char *printer, const char *header, const char *body, long len)
{
    const char *spool = getenv("ZMPRN_SPOOL");
    FILE *out;
    int ok;
    if (spool && *spool) {
        char name[4096];
        static int seq;
        snprintf(name, sizeof name, "%s/%ld-%d-%d.job", spool, (long)time(NULL), (int)getpid(), ++seq);
        out = fopen(name, "wb");
        if (!out)
            return 0;
        fprintf(out, "printer=%s\n%s", printer ? printer : "", header);
        ok = fwrite(body, 1, len, out) == (size_t)len;
        return fclose(out) == 0 && ok;
    } else {
        char cmd[1024];
        const char *p;
        for (p = printer; p && *p; p++)
            if (*p == '\'')
                return 0;
        if (printer && *printer)
            snprintf(cmd, sizeof cmd, "lp -s -d '%s'", printer);
        else
            snprintf(cmd, sizeof cmd, "lp -s");
        out = popen(cmd, "w");
        if (!out)
            return 0;
        fputs(header, out);
        ok = fwrite(body, 1, len, out) == (size_t)len;
        return pclose(out) == 0 && ok;
    }
}

static int label_print(const char *kind, const char *printer, const char *rep, const char *product_id,
                       const char *label_sign, const char *shijin, const char *data_file)
{
    char header[2048];
    long len = 0;
    char *body = read_file(data_file, &len);
    int ok;
    if (!body)
        return 0;
    snprintf(header, sizeof header, "job=%s\nreport=%s\nlabel=%s\nproductid=%s\nshijin=%s\n", kind,
             rep ? rep : "", label_sign ? label_sign : "", product_id ? product_id : "", shijin ? shijin : "");
    header_to_gb2312(header, sizeof header);
    ok = submit(printer, header, body, len);
    free(body);
    return ok;
}

int LoadDataAndLabelPrint(const char *db, const char *printer, const char *rep, const char *product_id,
                          const char *label_sign, const char *shijin, const char *data_file, const char *app_path)
{
    return label_print("label", printer, rep, product_id, label_sign, shijin, data_file);
}

int LoadDataAndElecLabelPrint(const char *db, const char *printer, const char *rep, const char *product_id,
                              const char *label_sign, const char *shijin, const char *data_file, const char *app_path)
{
    return label_print("eleclabel", printer, rep, product_id, label_sign, shijin, data_file);
}

int LoadDataAndSaleLabelPrint(const char *db, const char *printer, const char *rep, const char *product_id,
                              const char *label_sign, const char *shijin, const char *data_file, const char *app_path)
{
    return label_print("salelabel", printer, rep, product_id, label_sign, shijin, data_file);
}

int PrintSaleBill(const char *item_file, const char *printer, const char *rep, int bill_type)
{
    char header[2048];
    long len = 0;
    char *body = read_file(item_file, &len);
    int ok;
    if (!body)
        return 0;
    snprintf(header, sizeof header, "job=salebill\nreport=%s\nbilltype=%d\n", rep ? rep : "", bill_type);
    header_to_gb2312(header, sizeof header);
    ok = submit(printer, header, body, len);
    free(body);
    return ok;
}
