/* Stand-in for the AMD library ryzen.dll that garnelia_AMD_dll loads by LoadLibrary/GetProcAddress.
 * Each exported function records the value it is given as a line "<name> <values>" in the file named
 * by RYZEN_STATE (default ./ryzen.state); the getters read back the last value recorded for their
 * limit (the fused limits are those last set), 0 when none was. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static const char *state_path(void)
{
    const char *p = getenv("RYZEN_STATE");
    return (p && *p) ? p : "ryzen.state";
}

static int record(const char *name, const char *fmt, double a, double b, double c)
{
    FILE *f = fopen(state_path(), "a");
    if (!f) return -1;
    fprintf(f, "%s ", name);
    fprintf(f, fmt, a, b, c);
    fputc('\n', f);
    fclose(f);
    return 0;
}

static int last(const char *name, unsigned int *data)
{
    FILE *f = fopen(state_path(), "r");
    char line[256], key[64];
    double v;
    *data = 0;
    if (!f) return 0;
    while (fgets(line, sizeof line, f))
        if (sscanf(line, "%63s %lf", key, &v) == 2 && strcmp(key, name) == 0) *data = (unsigned int)v;
    fclose(f);
    return 0;
}

int SetPowerConsumption(unsigned int ppt, unsigned int tdc, unsigned int edc)
{
    record("SetPPTLimit", "%.0f", ppt, 0, 0);
    record("SetTDCLimit", "%.0f", tdc, 0, 0);
    return record("SetEDCLimit", "%.0f", edc, 0, 0);
}
int SetPPTLimit(unsigned int data) { return record("SetPPTLimit", "%.0f", data, 0, 0); }
int SetTDCLimit(unsigned int data) { return record("SetTDCLimit", "%.0f", data, 0, 0); }
int SetEDCLimit(unsigned int data) { return record("SetEDCLimit", "%.0f", data, 0, 0); }
int GetBaseFamily(unsigned int *data) { return last("SetBaseFamily", data); }
int GetFusedPPTLimit(unsigned int *data) { return last("SetPPTLimit", data); }
int GetFusedTDCLimit(unsigned int *data) { return last("SetTDCLimit", data); }
int GetFusedEDCLimit(unsigned int *data) { return last("SetEDCLimit", data); }
int SetOverclockFreqAllCores(unsigned int data) { return record("SetOverclockFreqAllCores", "%.0f", data, 0, 0); }
int SetOverclockCPUVoltage(float data) { return record("SetOverclockCPUVoltage", "%g", data, 0, 0); }
int DisableOverclocking(unsigned int data) { return record("DisableOverclocking", "%.0f", data, 0, 0); }
int SetMemCtrlTrfc(unsigned int data) { return record("SetMemCtrlTrfc", "%.0f", data, 0, 0); }
int SetMemCtrlTrfc2(unsigned int data) { return record("SetMemCtrlTrfc2", "%.0f", data, 0, 0); }
int SetMemCtrlTrfc4(unsigned int data) { return record("SetMemCtrlTrfc4", "%.0f", data, 0, 0); }
int EnableDisableSMT(unsigned int data) { return record("EnableDisableSMT", "%.0f", data, 0, 0); }
