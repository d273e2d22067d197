/* Stand-in for Windows device setup (setupapi.dll and cfgmgr32.dll) under Mono.
 * Serves the device list from the text file named by SETUPAPI_DEVICES (default ./devices.txt),
 * one device per line: "<class guid> <hardware id> <problem number> <enabled 1|0>", '#' starts a
 * comment. A device's devnode is its line number among the devices (1, 2, ...); 0 is the root.
 * Disabling, enabling and removing a device write its new state back to the file; a removed device
 * keeps its line, with a fifth field 1, until a state change to enabled installs it again.
 * Errors are reported through errno, which Mono hands on as the last Win32 error. */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAXDEV 256
#define ERROR_INVALID_DATA 13
#define ERROR_INVALID_PARAMETER 87
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_NO_CLASSINSTALL_PARAMS ((int)0xE0000215)
#define CR_SUCCESS 0
#define CR_NO_SUCH_DEVNODE 0x0D
#define DN_STARTED 0x00000008
#define DN_HAS_PROBLEM 0x00000400
#define CM_PROB_DISABLED 22
#define DICS_ENABLE 1
#define DICS_DISABLE 2
#define DICS_PROPCHANGE 3

typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } guid_t;
typedef struct { uint32_t cbSize; guid_t classGuid; uint32_t devInst; void *reserved; } devinfo_t;
typedef struct { uint32_t cbSize, installFunction, stateChange, scope, hwProfile; } propchange_t;
typedef struct { char cls[64]; char hwid[256]; int problem; int enabled; int removed; } device_t;
typedef struct { guid_t filter; int all; uint32_t pending; } devset_t;

static device_t devices[MAXDEV];
static int ndevices;

static const char *list_path(void)
{
    const char *p = getenv("SETUPAPI_DEVICES");
    return (p && *p) ? p : "devices.txt";
}

static void load(void)
{
    FILE *f = fopen(list_path(), "r");
    char line[512];
    ndevices = 0;
    if (!f) return;
    while (ndevices < MAXDEV && fgets(line, sizeof line, f)) {
        device_t *d = &devices[ndevices];
        if (line[0] == '#') continue;
        memset(d, 0, sizeof *d);
        if (sscanf(line, "%63s %255s %d %d %d", d->cls, d->hwid, &d->problem, &d->enabled, &d->removed) >= 4) ndevices++;
    }
    fclose(f);
}

static void save(void)
{
    FILE *f = fopen(list_path(), "w");
    if (!f) return;
    for (int i = 0; i < ndevices; i++)
        fprintf(f, devices[i].removed ? "%s %s %d %d 1\n" : "%s %s %d %d\n",
                devices[i].cls, devices[i].hwid, devices[i].problem, devices[i].enabled);
    fclose(f);
}

static int parse_guid(const char *s, guid_t *g)
{
    unsigned int b[8], d2, d3;
    if (*s == '{') s++;
    if (sscanf(s, "%8x-%4x-%4x-%2x%2x-%2x%2x%2x%2x%2x%2x", &g->d1, &d2, &d3,
               &b[0], &b[1], &b[2], &b[3], &b[4], &b[5], &b[6], &b[7]) != 11) return 0;
    g->d2 = (uint16_t)d2;
    g->d3 = (uint16_t)d3;
    for (int i = 0; i < 8; i++) g->d4[i] = (uint8_t)b[i];
    return 1;
}

static device_t *entry(uint32_t devinst)
{
    load();
    return devinst >= 1 && (int)devinst <= ndevices ? &devices[devinst - 1] : NULL;
}

/* A device that is present (not removed). */
static device_t *node(uint32_t devinst)
{
    device_t *d = entry(devinst);
    return d && !d->removed ? d : NULL;
}

static int set_state(uint32_t devinst, int enabled)
{
    device_t *d = node(devinst);
    if (!d) return CR_NO_SUCH_DEVNODE;
    d->enabled = enabled;
    if (enabled) d->problem = 0;
    save();
    return CR_SUCCESS;
}

void *SetupDiGetClassDevsW(const guid_t *classGuid, const uint16_t *enumerator, void *parent, uint32_t flags)
{
    devset_t *set = calloc(1, sizeof *set);
    if (classGuid) set->filter = *classGuid;
    set->all = (flags & 0x4) != 0 || !classGuid;
    errno = 0;
    return set;
}

/* Enumerates the devices of the set's class (all classes with DIGCF_ALLCLASSES). */
int SetupDiEnumDeviceInfo(devset_t *set, uint32_t index, devinfo_t *info)
{
    guid_t g;
    load();
    for (int i = 0; set && i < ndevices; i++) {
        if (devices[i].removed || !parse_guid(devices[i].cls, &g)) continue;
        if (!set->all && memcmp(&g, &set->filter, sizeof g) != 0) continue;
        if (index-- == 0) {
            info->cbSize = sizeof *info;
            info->classGuid = g;
            info->devInst = (uint32_t)i + 1;
            info->reserved = NULL;
            errno = 0;
            return 1;
        }
    }
    errno = ERROR_NO_MORE_ITEMS;
    return 0;
}

/* Serves SPDRP_HARDWAREID (1) as a UTF-16 multi-string; other properties give ERROR_INVALID_DATA. */
int SetupDiGetDeviceRegistryPropertyW(devset_t *set, const devinfo_t *info, uint32_t property, uint32_t *regType,
                                      uint8_t *buffer, uint32_t size, uint32_t *required)
{
    device_t *d = node(info->devInst);
    if (!d || property != 1) { errno = ERROR_INVALID_DATA; return 0; }
    uint32_t len = (uint32_t)strlen(d->hwid), need = (len + 2) * 2;
    if (regType) *regType = 7; /* REG_MULTI_SZ */
    if (required) *required = need;
    for (uint32_t i = 0; buffer && i < need && i + 1 < size; i += 2) {
        buffer[i] = i / 2 < len ? (uint8_t)d->hwid[i / 2] : 0;
        buffer[i + 1] = 0;
    }
    errno = 0;
    return 1;
}

int SetupDiSetClassInstallParams(devset_t *set, const devinfo_t *info, const propchange_t *params, uint32_t size)
{
    if (!set || !params) { errno = ERROR_INVALID_PARAMETER; return 0; }
    set->pending = params->stateChange;
    errno = 0;
    return 1;
}

/* Applies the state change given by SetupDiSetClassInstallParams to the device; fails when none was given. */
int SetupDiChangeState(devset_t *set, const devinfo_t *info)
{
    if (!set || !set->pending) { errno = ERROR_NO_CLASSINSTALL_PARAMS; return 0; }
    device_t *d = entry(info->devInst);
    if (d && d->removed && set->pending == DICS_ENABLE) { d->removed = 0; save(); }
    if (set_state(info->devInst, set->pending != DICS_DISABLE) != CR_SUCCESS) { errno = ERROR_INVALID_PARAMETER; return 0; }
    errno = 0;
    return 1;
}

int SetupDiRemoveDevice(devset_t *set, const devinfo_t *info)
{
    device_t *d = node(info->devInst);
    if (!d) { errno = ERROR_INVALID_PARAMETER; return 0; }
    d->removed = 1;
    save();
    errno = 0;
    return 1;
}

int SetupDiDestroyDeviceInfoList(devset_t *set)
{
    free(set);
    errno = 0;
    return 1;
}

int CM_Get_DevNode_Status(int *status, int *problem, uint32_t devinst, int flags)
{
    device_t *d = node(devinst);
    if (!d) return CR_NO_SUCH_DEVNODE;
    *problem = d->enabled ? d->problem : CM_PROB_DISABLED;
    *status = *problem ? DN_HAS_PROBLEM : DN_STARTED;
    return CR_SUCCESS;
}

/* A null device id locates the root (0); otherwise the device whose hardware id starts with it. */
uint32_t CM_Locate_DevNode(uint32_t *devinst, const char *id, uint32_t flags)
{
    if (!id || !*id) { *devinst = 0; return CR_SUCCESS; }
    load();
    for (int i = 0; i < ndevices; i++)
        if (strncasecmp(devices[i].hwid, id, strlen(id)) == 0) { *devinst = (uint32_t)i + 1; return CR_SUCCESS; }
    return CR_NO_SUCH_DEVNODE;
}

uint32_t CM_Reenumerate_DevNode(uint32_t devinst, uint32_t flags)
{
    return devinst == 0 || node(devinst) ? CR_SUCCESS : CR_NO_SUCH_DEVNODE;
}

int CM_Disable_DevNode(uint32_t devinst, uint32_t flags) { return set_state(devinst, 0); }

int CM_Enable_DevNode(uint32_t devinst, uint32_t flags) { return set_state(devinst, 1); }
