/* Stand-in for the embedded-controller interface library InsydeDCHU.dll / InsydeDCHU_x86.dll.
 * Keeps the controller's values (256 bytes per command id) and app-settings pages (256 bytes each)
 * in the text file named by INSYDEDCHU_STATE (default ./insydedchu.state), so that what is set
 * is what is read back. Controller RAM is reached as the callers do: command 107 selects a RAM
 * index, 117 writes the selected byte and 115 reads it back in the first byte of its buffer. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define BLOCK 256
#define MAXENTRIES 1024
#define RAM_SELECT 107
#define RAM_READ 115
#define RAM_WRITE 117

typedef struct { char kind; int id; unsigned char data[BLOCK]; } entry;

static entry entries[MAXENTRIES];
static int count;

static const char *state_path(void)
{
    const char *p = getenv("INSYDEDCHU_STATE");
    return (p && *p) ? p : "insydedchu.state";
}

static void load(void)
{
    FILE *f = fopen(state_path(), "r");
    char kind[8], hex[2 * BLOCK + 2];
    int id;
    count = 0;
    if (!f) return;
    while (count < MAXENTRIES && fscanf(f, "%7s %d %513s", kind, &id, hex) == 3) {
        entry *e = &entries[count++];
        e->kind = kind[0];
        e->id = id;
        memset(e->data, 0, BLOCK);
        for (int i = 0; i < BLOCK && hex[2 * i] && hex[2 * i + 1]; i++)
            sscanf(hex + 2 * i, "%2hhx", &e->data[i]);
    }
    fclose(f);
}

static void save(void)
{
    FILE *f = fopen(state_path(), "w");
    if (!f) return;
    for (int i = 0; i < count; i++) {
        fprintf(f, "%s %d ", entries[i].kind == 'c' ? "cmd" : entries[i].kind == 'r' ? "ram" : "page", entries[i].id);
        for (int j = 0; j < BLOCK; j++) fprintf(f, "%02x", entries[i].data[j]);
        fputc('\n', f);
    }
    fclose(f);
}

/* Finds the block of (kind, id) among the loaded entries; creates a zeroed one when asked. */
static unsigned char *find(char kind, int id, int create)
{
    for (int i = 0; i < count; i++)
        if (entries[i].kind == kind && entries[i].id == id) return entries[i].data;
    if (!create || count == MAXENTRIES) return NULL;
    entries[count].kind = kind;
    entries[count].id = id;
    memset(entries[count].data, 0, BLOCK);
    return entries[count++].data;
}

static unsigned char *block(char kind, int id, int create)
{
    load();
    return find(kind, id, create);
}

static int selected_index(void)
{
    unsigned char *d = find('c', RAM_SELECT, 0);
    return d ? (int)(d[0] | d[1] << 8) : 0;
}

static int store(int command, const unsigned char *buffer, int length)
{
    unsigned char *d = block('c', command, 1);
    if (!d || !buffer || length < 0) return 0;
    memset(d, 0, BLOCK);
    memcpy(d, buffer, length < BLOCK ? length : BLOCK);
    if (command == RAM_WRITE) {
        int index = selected_index();
        unsigned char *ram = find('r', index / BLOCK, 1);
        if (ram) ram[index % BLOCK] = d[0];
    }
    save();
    return 1;
}

int GetDCHU_Data_Integer(int command, int *data)
{
    unsigned char *d = block('c', command, 0);
    *data = d ? (int)(d[0] | d[1] << 8 | d[2] << 16 | (unsigned)d[3] << 24) : 0;
    return d != NULL;
}

int SetDCHU_Data(int command, const unsigned char *buffer, int length)
{
    return store(command, buffer, length);
}

int GetDCHU_Data_Buffer(int command, unsigned char *buffer)
{
    unsigned char *d = block('c', command, 0);
    if (d) memcpy(buffer, d, BLOCK);
    if (command == RAM_READ) {
        int index = selected_index();
        unsigned char *ram = find('r', index / BLOCK, 0);
        memset(buffer, 0, BLOCK);
        buffer[0] = ram ? ram[index % BLOCK] : 0;
        return 1;
    }
    return d != NULL;
}

/* The output buffer receives what the controller holds for the command after the call. */
int SetDCHU_DataEx(int command, const unsigned char *buffer, int length, unsigned char *out)
{
    int ok = store(command, buffer, length);
    if (ok && out) memcpy(out, block('c', command, 0), BLOCK);
    return ok;
}

int ReadAppSettings(int page, int offset, int length, unsigned char *buffer)
{
    if (offset < 0 || length < 0 || offset + length > BLOCK) return 0;
    unsigned char *d = block('p', page, 0);
    if (d) memcpy(buffer, d + offset, length);
    else memset(buffer, 0, length);
    return 1;
}

int WriteAppSettings(int page, int offset, int length, const unsigned char *buffer)
{
    if (offset < 0 || length < 0 || offset + length > BLOCK) return 0;
    unsigned char *d = block('p', page, 1);
    if (!d) return 0;
    memcpy(d + offset, buffer, length);
    save();
    return 1;
}
