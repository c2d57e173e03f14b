/* Stand-in for the Windows print spooler (winspool.drv) and its printers, which these machines lack.
 * Only the functions RawPrinter imports. A printer is installed when a folder of its name exists
 * under the spool folder named by WINSPOOL_DIR (default /tmp/winspool); each document is written
 * there as a new numbered file (1.prn, 2.prn, ...) holding exactly the bytes written to it.
 * Mono loads it as libwinspool.Drv.so from LD_LIBRARY_PATH. */
#include <errno.h>
#include <fcntl.h>
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

typedef struct { char *pDocName; char *pOutputFile; char *pDatatype; } DOC_INFO_1A;
typedef struct { char dir[PATH_MAX]; int fd; } PRINTER;

int OpenPrinterA(const char *name, PRINTER **handle, void *defaults)
{
    const char *spool = getenv("WINSPOOL_DIR");
    struct stat st;
    PRINTER *p;
    (void)defaults;
    *handle = NULL;
    if (name == NULL || *name == '\0' || strchr(name, '/') != NULL) return 0;
    p = calloc(1, sizeof *p);
    snprintf(p->dir, sizeof p->dir, "%s/%s", spool ? spool : "/tmp/winspool", name);
    if (stat(p->dir, &st) != 0 || !S_ISDIR(st.st_mode)) { free(p); return 0; }
    p->fd = -1;
    *handle = p;
    return 1;
}

int StartDocPrinterA(PRINTER *p, unsigned level, DOC_INFO_1A *info)
{
    char path[PATH_MAX + 16];
    int n;
    if (p == NULL || level != 1 || info == NULL || info->pDatatype == NULL || strcmp(info->pDatatype, "RAW") != 0) return 0;
    for (n = 1; ; n++) {
        snprintf(path, sizeof path, "%s/%d.prn", p->dir, n);
        p->fd = open(path, O_WRONLY | O_CREAT | O_EXCL, 0644);
        if (p->fd >= 0) return n;
        if (errno != EEXIST) return 0;
    }
}

int StartPagePrinter(PRINTER *p) { return p != NULL && p->fd >= 0; }

int EndPagePrinter(PRINTER *p) { return p != NULL && p->fd >= 0; }

int WritePrinter(PRINTER *p, const void *buf, unsigned count, unsigned *written)
{
    ssize_t w = (p != NULL && p->fd >= 0) ? write(p->fd, buf, count) : -1;
    *written = w > 0 ? (unsigned)w : 0;
    return w == (ssize_t)count;
}

int EndDocPrinter(PRINTER *p)
{
    if (p == NULL || p->fd < 0) return 0;
    close(p->fd);
    p->fd = -1;
    return 1;
}

int ClosePrinter(PRINTER *p)
{
    if (p == NULL) return 0;
    if (p->fd >= 0) close(p->fd);
    free(p);
    return 1;
}
