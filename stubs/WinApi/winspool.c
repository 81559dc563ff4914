/* Stands in for winspool.drv (Windows print spooler) on Linux, for Narzedzia.PrintDirect.
 * A printer is a folder under $WINSPOOL_DIR (default /tmp/winspool); a RAW job's data is written to
 * NAME/.jobN.tmp and becomes NAME/jobN.prn when the document ends. Text comes from Mono as UTF-8
 * and is written in the ANSI code page of a Polish Windows (CP1250), one byte a character. */
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <iconv.h>
#include <limits.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

typedef struct { char dir[PATH_MAX]; char name[256]; FILE *job; char tmp[PATH_MAX]; char prn[PATH_MAX]; int strona; } drukarka;
typedef struct { uint16_t *pDocName, *pOutputFile, *pDataType; } DOC_INFO_1W;
typedef struct { char *pServerName, *pPrinterName, *pShareName, *pPortName, *pDriverName, *pComment, *pLocation;
    void *pDevMode; char *pSepFile, *pPrintProcessor, *pDatatype, *pParameters; void *pSecurityDescriptor;
    uint32_t Attributes, Priority, DefaultPriority, StartTime, UntilTime, Status, cJobs, AveragePPM; } PRINTER_INFO_2A;

static void utf16_na_utf8(const uint16_t *w, char *out, size_t n)
{
    size_t i = 0;
    for (; w && *w && i + 4 < n; w++) {
        uint32_t c = *w;
        if (c >= 0xD800 && c < 0xDC00 && w[1] >= 0xDC00 && w[1] < 0xE000) { c = 0x10000 + ((c - 0xD800) << 10) + (w[1] - 0xDC00); w++; }
        if (c < 0x80) out[i++] = c;
        else if (c < 0x800) { out[i++] = 0xC0 | c >> 6; out[i++] = 0x80 | (c & 63); }
        else if (c < 0x10000) { out[i++] = 0xE0 | c >> 12; out[i++] = 0x80 | (c >> 6 & 63); out[i++] = 0x80 | (c & 63); }
        else { out[i++] = 0xF0 | c >> 18; out[i++] = 0x80 | (c >> 12 & 63); out[i++] = 0x80 | (c >> 6 & 63); out[i++] = 0x80 | (c & 63); }
    }
    out[i] = 0;
}

int OpenPrinter(const uint16_t *pPrinterName, drukarka **phPrinter, void *pDefault)
{
    char nazwa[256]; struct stat st;
    const char *kat = getenv("WINSPOOL_DIR");
    utf16_na_utf8(pPrinterName, nazwa, sizeof nazwa);
    if (!nazwa[0] || strchr(nazwa, '/') || !strcmp(nazwa, "..") || !strcmp(nazwa, ".")) return 0;
    drukarka *d = calloc(1, sizeof *d);
    snprintf(d->dir, sizeof d->dir, "%s/%s", kat && *kat ? kat : "/tmp/winspool", nazwa);
    if (stat(d->dir, &st) != 0 || !S_ISDIR(st.st_mode)) { free(d); return 0; }
    strcpy(d->name, nazwa);
    *phPrinter = d;
    return 1;
}

int StartDocPrinter(drukarka *d, int Level, DOC_INFO_1W *pDocInfo)
{
    if (!d || d->job || Level != 1) return 0;
    for (int n = 1; n < 1000000; n++) {
        snprintf(d->prn, sizeof d->prn, "%s/job%d.prn", d->dir, n);
        snprintf(d->tmp, sizeof d->tmp, "%s/.job%d.tmp", d->dir, n);
        if (access(d->prn, F_OK) == 0) continue;
        int fd = open(d->tmp, O_WRONLY | O_CREAT | O_EXCL, 0644);
        if (fd < 0) { if (errno == EEXIST) continue; return 0; }
        d->job = fdopen(fd, "wb");
        return n;
    }
    return 0;
}

int StartPagePrinter(drukarka *d) { if (!d || !d->job) return 0; d->strona = 1; return 1; }
int EndPagePrinter(drukarka *d) { if (!d || !d->strona) return 0; d->strona = 0; return 1; }

int WritePrinter(drukarka *d, const char *pBuf, int cbBuf, int *pcWritten)
{
    *pcWritten = 0;
    if (!d || !d->job || !pBuf) return 0;
    iconv_t cd = iconv_open("CP1250", "UTF-8");
    if (cd == (iconv_t)-1) return 0;
    char *we = (char *)pBuf, *wy0 = malloc(strlen(pBuf) + 1), *wy = wy0;
    size_t nwe = strlen(pBuf), nwy = nwe;
    while (nwe > 0 && iconv(cd, &we, &nwe, &wy, &nwy) == (size_t)-1) {
        if (errno != EILSEQ && errno != EINVAL) break;
        *wy++ = '?'; nwy--;              /* a character the code page lacks */
        do { we++; nwe--; } while (nwe > 0 && (*we & 0xC0) == 0x80);
    }
    iconv_close(cd);
    size_t n = wy - wy0;
    if (n > (size_t)cbBuf) n = cbBuf;
    *pcWritten = fwrite(wy0, 1, n, d->job);
    free(wy0);
    return *pcWritten == (int)n;
}

int EndDocPrinter(drukarka *d)
{
    if (!d || !d->job) return 0;
    int ok = fclose(d->job) == 0 && rename(d->tmp, d->prn) == 0;
    d->job = NULL;
    return ok;
}

int ClosePrinter(drukarka *d)
{
    if (!d) return 0;
    if (d->job) { fclose(d->job); unlink(d->tmp); }
    free(d);
    return 1;
}

int GetPrinterA(drukarka *d, int Level, unsigned char *pPrinter, int cbBuf, int *pcbNeeded)
{
    if (!d || Level != 2) return 0;
    int potrzeba = sizeof(PRINTER_INFO_2A) + strlen(d->name) + strlen(d->dir) + 2 + 4;
    *pcbNeeded = potrzeba;
    if (!pPrinter || cbBuf < potrzeba) { errno = ENOSPC; return 0; }
    PRINTER_INFO_2A *pi = (PRINTER_INFO_2A *)pPrinter;
    memset(pi, 0, sizeof *pi);
    char *s = (char *)(pi + 1);
    pi->pPrinterName = strcpy(s, d->name); s += strlen(s) + 1;
    pi->pPortName = strcpy(s, d->dir); s += strlen(s) + 1;
    pi->pDatatype = strcpy(s, "RAW");
    DIR *k = opendir(d->dir); struct dirent *e;
    while (k && (e = readdir(k))) { size_t l = strlen(e->d_name); if (l > 4 && !strcmp(e->d_name + l - 4, ".prn")) pi->cJobs++; }
    if (k) closedir(k);
    if (d->job) pi->Status = 0x400;      /* PRINTER_STATUS_PRINTING */
    return 1;
}
