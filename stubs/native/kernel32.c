/* Stand-in for the kernel32.dll dynamic-loading calls (LoadLibrary, GetProcAddress, FreeLibrary)
 * under Mono: a Windows library name such as "ryzen.dll" is opened as libryzen.so from the folder
 * that holds this library, then by the usual search. */
#define _GNU_SOURCE
#include <ctype.h>
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>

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
