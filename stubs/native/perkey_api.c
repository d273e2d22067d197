/* Stand-in for the per-key keyboard lighting library perkey_api.dll.
 * Keeps, for each command byte, a table of 256 entries of three data bytes in the text file named
 * by PERKEY_API_STATE (default ./perkey_api.state). SetLEDStatus(cmd, index, a, b, c) writes entry
 * `index` of table `cmd` (command 1: key `index` gets colour a, b, c); GetLedData(cmd, type, arr,
 * size) reads table `cmd` from entry `type` on, so what is set is what is read back. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define ENTRIES 256
#define TABLE (3 * ENTRIES)

static unsigned char tables[256][TABLE];
static unsigned char used[256];

static const char *state_path(void)
{
    const char *p = getenv("PERKEY_API_STATE");
    return (p && *p) ? p : "perkey_api.state";
}

static void load(void)
{
    FILE *f = fopen(state_path(), "r");
    static char hex[2 * TABLE + 2];
    int cmd;
    memset(tables, 0, sizeof tables);
    memset(used, 0, sizeof used);
    if (!f) return;
    while (fscanf(f, "%d %1537s", &cmd, hex) == 2) {
        if (cmd < 0 || cmd > 255) continue;
        used[cmd] = 1;
        for (int i = 0; i < TABLE && hex[2 * i] && hex[2 * i + 1]; i++)
            sscanf(hex + 2 * i, "%2hhx", &tables[cmd][i]);
    }
    fclose(f);
}

static void save(void)
{
    FILE *f = fopen(state_path(), "w");
    if (!f) return;
    for (int c = 0; c < 256; c++) {
        if (!used[c]) continue;
        fprintf(f, "%d ", c);
        for (int i = 0; i < TABLE; i++) fprintf(f, "%02x", tables[c][i]);
        fputc('\n', f);
    }
    fclose(f);
}

/* Opens the keyboard: the handle is the state table, NULL when the state file can't be written. */
void *InitPerkeyIo(void)
{
    FILE *f;
    load();
    f = fopen(state_path(), "a");
    if (!f) return NULL;
    fclose(f);
    return tables;
}

void SetLEDStatus(unsigned char cmd, unsigned char data0, unsigned char data1, unsigned char data2, unsigned char data3)
{
    load();
    used[cmd] = 1;
    tables[cmd][3 * data0] = data1;
    tables[cmd][3 * data0 + 1] = data2;
    tables[cmd][3 * data0 + 2] = data3;
    save();
}

/* Returns the number of bytes copied. */
int GetLedData(unsigned char cmd, unsigned char type, unsigned char *arr, unsigned char size)
{
    int n = TABLE - 3 * type < size ? TABLE - 3 * type : size;
    load();
    if (!arr) return 0;
    memcpy(arr, &tables[cmd][3 * type], n);
    return n;
}
