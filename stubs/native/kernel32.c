/* Stand-in for the kernel32.dll dynamic-loading calls (LoadLibrary, GetProcAddress, FreeLibrary)
 * under Mono: a Windows library name such as "ryzen.dll" is opened as libryzen.so from the folder
 * that holds this library, then by the usual search. GetPrivateProfileString (A: UTF-8, W: UTF-16)
 * reads a key of a section of a UTF-8 INI file, case-blind, or hands back the default.
 * The ACPI notification device \\?\ACPI#CLV0001#1#{86994c74-...} (CreateFile, CreateEvent, DeviceIoControl with
 * IOCTL_ACPIBIOS_WAIT_EVENT and IOCTL_ACPIBIOS_GET_NOTIFY_VALUE, WaitForSingleObject, ResetEvent, CloseHandle)
 * hands out the notify values of the text file named by ACPI_NOTIFY (default ./acpi_notify.txt), one a line:
 * WaitForSingleObject returns when a line not yet handed out is there (or fails when a signal interrupts it),
 * GET_NOTIFY_VALUE hands out that line. */
#define _GNU_SOURCE
#include <ctype.h>
#include <dlfcn.h>
#include <stdio.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

void *LoadLibrary(const char *name)
{
    char base[256], path[1024];
    Dl_info self;
    size_t n = 0;
    const char *slash = strrchr(name, '\\');
    for (const char *p = slash ? slash + 1 : name; *p && *p != '.' && n < sizeof base - 1; p++)
        base[n++] = (char)tolower((unsigned char)*p);
    base[n] = 0;
    if (dladdr((void *)LoadLibrary, &self) && self.dli_fname) {
        const char *dir = strrchr(self.dli_fname, '/');
        snprintf(path, sizeof path, "%.*s/lib%s.so", dir ? (int)(dir - self.dli_fname) : 1,
                 dir ? self.dli_fname : ".", base);
        void *h = dlopen(path, RTLD_NOW);
        if (h) return h;
    }
    snprintf(path, sizeof path, "lib%s.so", base);
    return dlopen(path, RTLD_NOW);
}

void *GetProcAddress(void *module, const char *name)
{
    return module ? dlsym(module, name) : NULL;
}

int FreeLibrary(void *module)
{
    return module && dlclose(module) == 0;
}

static int ini_lookup(const char *section, const char *key, const char *path, char *out, size_t size)
{
    char file[1024], line[1024], current[256] = "";
    size_t i;
    for (i = 0; path[i] && i < sizeof file - 1; i++)
        file[i] = path[i] == '\\' ? '/' : path[i];
    file[i] = 0;
    FILE *f = fopen(file, "r");
    if (!f) return 0;
    int found = 0;
    while (!found && fgets(line, sizeof line, f)) {
        char *p = line + strspn(line, " \t\xEF\xBB\xBF"), *end = p + strcspn(p, "\r\n");
        *end = 0;
        if (*p == '[') {
            char *close = strchr(p, ']');
            if (close) { *close = 0; snprintf(current, sizeof current, "%s", p + 1); }
            continue;
        }
        char *eq = strchr(p, '=');
        if (!eq || strcasecmp(current, section)) continue;
        char *k = eq;
        while (k > p && (k[-1] == ' ' || k[-1] == '\t')) k--;
        if ((size_t)(k - p) != strlen(key) || strncasecmp(p, key, k - p)) continue;
        char *v = eq + 1 + strspn(eq + 1, " \t");
        while (end > v && (end[-1] == ' ' || end[-1] == '\t')) *--end = 0;
        snprintf(out, size, "%s", v);
        found = 1;
    }
    fclose(f);
    return found;
}

int GetPrivateProfileStringA(const char *section, const char *key, const char *def, char *ret, int size, const char *path)
{
    if (size <= 0) return 0;
    if (!ini_lookup(section, key, path, ret, (size_t)size))
        snprintf(ret, (size_t)size, "%s", def ? def : "");
    return (int)strlen(ret);
}

static void to_utf8(const uint16_t *w, char *out, size_t size)
{
    size_t n = 0;
    for (; w && *w && n + 4 < size; w++) {
        uint32_t c = *w;
        if (c >= 0xD800 && c < 0xDC00 && w[1] >= 0xDC00 && w[1] < 0xE000) c = 0x10000 + ((c - 0xD800) << 10) + (*++w - 0xDC00);
        if (c < 0x80) out[n++] = (char)c;
        else if (c < 0x800) { out[n++] = (char)(0xC0 | c >> 6); out[n++] = (char)(0x80 | (c & 0x3F)); }
        else if (c < 0x10000) { out[n++] = (char)(0xE0 | c >> 12); out[n++] = (char)(0x80 | (c >> 6 & 0x3F)); out[n++] = (char)(0x80 | (c & 0x3F)); }
        else { out[n++] = (char)(0xF0 | c >> 18); out[n++] = (char)(0x80 | (c >> 12 & 0x3F)); out[n++] = (char)(0x80 | (c >> 6 & 0x3F)); out[n++] = (char)(0x80 | (c & 0x3F)); }
    }
    out[n] = 0;
}

int GetPrivateProfileStringW(const uint16_t *section, const uint16_t *key, const uint16_t *def, uint16_t *ret, int size, const uint16_t *path)
{
    char s[256], k[256], d[1024], p[1024], v[1024];
    const unsigned char *u = (const unsigned char *)v;
    int n = 0;
    if (size <= 0) return 0;
    to_utf8(section, s, sizeof s); to_utf8(key, k, sizeof k); to_utf8(def, d, sizeof d); to_utf8(path, p, sizeof p);
    GetPrivateProfileStringA(s, k, d, v, sizeof v, p);
    while (*u && n < size - 2) {
        uint32_t c = *u++;
        if (c >= 0xF0) { c = (c & 7) << 18; c |= (*u++ & 0x3F) << 12; c |= (*u++ & 0x3F) << 6; c |= *u++ & 0x3F; }
        else if (c >= 0xE0) { c = (c & 15) << 12; c |= (*u++ & 0x3F) << 6; c |= *u++ & 0x3F; }
        else if (c >= 0xC0) { c = (c & 31) << 6; c |= *u++ & 0x3F; }
        if (c >= 0x10000) { ret[n++] = (uint16_t)(0xD800 + ((c - 0x10000) >> 10)); ret[n++] = (uint16_t)(0xDC00 + ((c - 0x10000) & 0x3FF)); }
        else ret[n++] = (uint16_t)c;
    }
    ret[n] = 0;
    return n;
}

#define IOCTL_ACPIBIOS_WAIT_EVENT 0x00322404
#define IOCTL_ACPIBIOS_GET_NOTIFY_VALUE 0x00322408
#define ACPI_DEVICE "\\\\?\\ACPI#CLV0001#1#{86994c74-ad43-4812-b7e7-0c420b5c5fd7}"

typedef struct handle { struct handle *device; int handed, signaled; } handle;

/* The notify values not yet handed out: reads line `index` (counting non-empty lines) into *value. */
static int notify_line(int index, long long *value)
{
    const char *path = getenv("ACPI_NOTIFY");
    char line[256];
    FILE *f = fopen(path && *path ? path : "acpi_notify.txt", "r");
    int n = 0, found = 0;
    if (!f) return 0;
    while (!found && fgets(line, sizeof line, f)) {
        char *p = line + strspn(line, " \t");
        if (*p == '\r' || *p == '\n' || !*p) continue;
        if (n++ == index) { *value = strtoll(p, NULL, strncasecmp(p, "0x", 2) ? 10 : 16); found = 1; }
    }
    fclose(f);
    return found;
}

void *CreateFile(const char *name, unsigned access, unsigned share, void *security, unsigned mode, unsigned options, void *tmpl)
{
    return strcasecmp(name, ACPI_DEVICE) ? (void *)-1 : calloc(1, sizeof(handle));
}

void *CreateEvent(void *security, int manual, int initial, const char *name)
{
    handle *e = calloc(1, sizeof(handle));
    e->signaled = initial;
    return e;
}

int DeviceIoControl(handle *h, unsigned code, void *in, int in_size, void *out, unsigned out_size, unsigned *returned, void *overlapped)
{
    long long value;
    if (code == IOCTL_ACPIBIOS_WAIT_EVENT && in) {
        (*(handle **)in)->device = h;
        return 1;
    }
    if (code == IOCTL_ACPIBIOS_GET_NOTIFY_VALUE && out && out_size >= 8 && notify_line(h->handed, &value)) {
        h->handed++;
        memcpy(out, &value, 8);
        if (returned) *returned = 8;
        return 1;
    }
    return 0;
}

unsigned WaitForSingleObject(handle *e, unsigned ms)
{
    long long value;
    for (unsigned waited = 0;; waited += 10) {
        if (e->device && notify_line(e->device->handed, &value)) e->signaled = 1;
        if (e->signaled) return 0;
        if (ms != 0xFFFFFFFF && waited >= ms) return 0x102;
        if (usleep(10000) != 0) return 0xFFFFFFFF; /* interrupted, e.g. by the runtime ending the thread */
    }
}

int ResetEvent(handle *e)
{
    e->signaled = 0;
    return 1;
}

void CloseHandle(handle *h)
{
    if (h != (void *)-1) free(h);
}
